// Stand-in for the tenant's InventoryCloud server: the device database download and the delta sync. Triggers on
// the synced tables write every insert, update and delete to change_log, whose row_version is the store's row version.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using IO.Swagger.Model;
using Mono.Data.Sqlite;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>The tables the delta sends, with their key columns (as WtSyncRules reads them).</summary>
        static readonly string[][] s_syncedTables =
        {
            new[] { "category", "category_id" },
            new[] { "customers", "customer_id" },
            new[] { "employees", "employee_id" },
            new[] { "suppliers", "supplier_id" },
            new[] { "manufacturers", "manufacturer_id" },
            new[] { "uom", "uom_id" },
            new[] { "uom_conversion", "uom_id", "related_uom_id" },
            new[] { "sites", "site_id" },
            new[] { "locations", "location_id" },
            new[] { "roles", "role_id" },
            new[] { "role_sites", "role_id", "site_id" },
            new[] { "role_privilege", "role_id", "form_id", "privilege_type_id" },
            new[] { "item", "item_id" },
            new[] { "item_bom", "item_bom_id" },
            new[] { "item_primary_location", "item_id", "location_id" },
            new[] { "item_supplier", "item_id", "supplier_id", "uom_id" },
            new[] { "item_trackby_type", "item_id", "trackby_type_id" },
            new[] { "parms" }
        };

        /// <summary>Creates, on a new store, the triggers that log the changes of the synced tables.</summary>
        void CreateChangeTriggers(Store store)
        {
            string[] events = { "INSERT", "UPDATE", "DELETE" };
            for (int nEvent = 0; nEvent < events.Length; nEvent++)
            {
                foreach (string[] table in s_syncedTables)
                {
                    string sRecord = nEvent == 2 ? "OLD." : "NEW.";
                    string[] keys = new string[3];
                    for (int i = 0; i < 3; i++)
                    {
                        keys[i] = i + 1 < table.Length ? sRecord + table[i + 1] : "NULL";
                    }
                    store.Execute("CREATE TRIGGER log_" + table[0] + "_" + events[nEvent].ToLowerInvariant() + " AFTER " + events[nEvent] + " ON " + table[0]
                        + " BEGIN INSERT INTO change_log (table_name, key1, key2, key3, sync_status) VALUES ('" + table[0] + "', "
                        + keys[0] + ", " + keys[1] + ", " + keys[2] + ", " + (nEvent + 1) + "); END");
                }
            }
        }

        /// <summary>The store's current row version: the last change logged.</summary>
        long CurrentRowVersion()
        {
            object value = m_store.Scalar("SELECT MAX(row_version) FROM change_log");
            return value == null ? 0 : Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The device database: a new SQLite file made from the program's schema, statement by statement, holding
        /// the store's rows of every schema table, with parms.data_version the current row version.
        /// </summary>
        [ServerPath("mobilesync/download-icsdf-database")]
        object DownloadDatabase(Call call)
        {
            long nRowVersion = CurrentRowVersion();
            string sFile = Path.Combine(DataFolder, "download-" + Guid.NewGuid().ToString("N") + ".sdf");
            try
            {
                using (SqliteConnection device = new SqliteConnection("Data Source=" + sFile))
                {
                    device.Open();
                    foreach (string sStatement in Store.SplitStatements(File.ReadAllText(m_store.SchemaFile)))
                    {
                        DeviceExecute(device, sStatement);
                    }
                    DeviceExecute(device, "ATTACH DATABASE '" + m_store.FileName.Replace("'", "''") + "' AS store");
                    DeviceExecute(device, "BEGIN");
                    foreach (string sTable in m_store.SchemaTables)
                    {
                        List<string> columns = new List<string>();
                        using (SqliteCommand command = new SqliteCommand("PRAGMA main.table_info(" + sTable + ")", device))
                        using (SqliteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                columns.Add("\"" + reader.GetString(1) + "\"");
                            }
                        }
                        string sColumns = string.Join(", ", columns.ToArray());
                        DeviceExecute(device, "INSERT INTO main." + sTable + " (" + sColumns + ") SELECT " + sColumns + " FROM store." + sTable);
                    }
                    DeviceExecute(device, "UPDATE main.parms SET data_version = " + nRowVersion);
                    DeviceExecute(device, "COMMIT");
                    DeviceExecute(device, "DETACH DATABASE store");
                    device.Close();
                }
                byte[] content = File.ReadAllBytes(sFile);
                return Reply<PelmeviaResultOfFileDownloadResultModel>(new FileDownloadResultModel { FileName = "InventoryCloud.sdf", FileSize = content.Length, FileContent = content });
            }
            finally
            {
                File.Delete(sFile);
            }
        }

        static void DeviceExecute(SqliteConnection device, string sSql)
        {
            using (SqliteCommand command = new SqliteCommand(sSql, device))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The delta: every change since LastRowVersion, the last one per row, in the lists WtSyncRules reads (all
        /// present, empty when nothing changed). DownloadAllData when the gap is over DeltaDownloadMax or the change
        /// log does not reach back to LastRowVersion.
        /// </summary>
        [ServerPath("mobilesync/get-ic-data-change")]
        object GetDataChange(Call call)
        {
            MobileDataChangeRequest request = call.Read<MobileDataChangeRequest>();
            long nLast = request.LastRowVersion ?? 0;
            long nCurrent = CurrentRowVersion();
            MobileICDataChanges changes = new MobileICDataChanges
            {
                Categories = new List<MobileCategoryModel>(),
                Customers = new List<MobileCustomerModel>(),
                Employees = new List<MobileEmployeeModel>(),
                Suppliers = new List<MobileSupplierModel>(),
                Manufacturers = new List<MobileManufacturerModel>(),
                Uoms = new List<MobileUomModel>(),
                UomConversions = new List<MobileUomConversionModel>(),
                Sites = new List<MobileSiteModel>(),
                Locations = new List<MobileLocationModel>(),
                Roles = new List<MobileRoleModel>(),
                RoleSites = new List<MobileRoleSiteModel>(),
                RolePrivileges = new List<MobileRolePrivilegeModel>(),
                Items = new List<MobileItemModel>(),
                ItemBOMs = new List<MobileItemBOMModel>(),
                ItemPrimaryLocations = new List<MobileItemPrimaryLocationModel>(),
                ItemSuppliers = new List<MobileItemSupplierModel>(),
                ItemTrackbyType = new List<MobileItemTrackbyTypeModel>(),
                Parms = new List<MobileParmICModel>(),
                CurrentRowVersion = nCurrent,
                DownloadAllData = false
            };

            long nOldest = Convert.ToInt64(m_store.Scalar("SELECT COALESCE(MIN(row_version), 0) FROM change_log"), CultureInfo.InvariantCulture);
            if (nLast > nCurrent || nLast + 1 < nOldest || (request.DeltaDownloadMax > 0 && nCurrent - nLast > request.DeltaDownloadMax))
            {
                changes.DownloadAllData = true;
                return Reply<PelmeviaResultOfMobileICDataChanges>(changes);
            }

            List<Row> entries = m_store.Query("SELECT * FROM change_log WHERE row_version IN (SELECT MAX(row_version) FROM change_log WHERE row_version > @p0 GROUP BY table_name, key1, key2, key3) ORDER BY row_version", nLast);
            foreach (Row entry in entries)
            {
                AddChange(changes, entry.Text("table_name"), entry.Int("key1"), entry.Int("key2"), entry.Int("key3"), entry.Int("sync_status"), nCurrent);
            }
            return Reply<PelmeviaResultOfMobileICDataChanges>(changes);
        }

        /// <summary>Adds one changed row to its list: the row as it is now, or its keys with SyncStatus 3 when deleted.</summary>
        void AddChange(MobileICDataChanges changes, string sTable, int nKey1, int nKey2, int nKey3, int nStatus, long nCurrent)
        {
            bool bDeleted = nStatus == 3;
            Row row = null;
            switch (sTable)
            {
                case "category":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM category WHERE category_id = @p0", nKey1);
                    changes.Categories.Add(row == null
                        ? new MobileCategoryModel { CategoryId = nKey1, SyncStatus = 3 }
                        : new MobileCategoryModel { CategoryId = nKey1, CategoryDescription = row.Text("category_description"), SyncStatus = nStatus });
                    break;
                case "customers":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM customers WHERE customer_id = @p0", nKey1);
                    changes.Customers.Add(row == null
                        ? new MobileCustomerModel { CustomerId = nKey1, SyncStatus = 3 }
                        : new MobileCustomerModel { CustomerId = nKey1, CustomerNumber = row.Text("customer_number"), CompanyName = row.Text("company_name"), CustomerFirstName = row.Text("customer_first_name"), CustomerLastName = row.Text("customer_last_name"), SyncStatus = nStatus });
                    break;
                case "employees":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM employees WHERE employee_id = @p0", nKey1);
                    changes.Employees.Add(row == null
                        ? new MobileEmployeeModel { EmployeeId = nKey1, SyncStatus = 3 }
                        : new MobileEmployeeModel { EmployeeId = nKey1, EmployeeNumber = row.Text("employee_number"), FirstName = row.Text("employee_first_name"), LastName = row.Text("employee_last_name"), SyncStatus = nStatus });
                    break;
                case "suppliers":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM suppliers WHERE supplier_id = @p0", nKey1);
                    changes.Suppliers.Add(row == null
                        ? new MobileSupplierModel { SupplierId = nKey1, SyncStatus = 3 }
                        : new MobileSupplierModel { SupplierId = nKey1, SupplierNumber = row.Text("supplier_number"), SupplierName = row.Text("supplier_name"), SyncStatus = nStatus });
                    break;
                case "manufacturers":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM manufacturers WHERE manufacturer_id = @p0", nKey1);
                    changes.Manufacturers.Add(row == null
                        ? new MobileManufacturerModel { ManufacturerId = nKey1, SyncStatus = 3 }
                        : new MobileManufacturerModel { ManufacturerId = nKey1, ManufacturerName = row.Text("manufacturer_name"), SyncStatus = nStatus });
                    break;
                case "uom":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM uom WHERE uom_id = @p0", nKey1);
                    changes.Uoms.Add(row == null
                        ? new MobileUomModel { UomId = nKey1, SyncStatus = 3 }
                        : new MobileUomModel { UomId = nKey1, UomName = row.Text("uom_name"), UomAbbreviation = row.Text("uom_abbreviation"), UomTypeId = row.Int("uom_type_id"), UomDiscrete = row.Flag("uom_discrete"), SyncStatus = nStatus });
                    break;
                case "uom_conversion":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM uom_conversion WHERE uom_id = @p0 AND related_uom_id = @p1", nKey1, nKey2);
                    changes.UomConversions.Add(row == null
                        ? new MobileUomConversionModel { UomId = nKey1, RelatedUomId = nKey2, SyncStatus = 3 }
                        : new MobileUomConversionModel { UomId = nKey1, RelatedUomId = nKey2, UomConversionFactor = row.Double("uom_conversion_factor"), SyncStatus = nStatus });
                    break;
                case "sites":
                    // Sites are never deleted on the device: only present sites are sent.
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM sites WHERE site_id = @p0", nKey1);
                    if (row != null)
                    {
                        changes.Sites.Add(new MobileSiteModel { SiteId = nKey1, SiteName = row.Text("site_name") });
                    }
                    break;
                case "locations":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM locations WHERE location_id = @p0", nKey1);
                    changes.Locations.Add(row == null
                        ? new MobileLocationModel { LocationId = nKey1, SyncStatus = 3 }
                        : new MobileLocationModel { LocationId = nKey1, LocationCode = row.Text("location_code"), SiteId = row.Int("site_id"), SyncStatus = nStatus });
                    break;
                case "roles":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM roles WHERE role_id = @p0", nKey1);
                    changes.Roles.Add(row == null
                        ? new MobileRoleModel { RoleId = nKey1, SyncStatus = 3 }
                        : new MobileRoleModel { RoleId = nKey1, RoleAccessAllSites = row.Flag("role_access_all_sites"), RoleAccessNewSites = row.Flag("role_access_new_sites"), RoleAccessAllAssetTypes = row.Flag("role_access_all_asset_types"), RoleAccessNewAssetTypes = row.Flag("role_access_new_asset_types"), SyncStatus = nStatus });
                    break;
                case "role_sites":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM role_sites WHERE role_id = @p0 AND site_id = @p1", nKey1, nKey2);
                    changes.RoleSites.Add(new MobileRoleSiteModel { RoleId = nKey1, SiteId = nKey2, SyncStatus = row == null ? 3 : nStatus });
                    break;
                case "role_privilege":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM role_privilege WHERE role_id = @p0 AND form_id = @p1 AND privilege_type_id = @p2", nKey1, nKey2, nKey3);
                    changes.RolePrivileges.Add(new MobileRolePrivilegeModel { RoleId = nKey1, FormId = nKey2, PrivilegeTypeId = nKey3, SyncStatus = row == null ? 3 : nStatus });
                    break;
                case "item":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM item WHERE item_id = @p0", nKey1);
                    changes.Items.Add(row == null
                        ? new MobileItemModel { ItemId = nKey1, SyncStatus = 3 }
                        : new MobileItemModel
                        {
                            ItemId = nKey1, ItemNumber = row.Text("item_number"), ItemDescription = row.Text("item_description"), ItemAlterNumber = row.Text("item_alter_number"),
                            ItemTypeId = row.Int("item_type_id"), CategoryId = row.Int("category_id"), ManufacturerId = row.Int("manufacturer_id"), ContainerType = row.Int("container_type"),
                            ItemCheckoutLength = row.Int("item_checkout_length"), ItemCost = row.Double("item_cost"), AutoSerialNumber = row.Flag("auto_serial_number"),
                            SerialNumberFormat = row.Text("serial_number_format"), BaseUomId = row.Int("base_uom_id"), SyncStatus = nStatus
                        });
                    break;
                case "item_bom":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM item_bom WHERE item_bom_id = @p0", nKey1);
                    changes.ItemBOMs.Add(row == null
                        ? new MobileItemBOMModel { ItemBomId = nKey1, SyncStatus = 3 }
                        : new MobileItemBOMModel { ItemBomId = nKey1, ItemId = row.Int("item_id"), SubItemId = row.Int("sub_item_id"), SubItemQty = row.Double("sub_item_qty"), SyncStatus = nStatus });
                    break;
                case "item_primary_location":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM item_primary_location WHERE item_id = @p0 AND location_id = @p1", nKey1, nKey2);
                    changes.ItemPrimaryLocations.Add(new MobileItemPrimaryLocationModel { ItemId = nKey1, LocationId = nKey2, SiteId = row == null ? 0 : row.Int("site_id"), SyncStatus = row == null ? 3 : nStatus });
                    break;
                case "item_supplier":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM item_supplier WHERE item_id = @p0 AND supplier_id = @p1 AND uom_id = @p2", nKey1, nKey2, nKey3);
                    changes.ItemSuppliers.Add(row == null
                        ? new MobileItemSupplierModel { ItemId = nKey1, SupplierId = nKey2, UomId = nKey3, SyncStatus = 3 }
                        : new MobileItemSupplierModel { ItemId = nKey1, SupplierId = nKey2, UomId = nKey3, SupplierSku = row.Text("supplier_sku"), SupplierPrice = row.Double("supplier_price"), SyncStatus = nStatus });
                    break;
                case "item_trackby_type":
                    row = bDeleted ? null : m_store.QueryRow("SELECT * FROM item_trackby_type WHERE item_id = @p0 AND trackby_type_id = @p1", nKey1, nKey2);
                    changes.ItemTrackbyType.Add(new MobileItemTrackbyTypeModel { ItemId = nKey1, TrackbyTypeId = nKey2, SyncStatus = row == null ? 3 : nStatus });
                    break;
                case "parms":
                    row = m_store.QueryRow("SELECT * FROM parms");
                    if (row != null)
                    {
                        changes.Parms.Clear();
                        changes.Parms.Add(new MobileParmICModel
                        {
                            AllowOverPick = row.Flag("allow_over_pick"), AllowOverReceive = row.Flag("allow_over_receive"), AuditOn = row.Flag("audit_on"),
                            PerformBlindAudit = row.Flag("perform_blind_audit"), HideCost = row.Flag("hide_cost"), CostDecimalPlace = row.Int("cost_decimal_place"),
                            DecimalPlace = row.Int("decimal_place"), DefaultSiteId = row.Int("default_site_id"), ToSiteId = row.Int("to_site_id"),
                            MaxDeltaDownloadWindows = row.Int("max_delta_download_windows"), MaxQuerySize = row.Int("max_query_size"),
                            RequireSignature = row.Text("require_signature"), DataVersion = nCurrent,
                            SyncDate = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                        });
                    }
                    break;
            }
        }
    }
}
