/*
 * Drives a handheld shipping screen that ships items against an order, either one line at a time
 * or as a kit whose parent and components share one open SQL CE transaction. Each edit's
 * Validating handler turns its text into a backing record (m_Order, m_Item, m_Site, m_Location)
 * and moves focus on, while OnRenderFields lays the rows out again from ControlList to suit the
 * item's inventory and track-by settings. ClickOKButton validates those records, builds a pending
 * shipment through WtShipRules and checks for over-picking. It then either commits at once or, for
 * a kit, keeps adding components until the kit is committed or closed. The bInfoLabelClicked and
 * m_bFocusLocked flags stop validation while a lookup dialog or a commit moves focus around. The
 * reset paths clear the edits and the backing records together so the two stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Utility;
using Pelmevia.Generated;
using Pelmevia.DataAccess.SqlCe;

namespace Pelmevia.Mobile.PPC.Inventory
{
   public partial class ShipForm : ScannableBaseForm
   {
      /// <summary>
      /// Index names for ControlList. The numbers are positions in the order InitializeControlArray
      /// adds entries, so from 3 on they select another control than the name says: Site (3) is the
      /// cmbUom entry, Location (4) SiteEdit, DateCode (5) LocationEdit, Pallet (6)
      /// SerialNumberEdit, Lot (7) LotEdit, Serial (8) DateCodeEdit and Qty (9) QuantityEdit. Entry
      /// 10, ConversionLabel, has no name here.
      /// </summary>
      public enum ShipFormControls
      {
         None = -1,
         KitItem = 0,
         OrderNumber = 1,
         Item = 2,
         Site = 3,
         Location = 4,
         DateCode = 5,
         Pallet = 6,
         Lot = 7,
         Serial = 8,
         Qty = 9
      }
      /// <summary>
      /// Reference number passed to AddPendingShip on each OK. It starts from
      /// WtReceiveRules.NextRefNumber() when the form is built and is drawn again whenever
      /// OrderEdit_Validating accepts a different order, so lines shipped against one order share a
      /// number.
      /// </summary>
      public string CurrentRefNumber
      {
         get { return m_wtRefNumber; }
         set { m_wtRefNumber = value; }
      }

      // RULES VARIABLES
      protected WtOrder m_Order = new WtOrder();
      /// <summary>
      /// Transaction record filled by ProcessTrackBys and ProcessQuantity during OK;
      /// LocationEdit_Validating and OnItemRefresh write its LocationId ahead of that. None of the
      /// reset methods replace it, so its values carry over to the next line until they are
      /// overwritten.
      /// </summary>
      protected WtTran m_Trans = new WtTran();
      /// <summary>
      /// Kit parent resolved from KitItemEdit; a non-zero ItemId that WtItemRules.ItemKit accepts
      /// sends ClickOKButton down the kit-component path.
      /// </summary>
      protected WtItem m_Kit = new WtItem();
      protected WtItem m_Item = new WtItem();
      protected WtSite m_Site = new WtSite();
      protected WtLocation m_Location = new WtLocation();

      /// <summary>
      /// Track-by values picked in the serial, lot and date-code lookups, keyed by
      /// (int)WtTrackbyTypeId. It is handed to those lookups, and an entry is removed when its edit
      /// validates empty.
      /// </summary>
      protected Dictionary<int, string> m_TrackbyValueList = new Dictionary<int, string>();

      // FORM CONTROL VARIABLES
      protected WtFormType m_InventoryFormType = WtFormType.Ship;

      // HOLDER VARIABLES
      protected int m_orderLineId = 0;
      /// <summary>
      /// Order line of the kit parent, copied from m_orderLineId when a kit item is shipped and
      /// passed to OrderItemExist and GetOrderLineId so components are matched against that line;
      /// it starts at zero.
      /// </summary>
      protected int m_KitOrderLineId = 0;
      protected bool m_bCanNew = false;
      protected bool m_bRefreshed = false;
      /// <summary>
      /// One-shot switch: OnItemRefresh clears it after filling site and location from the serial
      /// lookup, and the next SetupPrimaryLocation call then skips its work once and sets it back
      /// to true, so the primary location does not overwrite those values.
      /// </summary>
      protected bool m_bSetUpPrimaryLocation = true;
      private string m_wtRefNumber = WtReceiveRules.NextRefNumber();

      /// <summary>
      /// True while a kit parent is active; KitItemEdit_Validating sets it and OnResetAll clears
      /// it. It switches item checks to kit membership instead of the order search, and it changes
      /// what Close and Reset do.
      /// </summary>
      private bool IsKitMode = false;
      /// <summary>
      /// Guard against re-entry: it is set while OrderEdit or ItemEdit validation or a plain-item
      /// commit is running, so the focus changes they cause don't start another validation.
      /// </summary>
      private bool m_bFocusLocked = false;

      /// <summary>
      /// Decimal precisions, replaced on form load by LoadOptions from the parameters record.
      /// </summary>
      private int m_nDecimalPlaceNumber = 4;
      private int m_nMoneyDecimalPlaceNumber = 4;
      /// <summary>
      /// Over-pick policy string from the parameters record: "1" asks before allowing an over-pick,
      /// "0" refuses it, and any other value lets ClickOKButton go on without either.
      /// </summary>
      private string m_nAllowOverPick = "0";

      public ShipForm()
      {
         Constructor();
      }

      /// <summary>
      /// Order matters: the designer controls must exist before their captions are loaded, and
      /// ControlList must be filled before OnReset, whose pin reset and OnRenderFields index into
      /// it. IsKitMode is false here, so OnReset runs OnResetAll(true), which also puts the default
      /// site into SiteEdit.
      /// </summary>
      private void Constructor()
      {
         InitializeComponent();
         LoadLanguageStrings();
         InitializeControlArray();
         OnReset();
      }

      /// <summary>
      /// The form title and field captions come from per-form label records through SetLabelText,
      /// with the WtLanguageStrings values as fallback; the button tooltips come straight from
      /// WtLanguageStrings.
      /// </summary>
      private void LoadLanguageStrings()
      {
         this.Text = WtPpcUtility.GetLabel("ship", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_SHIP_INVENTORY);
         SetLabelText(WtFormType.Ship, "kit_item_number", ref KitItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_KIT_ITEM_LABEL);
         SetLabelText(WtFormType.Ship, "order_number", ref OrderLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ORDER_LABEL);
         SetLabelText(WtFormType.Ship, "asset_tag", ref ItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
         SetLabelText(WtFormType.Ship, "site_name", ref SiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
         SetLabelText(WtFormType.Ship, "location", ref LocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
         SetLabelText(WtFormType.Ship, "track_date_codes", ref DateCodeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
         SetLabelText(WtFormType.Ship, "track_lots", ref LotLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
         SetLabelText(WtFormType.Ship, "track_serial_numbers", ref SerialNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
         SetLabelText(WtFormType.Ship, "quantity", ref QuantityLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);
         SetLabelText(WtFormType.Ship, "uom", ref UomLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_LABEL);

         CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
         OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
         SummaryButton.ToolTip = WtLanguageStrings.SUMMARY_BUTTON;
         ResetButton.ToolTip = WtLanguageStrings.RESET_BUTTON;
      }


      /// <summary>
      /// Builds ControlList in a fixed order that ShipFormControls and the GotFocus handlers use as
      /// indices: kit item, order, item, unit, site, location, serial, lot, date code, quantity,
      /// conversion label. Each entry ties the input control to its caption label and, where there
      /// is one, its info button, and starts enabled and unpinned.
      /// </summary>
      private void InitializeControlArray()
      {
         // Clearing first keeps the positions fixed if the list is built again.
         ControlList.Clear();
         WtControl ctl = new WtControl();
         ctl.ControlObj = KitItemEdit;
         ctl.ControlObj.Name = "KitItemEdit";
         ctl.LabelControlObj = KitItemNumberLabel;
         ctl.InfoControlObj = KitItemInfoLabel;
         // The kit caption gets KitLabelClick, which is empty, so tapping it never toggles
         // pinning; the other captions get LabelClick.
         KitItemNumberLabel.Click += new EventHandler(KitLabelClick);
         KitItemNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         ctl.CtlEnabled = true;
         ctl.CtlPinned = false;
         ctl.CtlName = "KitItemEdit";
         ControlList.Add(ctl);

         ctl = new WtControl();
         ctl.ControlObj = OrderEdit;
         ctl.ControlObj.Name = "OrderEdit";
         ctl.LabelControlObj = OrderLabel;
         ctl.InfoControlObj = OrderInfoLabel;
         OrderLabel.Click += new EventHandler(LabelClick);
         OrderLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         ctl.CtlEnabled = true;
         ctl.CtlPinned = false;
         ctl.CtlName = "OrderEdit";
         ControlList.Add(ctl);

         ctl = new WtControl();
         ctl.ControlObj = ItemEdit;
         ctl.ControlObj.Name = "ItemEdit";
         ctl.LabelControlObj = ItemNumberLabel;
         ctl.InfoControlObj = ItemInfoLabel;
         ItemNumberLabel.Click += new EventHandler(LabelClick);
         ItemNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         ctl.CtlEnabled = true;
         ctl.CtlPinned = false;
         ctl.CtlName = "ItemEdit";
         ControlList.Add(ctl);

         ctl = new WtControl();
         ctl.ControlObj = cmbUom;
         ctl.ControlObj.Name = "cmbUom";
         ctl.LabelControlObj = UomLabel;
         UomLabel.Click += new EventHandler(LabelClick);
         UomLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         ctl.CtlEnabled = true;
         ctl.CtlPinned = false;
         ctl.CtlName = "cmbUom";
         ControlList.Add(ctl);

         ctl = new WtControl();
         ctl.ControlObj = SiteEdit;
         ctl.ControlObj.Name = "SiteEdit";
         ctl.LabelControlObj = SiteLabel;
         ctl.InfoControlObj = SiteInfoLabel;
         SiteLabel.Click += new EventHandler(LabelClick);
         SiteLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         ctl.CtlEnabled = true;
         ctl.CtlPinned = false;
         ctl.CtlName = "SiteEdit";
         ControlList.Add(ctl);

         ctl = new WtControl();
         ctl.ControlObj = LocationEdit;
         ctl.ControlObj.Name = "LocationEdit";
         ctl.LabelControlObj = LocationLabel;
         ctl.InfoControlObj = LocationInfoLabel;
         LocationLabel.Click += new EventHandler(LabelClick);
         LocationLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         ctl.CtlEnabled = true;
         ctl.CtlPinned = false;
         ctl.CtlName = "LocationEdit";
         ControlList.Add(ctl);

         ctl = new WtControl();
         ctl.ControlObj = SerialNumberEdit;
         ctl.ControlObj.Name = "SerialNumberEdit";
         ctl.LabelControlObj = SerialNumberLabel;
         ctl.InfoControlObj = SerialNumberInfoLabel;
         SerialNumberLabel.Click += new EventHandler(LabelClick);
         SerialNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         ctl.CtlEnabled = true;
         ctl.CtlPinned = false;
         ctl.CtlName = "SerialNumberEdit";
         ControlList.Add(ctl);

         ctl = new WtControl();
         ctl.ControlObj = LotEdit;
         ctl.ControlObj.Name = "LotEdit";
         ctl.LabelControlObj = LotLabel;
         ctl.InfoControlObj = LotInfoLabel;
         LotLabel.Click += new EventHandler(LabelClick);
         LotLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         ctl.CtlEnabled = true;
         ctl.CtlPinned = false;
         ctl.CtlName = "LotEdit";
         ControlList.Add(ctl);

         ctl = new WtControl();
         ctl.ControlObj = DateCodeEdit;
         ctl.ControlObj.Name = "DateCodeEdit";
         ctl.LabelControlObj = DateCodeLabel;
         ctl.InfoControlObj = DateCodeInfoLabel;
         // The date-code entry also carries the picker, so OnRenderFields can hide it together
         // with the edit.
         ctl.AssociatedControlObj = DateCodePicker;
         DateCodeLabel.Click += new EventHandler(LabelClick);
         DateCodeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         ctl.CtlEnabled = true;
         ctl.CtlPinned = false;
         ctl.CtlName = "DateCodeEdit";
         ControlList.Add(ctl);

         ctl = new WtControl();
         ctl.ControlObj = QuantityEdit;
         ctl.ControlObj.Name = "QuantityEdit";
         ctl.LabelControlObj = QuantityLabel;
         QuantityLabel.Click += new EventHandler(LabelClick);
         QuantityLabel.BackColor = System.Drawing.Color.WhiteSmoke;
         ctl.CtlEnabled = true;
         ctl.CtlPinned = false;
         ctl.CtlName = "QuantityEdit";
         ControlList.Add(ctl);

         // Entry 10, reached by its number in OnRenderFields; it has no caption or info control,
         // so its LabelControlObj stays unset.
         ctl = new WtControl();
         ctl.ControlObj = ConversionLabel;
         ctl.ControlObj.Name = "ConversionLabel";
         ctl.CtlEnabled = true;
         ctl.CtlPinned = false;
         ctl.CtlName = "ConversionLabel";
         ControlList.Add(ctl);
      }

      /// <summary>
      /// Reads decimal places, cost decimal places and the over-pick policy from the parameters
      /// record. It runs on form load, so the field initialisers only apply until then.
      /// </summary>
      private void LoadOptions()
      {
         WtParms recParms = WtPpcUtility.RetriveParmsRecord();

         m_nDecimalPlaceNumber = recParms.DecimalPlace;
         m_nMoneyDecimalPlaceNumber = recParms.CostDecimalPlace;
         m_nAllowOverPick = recParms.AllowOverPick;
      }

      /// <summary>
      /// Looks up the label record keyed by form id and field code on WtPpcUtility.cn. A record
      /// that is found supplies the caption and its Required flag. A missing record or any
      /// exception falls back to sDefCaption marked not required, so a missing label never stops
      /// the form from opening.
      /// </summary>
      protected void SetLabelText(WtFormType fType, String sFieldCode, ref object ctrl, string sDefCaption)
      {
         WtLabel recLabel = new WtLabel();
         recLabel.AddKeyField("form_id");
         recLabel.FormId = (int)fType;
         recLabel.AddKeyField("field");
         try
         {
            recLabel.Field = sFieldCode;
            if (recLabel.Retrieve(WtPpcUtility.cn, null))
            {
               SetObjText(recLabel.Label, ref ctrl, recLabel.Required);
            }
            else
            {
               SetObjText(sDefCaption, ref ctrl, false);
            }
         }
         catch (Exception ex)
         {
            SetObjText(sDefCaption, ref ctrl, false);
         }
      }

      /// <summary>
      /// Overload for ClickableLabel fields: boxes the label into an object local and forwards it
      /// to the object version.
      /// </summary>
      protected void SetLabelText(WtFormType fType, String sFieldCode, ref ClickableLabel ctrl, string sDefCaption)
      {
         object objCtrl = (object)ctrl;
         this.SetLabelText(fType, sFieldCode, ref objCtrl, sDefCaption);
      }

      #region FORM CONTROL EVENTS ROUTINES

      #region HOST FORM EVENTS
      /// <summary>
      /// Prepares the database and the options, then opens the order lookup and after it the item
      /// lookup, so the operator starts by choosing an order. Any failure is reported and the form
      /// closes. On a generic Windows CE platform the form is maximised.
      /// </summary>
      private void ShipForm_Load(object sender, EventArgs e)
      {
         try
         {
            Cursor.Current = Cursors.WaitCursor;
            
            WtMobileUtility.InitializeForm(this);
            MobileApi.ReplaceDb();
            LoadOptions();
            // ItemEdit is empty at this point, so OnItemRefresh returns true before it reads its
            // argument, and passing null is harmless.
            OnItemRefresh(null);
            OrderEdit.Focus();
            // Calling the info handlers directly opens their search dialogs as if the buttons had
            // been tapped.
            OrderInfoLabel_Click(OrderInfoLabel, e);
            ItemInfoLabel_Click(ItemInfoLabel, e);
            // The summary list is created only after the lookups return; plain commits in
            // ClickOKButton add to it and SummaryButton shows it.
            summaryList = new List<WtShipRules>();
         }
         catch (Exception ex)
         {
            WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            Close();
         }
         finally
         {
            Cursor.Current = Cursors.Default;
         }

         if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.WinCEGeneric)
         {
            WindowState = FormWindowState.Maximized;
         }
      }

      /// <summary>
      /// Resolves the kit again only when none is loaded or the text no longer matches its item
      /// number. ProcessItem errors are ignored and leave the previous m_Kit in place, and
      /// IsKitMode follows whatever m_Kit then holds. ClickOKButton calls this with null arguments,
      /// which works because neither is read.
      /// </summary>
      protected void KitItemEdit_Validating(object sender, CancelEventArgs e)
      {
         if (m_Kit == null || m_Kit.ItemId == 0 || KitItemEdit.Text != m_Kit.ItemNumber)
         {
            try
            {
               m_Kit = WtItemRules.ProcessItem(KitItemEdit.Text, false);
            }
            catch (Exception)
            {
               
            }

            if (m_Kit != null && WtItemRules.ItemKit(m_Kit))
            {
               IsKitMode = true;
            }
            else
            {
               IsKitMode = false;
            }
         }

         // An empty edit resets m_Kit after IsKitMode has been set, so IsKitMode keeps the value
         // from the step above.
         if (KitItemEdit.Text.Length == 0) m_Kit = new WtItem();
      }

      /// <summary>
      /// Resolves the typed order number through WtShipRules.OrderNoExists. Clearing the edit
      /// resets m_Order before the guards, so it takes effect even during a lookup. Nothing is
      /// looked up while another validation holds m_bFocusLocked or a lookup dialog is open, and an
      /// unchanged number is not looked up again.
      /// </summary>
      private void OrderEdit_Validating(object sender, CancelEventArgs e)
      {
         try
         {
            if (OrderEdit.Text.Length == 0) m_Order = new WtOrder();
            if (m_bFocusLocked || bInfoLabelClicked)
               return;

            m_bFocusLocked = true;
            Cursor.Current = Cursors.WaitCursor;

            if (m_Order == null || m_Order.OrderNumber != OrderEdit.Text.Trim())
            {
               if (OrderEdit.Text.Trim() != "")
               {
                  WtOrder recOrder = WtShipRules.OrderNoExists(OrderEdit.Text.Trim());
                  if (recOrder != null)
                  {
                     // A new order starts a new reference number for the lines shipped against it.
                     CurrentRefNumber = WtReceiveRules.NextRefNumber();
                     m_Order = recOrder;
                     Cursor.Current = Cursors.Default;
                     // Passes OrderLabel to LabelClick, the same handler that runs when the order
                     // caption is tapped.
                     LabelClick(OrderLabel, null);
                  }
                  else
                  {
                     Cursor.Current = Cursors.Default;
                     WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ORDER_NOTEXISTS, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                     // Cancelling keeps focus in OrderEdit until a known order number or an empty
                     // value is entered.
                     e.Cancel = true;
                  }
               }
            }
         }
         catch (Exception ex)
         {
            WtMobileUtility.HandleException(ex.Message, this.Text);
            e.Cancel = true;
         }
         finally
         {
            Cursor.Current = Cursors.Default;
            // Released in finally, so an exception can't leave every later validation suppressed.
            m_bFocusLocked = false;
         }
      }

      /// <summary>
      /// Resolves the item, fills the fields that depend on it, then checks that the item is on the
      /// chosen order. Any exception, including the not-on-order one thrown here, is shown and
      /// cancels the focus change.
      /// </summary>
      private void ItemEdit_Validating(object sender, CancelEventArgs e)
      {
         try
         {
            if (ItemEdit.Text.Length == 0) m_Item = new WtItem();
            if (m_bFocusLocked || bInfoLabelClicked)
               return;
            m_bFocusLocked = true;

            if (scan != null)
            {
               // With a scan reader attached, the raw text is taken out of ItemEdit and handed
               // with ControlList to the reader's item-number rules; OnItemRefresh then reads
               // whatever ItemEdit holds afterwards.
               string scanMessage = ItemEdit.Text;
               ItemEdit.Text = "";
               scan.ProcessRules(scanMessage, ControlList, InputFields.ItemNumber);
            }

            if (OnItemRefresh(e))
            {
               SetupPrimaryLocation();

               if (OrderEdit.Text.Trim() != "" && ItemEdit.Text.Trim() != "")
               {
                  WtItem recKit = null;
                  try
                  {
                     recKit = WtItemRules.ProcessItem(KitItemEdit.Text, false);
                  }
                  catch (Exception)
                  {
                  }

                  WtItemRules.ItemKit(recKit);
                  // m_KitOrderLineId limits the check to the kit's order line while components are
                  // being shipped; ItemId is the one OnItemRefresh just resolved.
                  if (!WtShipRules.OrderItemExist(m_Order.OrderId, m_Item.ItemId, m_KitOrderLineId))
                     throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTONORDER);
               }
            }
         }
         catch (Exception ex)
         {
            WtMobileUtility.HandleException(ex.Message, this.Text);
            e.Cancel = true;
         }
         finally
         {
            Cursor.Current = Cursors.Default;
            m_bFocusLocked = false;
         }
      }

      /// <summary>
      /// Accepts an ISO yyyy-MM-dd value, which is rewritten in the client format, or a value
      /// already in the client format; both are parsed with the invariant culture. The result goes
      /// to m_validDateCode, which ClickOKButton checks for date-coded items. A bad value shows a
      /// message but does not cancel the focus change. An empty edit leaves m_validDateCode
      /// unchanged and drops the date code from m_TrackbyValueList.
      /// </summary>
      protected void DateCodeEdit_Validating(object sender, CancelEventArgs e)
      {
         if (DateCodeEdit.Text.Length > 0)
         {
            string DateCode = DateCodeEdit.Text;
            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
            // TAKE CARE OF ISO 8601 DATES
            try
            {
               DateTime sDate = DateTime.ParseExact(DateCode, "yyyy-MM-dd", provider);
               DateCodeEdit.Text = sDate.ToString(WtPpcUtility.ClientDateCodeFormat);
               m_validDateCode = true;
            }
            catch (Exception)
            {
               m_validDateCode = false;
            }

            // CHECK THE DEFAULT DATE FORMAT
            if (!m_validDateCode)
            {
               try
               {
                  DateTime dtReturn = DateTime.ParseExact(DateCode, WtPpcUtility.ClientDateCodeFormat, provider);
                  m_validDateCode = true;
               }
               catch (Exception)
               {
                  m_validDateCode = false;
               }
            }

            if (!m_validDateCode)
            {
               MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
         }

         if (DateCodeEdit.Text.Length == 0)
         {
            m_TrackbyValueList.Remove((int)WtTrackbyTypeId.DateCode);
         }
      }

      /// <summary>
      /// Only with a scan reader attached does this send the text through the reader's lot rules
      /// and run the item refresh and primary-location setup again. Unlike the item edit, the text
      /// is not cleared first. An empty lot drops its m_TrackbyValueList entry.
      /// </summary>
      protected void LotEdit_Validating(object sender, CancelEventArgs e)
      {
         if (scan != null)
         {
            string scanMessage = LotEdit.Text;
            scan.ProcessRules(scanMessage, ControlList, InputFields.Lot);

            if (OnItemRefresh(e))
            {
               SetupPrimaryLocation();
            }
         }

         if (LotEdit.Text.Length == 0)
         {
            m_TrackbyValueList.Remove((int)WtTrackbyTypeId.Lot);
         }
      }

      /// <summary>
      /// Same flow as the lot handler, using the serial-number scan rules and the serial-number
      /// entry of m_TrackbyValueList.
      /// </summary>
      protected void SerialNumberEdit_Validating(object sender, CancelEventArgs e)
      {
         if (scan != null)
         {
            string scanMessage = SerialNumberEdit.Text;
            scan.ProcessRules(scanMessage, ControlList, InputFields.SerialNumber);

            if (OnItemRefresh(e))
            {
               SetupPrimaryLocation();
            }
         }

         if (SerialNumberEdit.Text.Length == 0)
         {
            m_TrackbyValueList.Remove((int)WtTrackbyTypeId.SerialNumber);
         }
      }

      /// <summary>
      /// Resolves the site, then asks GetItemPrimaryLoc for the item's primary location there,
      /// passing siteId by reference; a result of 0 keeps focus on the site. A returned location
      /// code is written to LocationEdit and validated straight away; otherwise focus goes to
      /// LocationEdit for manual entry. An unknown site cancels, selects the text and throws, and
      /// the catch shows the error.
      /// </summary>
      protected void SiteEdit_Validating(object sender, CancelEventArgs e)
      {
         try
         {
            if ((SiteEdit.Text.Length > 0) && !bInfoLabelClicked)
            {
               m_Site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), true);

               if (m_Site != null && m_Site.SiteId != 0)
               {
                  string strLocation = string.Empty;
                  int siteId = m_Site.SiteId;
                  WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref siteId, ref strLocation);
                  if (siteId == 0)
                  {
                     SiteEdit.Focus();
                     return;
                  }
                  else
                  {
                     if (strLocation != "")
                     {
                        LocationEdit.Text = strLocation;
                        LocationEdit_Validating(LocationEdit, e);
                     }
                     else
                        LocationEdit.Focus();
                     return;
                  }
               }
               else
               {
                  e.Cancel = true;
                  SiteEdit.SelectAll();
                  throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
               }
            }

            // Clearing the edit clears m_Site, which ClickOKButton then rejects for inventoried
            // items.
            if (SiteEdit.Text.Length == 0)
               m_Site = new WtSite();
         }
         catch (Exception ex)
         {
            OnDisplayError(ex);
         }
      }

      /// <summary>
      /// Looks the code up inside m_Site, so a site must be resolved first. A match sets
      /// m_Trans.LocationId, rewrites the edit with the stored code and moves focus on. No match
      /// cancels, selects the text and throws into the catch that shows the error.
      /// </summary>
      protected void LocationEdit_Validating(object sender, CancelEventArgs e)
      {
         try
         {
            WtTrackby locationTrackbyList = null;
            if ((LocationEdit.Text.Length > 0) && !bInfoLabelClicked)
            {
               string sLocation = LocationEdit.Text.Trim();
               m_Location = WtLocationRules.LocationExists(m_Site.SiteId, sLocation, ref locationTrackbyList);
               if (m_Location != null && m_Location.LocationId != 0)
               {
                  m_Trans.LocationId = m_Location.LocationId;
                  LocationEdit.Text = m_Location.LocationCode;

                  SetFocusAfter(LocationEdit);
               }
               else
               {
                  e.Cancel = true;
                  LocationEdit.SelectAll();
                  throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
               }
            }

            if (LocationEdit.Text.Length == 0)
               m_Location = new WtLocation();
         }
         catch (Exception ex)
         {
            OnDisplayError(ex);
         }
      }

      /// <summary>
      /// Builds selectedUom from the bound row and refreshes m_orderLineId for that unit. The row
      /// is found with a LIKE filter on uom_id, which acts as equality for plain ids, and nothing
      /// changes unless exactly one row matches. baseUom must already be set, and PopulateItemUom
      /// sets it before binding.
      /// </summary>
      protected void cmbUom_SelectedIndexChanged(object sender, EventArgs e)
      {
         DataTable dt = (DataTable)cmbUom.DataSource;
         var row = dt.Select("uom_id like '" + cmbUom.SelectedValue + "'");
         if (row.Count() == 1)
         {
            var q = row[0];
            selectedUom = new UomModel
            {
               UomId = Convert.ToInt32(q["uom_id"]),
               UomConversion = Convert.ToDecimal(q["uom_conversion_factor"]),
               Discrete = Convert.ToBoolean(q["uom_discrete"])
            };

            m_orderLineId = WtShipRules.GetOrderLineId(m_Item.ItemId, m_Order.OrderId, m_KitOrderLineId, selectedUom.UomId);

            // Example: a row with factor 12 against a base abbreviated EA shows " x 12 EA". The
            // "0.####" format drops trailing zeros, so 2.5000 shows as 2.5. A factor of 1 shows
            // the base abbreviation alone.
            if (Convert.ToDecimal(q["uom_conversion_factor"]) != 1)
               ConversionLabel.Text = (" x " + Convert.ToDecimal(q["uom_conversion_factor"]).ToString("0.####") + " " + baseUom.UomAbbreviation);
            else
               ConversionLabel.Text = baseUom.UomAbbreviation;
         }
      }

      /// <summary>
      /// Wired to the Validated event, so it runs after focus has left and can't cancel; an invalid
      /// number instead shows an error and pulls focus back. Empty text is left for ClickOKButton.
      /// For a discrete unit the value is rounded with Math.Round, which rounds halves to even: 2.5
      /// becomes "2" and 3.5 becomes "4".
      /// </summary>
      private void QuantityEdit_Validating(object sender, EventArgs e)
      {
         var qty = QuantityEdit.Text.Trim();
         if (string.IsNullOrEmpty(qty)) return;

         if (!IsDecimal(qty))
         {
            OnDisplayError(new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID));

            QuantityEdit.Focus();
            QuantityEdit.SelectAll();
            return;
         }

         if (selectedUom.Discrete)
            QuantityEdit.Text = Math.Round(Convert.ToDecimal(qty)).ToString("0");
      }

      #endregion

      /////////////////////////////////////
      // LABEL TO EDIT, INFO MAPPING
      /////////////////////////////////////

      #region CONTROL EVENTS
      private bool m_validDateCode;

      /// <summary>
      /// Resolves ItemEdit through SearchForItemSimple and prepares the rest of the form for it. It
      /// returns false when the item can't be used, and some of those failures also set e.Cancel.
      /// It returns true without doing anything while a lookup dialog is open or the edit is empty.
      /// </summary>
      protected bool OnItemRefresh(CancelEventArgs e)
      {
         bool bResult = true;
         
         if (bInfoLabelClicked || ItemEdit.Text.Trim().Length <= 0)
            return bResult;

         try
         {
            Cursor.Current = Cursors.WaitCursor;

            var b = new WtItemRules();
            bool bInventoryItem = false;
            
            // These locals receive the lookup's out values. The local m_Location hides the field
            // of the same name, so the field is reached through this.m_Location below.
            var m_Trackby = new WtTrackby();
            var m_SerialTrackby = new WtTrackby();
            var m_Location = new IO.Swagger.Model.LocationQtyModel();
            
            if (null != (m_Item = b.SearchForItemSimple(ItemEdit.Text.Trim(), true, true, out bInventoryItem, out m_Trackby, out m_SerialTrackby, out m_Location)))
            {
               ItemEdit.Text = m_Item.ItemNumber;
               // Offers only the units that the order (and the kit, when set) uses for this item;
               // see PopulateItemUom.
               PopulateItemUom(m_Item.BaseUomId, m_Item.ItemId, m_Order.OrderId, m_Kit.ItemId);
               if (IsKitMode == false)
               {
                  OnRenderFields();
                  // When the lookup returned a track-by value, treated here as a serial number,
                  // and the serial field is shown, the serial's stored site, location, lot and
                  // date code are filled in. The location from the lookup's quantity record is
                  // then copied into the edits and the backing records.
                  if (!string.IsNullOrEmpty(m_Trackby.TrackbyValue) && SerialNumberEdit.Visible)
                  {
                     PopulateItemTrackBys(m_Item, m_Trackby.TrackbyValue);
                     
                     // Stops the next SetupPrimaryLocation call from replacing this site and
                     // location with the primary ones.
                     this.m_bSetUpPrimaryLocation = false;
                     this.LocationEdit.Text = m_Location.LocationCode;
                     this.m_Location.LocationCode = m_Location.LocationCode;
                     // LocationId is nullable in the quantity model; null becomes 0, which the
                     // commit check rejects for inventoried items.
                     this.m_Location.LocationId = m_Location.LocationId ?? 0;

                     this.SiteEdit.Text = m_Location.SiteName;
                     // Only the site name is set here, not SiteId; the plain-item commit check
                     // accepts a site that has a name even when SiteId is 0.
                     this.m_Site.SiteName = m_Location.SiteName;
                     this.m_Trans.LocationId = m_Location.LocationId ?? 0;
                  }
                  PopulateItemQtyField(m_Item);
               }
               else
               {
                  // In kit mode the item must be a component of the kit held in the open kit
                  // transaction; otherwise the edit is rejected.
                  if (WtKitRules.ItemInKit(trans, m_Item.ItemId, m_Kit.ItemId))
                  {
                     OnRenderFields();
                     this.PopulateItemQtyField(m_Item);
                  }
                  else
                  {
                     WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTONKIT, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                     e.Cancel = true;
                     ItemEdit.SelectAll();
                     bResult = false;
                  }
               }
            }
            else
            {
               // The item did not resolve directly. For an inventory item outside kit mode, a
               // search of the order's items opens with the text preset; a pick enters this method
               // again with the chosen value, and cancelling rejects the edit. Without an order
               // the operator is sent to OrderEdit.
               if (bInventoryItem && IsKitMode == false)
               {
                  if (!OrderEdit.Text.Trim().Equals(string.Empty))
                  {
                     SearchForm frmChild = new SearchForm(m_Order.OrderId, ItemEdit.Text.Trim(), WtObjectType.OrderItem);
                     frmChild.PresetSearchToAll = true;

                     if (frmChild.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                     {
                        ItemEdit.Text = frmChild.SelectedValue;

                        // The recursion ends when the picked value resolves or the dialog is
                        // cancelled.
                        return OnItemRefresh(e);
                     }
                     else
                     {
                        e.Cancel = true;
                        ItemEdit.SelectAll();
                        bResult = false;
                     }

                  }
                  else
                  {
                     WtMobileUtility.HandleException(WtLanguageStrings.MSG_ORDERNO_REQUIRED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                     OrderEdit.Focus();
                     bResult = false;
                  }
               }
               else if (bInventoryItem)
               {
                  // An inventory item that does not resolve in kit mode fails with no message and
                  // no cancel.
                  bResult = false;
               }
               else
               {
                  WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                  e.Cancel = true;
                  ItemEdit.SelectAll();
                  bResult = false;
               }
            }
         }
         catch (Exception ex)
         {
            // Any lookup exception is reported as a database error and rejects the edit.
            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            e.Cancel = true;
            bResult = false;
         }
         finally
         {
            Cursor.Current = Cursors.Default;
         }

         return bResult;
      }
      #endregion

      /// <summary>
      /// Fills the site for the current item. The chosen site, or the default site when none is
      /// chosen, is passed to GetItemPrimaryLoc, which may replace it by reference. With no site
      /// chosen yet, the returned site id is loaded into m_Site. Errors are swallowed.
      /// </summary>
      protected void SetupPrimaryLocation()
      {
         if (!m_bSetUpPrimaryLocation)
         {
            m_bSetUpPrimaryLocation = true;
            return;
         }

         int siteId = 0;
         string strLocation = "";

         try
         {
            var b = new WtItemRules();

            if (m_Item == null || m_Item.ItemId == 0) return;

            siteId = (m_Site == null || m_Site.SiteId == 0) ? WtPpcUtility.DefaultSite : m_Site.SiteId;
            WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref siteId, ref strLocation);

            if (m_Site == null || m_Site.SiteId == 0)
            {
               if (siteId > 0) m_Site = WtSiteRules.GetSite(siteId);
            }

            if (m_Site != null && m_Site.SiteId > 0)
            {
               // A read-only site edit is left as it is. Focus is put on SiteEdit before its text
               // is written and SetFocusAfter(SiteEdit) is called afterwards; focus leaving
               // SiteEdit raises its Validating event, which looks up the primary location.
               if (!SiteEdit.ReadOnly)
               {
                  SiteEdit.Focus();
                  SiteEdit.Text = m_Site.SiteName;
                  SetFocusAfter(SiteEdit);
               }
            }
            else
            {
               if (!SiteEdit.ReadOnly)
               {
                  SiteEdit.Text = string.Empty;
                  SetFocusAfter(ItemEdit);
               }
            }

            // When neither the site nor the location edit is shown, focus skips to the next
            // available control.
            if (!SiteEdit.Visible && !LocationEdit.Visible)
            {
               SetFocusOnNextAvailControl(false);
            }
         }
         catch (Exception)
         {
         }
      }

      /// <summary>
      /// Loads the configured default site into m_Site and SiteEdit, leaving the edit empty if the
      /// site isn't found; errors are ignored. Both reset paths call it.
      /// </summary>
      protected void SetupDefaultSiteInfo()
      {
         try
         {
            m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
            SiteEdit.Text = m_Site == null ? "" : m_Site.SiteName;
         }
         catch (Exception)
         {
         }
      }

      /// <summary>
      /// Sets the serial, quantity and unit fields from the item's tracking. Serial, licence-plate
      /// and serial-on-invoice items ship one at a time with quantity and unit pinned, unless
      /// serials are generated automatically; other items get all three unpinned with the tap
      /// handler attached. PinLabel changes the pin state by calling LabelClick directly, so
      /// detaching a Click handler only stops the operator's tap, not these calls.
      /// </summary>
      protected void PopulateItemQtyField(WtItem recItem)
      {
         try
         {
            if (WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.SerialNumber)
               || WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.LicensePlateNumber)
               || WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.SerialNumberOnInvoice))
            {
               if (m_Item.AutoSerialNumber && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
               {
                  SerialNumberEdit.Text = "**Auto Gen.";

                  PinLabel(SerialNumberLabel, true);
                  SerialNumberLabel.Click -= new EventHandler(LabelClick);
                  UomLabel.Click += new EventHandler(LabelClick);
                  PinLabel(UomLabel, false);
               }
               else
               {
                  // Manual serials: quantity is fixed at 1, a placeholder left from an earlier
                  // item is cleared, and quantity and unit are pinned with their tap handlers
                  // removed so the operator can't change them.
                  QuantityEdit.Text = "1";

                  SerialNumberLabel.Click -= new EventHandler(LabelClick);
                  PinLabel(SerialNumberLabel, false);
                  if (SerialNumberEdit.Text.Equals("**Auto Gen.")) SerialNumberEdit.Text = "";

                  PinLabel(QuantityLabel, true);
                  QuantityLabel.Click -= new EventHandler(LabelClick);
                  PinLabel(UomLabel, true);
                  UomLabel.Click -= new EventHandler(LabelClick);
               }


            }
            else
            {
               // Removing before adding leaves exactly one subscription, because -= with an equal
               // delegate removes one earlier subscription and does nothing when there is none.
               SerialNumberLabel.Click -= new EventHandler(LabelClick);
               SerialNumberLabel.Click += new EventHandler(LabelClick);
               PinLabel(SerialNumberLabel, false);
               SerialNumberEdit.Text = "";

               QuantityLabel.Click -= new EventHandler(LabelClick);
               QuantityLabel.Click += new EventHandler(LabelClick);
               PinLabel(QuantityLabel, false);

               UomLabel.Click -= new EventHandler(LabelClick);
               UomLabel.Click += new EventHandler(LabelClick);
               PinLabel(UomLabel, false);
            }
         }
         catch (Exception)
         {
         }
      }

      /// <summary>
      /// Fills fields from an existing serial number of the item. When exactly one track-by detail
      /// row exists, the site and location names are copied, and the same trackby_value column goes
      /// into the date-code or lot edit when the item tracks that and the edit is visible and
      /// writable. Only the edits change, not the backing records; failures are logged as warnings.
      /// </summary>
      protected void PopulateItemTrackBys(WtItem item, string sSerialNum)
      {
         try
         {
            int trackbyId = 0;
            if (WtTrackByRules.SerialNumberExists(item.ItemId, sSerialNum, ref trackbyId))
            {
               SerialNumberEdit.Text = sSerialNum;
               WtSqlResults sqlRes = WtTrackByRules.GetTrackByDetails(item.ItemId, trackbyId);
               if (sqlRes.GetRowCount() == 1)
               {
                  SiteEdit.Text = sqlRes.GetValueAsString("site_name", 0);
                  LocationEdit.Text = sqlRes.GetValueAsString("location_code", 0);
                  if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.DateCode) && DateCodeEdit != null && DateCodeEdit.Visible && !DateCodeEdit.ReadOnly)
                  {
                     DateCodeEdit.Text = sqlRes.GetValueAsString("trackby_value", 0);
                  }
                  if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.Lot) && LotEdit != null && LotEdit.Visible && !LotEdit.ReadOnly)
                  {
                     LotEdit.Text = sqlRes.GetValueAsString("trackby_value", 0);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            PelmeviaLogger.Log(WtLogLevel.warning, "PopulateItemTrackBys: " + ex.Message);
         }
      }

      /// <summary>
      /// Fills cmbUom with the units the order uses for this item. Units reached upward and
      /// downward from the base are merged, duplicates of an AssociatedId are dropped, and a unit
      /// is kept only when its associated unit is on the order, so the table has at least one row
      /// whenever any unit is left. The first unit supplies the base row (factor 1, if the base
      /// itself is on the order) and sets baseUom and selectedUom; each unit then adds its
      /// associated unit with its conversion factor.
      /// </summary>
      protected void PopulateItemUom(int baseUomId, int itemId, int orderId, int kitId)
      {
         var uoms = WtUomRules.GetUomUp(baseUomId);

         var recUoms = WtUomRules.GetUomDown(baseUomId);
         foreach (UomModel uom in recUoms) if (!uoms.Any(x => x.AssociatedId == uom.AssociatedId)) uoms.Add(uom);

         var orderUomIds = WtShipRules.GetOrderUomIds(itemId, orderId, kitId);
         uoms = uoms.Where(x => orderUomIds.Contains(x.AssociatedId)).ToList();

         // Example: base EA with an associated CS of factor 12, both on the order, gives rows EA
         // (1) and CS (12), and ConversionLabel starts as EA.
         bool isBase = true;
         var cmbUomSource = new DataTable();
         cmbUomSource.Columns.Add("uom_id");
         cmbUomSource.Columns.Add("uom_name");
         cmbUomSource.Columns.Add("uom_conversion_factor");
         cmbUomSource.Columns.Add("uom_discrete");
         if (uoms != null && uoms.Count > 0)
         {
            foreach (UomModel uom in uoms)
            {
               if (isBase)
               {
                  if (orderUomIds.Contains(uom.UomId))
                     cmbUomSource.Rows.Add(uom.UomId, uom.UomName, 1, uom.Discrete);

                  baseUom = new UomModel
                  {
                     UomId = uom.UomId,
                     UomName = uom.UomName,
                     UomAbbreviation = uom.UomAbbreviation,
                     Discrete = uom.Discrete
                  };
                  selectedUom = new UomModel
                  {
                     UomId = uom.UomId,
                     UomName = uom.UomName,
                     UomAbbreviation = uom.UomAbbreviation,
                     Discrete = uom.Discrete
                  };
                  ConversionLabel.Text = (uom.UomAbbreviation);

                  isBase = false;
               }

               if (orderUomIds.Contains(uom.AssociatedId))
                  cmbUomSource.Rows.Add(uom.AssociatedId, uom.AssociatedName, uom.UomConversion, uom.AssociatedDiscrete);
            }
         }
         else
         {
            // Without any matching conversions, only the base unit is offered, with factor 1.
            var q = WtUomRules.GetUom(baseUomId);

            cmbUomSource.Rows.Add(baseUomId, q.UomName, 1, q.Discrete);
            baseUom = selectedUom = new UomModel
            {
               UomId = q.UomId,
               UomName = q.UomName,
               UomAbbreviation = q.UomAbbreviation,
               Discrete = q.Discrete
            };

            ConversionLabel.Text = (q.UomAbbreviation);
         }

         cmbUom.ValueMember = "uom_id";
         cmbUom.DisplayMember = "uom_name";
         cmbUom.DataSource = cmbUomSource;
         // Selecting the first row makes either the base unit or the first associated unit the
         // default.
         cmbUom.SelectedIndex = 0;
      }
      #endregion

      /////////////////////////////////////
      // TOP LEVEL BUTTONS EVENTS
      /////////////////////////////////////

      #region TOP LEVEL BUTTONS EVENTS
      protected override void ClickCancelButton()
      {
         // Closes the form first, then deletes order info through WtShipRules and replaces the
         // local database, as happens on load.
         Close();
         WtShipRules.DeleteOrderInfo(0);
         MobileApi.ReplaceDb();
      }

      /// <summary>
      /// In kit mode, after the operator confirms, the temporary kit rows are purged, the whole
      /// form is reset and the open kit transaction is rolled back and dropped, which discards the
      /// parent and any components; declining keeps the kit going. Outside kit mode this cancels
      /// and closes the form.
      /// </summary>
      private void CloseButton_Click(object sender, EventArgs e)
      {
         if (IsKitMode)
         {
            if (MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_MSG_ASK_LEAVING_KIT_NOW, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
               WtKitRules.PurgeTempRecords(trans);
               OnResetAll(false);
               trans.Rollback();
               trans = null;
            }
         }
         else
         {
            ClickCancelButton();
         }
      }

      private void ResetButton_Click(object sender, EventArgs e)
      {
         OnReset();
      }

      /// <summary>
      /// Pending-shipment builder. A plain commit or a kit parent creates a new one, kit components
      /// are added to the one the parent created, and CommitKitProcess commits that one.
      /// </summary>
      private WtShipRules shipRule;
      /// <summary>
      /// Ship rules committed by plain OKs, shown by SummaryButton.
      /// </summary>
      List<WtShipRules> summaryList;

      /// <summary>
      /// baseUom is the item's base unit and selectedUom is the unit chosen in cmbUom;
      /// PopulateItemUom sets both, and ClickOKButton compares them to decide whether to convert
      /// the quantity.
      /// </summary>
      private UomModel baseUom;
      private UomModel selectedUom;

      /// <summary>
      /// Ships what the form holds along one of three paths: a component added to an active kit
      /// when a kit parent is loaded, a kit parent that opens the kit transaction, or a plain item
      /// committed in its own transaction. The component and plain paths validate order, item,
      /// site, location and date code, run the track-by and quantity rules into m_Trans, build a
      /// pending shipment and check for over-picking. Only the plain path and a completed kit
      /// commit.
      /// </summary>
      protected override void ClickOKButton()
      {
         try
         {
            Cursor.Current = Cursors.WaitCursor;
            // Focusing the OK button moves focus off the current edit, so its validation runs
            // before the values are read.
            OKButton.Focus();

            if (m_Kit != null && m_Kit.ItemId != 0 && WtItemRules.ItemKit(m_Kit))
            {
               // When CheckKitLevel returns a non-negative batch number, the operator is asked
               // before continuing: Yes adds this component anyway, and No falls to the else
               // branch and commits the kit as it stands.
               int nBatchNo = WtKitRules.CheckKitLevel(trans);
               bool bForceCommit = false;

               if (nBatchNo >= 0)
               {
                  Cursor.Current = Cursors.Default;

                  if (WtMobileUtility.YesNoMessageBox(WtLanguageStrings.MOBILEINVENTORY_PPC_MSG_DO_YOU_WANT_TO_STILLGOING, this.Text) == DialogResult.Yes)
                     bForceCommit = true;
                  else
                     bForceCommit = false;

                  Cursor.Current = Cursors.WaitCursor;
               }

               if (nBatchNo < 0 || bForceCommit)
               {
                  Dictionary<int, string> uniqueFields = new Dictionary<int, string>();

                  if (m_Order == null || m_Order.OrderId == 0) throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_PICK_A_ORDER);
                  if (m_Item == null || m_Item.ItemId == 0) throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
                  // Site and location are required only for inventoried items. This path needs a
                  // site id, while the plain path also accepts a site that only has a name.
                  if (m_Item.Inventoried)
                     if (m_Site == null || m_Site.SiteId == 0) throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                  if (m_Item.Inventoried)
                     if (m_Location == null || m_Location.LocationId == 0) throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                  if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode))
                     if (!m_validDateCode) throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE);

                  var b = new WtTrackByRules();
                  WtTrackByRules.ValidationException vexAction = 0;
                  try
                  {
                     // ProcessTrackBys fills uniqueFields and m_Trans; on failure vexAction names
                     // the field to return to. The transaction stays open here, so the kit can
                     // still be completed or closed.
                     b.ProcessTrackBys(WtFormType.Ship, m_Item, null, DateCodeEdit.Text.Trim(), SerialNumberEdit.Text.Trim(), LotEdit.Text.Trim(), "", "", "", ref uniqueFields, m_Trans, ref vexAction);
                  }
                  catch (Exception ex)
                  {
                     Cursor.Current = Cursors.Default;
                     OnDisplayError(ex);
                     switch (vexAction)
                     {
                        case WtTrackByRules.ValidationException.SerialNumber:
                           SerialNumberEdit.Focus();
                           SerialNumberEdit.SelectAll();
                           break;
                        case WtTrackByRules.ValidationException.DateCode:
                           DateCodeEdit.Focus();
                           DateCodeEdit.SelectAll();
                           break;
                        case WtTrackByRules.ValidationException.Lot:
                           LotEdit.Focus();
                           LotEdit.SelectAll();
                           break;
                        case WtTrackByRules.ValidationException.PO:
                           POEdit.Focus();
                           POEdit.SelectAll();
                           break;
                     }
                     return;
                  }

                  var c = new WtQuantityRules();
                  c.ProcessQuantity(WtFormType.Ship, m_Item, IO.Swagger.Model.AdjustTypeFlags.None, QuantityEdit.Text.Trim(), ref m_Trans);

                  // AUTOGENERATED SERIAL NUMBERS

                  List<string> autoGeneratedSerialNumberList = new List<string>();

                  if (m_Item.AutoSerialNumber)
                     if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                     {
                        int autoSNcount = 0;
                        try
                        {
                           autoSNcount = Convert.ToInt32(m_Trans.Quantity);
                        }
                        catch (Exception ex)
                        {
                           throw new Exception("** Auto Generated Serial Numbers must be whole quantities.");
                        }

                        autoGeneratedSerialNumberList = WtItemRules.GetGeneratedSerialNumber(m_Item.ItemId, autoSNcount);

                     }

                  // Components go onto the shipRule created when the parent was shipped.
                  shipRule.AddPendingShip(m_Item, uniqueFields, m_Order, m_orderLineId, CurrentRefNumber, m_Trans, trans, selectedUom, autoGeneratedSerialNumberList);

                  if (shipRule.CheckIsOverPick(trans))
                  {
                     if (m_nAllowOverPick.Equals("1"))
                     {
                        Cursor.Current = Cursors.Default;
                        if (WtMobileUtility.YesNoMessageBox(WtLanguageStrings.MOBILEINVENTORY_PPC_WARNING_OVER_PICKED, this.Text) == DialogResult.No)
                        {
                           // Rolling back here discards the shared kit transaction as a whole,
                           // parent included.
                           trans.Rollback();
                           return;
                        }
                        Cursor.Current = Cursors.WaitCursor;
                     }
                     else if (m_nAllowOverPick.Equals("0"))
                     {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_OVER_PICKED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        trans.Rollback();
                        return;
                     }
                  }

                  shipRule.UpdateOrderQuantity(trans, false);

                  decimal itemOverflow = 0;
                  decimal kitOverflow = 0;
                  decimal kitQuantity = 0;
                  try { kitQuantity = Convert.ToDecimal(QuantityEdit.Text.Trim()); }
                  catch (Exception) { }

                  // A positive return comes with overflow amounts in the ref arguments. The
                  // message shows the kit overflow, the item overflow, their difference and the
                  // entered quantity, and Yes repeats the call with the force flag set. No returns
                  // with the pending ship and the order update still in the open transaction.
                  if (WtKitRules.AddTempKitItemQty(trans, m_Item, kitQuantity, false, ref itemOverflow, ref kitOverflow) > 0)
                  {
                     Cursor.Current = Cursors.Default;

                     string msg = string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_MSG_KIT_OVERFLOW_TOT_PROC_AVAIL_REQ, kitOverflow, itemOverflow, kitOverflow - itemOverflow, kitQuantity);
                     if (MessageBox.Show(msg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        WtKitRules.AddTempKitItemQty(trans, m_Item, kitQuantity, true, ref itemOverflow, ref kitOverflow);
                     else
                        return;

                     Cursor.Current = Cursors.WaitCursor;
                  }

                  OnSubmit();

                  // After the component is added the kit level is checked again; a non-negative
                  // result offers to commit, with Cancel as the default button.
                  nBatchNo = WtKitRules.CheckKitLevel(trans);
                  if (nBatchNo >= 0)
                  {
                     Cursor.Current = Cursors.Default;
                     if (MessageBox.Show(string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_MSG_KIT_COMPLETED_DO_YOU_WANT_TO_COMMIT, m_Kit.ItemNumber), "Commit Kit", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                     {
                        CommitKitProcess();
                     }
                  }
               }
               else
               {
                  // Reached when the operator answered No to continuing: the kit is committed
                  // without this component.
                  CommitKitProcess();
               }
            }
            else if (WtItemRules.ItemKit(m_Item))
            {
               // Kit parent: the transaction opened here stays open across the following component
               // shipments until CommitKitProcess commits it or Close rolls it back.
               trans = WtPpcUtility.cn.BeginTransaction();

               if (m_Order == null || m_Order.OrderId == 0) throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_PICK_A_ORDER);
               if (m_Item == null || m_Item.ItemId == 0) throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);

               // The temporary kit is built from the raw quantity text before ProcessQuantity
               // parses that text.
               WtKitRules.BuildTempKit(trans, m_Item.ItemId, QuantityEdit.Text);

               var c = new WtQuantityRules();
               c.ProcessQuantity(WtFormType.Ship, m_Item, IO.Swagger.Model.AdjustTypeFlags.None, QuantityEdit.Text.Trim(), ref m_Trans);

               // Keeps the parent's order line so later component checks and line lookups use it.
               m_KitOrderLineId = m_orderLineId;

               // AUTOGENERATED SERIAL NUMBERS

               List<string> autoGeneratedSerialNumberList = new List<string>();

               if (m_Item.AutoSerialNumber)
                  if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                  {
                     int autoSNcount = 0;
                     try
                     {
                        autoSNcount = Convert.ToInt32(m_Trans.Quantity);
                     }
                     catch (Exception ex)
                     {
                        throw new Exception("** Auto Generated Serial Numbers must be whole quantities.");
                     }

                     autoGeneratedSerialNumberList = WtItemRules.GetGeneratedSerialNumber(m_Item.ItemId, autoSNcount);

                  }

               shipRule = new WtShipRules();
               shipRule.AddPendingShip(m_Item, new Dictionary<int, string>(), m_Order, m_orderLineId, CurrentRefNumber, m_Trans, trans, selectedUom, autoGeneratedSerialNumberList);
               shipRule.UpdateOrderQuantity(trans, false);

               // Moving the item into KitItemEdit and validating it loads m_Kit and turns
               // IsKitMode on; the item and quantity are then cleared for the first component and
               // the kit field is pinned.
               KitItemEdit.Text = ItemEdit.Text;
               KitItemEdit_Validating(null, null);

               ItemEdit.Text = "";
               m_Item = new WtItem();
               QuantityEdit.Text = "";
               PinControl((int)ShipFormControls.KitItem, true);
               OnRenderFields();

               ItemEdit.Focus();
            }
            else
            {
               trans = null;
               try
               {
                  // Held for the whole commit so the focus changes caused by error handling don't
                  // trigger field validation.
                  m_bFocusLocked = true;
                  trans = WtPpcUtility.cn.BeginTransaction();

                  Dictionary<int, string> uniqueFields = new Dictionary<int, string>();

                  if (m_Order == null || m_Order.OrderId == 0) throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_PICK_A_ORDER);
                  if (m_Item == null || m_Item.ItemId == 0) throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
                  // This reads as m_Site == null || (SiteId == 0 && no name), so a site known only
                  // by name passes; the site and location checks both apply only to inventoried
                  // items.
                  if (m_Site == null || m_Site.SiteId == 0 && string.IsNullOrEmpty(m_Site.SiteName)) if (m_Item.Inventoried) throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                  if (m_Location == null || m_Location.LocationId == 0) if (m_Item.Inventoried) throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                  if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode))
                     if (!m_validDateCode) throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE);

                  var b = new WtTrackByRules();
                  WtTrackByRules.ValidationException vexAction = 0;
                  try
                  {
                     b.ProcessTrackBys(WtFormType.Ship, m_Item, null, DateCodeEdit.Text.Trim(), SerialNumberEdit.Text.Trim(), LotEdit.Text.Trim(), "", "", "", ref uniqueFields, m_Trans, ref vexAction);
                  }
                  catch (Exception ex)
                  {
                     Cursor.Current = Cursors.Default;
                     OnDisplayError(ex);
                     trans.Rollback();
                     switch (vexAction)
                     {
                        case WtTrackByRules.ValidationException.SerialNumber:
                           SerialNumberEdit.Focus();
                           SerialNumberEdit.SelectAll();
                           break;
                        case WtTrackByRules.ValidationException.DateCode:
                           DateCodeEdit.Focus();
                           DateCodeEdit.SelectAll();
                           break;
                        case WtTrackByRules.ValidationException.Lot:
                           LotEdit.Focus();
                           LotEdit.SelectAll();
                           break;
                        case WtTrackByRules.ValidationException.PO:
                           POEdit.Focus();
                           POEdit.SelectAll();
                           break;
                     }
                     return;
                  }

                  var c = new WtQuantityRules();
                  c.ProcessQuantity(WtFormType.Ship, m_Item, IO.Swagger.Model.AdjustTypeFlags.None, QuantityEdit.Text.Trim(), ref m_Trans);

                  // A quantity entered in another unit is converted to base units and rounded to 4
                  // places, with halves going to even: 3 cases of factor 12 become 36, and 2.5 ×
                  // 0.3333 = 0.83325 becomes 0.8332.
                  if (selectedUom.UomId != baseUom.UomId)
                  {
                     m_Trans.Quantity = decimal.Round(m_Trans.Quantity * selectedUom.UomConversion, 4);
                  }

                  // AUTOGENERATED SERIAL NUMBERS

                  List<string> autoGeneratedSerialNumberList = new List<string>();

                  // Serial numbers are requested for the converted quantity, so the count is in
                  // base units.
                  if (m_Item.AutoSerialNumber)
                     if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                     {
                        int autoSNcount = 0;
                        try
                        {
                           autoSNcount = Convert.ToInt32(m_Trans.Quantity);
                        }
                        catch (Exception ex)
                        {
                           throw new Exception("** Auto Generated Serial Numbers must be whole quantities.");
                        }

                        autoGeneratedSerialNumberList = WtItemRules.GetGeneratedSerialNumber(m_Item.ItemId, autoSNcount);

                     }

                  shipRule = new WtShipRules();
                  shipRule.AddPendingShip(m_Item, uniqueFields, m_Order, m_orderLineId, CurrentRefNumber, m_Trans, trans, selectedUom, autoGeneratedSerialNumberList);

                  // CheckIsOverPick looks at the pending line inside the transaction, and what
                  // happens next depends on m_nAllowOverPick.
                  if (shipRule.CheckIsOverPick(trans))
                  {
                     if (m_nAllowOverPick.Equals("1"))
                     {
                        Cursor.Current = Cursors.Default;
                        if (WtMobileUtility.YesNoMessageBox(WtLanguageStrings.MOBILEINVENTORY_PPC_WARNING_OVER_PICKED, this.Text) == DialogResult.No)
                        {
                           trans.Rollback();
                           return;
                        }
                        Cursor.Current = Cursors.WaitCursor;
                     }
                     else if (m_nAllowOverPick.Equals("0"))
                     {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_OVER_PICKED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        trans.Rollback();
                        return;
                     }
                  }

                  shipRule.UpdateOrderQuantity(trans, false);

                  // Only a successful CommitShip commits. The rule then joins the summary,
                  // OnSubmit runs, the fields are laid out again unless the order is pinned, and a
                  // new rule takes the old one's place.
                  if (shipRule.CommitShip(trans))
                  {
                     trans.Commit();
                     summaryList.Add(shipRule);
                     
                     OnSubmit();

                     if (!ControlList[(int)ShipFormControls.OrderNumber].CtlPinned)
                        OnRenderFields();
                     shipRule = new WtShipRules();
                  }
                  else
                  {
                     trans.Rollback();
                  }
               }
               catch (Exception ex)
               {
                  Cursor.Current = Cursors.Default;
                  // Any failure after the transaction has opened rolls it back before the message
                  // is shown.
                  trans.Rollback();
                  OnDisplayError(ex);
               }
               finally
               {
                  m_bFocusLocked = false;
               }
            }
         }
         catch (ApiException apiEx)
         {
            Cursor.Current = Cursors.Default;
            OnDisplayError(apiEx);
         }
         catch (Exception ex)
         {
            Cursor.Current = Cursors.Default;
            OnDisplayError(ex);
         }
         finally
         {
            Cursor.Current = Cursors.Default;
         }
      }

      private void OKButton_Click(object sender, EventArgs e)
      {
         ClickOKButton();
      }

      /// <summary>
      /// Commits the kit transaction holding the parent and its components, drops it, and resets
      /// the whole form including the order.
      /// </summary>
      private void CommitKitProcess()
      {
         shipRule.CommitShip(trans);
         trans.Commit();
         trans = null;

         OnResetAll(false);
      }
      #endregion

      #region BUTTONS EVENTS
      /// <summary>
      /// Opens the kit-contents search with the open kit transaction handed to it. The item is then
      /// validated explicitly after bInfoLabelClicked is cleared, because the flag blocks
      /// validation while the dialog is open.
      /// </summary>
      private void OnButtonKitInfo()
      {
         bInfoLabelClicked = true;
         SearchForm frmChild = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.KitInfo);
         frmChild.SqlTransaction = trans;
         if (frmChild.ShowDialog() == System.Windows.Forms.DialogResult.OK)
         {
            ItemEdit.Text = frmChild.SelectedValue;
         }
         ItemEdit.Focus();
         bInfoLabelClicked = false;

         ItemEdit_Validating(null, new CancelEventArgs());
      }
      #endregion

      /////////////////////////////////////
      // CONTROLS EVENTS
      /////////////////////////////////////

      #region BUTTONS EVENT ROUTINES
      private void OnShowKitInfo()
      {
         OnButtonKitInfo();
      }
      #endregion

      #region CONTROL EVENT ROUTINES
      /// <summary>
      /// Empty, so tapping the kit caption changes nothing; PinControl pins the kit field by
      /// calling LabelClick directly.
      /// </summary>
      protected void KitLabelClick(object sender, EventArgs e)
      { 
      }

      /// <summary>
      /// Lays the form out again as a column of rows that starts at the order field's position and
      /// steps down by the distance between the order and item edits (22 pixels in the designer
      /// layout). Entries are addressed by ControlList position, so each enum name picks the
      /// control listed under ShipFormControls. Each optional row is first reset to hidden and
      /// disabled and is passed to AnchorControl, moving the position on, only when the item needs
      /// it. Errors are swallowed.
      /// </summary>
      private void OnRenderFields()
      {
         var iControl = this.gnCurrentControl;
         try
         {
            WtItem selectedKit = null;
            try
            {
               selectedKit = WtItemRules.ProcessItem(KitItemEdit.Text, false);
            }
            catch (Exception)
            {
            }

            WtItem selectedItem = null;
            try
            {
               selectedItem = WtItemRules.ProcessItem(ItemEdit.Text, false);
            }
            catch (Exception)
            {
            }

            var controls = ControlList;

            // lastControlLocation holds the next row's position; offset starts at the kit
            // caption's X and the same Y and places the caption.
            Point lastControlLocation = controls[(int)ShipFormControls.OrderNumber].ControlObj.Location;
            int yoffset = (controls[(int)ShipFormControls.Item].ControlObj.Location.Y - controls[(int)ShipFormControls.OrderNumber].ControlObj.Location.Y);
            Point offset = new Point(0, 0);
            WtControl recCtl;

            offset.X = controls[(int)ShipFormControls.KitItem].LabelControlObj.Location.X;
            offset.Y = lastControlLocation.Y;
            
            // Kit mode: the kit row is shown and pinned at the first position, the order row is
            // hidden, the item row goes one step below, and the title changes to the kit title.
            if (WtItemRules.ItemKit(selectedKit))
            {
               recCtl = controls[(int)ShipFormControls.KitItem];
               recCtl.ControlObj.Visible = true;
               recCtl.CtlEnabled = true;
               recCtl.LabelControlObj.Visible = true;
               recCtl.InfoControlObj.Visible = false;
               recCtl.CtlPinned = true;
               WtPpcUtility.RefreshControl(recCtl);
               WtPpcUtility.AnchorControl(recCtl, lastControlLocation, offset);

               recCtl = controls[(int)ShipFormControls.OrderNumber];
               recCtl.ControlObj.Visible = false;
               recCtl.CtlEnabled = false;
               recCtl.LabelControlObj.Visible = false;
               recCtl.InfoControlObj.Visible = false;
               recCtl.CtlPinned = false;
               WtPpcUtility.RefreshControl(recCtl);

               recCtl = controls[(int)ShipFormControls.Item];
               recCtl.ControlObj.Visible = false;
               recCtl.CtlEnabled = false;
               recCtl.LabelControlObj.Visible = false;
               recCtl.InfoControlObj.Visible = false;

               lastControlLocation.Y += yoffset;
               offset.Y += yoffset;
               WtPpcUtility.AnchorControl(recCtl, lastControlLocation, offset);

               this.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_SHIPKIT_TITLE;
            }
            else
            {
               // Outside kit mode the kit row is hidden and unpinned, the order row is anchored at
               // the first position and the item row one step below.
               recCtl = controls[(int)ShipFormControls.KitItem];//KitItemEdit;
               recCtl.ControlObj.Visible = false;
               recCtl.CtlEnabled = false;
               recCtl.LabelControlObj.Visible = false;
               recCtl.InfoControlObj.Visible = false;
               recCtl.CtlPinned = false;
               
               recCtl = controls[(int)ShipFormControls.OrderNumber];//OrderEdit;
               recCtl.ControlObj.Visible = false;
               recCtl.CtlEnabled = false;
               recCtl.LabelControlObj.Visible = false;
               recCtl.InfoControlObj.Visible = false;
               WtPpcUtility.AnchorControl(recCtl, lastControlLocation, offset);

               recCtl = controls[(int)ShipFormControls.Item];
               recCtl.ControlObj.Visible = false;
               recCtl.CtlEnabled = false;
               recCtl.LabelControlObj.Visible = false;
               recCtl.InfoControlObj.Visible = false;

               lastControlLocation.Y += yoffset;
               offset.Y += yoffset;
               WtPpcUtility.AnchorControl(recCtl, lastControlLocation, offset); 

               this.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_SHIP_INVENTORY;
            }

            // Entry 3 is the unit combo (see ShipFormControls), and it always gets a row.
            recCtl = controls[(int)ShipFormControls.Site];
            lastControlLocation.Y += yoffset;
            offset.Y += yoffset;
            WtPpcUtility.AnchorControl(recCtl, lastControlLocation, offset);
            
            // Entries 4 and 5, the site and location edits, get rows only when no item is resolved
            // yet or the item is inventoried.
            recCtl = controls[(int)ShipFormControls.Location];
            recCtl.ControlObj.Visible = false;
            recCtl.CtlEnabled = false;
            recCtl.LabelControlObj.Visible = false;
            recCtl.InfoControlObj.Visible = false;
            if (selectedItem == null || selectedItem.Inventoried)
            {
               lastControlLocation.Y += yoffset;
               offset.Y += yoffset;
               WtPpcUtility.AnchorControl(recCtl, lastControlLocation, offset);
            }

            recCtl = controls[(int)ShipFormControls.DateCode];
            recCtl.ControlObj.Visible = false;
            recCtl.CtlEnabled = false;
            recCtl.LabelControlObj.Visible = false;
            recCtl.InfoControlObj.Visible = false;
            if (selectedItem == null || selectedItem.Inventoried)
            {
               lastControlLocation.Y += yoffset;
               offset.Y += yoffset;
               WtPpcUtility.AnchorControl(recCtl, lastControlLocation, offset);
            }

            // Entry 6, the serial edit, gets a row when m_Item tracks serial numbers or serials on
            // invoice.
            recCtl = controls[(int)ShipFormControls.Pallet];
            recCtl.ControlObj.Visible = false;
            recCtl.CtlEnabled = false;
            recCtl.LabelControlObj.Visible = false;
            recCtl.InfoControlObj.Visible = false;

            bool isSSno = ((m_Item != null && (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber) || WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))));
            if (isSSno)
            {
               lastControlLocation.Y += yoffset;
               offset.Y += yoffset;
               WtPpcUtility.AnchorControl(recCtl, lastControlLocation, offset);
            }

            // Entry 7, the lot edit, gets a row for lot-tracked items.
            recCtl = controls[(int)ShipFormControls.Lot];
            recCtl.ControlObj.Visible = false;
            recCtl.CtlEnabled = false;
            recCtl.LabelControlObj.Visible = false;
            recCtl.InfoControlObj.Visible = false;
            bool isLot = ((m_Item != null && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.Lot)));
            if (isLot)
            {
               lastControlLocation.Y += yoffset;
               offset.Y += yoffset;
               WtPpcUtility.AnchorControl(recCtl, lastControlLocation, offset);
            }

            // Entry 8, the date-code edit with its picker, gets a row for date-coded items.
            recCtl = controls[(int)ShipFormControls.Serial];
            recCtl.ControlObj.Visible = false;
            recCtl.CtlEnabled = false;
            recCtl.LabelControlObj.Visible = false;
            recCtl.InfoControlObj.Visible = false;
            if (recCtl.AssociatedControlObj != null)
               recCtl.AssociatedControlObj.Visible = false;
            bool isDateCode = ((m_Item != null && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode)));
            if (isDateCode)
            {
               lastControlLocation.Y += yoffset;
               offset.Y += yoffset;
               WtPpcUtility.AnchorControl(recCtl, lastControlLocation, offset);
            }

            // Quantity and the conversion label (entry 10) always end the column.
            recCtl = controls[(int)ShipFormControls.Qty];
            lastControlLocation.Y += yoffset;
            offset.Y += yoffset;
            WtPpcUtility.AnchorControl(recCtl, lastControlLocation, offset);

            recCtl = controls[10];
            lastControlLocation.Y += yoffset;
            offset.Y += yoffset;
            WtPpcUtility.AnchorControl(recCtl, lastControlLocation, offset);

            // The kit contents button is shown only in kit mode.
            if (IsKitMode)
               ButtonKitInfo.Visible = true;
            else
               ButtonKitInfo.Visible = false;
         }
         catch (Exception)
         {
         }
      }

      private void Empty(ref TextBox box)
      {
         box.Text = "";
      }

      /// <summary>
      /// Clears the current component and keeps the kit, the order and the open transaction.
      /// Component edits and records are emptied, the default site is loaded again and the listed
      /// entries are unpinned before the layout is redone. By ControlList position the list covers
      /// the item, unit, site, lot, location, date-code and quantity entries.
      /// </summary>
      protected void OnResetKit()
      {
         Empty(ref ItemEdit); m_Item = new WtItem();
         Empty(ref SiteEdit); m_Site = new WtSite();
         Empty(ref LocationEdit); m_Location = new WtLocation();
         Empty(ref LotEdit);
         // The picker is reset before DateCodeEdit is cleared. A change of value raises
         // DateCodePicker_ValueChanged, which writes the picker date into the edit and sets
         // m_validDateCode, and the next line empties the edit again.
         DateCodePicker.Value = new DateTime(1900, 01, 01);
         Empty(ref DateCodeEdit);
         Empty(ref SerialNumberEdit);
         Empty(ref QuantityEdit);

         SetupDefaultSiteInfo();

         List<int> lstControls = new List<int>();
         lstControls.Add((int)ShipFormControls.Item);
         lstControls.Add((int)ShipFormControls.Site);
         lstControls.Add((int)ShipFormControls.Location);
         lstControls.Add((int)ShipFormControls.Lot);
         lstControls.Add((int)ShipFormControls.DateCode);
         lstControls.Add((int)ShipFormControls.Serial);
         lstControls.Add((int)ShipFormControls.Qty);

         ResetPinningList(lstControls);

         OnRenderFields();
         ItemEdit.Focus();
      }

      /// <summary>
      /// Leaves kit mode and clears every field and backing record, keeping the order when
      /// bKeepOrder is true; a new shipRule is created and every entry is unpinned. Focus returns
      /// to the order, or to the item when the order is kept. trans is not touched, so the callers
      /// that end a kit commit it or roll it back themselves.
      /// </summary>
      protected void OnResetAll(bool bKeepOrder)
      {
         shipRule = new WtShipRules();

         KitItemEdit.Text = "";
         IsKitMode = false;
         m_Kit = new WtItem();
         if (!bKeepOrder) 
         { 
            OrderEdit.Text = "";
            m_Order = new WtOrder(); 
         }
         ItemEdit.Text = "";
         m_Item = new WtItem();
         SiteEdit.Text = "";
         m_Site = new WtSite();
         LocationEdit.Text = "";
         m_Location = new WtLocation();
         LotEdit.Text = "";
         DateCodePicker.Value = new DateTime(1900, 01, 01);
         DateCodeEdit.Text = "";
         SerialNumberEdit.Text = "";
         QuantityEdit.Text = "";

         SetupDefaultSiteInfo();
         ResetPinning();

         OnRenderFields();
         if (!bKeepOrder) OrderEdit.Focus();
         else ItemEdit.Focus();
      }

      /// <summary>
      /// Reset button: inside a kit only the component is cleared; otherwise everything except the
      /// order is cleared.
      /// </summary>
      protected void OnReset()
      {
         if (IsKitMode)
            OnResetKit();
         else
            OnResetAll(true);
      }
      #endregion

      /////////////////////////////////////
      // CUSTOM CONTROLS ROUTINES
      /////////////////////////////////////

      #region CUSTOM CONTROL ROUTINE
      protected void KitItemEdit_GotFocus(object sender, EventArgs e)
      {
         // The GotFocus handlers record the focused control by its ControlList position, so the
         // site edit reports Location (4), the location edit DateCode (5), the serial edit Pallet
         // (6) and the date-code edit Serial (8).
         Set_gnCurrentControl((int)ShipFormControls.KitItem);
      }

      private void OrderEdit_GotFocus(object sender, EventArgs e)
      {
         Set_gnCurrentControl((int)ShipFormControls.OrderNumber);
      }

      private void ItemEdit_GotFocus(object sender, EventArgs e)
      {
         Set_gnCurrentControl((int)ShipFormControls.Item);
      }

      private void SiteEdit_GotFocus(object sender, EventArgs e)
      {
         Set_gnCurrentControl((int)ShipFormControls.Location);
      }

      private void LocationEdit_GotFocus(object sender, EventArgs e)
      {
         Set_gnCurrentControl((int)ShipFormControls.DateCode);
      }

      private void SerialNumberEdit_GotFocus(object sender, EventArgs e)
      {
         Set_gnCurrentControl((int)ShipFormControls.Pallet);
      }

      private void LotEdit_GotFocus(object sender, EventArgs e)
      {
         Set_gnCurrentControl((int)ShipFormControls.Lot);
      }

      private void DateCodeEdit_GotFocus(object sender, EventArgs e)
      {
         Set_gnCurrentControl((int)ShipFormControls.Serial);
      }

      private void QuantityEdit_GotFocus(object sender, EventArgs e)
      {
         Set_gnCurrentControl((int)ShipFormControls.Qty);
      }

      /// <summary>
      /// Pin toggle for a caption. It finds the ControlList entry whose label is the sender and
      /// passes that label, with its input and info controls, to the matching ToggleLabel overload:
      /// first by known label, then by the control's type name, so the unit combo lands in the
      /// ComboBox case. Label fields left unassigned are null, and Equals with null is false, so
      /// those branches are skipped. Errors are swallowed.
      /// </summary>
      protected void LabelClick(object sender, EventArgs e)
      {
         try
         {
            ClickableLabel lbl = (ClickableLabel)sender;
            for (int i = 0; i <= ControlList.Count - 1; i++)
            {
               WtControl recCtl = ControlList[i];
               ClickableLabel cObj = (ClickableLabel)((object)recCtl.LabelControlObj);
               if (lbl.Equals(cObj))
               {
                  if (lbl.Equals(ItemNumberLabel))
                  {
                     ToggleLabel(cObj, ItemEdit, ItemInfoLabel); return;
                  }
                  else if (lbl.Equals(KitItemNumberLabel))
                  {
                     ToggleLabel(cObj, KitItemEdit, KitItemInfoLabel); return;
                  }
                  else if (lbl.Equals(POLabel))
                  {
                     ToggleLabel(cObj, POEdit, POInfoLabel); return;
                  }
                  else if (lbl.Equals(OrderLabel))
                  {
                     ToggleLabel(cObj, OrderEdit, OrderInfoLabel); return;
                  }
                  else if (lbl.Equals(SiteLabel))
                  {
                     ToggleLabel(cObj, SiteEdit, SiteInfoLabel); return;
                  }
                  else if (lbl.Equals(LocationLabel))
                  {
                     ToggleLabel(cObj, LocationEdit, LocationInfoLabel); return;
                  }
                  else if (lbl.Equals(SupplierLabel))
                  {
                     ToggleLabel(cObj, SupplierEdit, SupplierInfoLabel); return;
                  }
                  else if (lbl.Equals(CustomerLabel))
                  {
                     ToggleLabel(cObj, CustomerEdit, CustomerInfoLabel); return;
                  }
                  else if (lbl.Equals(FromSiteLabel))
                  {
                     ToggleLabel(cObj, FromSiteEdit, FromSiteInfoLabel); return;
                  }
                  else if (lbl.Equals(ToSiteLabel))
                  {
                     ToggleLabel(cObj, ToSiteEdit, ToSiteInfoLabel); return;
                  }
                  else if (lbl.Equals(FromLocationLabel))
                  {
                     ToggleLabel(cObj, FromLocationEdit, FromLocationInfoLabel); return;
                  }
                  else if (lbl.Equals(ToLocationLabel))
                  {
                     ToggleLabel(cObj, ToLocationEdit, ToLocationInfoLabel); return;
                  }
                  else if (lbl.Equals(ReasonLabel))
                  {
                     ToggleLabel(cObj, ReasonEdit, ReasonInfoLabel); return;
                  }
                  else if (lbl.Equals(DateOptionLabel))
                  {
                     ToggleLabel(cObj, DueDatePicker); return;
                  }
                  else if (lbl.Equals(DueDateOptionLabel))
                  {
                     ToggleLabel(cObj, DueDatePicker, DueDateTypeCombo); return;
                  }
                  else if (lbl.Equals(QuantityLabel))
                  {
                     ToggleLabel(cObj, QuantityEdit, ComputationInfoLabel, false); return;
                  }

                  Type objType = recCtl.ControlObj.GetType();
                  switch (objType.Name)
                  {
                     case "ComboBox":
                        var ctl1 = ((System.Windows.Forms.ComboBox)(object)recCtl.ControlObj); ToggleLabel(cObj, ctl1); return;
                     case "NumericUpDown":
                        var ctl2 = ((System.Windows.Forms.NumericUpDown)(object)recCtl.ControlObj); ToggleLabel(cObj, ctl2); return;
                     case "CheckBox":
                        var ctl3 = ((System.Windows.Forms.CheckBox)(object)recCtl.ControlObj); ToggleLabel(cObj, ctl3); return;
                     case "DateTimePicker":
                        var ctl4 = ((Pelmevia.Mobile.CustomControl.DateTimePicker)(object)recCtl.ControlObj); ToggleLabel(cObj, ctl4); return;
                     case "TextBox":
                        var ctl5 = ((System.Windows.Forms.TextBox)(object)recCtl.ControlObj);
                        var infoCtl = ((Pelmevia.Mobile.CustomControl.ImageButton)(object)recCtl.InfoControlObj);
                        ToggleLabel(cObj, ctl5, infoCtl); return;
                  }
               }
            }
         }
         catch (Exception ex)
         {
            ;
         }
      }

      protected void ButtonKitInfo_Click(object sender, EventArgs e)
      {
         OnShowKitInfo();
      }

      /// <summary>
      /// Outside kit mode this searches the chosen order's items. A pick is written to ItemEdit and
      /// validated after bInfoLabelClicked is cleared, since the flag makes validation skip.
      /// Without an order it reports that an order is required. In kit mode it opens the kit
      /// contents search instead.
      /// </summary>
      protected void ItemInfoLabel_Click(object sender, EventArgs e)
      {
         if (IsKitMode == false)
         {
            bInfoLabelClicked = true;

            if (!OrderEdit.Text.Trim().Equals(string.Empty))
            {
               SearchForm frmChild = new SearchForm(m_Order.OrderId, ItemEdit.Text.Trim(), WtObjectType.OrderItem);

               if (frmChild.ShowDialog() == System.Windows.Forms.DialogResult.OK)
               {
                  ItemEdit.Text = frmChild.SelectedValue;
                  ItemEdit.Focus();
                  bInfoLabelClicked = false;
                  ItemEdit_Validating(null, new CancelEventArgs());
               }
               else
               {
                  ItemEdit.Focus();
                  ItemEdit.SelectAll();
                  bInfoLabelClicked = false;
               }
            }
            else
            {
               WtMobileUtility.HandleException(WtLanguageStrings.MSG_ORDERNO_REQUIRED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
               OrderEdit.Focus();
               bInfoLabelClicked = false;
            }
         }
         else
         {
            OnButtonKitInfo();
         }
      }

      /// <summary>
      /// Opens the order search in edit mode; a pick is written to OrderEdit and its tag is passed
      /// to WtShipRules.SaveOrderInfo. Validation runs afterwards even on cancel, once the flag is
      /// cleared, so m_Order follows whatever OrderEdit now holds.
      /// </summary>
      protected void OrderInfoLabel_Click(object sender, EventArgs e)
      {
         bInfoLabelClicked = true;
         SearchForm frmChild = new SearchForm(OrderEdit.Text.Trim(), WtObjectType.Order_Number);
         frmChild.IsSearchingForEdit = true;

         if (frmChild.ShowDialog() == System.Windows.Forms.DialogResult.OK)
         {
            OrderEdit.Text = frmChild.SelectedValue;

            WtShipRules.SaveOrderInfo(frmChild.SelectedTag);
         }
         OrderEdit.Focus();
         bInfoLabelClicked = false;

         OrderEdit_Validating(null, new CancelEventArgs());
      }

      protected void KitItemInfoLabel_Click(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// Searches sites that hold stock of the current item, narrowed by any visible lot, date-code
      /// and serial values already entered. Date codes are sent as yyyy-MM-dd when DateTime.Parse
      /// accepts them and as typed otherwise. A pick is validated like typed input. If
      /// WtPpcUtility.DatabaseReplaced is set afterwards, the order is validated again and the flag
      /// is cleared.
      /// </summary>
      protected void SiteInfoLabel_Click(object sender, EventArgs e)
      {
         bInfoLabelClicked = true;

         var criteria = new IO.Swagger.Model.InventorySearch();
         criteria.ItemId = m_Item.ItemId;
         criteria.Trackby = new Dictionary<string, string>();
         if (LotEdit.Text.Trim().Length > 0 && LotEdit.Visible) criteria.Trackby.Add(((int)WtTrackbyTypeId.Lot).ToString(), LotEdit.Text.Trim());
         if (DateCodeEdit.Text.Trim().Length > 0 && DateCodeEdit.Visible)
         {
            string strDateCode = "";
            try
            {
               var dt = DateTime.Parse(DateCodeEdit.Text.Trim());
               strDateCode = dt.ToString("yyyy-MM-dd");
            }
            catch (Exception)
            {
               strDateCode = DateCodeEdit.Text.Trim();
            }

            criteria.Trackby.Add(((int)WtTrackbyTypeId.DateCode).ToString(), strDateCode);
         }
         if (SerialNumberEdit.Text.Trim().Length > 0 && SerialNumberEdit.Visible) criteria.Trackby.Add(((int)WtTrackbyTypeId.SerialNumber).ToString(), SerialNumberEdit.Text.Trim());

         SearchForm frmChild = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.SiteInventory, criteria);

         if (frmChild.ShowDialog() == System.Windows.Forms.DialogResult.OK)
         {
            SiteEdit.Text = frmChild.SelectedValue;
            // The flag is cleared before validating because SiteEdit_Validating does nothing while
            // it is set.
            bInfoLabelClicked = false;

            SiteEdit_Validating(null, new CancelEventArgs());
         }

         if (WtPpcUtility.DatabaseReplaced)
         {
            OrderEdit_Validating(OrderEdit, new CancelEventArgs());
            WtPpcUtility.DatabaseReplaced = false;
         }
         SiteEdit.Focus();
         bInfoLabelClicked = false;
      }

      /// <summary>
      /// Uses the same criteria as the site lookup, searching the item's stock locations inside
      /// m_Site, or plain locations when no item is resolved. When SiteEdit is empty, the site
      /// comes from the picked location's tag, cast to WtSite.
      /// </summary>
      protected void LocationInfoLabel_Click(object sender, EventArgs e)
      {
         bInfoLabelClicked = true;
         var criteria = new IO.Swagger.Model.InventorySearch();
         criteria.Trackby = new Dictionary<string, string>();
         if (m_Item != null)
         {
            criteria.ItemId = m_Item.ItemId;
            if (LotEdit.Text.Trim().Length > 0 && LotEdit.Visible) criteria.Trackby.Add(((int)WtTrackbyTypeId.Lot).ToString(), LotEdit.Text.Trim());
            if (DateCodeEdit.Text.Trim().Length > 0 && DateCodeEdit.Visible)
            {
               string strDateCode = "";
               try
               {
                  var dt = DateTime.Parse(DateCodeEdit.Text.Trim());
                  strDateCode = dt.ToString("yyyy-MM-dd");
               }
               catch (Exception)
               {
                  strDateCode = DateCodeEdit.Text.Trim();
               }

               criteria.Trackby.Add(((int)WtTrackbyTypeId.DateCode).ToString(), strDateCode);
            }
            if (SerialNumberEdit.Text.Trim().Length > 0 && SerialNumberEdit.Visible) criteria.Trackby.Add(((int)WtTrackbyTypeId.SerialNumber).ToString(), SerialNumberEdit.Text.Trim());
         }

         SearchForm frmChild = new SearchForm(m_Site.SiteId, LocationEdit.Text.Trim(), (m_Item != null && m_Item.ItemId > 0) ? WtObjectType.LocationInventory : WtObjectType.Location, criteria, false);
         if (frmChild.ShowDialog() == System.Windows.Forms.DialogResult.OK)
         {
            if (SiteEdit.Text.Length == 0)
            {
               m_Site = (WtSite)frmChild.SelectedTag;
               SiteEdit.Text = ((WtSite)frmChild.SelectedTag).SiteName;
            }
            LocationEdit.Text = frmChild.SelectedValue;
            bInfoLabelClicked = false;

            LocationEdit_Validating(null, new CancelEventArgs());
         }
         if (WtPpcUtility.DatabaseReplaced)
         {
            OrderEdit_Validating(OrderEdit, new CancelEventArgs());
            WtPpcUtility.DatabaseReplaced = false;
         }
         LocationEdit.Focus();
         bInfoLabelClicked = false;
      }

      /// <summary>
      /// Searches the available serial numbers of the item at the resolved location, passing
      /// m_TrackbyValueList. The pick is written to the edit and stored under the serial-number
      /// key, replacing any earlier value.
      /// </summary>
      protected void SerialNumberInfoLabel_Click(object sender, EventArgs e)
      {
         bInfoLabelClicked = true;
         SearchForm frmChild = new SearchForm(SerialNumberEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.Available, m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.SerialNumber, m_TrackbyValueList);

         if (frmChild.ShowDialog() == System.Windows.Forms.DialogResult.OK)
         {
            SerialNumberEdit.Text = frmChild.SelectedValue;

            if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.SerialNumber))
               m_TrackbyValueList[(int)WtTrackbyTypeId.SerialNumber] = frmChild.SelectedValue;
            else
               m_TrackbyValueList.Add((int)WtTrackbyTypeId.SerialNumber, frmChild.SelectedValue);
         }
         SerialNumberEdit.Focus();
         bInfoLabelClicked = false;
      }

      /// <summary>
      /// Works like the serial lookup, but the stored value is converted to the server date-code
      /// format when DateTime.Parse accepts it, while the edit shows the value as returned.
      /// DateCodeEdit_Validating, which runs when focus leaves the edit, sets m_validDateCode for
      /// the new text.
      /// </summary>
      protected void DateCodeInfoLabel_Click(object sender, EventArgs e)
      {
         bInfoLabelClicked = true;
         SearchForm frmChild = new SearchForm(DateCodeEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.Available, m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.DateCode, m_TrackbyValueList);

         if (frmChild.ShowDialog() == System.Windows.Forms.DialogResult.OK)
         {
            DateCodeEdit.Text = frmChild.SelectedValue;
            string strDateCode = "";
            try
            {
               DateTime aDateCode = DateTime.Parse(frmChild.SelectedValue);
               strDateCode = aDateCode.ToString(WtPpcUtility.ServerDateCodeFormat);
            }
            catch (Exception)
            {
               strDateCode = frmChild.SelectedValue;
            }

            if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.DateCode))
               m_TrackbyValueList[(int)WtTrackbyTypeId.DateCode] = strDateCode;
            else
               m_TrackbyValueList.Add((int)WtTrackbyTypeId.DateCode, strDateCode);
         }
         DateCodeEdit.Focus();
         bInfoLabelClicked = false;
      }

      /// <summary>
      /// Same as the serial lookup but for lots, stored under the lot key.
      /// </summary>
      protected void LotInfoLabel_Click(object sender, EventArgs e)
      {
         bInfoLabelClicked = true;
         SearchForm frmChild = new SearchForm(LotEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.Available, m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.Lot, m_TrackbyValueList);

         if (frmChild.ShowDialog() == System.Windows.Forms.DialogResult.OK)
         {
            LotEdit.Text = frmChild.SelectedValue;

            if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.Lot))
               m_TrackbyValueList[(int)WtTrackbyTypeId.Lot] = frmChild.SelectedValue;
            else
               m_TrackbyValueList.Add((int)WtTrackbyTypeId.Lot, frmChild.SelectedValue);
         }
         LotEdit.Focus();
         bInfoLabelClicked = false;
      }
      #endregion

      /// <summary>
      /// Sets an entry's pin state to bPinned by running its caption through LabelClick, and does
      /// nothing if the state already matches, so calling it twice has no further effect.
      /// </summary>
      protected void PinControl(int i, bool bPinned)
      {
         var c = ControlList[i];
         if (c.CtlPinned != bPinned)
         {
            Object objCtrl = c.LabelControlObj;
            this.LabelClick(objCtrl, null);
         }
      }

      /// <summary>
      /// Same idea keyed on the caption: a Silver background counts as pinned, and LabelClick runs
      /// only when that differs from bPinned.
      /// </summary>
      protected void PinLabel(ClickableLabel lbl, bool bPinned)
      {
         bool bBackColor = (lbl.BackColor == System.Drawing.Color.Silver);
         if (bBackColor != bPinned)
         {
            this.LabelClick(lbl, null);
         }
      }

      /// <summary>
      /// Unpins the pinned entries at the given ControlList positions; the positions are list
      /// indices, see ShipFormControls.
      /// </summary>
      protected void ResetPinningList(List<int> lst)
      {
         try
         {
            foreach (int i in lst)
            {
               WtControl recCtl = ControlList[i];
               if (recCtl.CtlPinned)
               {
                  Object objCtrl = recCtl.LabelControlObj;
                  this.LabelClick(objCtrl, null);
               }
            }
         }
         catch (Exception)
         {
         }
      }

      /// <summary>
      /// Unpins every pinned entry in ControlList.
      /// </summary>
      protected void ResetPinning()
      {
         try
         {
            for (int i = 0; i <= ControlList.Count - 1; i++)
            {
               WtControl recCtl = ControlList[i];
               if (recCtl.CtlPinned)
               {
                  Object objCtrl = recCtl.LabelControlObj;
                  this.LabelClick(objCtrl, null);
               }
            }
         }
         catch (Exception)
         {
         }
      }

      /// <summary>
      /// Shows the committed ship rules gathered in summaryList.
      /// </summary>
      private void SummaryButton_Click(object sender, EventArgs e)
      {
         ShipSummary recSs = new ShipSummary(summaryList);
         recSs.ShowDialog();
      }

      /// <summary>
      /// Seeds the picker from the typed date code, or from today's date if the text won't parse.
      /// If that changes the value, ValueChanged fires, rewrites DateCodeEdit in the client format
      /// and marks it valid.
      /// </summary>
      protected void DateCodePicker_GotFocus(object sender, EventArgs e)
      {
         try
         {
            DateTime sDateCode = DateTime.Parse(DateCodeEdit.Text);
            DateCodePicker.Value = sDateCode;
         }
         catch (Exception)
         {
            DateCodePicker.Value = DateTime.Today;
         }
      }

      /// <summary>
      /// Any picker change overwrites the edit with the date in client format and marks the date
      /// code valid, without the parsing done in DateCodeEdit_Validating.
      /// </summary>
      protected void DateCodePicker_ValueChanged(object sender, EventArgs e)
      {
         DateCodeEdit.Text = DateCodePicker.Value.Date.ToString(WtPpcUtility.ClientDateCodeFormat);
         m_validDateCode = true;
      }

      /// <summary>
      /// Disposes the designer components before the base form.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
   }
}
