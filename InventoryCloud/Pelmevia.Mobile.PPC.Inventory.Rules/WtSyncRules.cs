/*
 * Keeps the device's local inventory database in step with a web server, and handles upgrades of
 * the app itself. GetConsumeDelta sends the server the locally stored data version. Depending on
 * the answer, it either downloads a whole database or applies row-level inserts, updates and
 * deletes table by table, then stores the new version. HiddenDownload first checks for an upgrade
 * and then runs GetConsumeDelta on a background thread. ShouldUpgradeApp compares version numbers
 * and, if the user agrees, creates an instance whose DownloadCABFile shows a modal progress dialog
 * while a thread-pool worker downloads and checks the CAB file. The dialog and the worker share
 * the instance's cancel and success flags and one reused progress payload.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Threading;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.UI;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Utility;
using Pelmevia.Mobile.PPC.Utility;
using IO.Swagger.Api;
using IO.Swagger.Model;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
  #region WtSyncRules class.

  /// <summary>Rules for syncing between mobile device and web server.</summary>
  public class WtSyncRules
  {
    #region Data Members

    /// <summary>
    /// Mutable progress payload handed to OnProgressUpdate. Each WtSyncRules reuses a single
    /// instance. A call that sets only Percent therefore shows the Text and SubText left by the
    /// previous call.
    /// </summary>
    public class UpdateProgress
    {
      public string Text { get; set; }
      public string SubText { get; set; }
      public int Percent { get; set; }
    }

    /// <summary>
    /// Holds the thread started by HiddenDownload. Each new start replaces the previous reference.
    /// </summary>
    static Thread workerThread;

    /// <summary>
    /// Set to true by the worker only after the downloaded CAB passes both the length check and the
    /// checksum check. DownloadCABFile resets it and returns it once the modal dialog has closed.
    /// </summary>
    private bool m_bDownloadDataSuccess = false;
    /// <summary>
    /// Raised by OnProgressCancel through the dialog's cancel action. The download worker polls it
    /// before starting the transfer, after every read and after the loop ends. The worker then
    /// stops itself; nothing else interrupts it.
    /// </summary>
    private bool m_bCancelProgress = false;
    /// <summary>
    /// Modal dialog shown by DownloadCABFile. The worker reports into it only through the delegates
    /// and helper methods below.
    /// </summary>
    private ApiSyncProgress m_dlgProgress;
    /// <summary>
    /// Delegates bound in the constructor to OnProgressUpdate and OnProgressClose. The worker
    /// invokes these instead of calling the methods directly, and every call site checks them for
    /// null first.
    /// </summary>
    private Action<UpdateProgress> actionUpdateProgress;
    private Action actionCloseProgress;
    /// <summary>
    /// The single shared payload that all three UpdateProgressDialog overloads write into before
    /// invoking the update delegate.
    /// </summary>
    private UpdateProgress m_updateProgressInfo;
    #endregion


    #region Constructor

    /// <summary>
    /// Builds the progress dialog and wires its callbacks before anything is shown. Each instance
    /// therefore carries its own dialog, flags and payload for one CAB download.
    /// </summary>
    public WtSyncRules()
    {
      m_dlgProgress = new ApiSyncProgress( "InventoryCloud", "Please wait....." );
      m_dlgProgress.Title = "InventoryCloud";
      // Routes the dialog's cancel action to OnProgressCancel. That method only raises the flag;
      // the download worker does the actual stopping.
      m_dlgProgress.m_OnCancel = new Action<object>( OnProgressCancel );
      m_updateProgressInfo = new UpdateProgress();
      actionUpdateProgress = new Action<UpdateProgress>( OnProgressUpdate );
      actionCloseProgress = new Action( OnProgressClose );
    }

    #endregion

    #region Service Functions

    /// <summary>
    /// Pulls the server's data changes since the stored version. bAskFullDownload makes a
    /// full-database download ask the user first and manage the cursor around the prompt. bSwapDB
    /// is passed to DownloadDatabase and, when true, also reconnects to the new database. Returns
    /// false after a logged exception, a failed full download or a failed reconnect; otherwise
    /// returns true.
    /// </summary>
    public static bool GetConsumeDelta( bool bAskFullDownload, bool bSwapDB )
    {

#region Download Delta Data
      //==========================================================================
      // Download Delta Data
      //==========================================================================
      
      try
      {
        // Cleared at the start of every call, before any full download can take place.
        WtPpcUtility.DatabaseReplaced = false;
        
        PublicMobileSyncApi xApi = new PublicMobileSyncApi( MobileApi.ApiClient );
          MobileDataChangeRequest xRequest = new MobileDataChangeRequest();
          // The request carries the delta row cap from the stored parameters and the last row
          // version this device applied. That version is the one written at the end of the
          // previous successful call.
          xRequest.DeltaDownloadMax = WtPpcUtility.MaxDeltaDownload;
          xRequest.LastRowVersion = WtPpcUtility.DataVersion;


          // A null response or null Data is turned into an exception, so the catch below logs it
          // and the call returns false.
          var resultData = xApi.PublicMobileSyncGetICDataChange( xRequest );
          if( resultData == null || resultData.Data == null )
          {
              throw new Exception( WtLanguageStrings.MOBILEINVENTORY_PPC_DELTA_RETRIEVE_ERROR );
          }
          // If the server asks for all data then download the whole thing
          #region Download Large Delta Data
          if( resultData.Data.DownloadAllData != null 
            && resultData.Data.DownloadAllData == true )
            {
              // If we need to Ask (first time sync), alert the user and hide
              // the cursor
              if( bAskFullDownload )
              {
                // Before the Yes/No prompt, the hourglass is swapped for the default cursor and
                // then hidden. This happens only when asking is requested.
                Cursor.Hide();
                Cursor.Current = Cursors.Default;
              }
              // If this is not a First Time Sync (Ask is False)
              // Or if this is a first time sync and the user does not cancel
              if( !(bAskFullDownload)
                || Pelmevia.Mobile.Utility.WtMobileUtility.YesNoMessageBox(
                WtLanguageStrings.MOBILEINVENTORY_PPC_FULL_DOWNLOAD,
                WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE )
                == DialogResult.Yes )
              {
                // Restore the Hour Glass Cursor
                if( bAskFullDownload )
                {
                  // After a Yes, the hourglass comes back for the duration of the database
                  // download.
                  Cursor.Current = Cursors.WaitCursor;
                  Cursor.Show();
                }
                // If the download of the DB fails, hide and return
                if( !(MobileApi.DownloadDatabase( bSwapDB )) )
                {
                  // On a failed download, the cursor is reset and hidden and the user sees a
                  // sync-failure message. False is returned without touching the stored data
                  // version.
                  Cursor.Current = Cursors.Default;
                  Cursor.Hide();
                  MessageBox.Show( WtLanguageStrings.MOBILEINVENTORY_PPC_SYNC_FAIL,
                    WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE );
                  return false;
                }
                // If we are not swapping out the DB then return, done
                if( !(bSwapDB) )
                {
                  // Done, Success.
                  return true;
                }
                // Switch to the new database or return false, the SqlCe connection information 
                // is bad
                else if( !(WtPpcUtility.SetupDatabaseConnection( false )) )
                {
                  // With bSwapDB, the new database is used only once the connection is set up
                  // again. A failure here returns false.
                  return false;
                }
              }
              // Restore the hour-glass cursor
              if( bAskFullDownload )
              {
                // Reached after a swapped download succeeds, or after the user answers No. In both
                // cases the hourglass is restored and true is returned, and the row-level changes
                // below are not applied.
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
              }
              // Done, success.
              return true;
            }
#endregion

#region Download Small Delta Data
          
          // From here, each table's rows are applied in a fixed order: categories, customers,
          // employees, suppliers, manufacturers, units, conversions, sites, locations, roles, role
          // links, items, and then item links. A row flagged Delete is removed only if Retrieve
          // finds it locally. Any other row is updated if found and inserted if not. A null id
          // from the server becomes 0 throughout.
          var dataModel = resultData.Data;
          //==========================================================================
          // Process data changes (need to go in order so foreign keys resolve properly)
          //==========================================================================

          // Check for insert categories, update if we have it, otherwise insert new
          // If we delete, we also have to clear the category on associated items manually
          if( dataModel.Categories.Count > 0 )
          {
            foreach( MobileCategoryModel category in dataModel.Categories )
            {
              WtCategory thisCategory = new WtCategory();
              // The key field is registered before the id is set, so Retrieve, Update and Delete
              // locate the record by category_id.
              thisCategory.AddKeyField( "category_id" );
              thisCategory.CategoryId = category.CategoryId ?? 0;

              if( category.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisCategory.Retrieve() )
                {
                  // Items pointing at the category are reset to category_id 0 before the category
                  // row is removed. For example, deleting category 7 sets every item whose
                  // category_id is 7 to 0.
                  WtSqlUpdate sqlUpdateItem = new WtSqlUpdate();
                  sqlUpdateItem.SetTableName( "item" );
                  sqlUpdateItem.AddWhereCriteria( "category_id", "=", category.CategoryId ?? 0 );
                  sqlUpdateItem.AddColumnValue( "category_id", 0 );
                  sqlUpdateItem.ExecuteSql();
                  thisCategory.Delete();
                }
              }
              else
              {
                if( thisCategory.Retrieve() )
                {
                  // An existing category takes the server's description; when Retrieve finds none,
                  // a new row with the same id is inserted.
                  thisCategory.CategoryDescription = category.CategoryDescription;
                  thisCategory.Update();
                }
                else
                {
                  thisCategory.CategoryDescription = category.CategoryDescription;
                  thisCategory.Insert();
                }
              }
            }
          }


          if( dataModel.Customers.Count > 0 )
          {
            foreach( var customer in dataModel.Customers )
            {
              // Customers follow the same pattern, with no dependent rows cleaned up on delete.
              WtCustomer thisCustomer = new WtCustomer();
              thisCustomer.AddKeyField( "customer_id" );
              thisCustomer.CustomerId = customer.CustomerId ?? 0; ;

              if( customer.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisCustomer.Retrieve() )
                {
                  thisCustomer.Delete();
                }

              }
              else
              {
                if( thisCustomer.Retrieve() )
                {
                  thisCustomer.CompanyName = customer.CompanyName;
                  thisCustomer.CustomerFirstName = customer.CustomerFirstName;
                  thisCustomer.CustomerLastName = customer.CustomerLastName;
                  thisCustomer.CustomerNumber = customer.CustomerNumber;
                  thisCustomer.Update();
                }
                else
                {
                  thisCustomer.CompanyName = customer.CompanyName;
                  thisCustomer.CustomerFirstName = customer.CustomerFirstName;
                  thisCustomer.CustomerLastName = customer.CustomerLastName;
                  thisCustomer.CustomerNumber = customer.CustomerNumber;
                  thisCustomer.Insert();

                }
              }
            }
          }


          if( dataModel.Employees.Count > 0 )
          {
            foreach( var employee in dataModel.Employees )
            {
              WtEmployee thisEmployee = new WtEmployee();
              thisEmployee.AddKeyField( "employee_id" );
              thisEmployee.EmployeeId = employee.EmployeeId ?? 0;

              if( employee.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisEmployee.Retrieve() )
                {
                  thisEmployee.Delete();
                }
              }
              else
              {
                if( thisEmployee.Retrieve() )
                {
                  // The server's FirstName and LastName map to EmployeeFirstName and
                  // EmployeeLastName in both branches.
                  thisEmployee.EmployeeFirstName = employee.FirstName;
                  thisEmployee.EmployeeLastName = employee.LastName;
                  thisEmployee.EmployeeNumber = employee.EmployeeNumber;
                  thisEmployee.Update();
                }
                else
                {
                  thisEmployee.EmployeeFirstName = employee.FirstName;
                  thisEmployee.EmployeeLastName = employee.LastName;
                  thisEmployee.EmployeeNumber = employee.EmployeeNumber;
                  thisEmployee.Insert();
                }
              }
            }
          }


          if( dataModel.Suppliers.Count > 0 )
          {
            foreach( var supplier in dataModel.Suppliers )
            {
              WtSupplier thisSupplier = new WtSupplier();
              thisSupplier.AddKeyField( "supplier_id" );
              thisSupplier.SupplierId = supplier.SupplierId ?? 0;

              if( supplier.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisSupplier.Retrieve() )
                {
                  // Deleting a supplier removes every item_supplier link for it first, rather than
                  // resetting a column the way categories do.
                  WtSqlDelete sqlUpdateItemSupplier = new WtSqlDelete();
                  sqlUpdateItemSupplier.SetTableName( "item_supplier" );
                  sqlUpdateItemSupplier.AddWhereCriteria( "supplier_id", "=", supplier.SupplierId ?? 0 );
                  sqlUpdateItemSupplier.ExecuteSql();
                  thisSupplier.Delete();
                }
              }
              else
              {
                if( thisSupplier.Retrieve() )
                {
                  thisSupplier.SupplierName = supplier.SupplierName;
                  thisSupplier.SupplierNumber = supplier.SupplierNumber;
                  thisSupplier.Update();
                }
                else
                {
                  thisSupplier.SupplierName = supplier.SupplierName;
                  thisSupplier.SupplierNumber = supplier.SupplierNumber;
                  thisSupplier.Insert();
                }
              }
            }
          }


          if( dataModel.Manufacturers.Count > 0 )
          {
            foreach( var man in dataModel.Manufacturers )
            {
              WtManufacturer thisManufacturer = new WtManufacturer();
              thisManufacturer.AddKeyField( "manufacturer_id" );
              thisManufacturer.ManufacturerId = man.ManufacturerId ?? 0;

              if( man.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisManufacturer.Retrieve() )
                {
                  // As with categories, items referencing the manufacturer are reset to
                  // manufacturer_id 0 before the manufacturer row is deleted.
                  WtSqlUpdate sqlUpdateItem = new WtSqlUpdate();
                  sqlUpdateItem.SetTableName( "item" );
                  sqlUpdateItem.AddWhereCriteria( "manufacturer_id", "=", man.ManufacturerId ?? 0 );
                  sqlUpdateItem.AddColumnValue( "manufacturer_id", 0 );
                  sqlUpdateItem.ExecuteSql();
                  thisManufacturer.Delete();
                }
              }
              else
              {
                if( thisManufacturer.Retrieve() )
                {
                  thisManufacturer.ManufacturerId = man.ManufacturerId ?? 0;
                  thisManufacturer.ManufacturerName = man.ManufacturerName;
                  thisManufacturer.Update();
                }
                else
                {
                  thisManufacturer.ManufacturerId = man.ManufacturerId ?? 0;
                  thisManufacturer.ManufacturerName = man.ManufacturerName;
                  thisManufacturer.Insert();
                }
              }
            }
          }

          if( dataModel.Uoms.Count > 0 )
          {
            foreach( var uom in dataModel.Uoms ) // Uoms
            {
              WtUom thisUom = new WtUom();
              thisUom.AddKeyField( "uom_id" );
              thisUom.UomId = uom.UomId ?? 0; ;

              if( uom.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisUom.Retrieve() )
                {
                  // Deleting a unit first removes the conversion rows and item_supplier rows whose
                  // uom_id matches it, and then the unit itself.
                  WtSqlDelete sqlUpdateUomConversion = new WtSqlDelete();
                  sqlUpdateUomConversion.SetTableName( "uom_conversion" );
                  sqlUpdateUomConversion.AddWhereCriteria( "uom_id", "=", uom.UomId ?? 0 );
                  sqlUpdateUomConversion.ExecuteSql();

                  WtSqlDelete sqlUpdateItemSupplier = new WtSqlDelete();
                  sqlUpdateItemSupplier.SetTableName( "item_supplier" );
                  sqlUpdateItemSupplier.AddWhereCriteria( "uom_id", "=", uom.UomId ?? 0 );
                  sqlUpdateItemSupplier.ExecuteSql();
                  thisUom.Delete();
                }
              }
              else
              {
                if( thisUom.Retrieve() )
                {
                  thisUom.UomAbbreviation = uom.UomAbbreviation;
                  // A missing discrete flag becomes false and a missing unit type becomes 0.
                  thisUom.UomDiscrete = uom.UomDiscrete ?? false;
                  thisUom.UomName = uom.UomName;
                  thisUom.UomTypeId = uom.UomTypeId ?? 0;
                  thisUom.Update();
                }
                else
                {
                  thisUom.UomAbbreviation = uom.UomAbbreviation;
                  thisUom.UomDiscrete = uom.UomDiscrete ?? false;
                  thisUom.UomName = uom.UomName;
                  thisUom.UomTypeId = uom.UomTypeId ?? 0;
                  thisUom.Insert();

                }
              }
            }
          }

          if( dataModel.UomConversions.Count > 0 )
          {
            foreach( var uomc in dataModel.UomConversions ) // UomConversions
            {
              // Conversions use a composite key of uom_id and related_uom_id. Both key fields are
              // added so that Retrieve matches exactly one pair.
              WtUomConversion thisUomConversion = new WtUomConversion();
              thisUomConversion.AddKeyField( "uom_id" );
              thisUomConversion.UomId = uomc.UomId ?? 0;
              thisUomConversion.AddKeyField( "related_uom_id" );
              thisUomConversion.RelatedUomId = uomc.RelatedUomId ?? 0;

              if( uomc.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisUomConversion.Retrieve() )
                {
                  thisUomConversion.Delete();
                }

              }
              else
              {
                if( thisUomConversion.Retrieve() )
                {
                  // The factor is converted to decimal, and a null factor is stored as 0.
                  thisUomConversion.UomConversionFactor = Convert.ToDecimal( uomc.UomConversionFactor ?? 0 );
                  thisUomConversion.Update();
                }
                else
                {
                  thisUomConversion.UomConversionFactor = Convert.ToDecimal( uomc.UomConversionFactor ?? 0 );
                  thisUomConversion.Insert();
                }
              }
            }
          }//UomConversions

          if( dataModel.Sites.Count > 0 )
          {
            foreach( var site in dataModel.Sites ) // Sites
            {
              WtSite thisSite = new WtSite();
              thisSite.AddKeyField( "site_id" );
              thisSite.SiteId = site.SiteId ?? 0;

              // This loop does not read SyncStatus, so every site row sent is updated if present
              // and inserted otherwise.
              if( thisSite.Retrieve() )
              {
                thisSite.SiteName = site.SiteName;
                thisSite.Update();
              }
              else
              {
                thisSite.SiteName = site.SiteName;
                thisSite.Insert();
              }
            }
          }//Sites


          if( dataModel.Locations.Count > 0 )
          {
            foreach( var location in dataModel.Locations ) // Locations
            {
              WtLocation thisLocation = new WtLocation();
              thisLocation.AddKeyField( "location_id" );
              thisLocation.LocationId = location.LocationId ?? 0; ;

              if( location.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisLocation.Retrieve() )
                {
                  // Deleting a location removes the item_primary_location rows that use it before
                  // the location row itself.
                  WtSqlDelete sqlUpdateItemPrimaryLocations = new WtSqlDelete();
                  sqlUpdateItemPrimaryLocations.SetTableName( "item_primary_location" );
                  sqlUpdateItemPrimaryLocations.AddWhereCriteria( "location_id", "=", location.LocationId ?? 0 );
                  sqlUpdateItemPrimaryLocations.ExecuteSql();
                  thisLocation.Delete();
                }
              }
              else
              {
                if( thisLocation.Retrieve() )
                {
                  thisLocation.LocationCode = location.LocationCode;
                  // Sites are applied earlier in the same call, so a site sent in this delta is
                  // already present locally by this point.
                  thisLocation.SiteId = location.SiteId ?? 0;
                  thisLocation.Update();
                }
                else
                {
                  thisLocation.LocationCode = location.LocationCode;
                  thisLocation.SiteId = location.SiteId ?? 0;
                  thisLocation.Insert();
                }
              }
            }
          }//Locations


          if( dataModel.Roles.Count > 0 )
          {
            foreach( var role in dataModel.Roles ) // Roles
            {
              WtRole thisRole = new WtRole();
              thisRole.AddKeyField( "role_id" );
              thisRole.RoleId = role.RoleId ?? 0;

              if( role.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisRole.Retrieve() )
                {
                  // Deleting a role first clears its role_sites and role_privilege rows, which are
                  // keyed by role_id, and then the role itself.
                  WtSqlDelete sqlUpdateRoleSite = new WtSqlDelete();
                  sqlUpdateRoleSite.SetTableName( "role_sites" );
                  sqlUpdateRoleSite.AddWhereCriteria( "role_id", "=", role.RoleId ?? 0 );
                  sqlUpdateRoleSite.ExecuteSql();

                  WtSqlDelete sqlUpdateRolePrivilege = new WtSqlDelete();
                  sqlUpdateRolePrivilege.SetTableName( "role_privilege" );
                  sqlUpdateRolePrivilege.AddWhereCriteria( "role_id", "=", role.RoleId ?? 0 );
                  sqlUpdateRolePrivilege.ExecuteSql();
                  thisRole.Delete();
                }
              }
              else
              {
                if( thisRole.Retrieve() )
                {
                  // Each missing access flag is stored as false.
                  thisRole.RoleAccessAllAssetTypes = role.RoleAccessAllAssetTypes ?? false;
                  thisRole.RoleAccessAllSites = role.RoleAccessAllSites ?? false;
                  thisRole.RoleAccessNewAssetTypes = role.RoleAccessNewAssetTypes ?? false;
                  thisRole.RoleAccessNewSites = role.RoleAccessNewSites ?? false;

                  thisRole.Update();
                }
                else
                {
                  thisRole.RoleAccessAllAssetTypes = role.RoleAccessAllAssetTypes ?? false;
                  thisRole.RoleAccessAllSites = role.RoleAccessAllSites ?? false;
                  thisRole.RoleAccessNewAssetTypes = role.RoleAccessNewAssetTypes ?? false;
                  thisRole.RoleAccessNewSites = role.RoleAccessNewSites ?? false;

                  thisRole.Insert();
                }
              }
            }
          }

          if( dataModel.RoleSites.Count > 0 )
          {
            foreach( var roleSite in dataModel.RoleSites ) // RoleSites
            {
              // A role-site link has only key columns, role_id and site_id. Its Update branch
              // therefore carries no values beyond the key.
              WtRoleSite newRoleSite = new WtRoleSite();
              newRoleSite.AddKeyField( "role_id" );
              newRoleSite.RoleId = roleSite.RoleId ?? 0;
              newRoleSite.AddKeyField( "site_id" );
              newRoleSite.SiteId = roleSite.SiteId ?? 0;

              if( roleSite.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( newRoleSite.Retrieve() )
                {
                  newRoleSite.Delete();
                }
              }
              else
              {
                if( newRoleSite.Retrieve() )
                {
                  newRoleSite.Update();
                }
                else
                {
                  newRoleSite.Insert();
                }
              }
            }
          } // RoleSites


          if( dataModel.RolePrivileges.Count > 0 )
          {
            foreach( var rolePrivilege in dataModel.RolePrivileges ) // RolePrivileges
            {
              // Privileges are keyed on role, form and privilege type together. A row differing in
              // any one of the three is a separate record.
              WtRolePrivilege newRolePrivilege = new WtRolePrivilege();
              newRolePrivilege.AddKeyField( "role_id" );
              newRolePrivilege.RoleId = rolePrivilege.RoleId ?? 0;
              newRolePrivilege.AddKeyField( "form_id" );
              newRolePrivilege.FormId = rolePrivilege.FormId ?? 0;
              newRolePrivilege.AddKeyField( "privilege_type_id" );
              newRolePrivilege.PrivilegeTypeId = rolePrivilege.PrivilegeTypeId ?? 0;

              if( rolePrivilege.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( newRolePrivilege.Retrieve() )
                {
                  newRolePrivilege.Delete();
                }
              }
              else
              {
                if( newRolePrivilege.Retrieve() )
                {
                  newRolePrivilege.Update();
                }
                else
                {
                  newRolePrivilege.Insert();
                }
              }
            }
          }


          if( dataModel.Items.Count > 0 )
          {
            foreach( var item in dataModel.Items ) // Items
            {
              WtItem thisItem = new WtItem();
              thisItem.AddKeyField( "item_id" );
              thisItem.ItemId = item.ItemId ?? 0;

              if( item.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisItem.Retrieve() )
                {
                  // Deleting an item cascades by hand through its child tables, and only then
                  // removes the item row. These include BOM rows where the item is the parent
                  // (item_id) and where it is a component (sub_item_id), plus primary locations,
                  // supplier links and tracking types.
                  WtSqlDelete sqlUpdateItemBOM = new WtSqlDelete();
                  sqlUpdateItemBOM.SetTableName( "item_bom" );
                  sqlUpdateItemBOM.AddWhereCriteria( "item_id", "=", item.ItemId ?? 0 );
                  sqlUpdateItemBOM.ExecuteSql();

                  WtSqlDelete sqlUpdateItemPrimaryLocation = new WtSqlDelete();
                  sqlUpdateItemPrimaryLocation.SetTableName( "item_primary_location" );
                  sqlUpdateItemPrimaryLocation.AddWhereCriteria( "item_id", "=", item.ItemId ?? 0 );
                  sqlUpdateItemPrimaryLocation.ExecuteSql();

                  WtSqlDelete sqlUpdateItemSupplier = new WtSqlDelete();
                  sqlUpdateItemSupplier.SetTableName( "item_supplier" );
                  sqlUpdateItemSupplier.AddWhereCriteria( "item_id", "=", item.ItemId ?? 0 );
                  sqlUpdateItemSupplier.ExecuteSql();

                  WtSqlDelete sqlUpdateItemTrackbyType = new WtSqlDelete();
                  sqlUpdateItemTrackbyType.SetTableName( "item_trackby_type" );
                  sqlUpdateItemTrackbyType.AddWhereCriteria( "item_id", "=", item.ItemId ?? 0 );
                  sqlUpdateItemTrackbyType.ExecuteSql();

                  WtSqlDelete sqlUpdateItemSubBOM = new WtSqlDelete();
                  sqlUpdateItemSubBOM.SetTableName( "item_bom" );
                  sqlUpdateItemSubBOM.AddWhereCriteria( "sub_item_id", "=", item.ItemId ?? 0 );
                  sqlUpdateItemSubBOM.ExecuteSql();

                  thisItem.Delete();
                }
              }
              else
              {
                if( thisItem.Retrieve() )
                {
                  thisItem.CategoryId = item.CategoryId ?? 0;
                  thisItem.ContainerType = item.ContainerType ?? 0;
                  thisItem.ItemAlterNumber = item.ItemAlterNumber;
                  thisItem.ItemCheckoutLength = item.ItemCheckoutLength ?? 0;
                  thisItem.ItemCost = Convert.ToDecimal( item.ItemCost ?? 0 );
                  thisItem.ItemDescription = item.ItemDescription;
                  thisItem.ItemNumber = item.ItemNumber;
                  thisItem.ItemTypeId = item.ItemTypeId ?? 0;
                  thisItem.ManufacturerId = item.ManufacturerId ?? 0;
                  thisItem.AutoSerialNumber = item.AutoSerialNumber ?? false;
                  thisItem.SerialNumberFormat = item.SerialNumberFormat;
                  // A missing base unit becomes 1, whereas every other missing id in this block
                  // becomes 0.
                  thisItem.BaseUomId = item.BaseUomId ?? 1;
                  thisItem.Update();
                }
                else
                {
                  thisItem.CategoryId = item.CategoryId ?? 0;
                  thisItem.ContainerType = item.ContainerType ?? 0;
                  thisItem.ItemAlterNumber = item.ItemAlterNumber;
                  thisItem.ItemCheckoutLength = item.ItemCheckoutLength ?? 0;
                  thisItem.ItemCost = Convert.ToDecimal( item.ItemCost ?? 0 );
                  thisItem.ItemDescription = item.ItemDescription;
                  thisItem.ItemNumber = item.ItemNumber;
                  thisItem.ItemTypeId = item.ItemTypeId ?? 0;
                  thisItem.ManufacturerId = item.ManufacturerId ?? 0;
                  thisItem.AutoSerialNumber = item.AutoSerialNumber ?? false;
                  thisItem.SerialNumberFormat = item.SerialNumberFormat;
                  thisItem.BaseUomId = item.BaseUomId ?? 1;
                  thisItem.Insert();
                }
              }
            }
          }//Items


          if( dataModel.ItemBOMs.Count > 0 )
          {
            foreach( var itemBOM in dataModel.ItemBOMs ) //item_bom
            {
              WtItemBom thisItemBOM = new WtItemBom();
              thisItemBOM.AddKeyField( "item_bom_id" );
              // BOM rows are keyed by their own id. Item and sub-item ids are ordinary fields, so
              // an update can move a BOM row to a different item.
              thisItemBOM.ItemBomId = itemBOM.ItemBomId ?? 0;

              if( itemBOM.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisItemBOM.Retrieve() )
                {
                  thisItemBOM.Delete();
                }

              }
              else
              {
                if( thisItemBOM.Retrieve() )
                {
                  thisItemBOM.SubItemQty = Convert.ToDecimal( itemBOM.SubItemQty ?? 0 );
                  thisItemBOM.ItemId = itemBOM.ItemId ?? 0;
                  thisItemBOM.SubItemId = itemBOM.SubItemId ?? 0;
                  thisItemBOM.Update();
                }
                else
                {
                  thisItemBOM.SubItemQty = Convert.ToDecimal( itemBOM.SubItemQty ?? 0 );
                  thisItemBOM.ItemId = itemBOM.ItemId ?? 0;
                  thisItemBOM.SubItemId = itemBOM.SubItemId ?? 0;
                  thisItemBOM.Insert();
                }
              }
            }
          }//item_bom

          if( dataModel.ItemPrimaryLocations.Count > 0 )
          {
            foreach( var itemPrimaryLocation in dataModel.ItemPrimaryLocations ) //item_primary_location
            {
              WtItemPrimaryLocation thisItemPrimaryLocation = new WtItemPrimaryLocation();
              thisItemPrimaryLocation.AddKeyField( "item_id" );
              thisItemPrimaryLocation.ItemId = itemPrimaryLocation.ItemId ?? 0;
              thisItemPrimaryLocation.AddKeyField( "location_id" );
              thisItemPrimaryLocation.LocationId = itemPrimaryLocation.LocationId ?? 0;
              // SiteId is set but is not a key field; the link is matched on item_id and
              // location_id only.
              thisItemPrimaryLocation.SiteId = itemPrimaryLocation.SiteId ?? 0;

              if( itemPrimaryLocation.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisItemPrimaryLocation.Retrieve() )
                {
                  thisItemPrimaryLocation.Delete();
                }

              }
              else
              {
                if( thisItemPrimaryLocation.Retrieve() )
                {
                  thisItemPrimaryLocation.Update();
                }
                else
                {
                  thisItemPrimaryLocation.Insert();
                }

              }
            }
          }//item_primary_location

          if( dataModel.ItemSuppliers.Count > 0 )
          {
            foreach( var itemSupplier in dataModel.ItemSuppliers ) // item_supplier
            {
              WtItemSupplier thisItemSupplier = new WtItemSupplier();
              thisItemSupplier.AddKeyField( "item_id" );
              thisItemSupplier.ItemId = itemSupplier.ItemId ?? 0;
              thisItemSupplier.AddKeyField( "supplier_id" );
              thisItemSupplier.SupplierId = itemSupplier.SupplierId ?? 0;
              thisItemSupplier.AddKeyField( "uom_id" );
              // The key includes the unit, so the same item and supplier with a different uom_id
              // form a separate row.
              thisItemSupplier.UomId = itemSupplier.UomId ?? 0;

              if( itemSupplier.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisItemSupplier.Retrieve() )
                {
                  thisItemSupplier.Delete();
                }

              }
              else
              {
                if( thisItemSupplier.Retrieve() )
                {
                  thisItemSupplier.SupplierSku = itemSupplier.SupplierSku;
                  thisItemSupplier.SupplierPrice = Convert.ToDecimal( itemSupplier.SupplierPrice ?? 0 );
                  thisItemSupplier.Update();
                }
                else
                {
                  thisItemSupplier.SupplierSku = itemSupplier.SupplierSku;
                  thisItemSupplier.SupplierPrice = Convert.ToDecimal( itemSupplier.SupplierPrice ?? 0 );
                  thisItemSupplier.Insert();
                }
              }
            }
          }//item_supplier

          if( dataModel.ItemTrackbyType.Count > 0 )
          {
            foreach( var itemTrackbyType in dataModel.ItemTrackbyType ) //item_trackby_type
            {
              WtItemTrackbyType thisItemTrackbyType = new WtItemTrackbyType();
              thisItemTrackbyType.AddKeyField( "item_id" );
              thisItemTrackbyType.ItemId = itemTrackbyType.ItemId ?? 0;
              thisItemTrackbyType.AddKeyField( "trackby_type_id" );
              // Tracking types are keyed on item and trackby type, and no other fields are set.
              thisItemTrackbyType.TrackbyTypeId = itemTrackbyType.TrackbyTypeId ?? 0;

              if( itemTrackbyType.SyncStatus == (int)WtSyncStatus.Delete )
              {
                // Delete, but check if we have it in the DB first.
                if( thisItemTrackbyType.Retrieve() )
                {
                  thisItemTrackbyType.Delete();
                }

              }
              else
              {
                if( thisItemTrackbyType.Retrieve() )
                {
                  thisItemTrackbyType.Update();
                }
                else
                {
                  thisItemTrackbyType.Insert();
                }
              }
            }
          }//item_trackby_type

      
          // Download params
          var parms = resultData.Data.Parms;
          // Parameters are applied only when exactly one parameter row arrives. A null list, an
          // empty list or several rows leave the local parameters unchanged.
          if( parms != null && parms.Count == 1 )
          {
            MobileParmICModel parm = parms[0];
            WtParms thisParm = new WtParms();
            // Retrieve is called with no key field added, and its result is not checked before the
            // fields are overwritten and written back with Update.
            thisParm.Retrieve();
            // Nullable flags are stored as the strings "1" only when true and "0" for false or
            // null. PerformBlindAudit is stored as a bool instead.
            thisParm.AllowOverPick = parm.AllowOverPick == true ? "1" : "0";
            thisParm.AllowOverReceive = parm.AllowOverReceive == true ? "1" : "0";
            thisParm.AuditOn = parm.AuditOn == true ? "1" : "0";
            thisParm.PerformBlindAudit = parm.PerformBlindAudit == true ? true : false;
            thisParm.CostDecimalPlace = (int)(parm.CostDecimalPlace ?? 0);
            thisParm.DataVersion = parm.DataVersion ?? 0;
            thisParm.DecimalPlace = (int)(parm.DecimalPlace ?? 0);
            thisParm.DefaultSiteId = (int)(parm.DefaultSiteId ?? 0);
            // When the server omits them, the delta cap defaults to 250 rows and the query size to
            // 500.
            thisParm.MaxDeltaDownload = (int)(parm.MaxDeltaDownloadWindows ?? 250);
            thisParm.MaxQuerySize = (int)(parm.MaxQuerySize ?? 500);
            thisParm.RequireSignature = parm.RequireSignature;
            // Convert.ToDateTime turns a null date into DateTime.MinValue instead of throwing.
            thisParm.SyncDate = Convert.ToDateTime( parm.SyncDate);
            thisParm.ToSiteId = (int)(parm.ToSiteId ?? 0);
            thisParm.Update();
          }

          //==========================================================================
          // UPDATE the new data version in Params
          //==========================================================================
          if( resultData.Data.CurrentRowVersion != null
            && resultData.Data.CurrentRowVersion > 0)
          {
            // This write runs after the parameter block, so a positive CurrentRowVersion overrides
            // the DataVersion just copied from the parameters. Because it comes last, an exception
            // in any table above leaves the old version stored. The next call then asks the server
            // for the same changes again.
            WtParms thisParm = new WtParms();
            thisParm.Retrieve();
            thisParm.DataVersion = resultData.Data.CurrentRowVersion ?? 0;
            thisParm.Update();
          }
#endregion
        }
      catch( Exception ex )
      {
        // Only the exception message is logged, not the stack trace, and callers simply see false.
        PelmeviaLogger.Log( WtLogLevel.error, ex.Message );
        return false;
      }
#endregion

      // Reached only after every table, the parameters and the row version have been applied
      // without an exception.
      return true;
    }

    /// <summary>Checks for an app upgrade, then downloads data changes in the background unless a download is already running.</summary>
    public static void HiddenDownload()
    {
      // The upgrade check runs first without the "up to date" message. If the user accepts an
      // upgrade, no data download is started in this call.
      if(!(ShouldUpgradeApp( false )))
      {
        // If we are already downloading then return, do not start another download
        if( WtPpcUtility.ActiveDownload || WtPpcUtility.PendingTemp) return;

        // Otherwise start another download
        workerThread = new Thread( WorkerThread );
        // The thread is started straight away, and this method returns without waiting for it.
        workerThread.Start();
      }
    }

    private static void WorkerThread() 
    {
      // Passes false for both flags, so the user is never prompted. A full download calls
      // DownloadDatabase(false) and returns without reconnecting. The bool result is dropped, so
      // failures show only in the log.
      GetConsumeDelta(false, false);
    }

    /// <summary>
    /// Returns true whenever the user answers Yes to the upgrade prompt, whether or not the CAB
    /// download then succeeds; that outcome is stored in WtPpcUtility.UpgradeDownloaded. Any
    /// exception is logged, and false is returned unless Yes had already been chosen.
    /// </summary>
    public static bool ShouldUpgradeApp( bool bShowUpToDateMessage )
    {
      bool bUpgradeSelected = false;
      
      // The current cursor is saved and put back at the end. The catch below does not return, so
      // this also happens after exceptions.
      Cursor curCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      try
      {
        var api = new BatchApi( MobileApi.ApiClient );
        // The server is asked for the supported version under the platform name "windowsmobile".
        // An empty answer skips the comparison entirely.
        var latestVersionModel = api.BatchGetSupportedAppVersion( "windowsmobile" );
        if( string.IsNullOrEmpty(latestVersionModel.Data) == false )
        {
          double latestVersion = 0;
          double currentVersion = 0;
          
          try
          {
            // Both version strings are parsed as doubles. For example, "3.2" from the server
            // against a local "3.1" gives 3.2 > 3.1, and the prompt appears. A parse failure is
            // logged and leaves that value at 0.
            latestVersion = Double.Parse( latestVersionModel.Data );
            PelmeviaLogger.Log( WtLogLevel.info, "Latest Version: " + latestVersion );
            currentVersion = Double.Parse( WtLanguageStrings.APPLICATION_VERSIONNUMBER );
            PelmeviaLogger.Log( WtLogLevel.info, "Current Version: " + currentVersion );
          }
          catch( Exception ex )
          {
            PelmeviaLogger.Log( WtLogLevel.error, ex.ToString() );
          }
          
          // A zero on either side counts as unknown, so neither the upgrade prompt nor the
          // up-to-date message is shown.
          if( latestVersion > 0 && currentVersion > 0 )
          {
            if( latestVersion > currentVersion )
            {
              
              // The cursor is reset so the question is not shown under an hourglass.
              Cursor.Current = Cursors.Default;
              
              DialogResult dlgResult = MessageBox.Show(
                string.Format( WtLanguageStrings.MOBILEINVENTORY_PPC_DOWNLOAD_CAB, currentVersion, latestVersion ), 
                WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_TITLE, 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Exclamation, 
                MessageBoxDefaultButton.Button1 );
              
              if( dlgResult == DialogResult.Yes )
              {
                bUpgradeSelected = true;
                // A fresh instance gives this download its own dialog and flags. The value stored
                // is whatever success flag that dialog leaves behind.
                WtPpcUtility.UpgradeDownloaded = new WtSyncRules().DownloadCABFile();
              }
            }
            else if( bShowUpToDateMessage )
            {
              // Shown only when the caller asked for it and both versions parsed to positive
              // numbers.
              MessageBox.Show( "This app is already up to date.", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_TITLE );
            }
          }
        }
      }
      catch( Exception ex )
      {
        PelmeviaLogger.Log( WtLogLevel.error, ex.ToString() );
      }

      Cursor.Current = curCursor;

      return bUpgradeSelected;
    }

    /// <summary>
    /// Resets both flags, then shows the progress dialog modally. The worker is queued from the
    /// dialog's Load event, so it starts only once the dialog is loading. ShowDialog blocks until
    /// the worker closes the dialog on success, or the user closes it after an error or a cancel.
    /// Returns the worker's success flag.
    /// </summary>
    public bool DownloadCABFile()
    {
      try
      {
        m_bDownloadDataSuccess = false;
        m_bCancelProgress = false;
        // Each call adds another handler to Load. Because ShouldUpgradeApp builds a new instance
        // each time, each dialog gets exactly one handler.
        m_dlgProgress.Load += delegate { ThreadPool.QueueUserWorkItem( DownloadCABFileFromServer ); };
        m_dlgProgress.ShowDialog();
      }
      catch( Exception ex )
      {
        PelmeviaLogger.Log( WtLogLevel.error, ex.ToString() );
      }
      // The cursor is reset on every path, including after an exception from ShowDialog.
      Cursor.Current = Cursors.Default;
      return m_bDownloadDataSuccess;
    }
    
    /// <summary>
    /// Runs on a thread-pool thread. It fetches the metadata, honours an early cancel, prepares the
    /// folder, checks free space, streams the file, and then validates its length and MD5. Every
    /// failure path reports through UpdateProgressDialogWithError and leaves the success flag
    /// false, so the user must close the dialog.
    /// </summary>
    private void DownloadCABFileFromServer( object stateInfo )
    {
      try
      {
        UpdateProgressDialog( "Getting update information...", 0, "" );
        var api = new BatchApi( MobileApi.ApiClient );
        var fileMeta = api.BatchGetWindowsMobileAppCabFileMetaInfo();
        // Missing metadata or a non-positive size stops the process before any file or folder is
        // created.
        if( fileMeta == null || fileMeta.FileSize <= 0 )
        {
          UpdateProgressDialogWithError( "Error getting update information." );
          return;
        }
        
        if( m_bCancelProgress )
        {
            ShowCancelledStatusOnDialog();
            return;
        }

        string sDownloadFilePath = WtPpcUtility.PPC_CAB_FILE_PATH;
        string sDownloadFileDirectory = Path.GetDirectoryName( sDownloadFilePath );
        // The target folder is created first, because File.Create below throws when the directory
        // does not exist.
        if( !Directory.Exists( sDownloadFileDirectory ) )
        {
          Directory.CreateDirectory( sDownloadFileDirectory );
        }
        
        ulong nFreeBytesAvailable = 0;
        if( WtMobileUtility.GetDiskFreeBytes( sDownloadFileDirectory, out nFreeBytesAvailable ) )
        {
          // Requires 20% headroom above the file size. For example, a 10,000,000-byte CAB needs
          // more than 12,000,000 free bytes, or the download is refused. If the free-space query
          // itself fails, the download is also refused.
          if((fileMeta.FileSize * 1.2) > nFreeBytesAvailable )
          {
            UpdateProgressDialogWithError( "Not enough free space to download update." );
            return;
          }
        }
        else
        {
          UpdateProgressDialogWithError( "Error determining free space available." );
          return;
        }

        Stream stream = api.BatchGetWindowsMobileAppCabFile();
        // File.Create truncates any existing file at this path, so an older CAB there is
        // overwritten.
        using( var dest = File.Create( sDownloadFilePath ) )
        {
          var buffer = new byte[ 4096 ];
          int bytesWritten;
          double totalBytesWritten = 0;
          UpdateProgressDialog( "Downloading CAB file...", 0, "" );

          // Reads up to 4096 bytes per pass and stops when Read returns 0 at the end of the
          // stream.
          while( (bytesWritten = stream.Read( buffer, 0, buffer.Length )) > 0 )
          {
            if( m_bCancelProgress )
            {
              // On a mid-transfer cancel, the source stream is closed and the method returns.
              // Leaving the using block still disposes the destination file.
              stream.Close();
              ShowCancelledStatusOnDialog();
              return;
            }

            dest.Write( buffer, 0, bytesWritten );
            totalBytesWritten += bytesWritten;

            // Progress is refreshed only when the running total is divisible by 5. Since 4096
            // leaves a remainder of 1 when divided by 5, full reads hit this every fifth read. For
            // example, at 20480 bytes of a 102,400-byte file, 20% is shown.
            if( totalBytesWritten % 5 == 0 )
            {
              UpdateProgressDialog( (int)((totalBytesWritten / (double)fileMeta.FileSize) * 100.0) );
            }
          }

          dest.Close();
        }

        // Validation is skipped when a cancel was raised after the last read.
        if( !m_bCancelProgress )
        {
          // Check length after download to determine if we have problems with downloading.
          FileInfo f = new FileInfo( sDownloadFilePath );

          // The length is compared first, so a truncated or oversized file fails before it is
          // hashed.
          if( f.Length != fileMeta.FileSize )
          {
            UpdateProgressDialogWithError( "Downloaded file failed length validation. Please try again." );
          }
          else
          {
            //Check Checksum
            string sFileCheckSum = GetMD5( sDownloadFilePath );
            string sCheckSumFromServer = fileMeta.FileCheckSum;
            
            // The checksums are compared as exact, case-sensitive strings. GetMD5 returns
            // lowercase hex, so only a server value written the same way can match.
            if( sFileCheckSum != sCheckSumFromServer )
            {
              UpdateProgressDialogWithError( "Downloaded file is corrupt. Please try again." );
            }
            else
            {
              m_bDownloadDataSuccess = true;
            }
          }
        }

        // A cancel seen here shows the cancelled state and leaves the dialog open. On success, the
        // close delegate ends ShowDialog. A validation error leaves its message on screen with a
        // Close button.
        if( m_bCancelProgress )
        {
            ShowCancelledStatusOnDialog();
        }
        else if( m_bDownloadDataSuccess && actionCloseProgress != null )
        {
          actionCloseProgress.Invoke();
        }
      }
      catch( Exception ex )
      {
        // Any exception, whether from the network, the file or the dialog calls, is logged in full
        // and shown as a generic failure.
        PelmeviaLogger.Log( WtLogLevel.error, ex.ToString() );
        UpdateProgressDialogWithError( "Downloaded file failed. Please try again." );
      }
    }

    /// <summary>
    /// Clears the displayed progress and closes the dialog with OK, which ends the ShowDialog call
    /// in DownloadCABFile.
    /// </summary>
    private void OnProgressClose()
    {
      // Perform cleanup and close dialog
      m_dlgProgress.ProgressPercent = 0;
      m_dlgProgress.ProgressText = "";
      m_dlgProgress.OperationProgressName = "";
      m_dlgProgress.ConnectionStatus = "";
      m_dlgProgress.UpdateProgress();
      m_dlgProgress.CloseDialog( DialogResult.OK );
    }

    /// <summary>
    /// Copies the payload onto the dialog and keeps Cancel visible. UpdateProgress is then called
    /// so the new values are redrawn.
    /// </summary>
    public void OnProgressUpdate( UpdateProgress progress )
    {
      // Update progress bar on dialog.
      m_dlgProgress.OperationProgressName = progress.Text;
      m_dlgProgress.ProgressText = progress.SubText;
      m_dlgProgress.ProgressPercent = progress.Percent;
      m_dlgProgress.ShowCancel( true );
      m_dlgProgress.UpdateProgress();
    }

    /// <summary>
    /// Only raises the flag and shows "Cancelling...". The download stops at the worker's next
    /// check, which then switches the dialog to its cancelled state.
    /// </summary>
    public void OnProgressCancel( Object o )
    {
      // Indicate download has stopped.
      m_bCancelProgress = true;
      m_dlgProgress.ProgressText = "Cancelling...";
      m_dlgProgress.UpdateProgress();
    }

    /// <summary>
    /// Replaces Cancel with Close, so the user ends the modal dialog and DownloadCABFile returns
    /// false.
    /// </summary>
    private void ShowCancelledStatusOnDialog()
    {
      m_dlgProgress.ProgressText = "Operation cancelled.";
      m_dlgProgress.ShowCancel( false );
      m_dlgProgress.ShowClose( true );
      m_dlgProgress.UpdateProgress();
    }


    /// <summary>Updates the progress dialog.</summary>
    /// <param name="sText">The progress text update.</param>
    /// <param name="nPercent">The progress percent (0-100) to show.</param>
    private void UpdateProgressDialog( string sText, int nPercent, string sSubText )
    {
      // Sets all three fields of the shared payload; the other overloads keep whatever text this
      // call last wrote.
      m_updateProgressInfo.Text = sText;
      m_updateProgressInfo.Percent = nPercent;
      m_updateProgressInfo.SubText = sSubText;
      m_dlgProgress.ShowCancel( true );

      if( actionUpdateProgress != null )
      {
        actionUpdateProgress.Invoke( m_updateProgressInfo );
      }
    }
    /// <summary>
    /// Percent-only overload used inside the download loop, so the "Downloading CAB file..." text
    /// stays in place.
    /// </summary>
    private void UpdateProgressDialog( int nPercent )
    {
      m_updateProgressInfo.Percent = nPercent;
      m_dlgProgress.ShowCancel( true );
      if( actionUpdateProgress != null )
      {
        actionUpdateProgress.Invoke( m_updateProgressInfo );
      }
    }
    private void UpdateProgressDialog( int nPercent, string sSubText )
    {
      // Sets the percent and subtext, and keeps the last main text.
      m_updateProgressInfo.Percent = nPercent;
      m_updateProgressInfo.SubText = sSubText;
      m_dlgProgress.ShowCancel( true );
      if( actionUpdateProgress != null )
      {
        actionUpdateProgress.Invoke( m_updateProgressInfo );
      }
    }

    /// <summary>
    /// Puts the error into SubText and leaves Text and Percent as last reported. Cancel is replaced
    /// by Close, and the success flag is not changed.
    /// </summary>
    private void UpdateProgressDialogWithError( string sErrorText )
    {
      m_dlgProgress.ShowCancel( false );
      m_dlgProgress.ShowClose( true );
      m_updateProgressInfo.SubText = sErrorText;
      if( actionUpdateProgress != null )
      {
        actionUpdateProgress.Invoke( m_updateProgressInfo );
      }
    }

    /// <summary>
    /// Hashes the whole file by streaming it through MD5. BitConverter formats the bytes as pairs
    /// such as "9E-10"; the dashes are removed and the letters lowercased. The result is 32 hex
    /// characters for MD5's 16 bytes.
    /// </summary>
    private static string GetMD5( string sFilePath )
    {
      string sResult = string.Empty;
      using( MD5 md5 = MD5.Create() )
      {
        using( var stream = File.OpenRead( sFilePath ) )
        {
          sResult = BitConverter.ToString( md5.ComputeHash( stream ) ).Replace( "-", "" ).ToLower(); // Convert to hex and remove dash -
        }
      }

      return sResult;
    }
    #endregion
  }

  #endregion
}
