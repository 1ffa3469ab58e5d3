/*
 * Shows a Windows CE form for creating an inventory item or editing an existing one. It has a
 * General tab, a Track By tab and a Custom tab whose controls are built at run time from
 * custom-field definitions. The constructor sets the mode, builds the controls, resets them and
 * fetches the item to edit. The Load handler then applies captions, builds the pinnable-control
 * list, reads options and fills the form. Validating handlers keep m_Uom, m_EditItem and the
 * custom-field lists in step with what the user types, and OK checks the form, builds an ItemModel
 * and saves it inside a local SQL CE transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Microsoft.WindowsCE.Forms;

using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;

using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Utility;
using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.Utility;
using PelmeviaCeDb;
using System.Windows.Forms;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Inventory.Proxy;
using System.Reflection;
using DLinq = Pelmevia.DataAccess.SqlCe.LinqToSql;
using Pelmevia.Mobile.Resources;
using DateTimePicker = Pelmevia.Mobile.CustomControl.DateTimePicker;
using ApiException = Pelmevia.Mobile.PPC.Utility.ApiException;

namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// ControlList, ToggleLabel, RequiredMissing, Set_gnCurrentControl, SetObjText, ProcessKeyPress
    /// and OnDisplayError are inherited from the ScannableBaseForm hierarchy. This class decides
    /// what goes into ControlList and when those helpers run.
    /// </summary>
    public class ItemForm : ScannableBaseForm
    {
        /// <summary>
        /// Mode of the form, cast from the integer given to the constructor. NewItem and EditItem
        /// are the only values this class branches on; any other value gets neither a title nor
        /// edit-specific behaviour.
        /// </summary>
        protected WtFormType m_InventoryFormType;

        // Fixed Asset Info
        protected ClickableLabel KitItemNumberLabel;
        protected ClickableLabel ItemNumberLabel;
        protected ClickableLabel LocationLabel;
        protected ClickableLabel POLabel;
        protected ClickableLabel SupplierLabel;
        protected ClickableLabel CustomerLabel;
        protected ClickableLabel LotLabel;
        protected ClickableLabel DateCodeLabel;
        protected ClickableLabel SerialNumberLabel;
        protected ClickableLabel QuantityLabel;
        protected ClickableLabel SiteLabel;
        protected ClickableLabel FromSiteLabel;
        protected ClickableLabel ToSiteLabel;
        protected ClickableLabel FromLocationLabel;
        protected ClickableLabel ToLocationLabel;

        protected ImageButton ItemInfoLabel;
        protected ImageButton KitItemInfoLabel;
        protected ImageButton SiteInfoLabel;
        protected ImageButton LocationInfoLabel;
        protected ImageButton SupplierInfoLabel;
        protected ImageButton CustomerInfoLabel;
        protected ImageButton FromSiteInfoLabel;
        protected ImageButton ToSiteInfoLabel;
        protected ImageButton FromLocationInfoLabel;
        protected ImageButton ToLocationInfoLabel;
        protected ImageButton POInfoLabel;

        protected ClickableLabel OrderLabel;
        protected ImageButton OrderInfoLabel;

        protected TextBox OrderEdit;
        protected TextBox ItemEdit;
        protected TextBox KitItemEdit;
        protected TextBox LocationEdit;
        protected TextBox POEdit;
        protected TextBox SupplierEdit;
        protected TextBox LotEdit;
        protected TextBox DateCodeEdit;
        protected TextBox SerialNumberEdit;
        protected TextBox QuantityEdit;

        protected ImageButton OKButton;
        protected ImageButton CloseButton;
        protected ImageButton ResetButton;

        protected TextBox SiteEdit;
        protected TextBox CustomerEdit;
        protected TextBox FromSiteEdit;
        protected TextBox ToSiteEdit;
        protected TextBox FromLocationEdit;
        protected TextBox ToLocationEdit;

        // Inventory Info
        protected TextBox TranCodeEdit;
        protected ClickableLabel TranCodeLabel;

        protected TextBox ReasonEdit;
        protected ClickableLabel ReasonLabel;
        protected ImageButton ReasonInfoLabel;

        protected ComboBox ComputationInfoLabel;

        // Advanced Info
        protected ClickableLabel RequestNumberLabel;
        protected TextBox RequestNumberEdit;
        protected ClickableLabel DueDateOptionLabel;
        protected ClickableLabel DateOptionLabel;
        protected ComboBox DueDateTypeCombo;
        protected DateTimePicker DueDatePicker;

        // Item Details
        protected ClickableLabel ItemDescLabel;
        protected TextBox ItemDesc;
        protected ClickableLabel ItemAltNumberLabel;
        protected TextBox ItemAltNumber;
        protected ClickableLabel ItemCostLabel;
        protected TextBox ItemCost;
        protected Label ItemFillOutLabel;
        protected CheckBox RefNumber;
        protected ClickableLabel ItemRefNumberLabel;
        protected CheckBox ItemSupplier;
        protected ClickableLabel ItemSupplierLabel;
        protected CheckBox ItemCustomer;
        protected ClickableLabel ItemCustomerLabel;

        // Track By
        protected Label ItemTrackByLabel;
        protected CheckBox ItemSN;
        protected ClickableLabel ItemSNLabel;
        protected CheckBox ItemLot;
        protected ClickableLabel ItemLotLabel;
        protected CheckBox ItemDateCode;
        protected ClickableLabel ItemDateCodeLabel;

        // Advanced
        protected ClickableLabel NumOfReceiptLabel;
        protected TextBox NumOfReceipt;

        /// <summary>
        /// Custom-field rules object, created anew by DynamicFields and again by SaveDynamicFields.
        /// The Validating handlers and ResetDynamicFields use whichever instance was built last, so
        /// one must exist before any custom-field control can raise an event.
        /// </summary>
        private WtDCFRules dcfRules;

        // Dynamic Field part
        private TextBox DynamicText;
        private ImageButton DynamicValues;
        private TextBox DynamicNumeric;
        private DateTimePicker DynamicDate;
        private ClickableLabel DynamicLabel;
        /// <summary>
        /// Picklist values for the custom field whose lookup button was tapped last;
        /// DynamicValues_Click overwrites it before each search dialog opens.
        /// </summary>
        private List<string> m_alDynamicValues;

        // Hide option
        private bool m_bHideCost;

        protected bool m_bCanNew;
        protected bool m_bRefreshed;
        /// <summary>
        /// Unit of measure resolved from the Stocking Unit box. StockingUnit_Validating sets it
        /// from a lookup and DisplayItem builds it from the edited item. GetWtItem copies its UomId
        /// into the base, sell and order unit ids of a new item, so in new mode it has to be
        /// resolved before OK.
        /// </summary>
        private WtUom m_Uom;
        /// <summary>
        /// Item loaded for editing. GetWtItem returns this same object with the edited text fields
        /// written onto it. The custom-field Validating handlers add entries to its CustomFields
        /// list or update existing ones.
        /// </summary>
        private ItemModel m_EditItem;
        public ItemModel EditItem
        {
            get { return m_EditItem; }
            set { m_EditItem = value; }
        }
        protected bool m_bSetUpPrimaryLocation = true;

        /// <summary>
        /// Custom-field values that the Validating handlers collect whenever they do not write to
        /// m_EditItem, with at most one entry per DCF id. GetWtItem assigns it to a new item, and
        /// SaveDynamicFields then replaces CustomFields with values read from the controls.
        /// </summary>
        private List<DcfValueModel> newItemCustomField = new List<DcfValueModel>();

        /// <summary>
        /// True while the Load handler runs, so the custom-field Validating handlers do not treat
        /// values set during loading as user changes.
        /// </summary>
        protected bool m_bLoading;
        /// <summary>
        /// Set when a custom field of the edited item is changed against its stored value.
        /// </summary>
        protected bool m_bDirty;
        #region Add Item variables
        // Advence Info
        protected bool bUomInfoClicked = false;
        /// <summary>
        /// Set while the item lookup or a custom-field lookup dialog is open. ItemEdit_Validating
        /// checks it and skips its work until the dialog closes and the caller clears it.
        /// </summary>
        protected bool bLabelInfoClicked = false;
        #endregion
        /// <summary>
        /// Decimal places for quantities and for money. Both default to 4 until LoadOptions reads
        /// them from the parameters record, and DisplayItem uses the money value to format
        /// ItemCost.
        /// </summary>
        private int m_nDecimalPlaceNumber = 4;
        private int m_nMoneyDecimalPlaceNumber = 4;

        /// <summary>
        /// nFormType is cast to WtFormType, and itemId selects the item fetched for editing.
        /// </summary>
        public ItemForm(int nFormType, int itemId)
        {
            Constructor(nFormType, itemId);
        }
        private void Constructor(int nFormType, int itemId)
        {
            // The mode is set first because the Load logic and later validation all read it.
            this.SetUpInventoryFormType(nFormType);
            InitializeComponent();
            // OnReset writes to controls, so it must follow InitializeComponent. It also clears
            // m_EditItem, which is why the item is fetched after the reset and not before it.
            this.OnReset();
            try
            {
                // The full item is fetched by id in either mode. If the fetch fails, the error is
                // shown, m_EditItem stays null, and the Load handler then takes the non-edit path.
                m_EditItem = WtItemRules.GetItemFull(itemId);
            }
            catch (ApiException viewApiException)
            {
                // The wait cursor is cleared before the error dialog so the message is not shown
                // under it.
                Cursor.Current = Cursors.Default;
                OnDisplayError(viewApiException);
            }
            catch (Exception exception)
            {
                OnDisplayError(exception);
            }
        }

        #region "Miscellaneous"

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Looks up a caption for one field in the local label table, keyed by form id and field
        /// code. When a row is found, its label and required flag go to SetObjText. When no row
        /// exists or the lookup throws, the default caption is used and the field is shown as not
        /// required. The control is passed by reference as object so that one routine serves any
        /// control type.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
        {
            WtLabel ObjLabel = new WtLabel();

            ObjLabel.AddKeyField("form_id");
            ObjLabel.FormId = (int)fType;

            ObjLabel.AddKeyField("field");
            try
            {
                ObjLabel.Field = sFieldCode;

                if (ObjLabel.Retrieve(WtPpcUtility.cn, null))
                {
                    SetObjText(ObjLabel.Label, ref ctrl, ObjLabel.Required);
                }
                else
                {
                    SetObjText(sDefCaption, ref ctrl, false);
                }
            }
            catch (Exception)
            {
                SetObjText(sDefCaption, ref ctrl, false);
            }
        }

        /// <summary>
        /// Overload for ClickableLabel fields that places the label in an object variable and
        /// passes that variable on. Changes SetObjText makes to the label reach ctrl because both
        /// variables refer to the same instance. A new reference assigned to objLabel would not be
        /// copied back into ctrl.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ClickableLabel ctrl, string sDefCaption)
        {
            object objLabel = ctrl;

            this.SetLabelText(fType, sFieldCode, ref objLabel, sDefCaption);
        }

        /// <summary>
        /// Runs setup in a fixed order: form utilities, captions, the control list, options, then
        /// either the edited item or a fresh Custom tab. LoadOptions has to come before DisplayItem
        /// because DisplayItem formats the cost with the decimal places it reads. Any exception
        /// shows a message and closes the form, and the finally block restores the cursor and
        /// clears m_bLoading in every case.
        /// </summary>
        private void ItemForm_Load(object sender, EventArgs e)
        {
            try
            {
                // While this flag is set, the custom-field Validating handlers do not record the
                // work done during loading as user changes.
                m_bLoading = true;

                Cursor.Current = Cursors.WaitCursor;

                WtMobileUtility.InitializeForm(this);

                LoadLanguageStrings();
                #region Add Item Control array
                InitializeControlArray();
                #endregion
                LoadOptions();

                // Edit Asset
                if (m_InventoryFormType == WtFormType.EditItem && m_EditItem != null && m_EditItem.AssetId > 0 && m_EditItem.AssetId.HasValue)
                {
                    // Reached only in edit mode with a loaded item whose id is positive.
                    // DisplayItem fills the fields and rebuilds the Custom tab itself, so
                    // DynamicFields is not called separately on this path.
                    DisplayItem(m_EditItem);
                }
                else
                {
                    // New items, and edit mode without a loaded item, get custom-field controls
                    // built from the definitions alone, with no stored values.
                    DynamicFields((int)WtItemType.Inventory);
                }

                // m_bHideCost is true only when the parameters ask to hide cost and the user holds
                // none of the edit, new-item or add-inventory rights.
                if (m_bHideCost)
                {
                    ItemCost.Visible = false;
                    ItemCostLabel.Visible = false;
                }
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                // Any failure during load closes the form after the message is shown.
                this.Close();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                m_bLoading = false;
            }

            // Only display fullscreen for Desktop/Mobile PC
            if (SystemSettings.Platform == WinCEPlatform.Unknown)
                this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Rebuilds the base form's ControlList, which pairs each input with its label and info
        /// control and carries its pin and required state. The item number, cost and stocking unit
        /// are always listed. The other fields are listed only when the NewItem metadata marks them
        /// visible, and are hidden otherwise. Visibility and required flags come from NewItem
        /// metadata even in edit mode. Labels get the pin handler only in new mode. The list order
        /// is item, alternate number, description, cost, stocking unit, then reference, supplier,
        /// customer, serial number, lot and date code.
        /// </summary>
        private void InitializeControlArray()
        {
            // The list is cleared first so it holds only these entries before DynamicFields
            // appends the custom-field controls after them.
            this.ControlList.Clear();
            WtControl ctrl = new WtControl();

            // Item Number
            ctrl.ControlObj = this.ItemEdit;
            ctrl.ControlObj.Name = "ItemEdit";
            ctrl.LabelControlObj = this.ItemNumberLabel;
            // Only edit mode gives the item number an info control in the list; new mode stores
            // null.
            if (m_InventoryFormType == WtFormType.EditItem)
                ctrl.InfoControlObj = this.ItemInfoLabel;
            else ctrl.InfoControlObj = null;
            if (m_InventoryFormType == WtFormType.NewItem)
                ctrl.LabelControlObj.Click += new EventHandler(LabelClick);
            ctrl.LabelControlObj.BackColor = System.Drawing.Color.WhiteSmoke;
            ctrl.CtlEnabled = true;
            ctrl.CtlPinned = false;
            ctrl.CtlName = "ItemEdit";
            ctrl.CtlRequired = IsMetaDataRequired(WtFormType.NewItem, "asset_tag");
            this.ControlList.Add(ctrl);

            // Alt Number
            if (IsMetaDataVisible(WtFormType.NewItem, "alt_item_number"))
            {
                // A fresh WtControl is made for each entry. Reusing the previous object would
                // leave several list entries pointing at the same state.
                ctrl = new WtControl();
                ctrl.ControlObj = this.ItemAltNumber;
                ctrl.ControlObj.Name = "ItemAltNumber";
                ctrl.LabelControlObj = this.ItemAltNumberLabel;
                ctrl.InfoControlObj = null;
                if (m_InventoryFormType == WtFormType.NewItem)
                    ctrl.LabelControlObj.Click += new EventHandler(LabelClick);
                ctrl.LabelControlObj.BackColor = System.Drawing.Color.WhiteSmoke;
                ctrl.CtlEnabled = true;
                ctrl.CtlPinned = false;
                ctrl.CtlName = "ItemAltNumber";
                ctrl.CtlRequired = IsMetaDataRequired(WtFormType.NewItem, "alt_item_number");
                this.ControlList.Add(ctrl);
            }
            else
            {
                this.ItemAltNumberLabel.Visible = false;
                this.ItemAltNumber.Visible = false;
            }

            // Description
            if (IsMetaDataVisible(WtFormType.NewItem, "asset_description"))
            {
                ctrl = new WtControl();
                ctrl.ControlObj = this.ItemDesc;
                ctrl.ControlObj.Name = "ItemDesc";
                ctrl.LabelControlObj = this.ItemDescLabel;
                ctrl.InfoControlObj = null;
                if (m_InventoryFormType == WtFormType.NewItem)
                    ctrl.LabelControlObj.Click += new EventHandler(LabelClick);
                ctrl.LabelControlObj.BackColor = System.Drawing.Color.WhiteSmoke;
                ctrl.CtlEnabled = true;
                ctrl.CtlPinned = false;
                ctrl.CtlName = "ItemDesc";
                ctrl.CtlRequired = IsMetaDataRequired(WtFormType.NewItem, "asset_description");
                this.ControlList.Add(ctrl);
            }
            else
            {
                this.ItemDescLabel.Visible = false;
                this.ItemDesc.Visible = false;
            }

            // Cost
            ctrl = new WtControl();
            ctrl.ControlObj = this.ItemCost;
            ctrl.ControlObj.Name = "ItemCost";
            ctrl.LabelControlObj = this.ItemCostLabel;
            if (m_InventoryFormType == WtFormType.NewItem)
                ctrl.LabelControlObj.Click += new EventHandler(LabelClick);
            ctrl.LabelControlObj.BackColor = System.Drawing.Color.WhiteSmoke;
            ctrl.CtlEnabled = true;
            ctrl.CtlPinned = false;
            ctrl.CtlName = "ItemCost";
            ctrl.CtlRequired = IsMetaDataRequired(WtFormType.NewItem, "item_cost");
            this.ControlList.Add(ctrl);

            // StockingUnit
            ctrl = new WtControl();
            ctrl.ControlObj = this.StockingUnit;
            ctrl.ControlObj.Name = "StockingUnit";
            ctrl.LabelControlObj = this.BaseUomLabel;
            if (m_InventoryFormType == WtFormType.NewItem)
                ctrl.LabelControlObj.Click += new EventHandler(LabelClick);
            ctrl.LabelControlObj.BackColor = System.Drawing.Color.WhiteSmoke;
            ctrl.CtlEnabled = true;
            ctrl.CtlPinned = false;
            ctrl.CtlName = "StockingUnit";
            ctrl.CtlRequired = IsMetaDataRequired(WtFormType.NewItem, "stocking_unit");
            this.ControlList.Add(ctrl);

            // Required Reference #
            if (IsMetaDataVisible(WtFormType.NewItem, "require_pos"))
            {
                ctrl = new WtControl();
                ctrl.ControlObj = this.RefNumber;
                ctrl.ControlObj.Name = "RefNumber";
                ctrl.LabelControlObj = this.ItemRefNumberLabel;
                ctrl.InfoControlObj = null;
                if (m_InventoryFormType == WtFormType.NewItem)
                    ctrl.LabelControlObj.Click += new EventHandler(LabelClick);
                ctrl.LabelControlObj.BackColor = System.Drawing.Color.WhiteSmoke;
                ctrl.CtlEnabled = true;
                ctrl.CtlPinned = false;
                ctrl.CtlName = "RefNumber";
                ctrl.CtlRequired = IsMetaDataRequired(WtFormType.NewItem, "require_pos");
                this.ControlList.Add(ctrl);
            }
            else
            {
                this.RefNumber.Visible = false;
                this.ItemRefNumberLabel.Visible = false;
            }

            // Required Supplier
            if (IsMetaDataVisible(WtFormType.NewItem, "require_supplier"))
            {
                ctrl = new WtControl();
                ctrl.ControlObj = this.ItemSupplier;
                ctrl.ControlObj.Name = "ItemSupplier";
                ctrl.LabelControlObj = this.ItemSupplierLabel;
                ctrl.InfoControlObj = null;
                if (m_InventoryFormType == WtFormType.NewItem)
                    ctrl.LabelControlObj.Click += new EventHandler(LabelClick);
                ctrl.LabelControlObj.BackColor = System.Drawing.Color.WhiteSmoke;
                ctrl.CtlEnabled = true;
                ctrl.CtlPinned = false;
                ctrl.CtlName = "ItemSupplier";
                ctrl.CtlRequired = IsMetaDataRequired(WtFormType.NewItem, "require_supplier");
                this.ControlList.Add(ctrl);
            }
            else
            {
                this.ItemSupplier.Visible = false;
                this.ItemSupplierLabel.Visible = false;
            }

            // Required Customer
            if (IsMetaDataVisible(WtFormType.NewItem, "require_customers"))
            {
                ctrl = new WtControl();
                ctrl.ControlObj = this.ItemCustomer;
                ctrl.ControlObj.Name = "ItemCustomer";
                ctrl.LabelControlObj = this.ItemCustomerLabel;
                if (m_InventoryFormType == WtFormType.NewItem)
                    ctrl.LabelControlObj.Click += new EventHandler(LabelClick);
                ctrl.LabelControlObj.BackColor = System.Drawing.Color.WhiteSmoke;
                ctrl.CtlEnabled = true;
                ctrl.CtlPinned = false;
                ctrl.CtlName = "ItemCustomer";
                ctrl.CtlRequired = IsMetaDataRequired(WtFormType.NewItem, "require_customers");
                this.ControlList.Add(ctrl);
            }
            else
            {
                this.ItemCustomer.Visible = false;
                this.ItemCustomerLabel.Visible = false;
            }

            // Serial Number
            if (IsMetaDataVisible(WtFormType.NewItem, "track_serial_numbers"))
            {
                ctrl = new WtControl();
                ctrl.ControlObj = this.ItemSN;
                ctrl.ControlObj.Name = "ItemSN";
                ctrl.LabelControlObj = this.ItemSNLabel;
                if (m_InventoryFormType == WtFormType.NewItem)
                    ctrl.LabelControlObj.Click += new EventHandler(LabelClick);
                ctrl.LabelControlObj.BackColor = System.Drawing.Color.WhiteSmoke;
                ctrl.CtlEnabled = true;
                ctrl.CtlPinned = false;
                ctrl.CtlName = "ItemSN";
                ctrl.CtlRequired = IsMetaDataRequired(WtFormType.NewItem, "track_serial_numbers");
                this.ControlList.Add(ctrl);
            }
            else
            {
                this.ItemSN.Visible = false;
                this.ItemSNLabel.Visible = false;
            }

            // Lot #
            if (IsMetaDataVisible(WtFormType.NewItem, "track_lots"))
            {
                ctrl = new WtControl();
                ctrl.ControlObj = this.ItemLot;
                ctrl.ControlObj.Name = "ItemLot";
                ctrl.LabelControlObj = this.ItemLotLabel;
                if (m_InventoryFormType == WtFormType.NewItem)
                    ctrl.LabelControlObj.Click += new EventHandler(LabelClick);
                ctrl.LabelControlObj.BackColor = System.Drawing.Color.WhiteSmoke;
                ctrl.CtlEnabled = true;
                ctrl.CtlPinned = false;
                ctrl.CtlName = "ItemLot";
                ctrl.CtlRequired = IsMetaDataRequired(WtFormType.NewItem, "track_lots");
                this.ControlList.Add(ctrl);
            }
            else
            {
                this.ItemLot.Visible = false;
                this.ItemLotLabel.Visible = false;
            }

            // Date Code
            if (IsMetaDataVisible(WtFormType.NewItem, "track_date_codes"))
            {
                ctrl = new WtControl();
                ctrl.ControlObj = this.ItemDateCode;
                ctrl.ControlObj.Name = "ItemDateCode";
                ctrl.LabelControlObj = this.ItemDateCodeLabel;
                if (m_InventoryFormType == WtFormType.NewItem)
                    ctrl.LabelControlObj.Click += new EventHandler(LabelClick);
                ctrl.LabelControlObj.BackColor = System.Drawing.Color.WhiteSmoke;
                ctrl.CtlEnabled = true;
                ctrl.CtlPinned = false;
                ctrl.CtlName = "ItemDateCode";
                ctrl.CtlRequired = IsMetaDataRequired(WtFormType.NewItem, "track_date_codes");
                this.ControlList.Add(ctrl);
            }
            else
            {
                this.ItemDateCode.Visible = false;
                this.ItemDateCodeLabel.Visible = false;
            }

            // The "require the user to fill out" heading is hidden only when all three of its
            // options are invisible.
            if (!IsMetaDataVisible(WtFormType.NewItem, "require_customers") && !IsMetaDataVisible(WtFormType.NewItem, "require_supplier") && !IsMetaDataVisible(WtFormType.NewItem, "require_pos"))
            {
                this.ItemFillOutLabel.Visible = false;
            }

            // When none of the track-by options is visible, the whole Track By tab is removed and
            // the first tab selected, so no empty page is left to open.
            if (!IsMetaDataVisible(WtFormType.NewItem, "track_date_codes") && !IsMetaDataVisible(WtFormType.NewItem, "track_lots") && !IsMetaDataVisible(WtFormType.NewItem, "track_serial_numbers"))
            {
                this.ItemTrackByLabel.Visible = false;
                this.tcItem.Controls.Remove(this.tpTrackBy);
                this.tcItem.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sets the window title according to the mode, then each field caption from the label
        /// table with a resource string as fallback. Tooltips and the two section headings come
        /// from resources alone. Field captions are looked up under NewItem in both modes.
        /// </summary>
        private void LoadLanguageStrings()
        {
            if (m_InventoryFormType == WtFormType.NewItem)
            {
                this.Text = WtPpcUtility.GetLabel("new_asset", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_NEW_ITEM_INVENTORY);
            }
            else if (m_InventoryFormType == WtFormType.EditItem)
            {
                this.Text = WtPpcUtility.GetLabel("edit_asset", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_EDIT_ITEM_INVENTORY);
            }
            SetLabelText(WtFormType.NewItem, "asset_tag", ref this.ItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
            SetLabelText(WtFormType.NewItem, "alt_item_number", ref this.ItemAltNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_ALTER_NUMBER_LABEL);
            SetLabelText(WtFormType.NewItem, "asset_description", ref this.ItemDescLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DESCRIPTION_LABEL);
            SetLabelText(WtFormType.NewItem, "item_cost", ref this.ItemCostLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_COST_LABEL);
            SetLabelText(WtFormType.NewItem, "stocking_unit", ref this.BaseUomLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_LABEL);
            SetLabelText(WtFormType.NewItem, "require_pos", ref this.ItemRefNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_REFNUM_LABEL);
            SetLabelText(WtFormType.NewItem, "require_supplier", ref this.ItemSupplierLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_LABEL);
            SetLabelText(WtFormType.NewItem, "require_customers", ref this.ItemCustomerLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_LABEL);
            SetLabelText(WtFormType.NewItem, "track_lots", ref this.ItemLotLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
            SetLabelText(WtFormType.NewItem, "track_date_codes", ref this.ItemDateCodeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
            SetLabelText(WtFormType.NewItem, "track_serial_numbers", ref this.ItemSNLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);

            // Assign text from resource file:
            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
            ResetButton.ToolTip = WtLanguageStrings.RESET_BUTTON;

            this.ItemFillOutLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_FILLOUT_LABEL;
            this.ItemTrackByLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_TRACKBY_LABEL;
        }

        #endregion

        #region "Window UI"
        /// <summary>
        /// The integer is cast without a range check. A value outside WtFormType leaves a mode that
        /// none of this class's branches match.
        /// </summary>
        public void SetUpInventoryFormType(int nFormType)
        {
            m_InventoryFormType = (WtFormType)nFormType;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds the designer layout: a tab control holding General, Track By and Custom pages,
        /// above Reset, Close and OK buttons. Item inputs share ProcessKeyPress for keys, and each
        /// has a GotFocus handler that reports its position. ItemEdit and StockingUnit also get
        /// Validating handlers, and the stocking unit lookup button opens the unit search.
        /// </summary>
        private void InitializeComponent()
        {


            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemForm));
            this.tcItem = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.StockingUnitLookup = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.StockingUnit = new System.Windows.Forms.TextBox();
            this.BaseUomLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemEdit = new System.Windows.Forms.TextBox();
            this.ItemAltNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemAltNumber = new System.Windows.Forms.TextBox();
            this.ItemDescLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemDesc = new System.Windows.Forms.TextBox();
            this.ItemCostLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemCost = new System.Windows.Forms.TextBox();
            this.ItemFillOutLabel = new System.Windows.Forms.Label();
            this.RefNumber = new System.Windows.Forms.CheckBox();
            this.ItemRefNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemSupplier = new System.Windows.Forms.CheckBox();
            this.ItemSupplierLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemCustomer = new System.Windows.Forms.CheckBox();
            this.ItemCustomerLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.tpTrackBy = new System.Windows.Forms.TabPage();
            this.ItemTrackByLabel = new System.Windows.Forms.Label();
            this.ItemLot = new System.Windows.Forms.CheckBox();
            this.ItemLotLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemDateCode = new System.Windows.Forms.CheckBox();
            this.ItemDateCodeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemSN = new System.Windows.Forms.CheckBox();
            this.ItemSNLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.tpDynamicField = new System.Windows.Forms.TabPage();
            this.tpAssembly = new System.Windows.Forms.TabPage();
            this.ResetButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.tcItem.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpTrackBy.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcItem
            // 
            this.tcItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tcItem.Controls.Add(this.tpGeneral);
            this.tcItem.Controls.Add(this.tpTrackBy);
            this.tcItem.Controls.Add(this.tpDynamicField);
            this.tcItem.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.tcItem.Location = new System.Drawing.Point(0, 0);
            this.tcItem.Name = "tcItem";
            this.tcItem.SelectedIndex = 0;
            this.tcItem.Size = new System.Drawing.Size(228, 251);
            this.tcItem.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.AutoScroll = true;
            this.tpGeneral.AutoScrollMargin = new System.Drawing.Size(10, 0);
            this.tpGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpGeneral.Controls.Add(this.StockingUnitLookup);
            this.tpGeneral.Controls.Add(this.StockingUnit);
            this.tpGeneral.Controls.Add(this.BaseUomLabel);
            this.tpGeneral.Controls.Add(this.ItemNumberLabel);
            this.tpGeneral.Controls.Add(this.ItemEdit);
            this.tpGeneral.Controls.Add(this.ItemAltNumberLabel);
            this.tpGeneral.Controls.Add(this.ItemAltNumber);
            this.tpGeneral.Controls.Add(this.ItemDescLabel);
            this.tpGeneral.Controls.Add(this.ItemDesc);
            this.tpGeneral.Controls.Add(this.ItemCostLabel);
            this.tpGeneral.Controls.Add(this.ItemCost);
            this.tpGeneral.Controls.Add(this.ItemFillOutLabel);
            this.tpGeneral.Controls.Add(this.RefNumber);
            this.tpGeneral.Controls.Add(this.ItemRefNumberLabel);
            this.tpGeneral.Controls.Add(this.ItemSupplier);
            this.tpGeneral.Controls.Add(this.ItemSupplierLabel);
            this.tpGeneral.Controls.Add(this.ItemCustomer);
            this.tpGeneral.Controls.Add(this.ItemCustomerLabel);
            this.tpGeneral.Location = new System.Drawing.Point(4, 25);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(220, 222);
            this.tpGeneral.Text = "General";
            this.tpGeneral.Click += new System.EventHandler(this.ScannableBaseForm_Click);
            this.tpGeneral.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScannableBaseForm_MouseDown);
            // 
            // StockingUnitLookup
            // 
            this.StockingUnitLookup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.StockingUnitLookup.Image = ((System.Drawing.Image)(resources.GetObject("StockingUnitLookup.Image")));
            this.StockingUnitLookup.Location = new System.Drawing.Point(183, 102);
            this.StockingUnitLookup.Name = "StockingUnitLookup";
            this.StockingUnitLookup.NotificationNumber = 0;
            this.StockingUnitLookup.Size = new System.Drawing.Size(24, 20);
            this.StockingUnitLookup.TabIndex = 19;
            this.StockingUnitLookup.Text = "imageButton1";
            this.StockingUnitLookup.ToolTip = "";
            this.StockingUnitLookup.Click += new System.EventHandler(this.StockingUnitLabel_Click);
            // 
            // StockingUnit
            // 
            this.StockingUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.StockingUnit.Location = new System.Drawing.Point(106, 102);
            this.StockingUnit.Name = "StockingUnit";
            this.StockingUnit.Size = new System.Drawing.Size(76, 23);
            this.StockingUnit.TabIndex = 17;
            this.StockingUnit.Validating += new System.ComponentModel.CancelEventHandler(this.StockingUnit_Validating);
            // 
            // BaseUomLabel
            // 
            this.BaseUomLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BaseUomLabel.FontName = "Tahoma";
            this.BaseUomLabel.FontSize = 9;
            this.BaseUomLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.BaseUomLabel.Location = new System.Drawing.Point(8, 102);
            this.BaseUomLabel.Name = "BaseUomLabel";
            this.BaseUomLabel.Size = new System.Drawing.Size(96, 22);
            this.BaseUomLabel.TabIndex = 15;
            this.BaseUomLabel.Text = "* Stocking Unit:";
            this.BaseUomLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ItemNumberLabel
            // 
            this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemNumberLabel.FontName = "Tahoma";
            this.ItemNumberLabel.FontSize = 9;
            this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.ItemNumberLabel.Location = new System.Drawing.Point(8, 6);
            this.ItemNumberLabel.Name = "ItemNumberLabel";
            this.ItemNumberLabel.Size = new System.Drawing.Size(96, 22);
            this.ItemNumberLabel.TabIndex = 0;
            this.ItemNumberLabel.Text = "* Item #:";
            this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ItemEdit
            // 
            this.ItemEdit.Location = new System.Drawing.Point(106, 6);
            this.ItemEdit.Name = "ItemEdit";
            this.ItemEdit.Size = new System.Drawing.Size(104, 23);
            this.ItemEdit.TabIndex = 1;
            this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
            this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.ItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ItemEdit_Validating);
            // 
            // ItemAltNumberLabel
            // 
            this.ItemAltNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemAltNumberLabel.FontName = "Tahoma";
            this.ItemAltNumberLabel.FontSize = 9;
            this.ItemAltNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ItemAltNumberLabel.Location = new System.Drawing.Point(8, 30);
            this.ItemAltNumberLabel.Name = "ItemAltNumberLabel";
            this.ItemAltNumberLabel.Size = new System.Drawing.Size(96, 22);
            this.ItemAltNumberLabel.TabIndex = 2;
            this.ItemAltNumberLabel.Text = "* Alt Item #:";
            this.ItemAltNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ItemAltNumber
            // 
            this.ItemAltNumber.Location = new System.Drawing.Point(106, 30);
            this.ItemAltNumber.Name = "ItemAltNumber";
            this.ItemAltNumber.Size = new System.Drawing.Size(104, 23);
            this.ItemAltNumber.TabIndex = 3;
            this.ItemAltNumber.GotFocus += new System.EventHandler(this.ItemAltNumberEdit_GotFocus);
            this.ItemAltNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ItemDescLabel
            // 
            this.ItemDescLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemDescLabel.FontName = "Tahoma";
            this.ItemDescLabel.FontSize = 9;
            this.ItemDescLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ItemDescLabel.Location = new System.Drawing.Point(8, 54);
            this.ItemDescLabel.Name = "ItemDescLabel";
            this.ItemDescLabel.Size = new System.Drawing.Size(96, 22);
            this.ItemDescLabel.TabIndex = 4;
            this.ItemDescLabel.Text = "* Description:";
            this.ItemDescLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ItemDesc
            // 
            this.ItemDesc.Location = new System.Drawing.Point(106, 54);
            this.ItemDesc.Name = "ItemDesc";
            this.ItemDesc.Size = new System.Drawing.Size(104, 23);
            this.ItemDesc.TabIndex = 5;
            this.ItemDesc.GotFocus += new System.EventHandler(this.ItemDescEdit_GotFocus);
            this.ItemDesc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ItemCostLabel
            // 
            this.ItemCostLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemCostLabel.FontName = "Tahoma";
            this.ItemCostLabel.FontSize = 9;
            this.ItemCostLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.ItemCostLabel.Location = new System.Drawing.Point(8, 78);
            this.ItemCostLabel.Name = "ItemCostLabel";
            this.ItemCostLabel.Size = new System.Drawing.Size(96, 22);
            this.ItemCostLabel.TabIndex = 6;
            this.ItemCostLabel.Text = "* Cost:";
            this.ItemCostLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ItemCost
            // 
            this.ItemCost.Location = new System.Drawing.Point(106, 78);
            this.ItemCost.Name = "ItemCost";
            this.ItemCost.Size = new System.Drawing.Size(104, 23);
            this.ItemCost.TabIndex = 7;
            this.ItemCost.GotFocus += new System.EventHandler(this.ItemCost_GotFocus);
            this.ItemCost.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ItemFillOutLabel
            // 
            this.ItemFillOutLabel.Location = new System.Drawing.Point(8, 127);
            this.ItemFillOutLabel.Name = "ItemFillOutLabel";
            this.ItemFillOutLabel.Size = new System.Drawing.Size(200, 18);
            this.ItemFillOutLabel.Text = "* Require the user to fill out:";
            // 
            // RefNumber
            // 
            this.RefNumber.Location = new System.Drawing.Point(35, 148);
            this.RefNumber.Name = "RefNumber";
            this.RefNumber.Size = new System.Drawing.Size(20, 20);
            this.RefNumber.TabIndex = 9;
            this.RefNumber.GotFocus += new System.EventHandler(this.RefNumber_GotFocus);
            this.RefNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ItemRefNumberLabel
            // 
            this.ItemRefNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemRefNumberLabel.FontName = "Tahoma";
            this.ItemRefNumberLabel.FontSize = 9;
            this.ItemRefNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ItemRefNumberLabel.Location = new System.Drawing.Point(60, 146);
            this.ItemRefNumberLabel.Name = "ItemRefNumberLabel";
            this.ItemRefNumberLabel.Size = new System.Drawing.Size(106, 22);
            this.ItemRefNumberLabel.TabIndex = 10;
            this.ItemRefNumberLabel.Text = "* Ref #";
            this.ItemRefNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ItemSupplier
            // 
            this.ItemSupplier.Location = new System.Drawing.Point(35, 170);
            this.ItemSupplier.Name = "ItemSupplier";
            this.ItemSupplier.Size = new System.Drawing.Size(20, 20);
            this.ItemSupplier.TabIndex = 11;
            this.ItemSupplier.GotFocus += new System.EventHandler(this.ItemSupplier_GotFocus);
            this.ItemSupplier.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ItemSupplierLabel
            // 
            this.ItemSupplierLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemSupplierLabel.FontName = "Tahoma";
            this.ItemSupplierLabel.FontSize = 9;
            this.ItemSupplierLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ItemSupplierLabel.Location = new System.Drawing.Point(60, 168);
            this.ItemSupplierLabel.Name = "ItemSupplierLabel";
            this.ItemSupplierLabel.Size = new System.Drawing.Size(106, 22);
            this.ItemSupplierLabel.TabIndex = 12;
            this.ItemSupplierLabel.Text = "* Supplier";
            this.ItemSupplierLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ItemCustomer
            // 
            this.ItemCustomer.Location = new System.Drawing.Point(35, 192);
            this.ItemCustomer.Name = "ItemCustomer";
            this.ItemCustomer.Size = new System.Drawing.Size(20, 20);
            this.ItemCustomer.TabIndex = 13;
            this.ItemCustomer.GotFocus += new System.EventHandler(this.ItemCustomer_GotFocus);
            this.ItemCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ItemCustomerLabel
            // 
            this.ItemCustomerLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemCustomerLabel.FontName = "Tahoma";
            this.ItemCustomerLabel.FontSize = 9;
            this.ItemCustomerLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ItemCustomerLabel.Location = new System.Drawing.Point(60, 190);
            this.ItemCustomerLabel.Name = "ItemCustomerLabel";
            this.ItemCustomerLabel.Size = new System.Drawing.Size(106, 22);
            this.ItemCustomerLabel.TabIndex = 14;
            this.ItemCustomerLabel.Text = "* Customer";
            this.ItemCustomerLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // tpTrackBy
            // 
            this.tpTrackBy.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpTrackBy.Controls.Add(this.ItemTrackByLabel);
            this.tpTrackBy.Controls.Add(this.ItemLot);
            this.tpTrackBy.Controls.Add(this.ItemLotLabel);
            this.tpTrackBy.Controls.Add(this.ItemDateCode);
            this.tpTrackBy.Controls.Add(this.ItemDateCodeLabel);
            this.tpTrackBy.Controls.Add(this.ItemSN);
            this.tpTrackBy.Controls.Add(this.ItemSNLabel);
            this.tpTrackBy.Location = new System.Drawing.Point(4, 25);
            this.tpTrackBy.Name = "tpTrackBy";
            this.tpTrackBy.Size = new System.Drawing.Size(220, 222);
            this.tpTrackBy.Text = "Track By";
            this.tpTrackBy.Click += new System.EventHandler(this.ScannableBaseForm_Click);
            this.tpTrackBy.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScannableBaseForm_MouseDown);
            // 
            // ItemTrackByLabel
            // 
            this.ItemTrackByLabel.Location = new System.Drawing.Point(8, 10);
            this.ItemTrackByLabel.Name = "ItemTrackByLabel";
            this.ItemTrackByLabel.Size = new System.Drawing.Size(200, 22);
            this.ItemTrackByLabel.Text = "* Item To Be Tracked By:";
            // 
            // ItemLot
            // 
            this.ItemLot.Location = new System.Drawing.Point(20, 35);
            this.ItemLot.Name = "ItemLot";
            this.ItemLot.Size = new System.Drawing.Size(20, 20);
            this.ItemLot.TabIndex = 1;
            this.ItemLot.GotFocus += new System.EventHandler(this.ItemLot_GotFocus);
            this.ItemLot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ItemLotLabel
            // 
            this.ItemLotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemLotLabel.FontName = "Tahoma";
            this.ItemLotLabel.FontSize = 9;
            this.ItemLotLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ItemLotLabel.Location = new System.Drawing.Point(45, 33);
            this.ItemLotLabel.Name = "ItemLotLabel";
            this.ItemLotLabel.Size = new System.Drawing.Size(100, 22);
            this.ItemLotLabel.TabIndex = 2;
            this.ItemLotLabel.Text = "* Lot";
            this.ItemLotLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ItemDateCode
            // 
            this.ItemDateCode.Location = new System.Drawing.Point(20, 57);
            this.ItemDateCode.Name = "ItemDateCode";
            this.ItemDateCode.Size = new System.Drawing.Size(20, 20);
            this.ItemDateCode.TabIndex = 3;
            this.ItemDateCode.GotFocus += new System.EventHandler(this.ItemDateCode_GotFocus);
            this.ItemDateCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ItemDateCodeLabel
            // 
            this.ItemDateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemDateCodeLabel.FontName = "Tahoma";
            this.ItemDateCodeLabel.FontSize = 9;
            this.ItemDateCodeLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ItemDateCodeLabel.Location = new System.Drawing.Point(45, 55);
            this.ItemDateCodeLabel.Name = "ItemDateCodeLabel";
            this.ItemDateCodeLabel.Size = new System.Drawing.Size(100, 22);
            this.ItemDateCodeLabel.TabIndex = 4;
            this.ItemDateCodeLabel.Text = "* Date Code";
            this.ItemDateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ItemSN
            // 
            this.ItemSN.Location = new System.Drawing.Point(20, 79);
            this.ItemSN.Name = "ItemSN";
            this.ItemSN.Size = new System.Drawing.Size(20, 20);
            this.ItemSN.TabIndex = 7;
            this.ItemSN.GotFocus += new System.EventHandler(this.ItemSN_GotFocus);
            this.ItemSN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ItemSNLabel
            // 
            this.ItemSNLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemSNLabel.FontName = "Tahoma";
            this.ItemSNLabel.FontSize = 9;
            this.ItemSNLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ItemSNLabel.Location = new System.Drawing.Point(45, 77);
            this.ItemSNLabel.Name = "ItemSNLabel";
            this.ItemSNLabel.Size = new System.Drawing.Size(100, 22);
            this.ItemSNLabel.TabIndex = 8;
            this.ItemSNLabel.Text = "* Serial Number";
            this.ItemSNLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // tpDynamicField
            // 
            this.tpDynamicField.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpDynamicField.Location = new System.Drawing.Point(4, 25);
            this.tpDynamicField.Name = "tpDynamicField";
            this.tpDynamicField.Size = new System.Drawing.Size(220, 222);
            this.tpDynamicField.Text = "Custom";
            this.tpDynamicField.Click += new System.EventHandler(this.ScannableBaseForm_Click);
            this.tpDynamicField.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScannableBaseForm_MouseDown);
            // 
            // tpAssembly
            // 
            this.tpAssembly.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpAssembly.Location = new System.Drawing.Point(0, 0);
            this.tpAssembly.Name = "tpAssembly";
            this.tpAssembly.Size = new System.Drawing.Size(228, 77);
            this.tpAssembly.Text = "Assembly Info";
            this.tpAssembly.Click += new System.EventHandler(this.ScannableBaseForm_Click);
            this.tpAssembly.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScannableBaseForm_MouseDown);
            // 
            // ResetButton
            // 
            this.ResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ResetButton.Image = ((System.Drawing.Image)(resources.GetObject("ResetButton.Image")));
            this.ResetButton.Location = new System.Drawing.Point(3, 257);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.NotificationNumber = 0;
            this.ResetButton.Size = new System.Drawing.Size(28, 28);
            this.ResetButton.TabIndex = 0;
            this.ResetButton.Text = "*Reset";
            this.ResetButton.ToolTip = "";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
            this.CloseButton.Location = new System.Drawing.Point(197, 257);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.NotificationNumber = 0;
            this.CloseButton.Size = new System.Drawing.Size(28, 28);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "*Close";
            this.CloseButton.ToolTip = "";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
            this.OKButton.Location = new System.Drawing.Point(163, 257);
            this.OKButton.Name = "OKButton";
            this.OKButton.NotificationNumber = 0;
            this.OKButton.Size = new System.Drawing.Size(28, 28);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "*OK";
            this.OKButton.ToolTip = "";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // ItemForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(228, 288);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.tcItem);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItemForm";
            this.Load += new System.EventHandler(this.ItemForm_Load);
            this.tcItem.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpTrackBy.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Add/Print Item Methods
        /// <summary>
        /// Builds the model the OK path saves. In edit mode it returns m_EditItem itself, so the
        /// form's text fields are written onto the loaded object and its units, type and track-by
        /// entries are kept. In new mode it starts from a new model with id 0, the current unit,
        /// the inventory type and one track-by entry per checked box. Both modes then copy the item
        /// number, description, alternate number and cost from the form, and take custom fields
        /// from the Custom tab controls.
        /// </summary>
        private ItemModel GetWtItem()
        {
            ItemModel item = new ItemModel();
            item.TrackBys = new List<ItemTrackByTypeModel>();
            if (m_InventoryFormType == WtFormType.EditItem)
                item = m_EditItem;
            else
            {
                item.AssetId = 0;
                // PreCheckRequired refuses a new item unless m_Uom is set with a non-zero id, so
                // these three unit ids always get the resolved unit.
                item.BaseUomId = m_Uom.UomId;
                item.SellUomId = m_Uom.UomId;
                item.OrderUomId = m_Uom.UomId;
                item.AssetTypeId = (int)WtItemType.Inventory;

                // Each checked box adds one track-by entry, in the order serial, lot, date code,
                // customer, reference, supplier. For example, with serial number and supplier
                // checked the list gets two entries carrying those type ids.
                if (ItemSN.Checked)
                {
                    item.TrackBys.Add(new ItemTrackByTypeModel()
                    {
                        TrackByTypeId = (int)WtTrackbyTypeId.SerialNumber
                    });
                }
                if (ItemLot.Checked)
                {
                    item.TrackBys.Add(new ItemTrackByTypeModel()
                    {
                        TrackByTypeId = (int)WtTrackbyTypeId.Lot
                    });
                }
                if (ItemDateCode.Checked)
                {
                    item.TrackBys.Add(new ItemTrackByTypeModel()
                    {
                        TrackByTypeId = (int)WtTrackbyTypeId.DateCode
                    });
                }
                if (ItemCustomer.Checked)
                {
                    item.TrackBys.Add(new ItemTrackByTypeModel()
                    {
                        TrackByTypeId = (int)WtTrackbyTypeId.Customer
                    });
                }
                if (RefNumber.Checked)
                {
                    item.TrackBys.Add(new ItemTrackByTypeModel()
                    {
                        TrackByTypeId = (int)WtTrackbyTypeId.RefNumber
                    });
                }
                if (ItemSupplier.Checked)
                {
                    item.TrackBys.Add(new ItemTrackByTypeModel()
                    {
                        TrackByTypeId = (int)WtTrackbyTypeId.Supplier
                    });
                }
                item.CustomFields = newItemCustomField; ;
            }
            // Text values are trimmed before saving, so a number typed with surrounding spaces is
            // stored without them.
            item.AssetTag = this.ItemEdit.Text.Trim();
            item.AssetDescription = this.ItemDesc.Text.Trim();
            item.AlterNumber = this.ItemAltNumber.Text.Trim();
            // A blank cost becomes 0. Any other text is converted to double under the current
            // culture, and PreCheckRequired has already checked it with IsDecimal. For example, ""
            // saves 0 and "12.5" saves 12.5.
            item.DefaultCost = Convert.ToDouble(this.ItemCost.Text.Trim() == "" ? "0" : this.ItemCost.Text.Trim());
            // Custom fields are read again from the Custom tab controls and keyed to the item id,
            // or to 0 for a new item. This list is the one the save receives.
            item.CustomFields = SaveDynamicFields(item.AssetId ?? 0);

            return item;
        }

        /// <summary>
        /// Runs the checks OK needs in this order: item number format, duplicate number, cost
        /// format, stocking unit presence, a resolved unit for new items, custom fields, then the
        /// base required-field check. Item number failures focus the item box and return at once.
        /// The unit check and every later check also return at their first failure. A bad cost only
        /// marks the result false, so later checks can still add their messages. Messages
        /// accumulate in sRequiredCheck separated by newlines, and objErrorControl records the
        /// offending control.
        /// </summary>
        private bool PreCheckRequired(ref string sRequiredCheck, ref object objErrorControl, ref List<object> objErrorControlList)
        {
            bool requiredCheck = true;
            objErrorControl = null;

            // ItemValid decides whether the trimmed item number is acceptable. This message
            // replaces sRequiredCheck instead of appending to it.
            if (!WtItemRules.ItemValid(ItemEdit.Text.Trim()))
            {
                requiredCheck = false;
                sRequiredCheck = (WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
                SetErrorControlFocus(ItemEdit);
                return requiredCheck;
            }
            else
            {
                WtItem item = WtItemRules.ItemExist(ItemEdit.Text.Trim());

                // An existing number is a duplicate in new mode whenever it is found. In edit mode
                // it is a duplicate only when it belongs to a different item, so keeping an item's
                // own number passes. For example, while editing item 7, typing a number stored for
                // item 9 fails.
                if ((m_InventoryFormType == WtFormType.NewItem && item != null) || (m_InventoryFormType == WtFormType.EditItem && item != null && item.ItemId != m_EditItem.AssetId))
                {
                    requiredCheck = false;
                    sRequiredCheck = sRequiredCheck + WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_ERROR_DUPLICATE_ITEM_NUMBER;
                    SetErrorControlFocus(ItemEdit);
                    return requiredCheck;
                }
                else
                {
                    string sCost = ItemCost.Text.Trim();

                    // An empty cost is allowed; non-empty text must pass IsDecimal.
                    if (!string.IsNullOrEmpty(sCost) && !IsDecimal(sCost))
                    {
                        requiredCheck = false;

                        // The label's caption with its colon removed names the field in the
                        // message.
                        sRequiredCheck = sRequiredCheck + "\n" + string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_COST_NOTVALID, ItemCostLabel.Text.Replace(":", ""));

                        objErrorControl = ItemCost;
                    }

                    string sStockingUnit = StockingUnit.Text;

                    if (string.IsNullOrEmpty(sStockingUnit))
                    {
                        sRequiredCheck = sRequiredCheck + "\n" + string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_FIELD_REQUIRED, BaseUomLabel.Text.Replace(":", ""));
                        objErrorControl = StockingUnit;
                        return false;
                    }

                    // Edit mode skips this check because DisplayItem disables the unit box and
                    // sets m_Uom from the item.
                    if (m_InventoryFormType != WtFormType.EditItem && (m_Uom == null || m_Uom.UomId == 0))
                    {
                        sRequiredCheck = sRequiredCheck + "\n" + WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_NOTVALID;
                        objErrorControl = StockingUnit;
                        return false;
                    }
                }
            }

            // DynamicFieldsValid already switches to the Custom tab and focuses the failing
            // control; only a generic message is added here.
            if (!DynamicFieldsValid())
            {
                sRequiredCheck = sRequiredCheck + "\n" + string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_DCF_REQUIRED, "");
                return false;
            }

            // RequiredMissing returns a ControlList entry that the base form counts as required
            // and empty, or null when none is missing; its label text then names the field.
            WtControl requiredObject = this.RequiredMissing();

            if (requiredObject != null)
            {
                sRequiredCheck = sRequiredCheck + "\n" + string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_FIELD_REQUIRED, requiredObject.LabelControlObj.Text.Replace(":", ""));
                objErrorControl = requiredObject.ControlObj;

                return false;
            }
            return requiredCheck;
        }

        /// <summary>
        /// Focuses a TextBox or DateTimePicker. When the control's direct parent is one of the tab
        /// pages, it also switches the tab control to that page. Other control types are ignored,
        /// and a control nested below a tab page is focused without changing tabs.
        /// </summary>
        private void SetErrorControlFocus(object objErrorControl)
        {
            TabPage errorTab = null;

            if (objErrorControl is TextBox)
            {
                TextBox textBox = objErrorControl as TextBox;
                if (textBox != null)
                {
                    textBox.Focus();
                    // Selecting the whole text lets the next keystrokes replace the rejected
                    // value.
                    textBox.SelectAll();
                    errorTab = textBox.Parent as TabPage;
                }
            }
            else if (objErrorControl is DateTimePicker)
            {
                DateTimePicker dateTimePicker = objErrorControl as DateTimePicker;
                if (dateTimePicker != null)
                {
                    dateTimePicker.Focus();
                    errorTab = dateTimePicker.Parent as TabPage;
                }
            }

            if (errorTab != null)
            {
                int errorTabIndex = this.tcItem.TabPages.IndexOf(errorTab);

                if (errorTabIndex >= 0)
                {
                    this.tcItem.SelectedIndex = errorTabIndex;
                }
            }
        }
        /// <summary>
        /// Validates the form, then saves inside a transaction on the shared SQL CE connection. A
        /// failed check shows the collected message without opening a transaction. A failed save
        /// shows the add or edit error and rolls back, and any exception also rolls back if a
        /// transaction exists. After a commit, an item with a positive id closes the form;
        /// otherwise the custom fields are reset and OnSubmit runs.
        /// </summary>
        protected override void ClickOKButton()
        {
            SqlCeTransaction trans = null;
            try
            {
                string sRequiredCheck = string.Empty;
                // These starting values are overwritten by PreCheckRequired, which sets
                // objErrorControl to null before running any check.
                object objErrorControl = new object();
                List<object> objErrorControlList = new List<object>();

                if (!PreCheckRequired(ref sRequiredCheck, ref objErrorControl, ref objErrorControlList))
                {
                    OnDisplayError(new Exception(sRequiredCheck));
                }
                else
                {
                    bool bValid = true;
                    // The transaction opens only after validation passes, so a rejected form
                    // leaves nothing to roll back.
                    trans = WtPpcUtility.cn.BeginTransaction();

                    // Save to Local DB
                    WtItemRules itemRules = new WtItemRules();

                    ItemModel item = GetWtItem();

                    // UpdateItem reports success as a bool, and false leads to a rollback with the
                    // error message chosen by mode.
                    bValid = itemRules.UpdateItem(trans, item);

                    if (bValid)
                    {
                        trans.Commit();
                        // An edited item carries its loaded positive id, so a successful edit
                        // closes the form.
                        if (item.AssetId > 0 && item.AssetId.HasValue)
                        {
                            this.ClickCancelButton();
                        }
                        else
                        {
                            // ResetDynamicFields clears the editable custom fields while read-only
                            // or disabled ones keep their values, and then OnSubmit runs.
                            this.ResetDynamicFields();
                            this.OnSubmit();
                        }

                    }
                    else
                    {
                        string errorMessage = string.Empty;

                        if (m_InventoryFormType == WtFormType.EditItem)
                            errorMessage = WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_ERROR_EDIT;
                        else
                            errorMessage = WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_ERROR_ADD;

                        OnDisplayError(new Exception(errorMessage));
                        trans.Rollback();
                    }
                }
            }
            catch (ApiException viewApiException)
            {
                Cursor.Current = Cursors.Default;
                OnDisplayError(viewApiException);
                // trans is still null when the exception came before BeginTransaction, for example
                // from a lookup inside PreCheckRequired, which is why the rollback is guarded.
                if (trans != null)
                    trans.Rollback();
            }
            catch (Exception exp)
            {
                OnDisplayError(exp);
                if (trans != null)
                    trans.Rollback();
            }
        }



        /// <summary>
        /// Wraps ClickOKButton in a visible wait cursor. DoEvents lets the cursor change paint
        /// before the save blocks the UI thread, and again after it so the default cursor returns.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            Application.DoEvents();

            // Moving focus to the OK button makes the control being edited lose focus, which
            // raises its Validating handler. That way the unit, item number and custom-field
            // handlers run on the latest text before the values are read.
            this.OKButton.Focus();
            this.ClickOKButton();


            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            Application.DoEvents();
        }
        /// <summary>
        /// Restores and hides the cursor before closing, because the OK path can call this while
        /// the wait cursor is still showing.
        /// </summary>
        protected override void ClickCancelButton()
        {
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            this.Close();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.ClickCancelButton();
        }

        /// <summary>
        /// Clears the item text fields and the six checkboxes, undoes pins through ResetPinning,
        /// returns to the first tab and the item box, and drops the edited item. The stocking unit
        /// text, m_Uom and the custom fields are left as they are. Controls that DisplayItem
        /// disabled are not enabled again here.
        /// </summary>
        protected void OnReset()
        {
            this.ItemEdit.Text = "";
            this.ItemAltNumber.Text = "";
            this.ItemDesc.Text = "";
            this.ItemCost.Text = "";

            this.ItemSupplier.Checked = false;
            this.ItemCustomer.Checked = false;
            this.RefNumber.Checked = false;

            this.ItemSN.Checked = false;
            this.ItemLot.Checked = false;
            this.ItemDateCode.Checked = false;

            ResetPinning();

            this.tcItem.SelectedIndex = 0;
            this.ItemEdit.Focus();

            this.Set_gnCurrentControl(0);
            // ItemEdit_Validating calls OnReset before assigning a newly loaded item, so on that
            // path this null is replaced at once.
            m_EditItem = null;
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            this.OnReset();
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Reads the decimal places and the hide-cost rule from the parameters record. For example,
        /// with HideCost set, a user holding only the add-inventory right gets false and the cost
        /// stays visible. The same setting with a user holding none of the three rights hides the
        /// cost.
        /// </summary>
        private void LoadOptions()
        {
            WtParms parm = WtPpcUtility.RetriveParmsRecord();
            m_nDecimalPlaceNumber = parm.DecimalPlace;
            m_nMoneyDecimalPlaceNumber = parm.CostDecimalPlace;

            m_bHideCost = parm.HideCost && !WtPpcUtility.UserLoggedOn.CanEditItem && !WtPpcUtility.UserLoggedOn.CanNewItem && !WtPpcUtility.UserLoggedOn.CanAddInventory;
        }

        #region Lookup search methods
        // Fixed Asset Information Lookup code
        protected void ItemInfoLabel_Click(object sender, EventArgs e)
        {
            // The flag stops ItemEdit_Validating from acting while the search dialog takes focus.
            // The dialog starts from the current text and lists kit items as well.
            bLabelInfoClicked = true;

            SearchForm sf = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item, WtFormType.EditItem);
            // Include Kit Items
            ((SearchForm)sf).IncludeKit = true;

            if (sf.ShowDialog() == DialogResult.OK)
            {
                this.ItemEdit.Text = sf.SelectedValue;
            }
            // After the dialog closes, the flag is cleared and validation is called directly with
            // null arguments, so the chosen number loads as if the user had left the box. With
            // null event arguments there is no focus change to cancel.
            ItemEdit.Focus();

            bLabelInfoClicked = false;

            ItemEdit_Validating(null, null);
        }

        /// <summary>
        /// Works only in edit mode. When the typed number differs from the loaded item, it looks
        /// the number up, loads the full item and redisplays the form. A number that is not found,
        /// or an item that is not of inventory type, shows an error, cancels the focus change and
        /// selects the text. An empty box with no item loaded resets the form. New mode does
        /// nothing here; duplicate numbers are caught in PreCheckRequired.
        /// </summary>
        protected void ItemEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Load EditItem info
                if (m_InventoryFormType == WtFormType.EditItem && !bLabelInfoClicked)
                {
                    if (m_EditItem != null || ItemEdit.Text.Trim() != string.Empty)
                    {
                        // Skipped when the box is empty or still holds the loaded item's number,
                        // so tabbing through unchanged does not reload the item. For example, with
                        // tag A-1 loaded, typing A-2 triggers a lookup.
                        if (ItemEdit.Text.Trim() != string.Empty &&
                            (m_EditItem == null || ItemEdit.Text.Trim() != m_EditItem.AssetTag))
                        {
                            WtItem item = WtItemRules.ItemExist(ItemEdit.Text.Trim());

                            if (item != null)
                            {
                                ItemModel editItem = WtItemRules.GetItemFull(item.ItemId);

                                // Only fixed asset items are editable
                                if (editItem.AssetTypeId == (int)WtItemType.Inventory)
                                {
                                    // OnReset clears the form and m_EditItem before the new item
                                    // is assigned and shown.
                                    OnReset();
                                    m_EditItem = editItem;
                                    DisplayItem(m_EditItem);
                                }
                                else
                                {
                                    OnDisplayError(new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_EDITITEM_NOT_EDITABLE));
                                    // e is null when this runs from the lookup click, so
                                    // cancelling is possible only on a real focus change.
                                    if (e != null)
                                        e.Cancel = true;
                                    ItemEdit.SelectAll();
                                }
                            }
                            else
                            {
                                OnDisplayError(new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_NEWITEM_INVALID_ITEM));
                                if (e != null)
                                    e.Cancel = true;
                                ItemEdit.SelectAll();
                            }
                        }
                    }
                    else
                    {
                        if (ItemEdit.Text.Trim() == string.Empty) OnReset();
                    }
                }
            }
            catch (ApiException viewApiException)
            {
                Cursor.Current = Cursors.Default;
                OnDisplayError(viewApiException);
                if (e != null)
                    e.Cancel = true;
            }
            catch (Exception exception)
            {
                OnDisplayError(exception);
                if (e != null)
                    e.Cancel = true;
            }
        }

        #endregion

        // Add/Print Item section
        #region Add/Print Item Methods

        // Stocking Unit section
        protected void StockingUnitLabel_Click(object sender, EventArgs e)
        {
            // Opens the unit search starting from the current text. bUomInfoClicked suppresses
            // StockingUnit_Validating while the dialog takes focus. After a selection the flag is
            // cleared and validation runs directly to resolve m_Uom, and the flag is cleared again
            // on the cancel path.
            bUomInfoClicked = true;

            SearchForm sf = new SearchForm(StockingUnit.Text.Trim(), WtObjectType.Uom);

            if (sf.ShowDialog() == DialogResult.OK)
            {
                this.StockingUnit.Text = sf.SelectedValue;
                bUomInfoClicked = false;
                this.StockingUnit_Validating(null, null);
            }
            StockingUnit.Focus();
            bUomInfoClicked = false;
        }


        /// <summary>
        /// Resolves the typed unit into m_Uom unless the lookup dialog is open. An unknown unit
        /// refocuses the box and throws so the catch shows the message, but the focus change is not
        /// cancelled. An empty box replaces m_Uom with a new WtUom, and PreCheckRequired rejects
        /// the empty text on OK.
        /// </summary>
        protected void StockingUnit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if ((StockingUnit.Text.Length > 0) && !bUomInfoClicked)
                {
                    m_Uom = WtUomRules.UomExists(StockingUnit.Text.Trim());

                    if (m_Uom == null || m_Uom.UomId == 0)
                    {
                        this.StockingUnit.Focus();
                        this.StockingUnit.SelectAll();
                        // Throwing here sends the message through the same catch that reports
                        // lookup errors.
                        throw (new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_NOTVALID));
                    }
                }
                if (StockingUnit.Text.Length == 0)
                {
                    m_Uom = new WtUom();
                }
            }
            catch (Exception exception)
            {
                OnDisplayError(exception);
            }
        }

        #endregion

        #region "Process Edit Asset"
        /// <summary>
        /// Fills the form from an item model: text fields, the cost formatted to the money decimal
        /// places, the unit, and one checkbox per track-by entry. The track-by boxes and unit
        /// controls are then disabled, which fixes those settings for an existing item. Finally the
        /// local DCF_value table is emptied and refilled from the item's custom fields before the
        /// Custom tab is rebuilt.
        /// </summary>
        private void DisplayItem(ItemModel item)
        {
            this.ItemEdit.Text = item.AssetTag;
            this.ItemAltNumber.Text = item.AlterNumber;
            #region Add Item' questions
            this.ItemDesc.Text = item.AssetDescription;

            // item number formatting for currency
            int decimalPlace = m_nMoneyDecimalPlaceNumber;
            System.Globalization.NumberFormatInfo nf = WtPpcUtility.GetNumberFormatInfo(decimalPlace);

            // The cost is formatted with "N" and the configured decimal places, using the format
            // info's separators. For example, 1234.5 at 2 places shows as 1,234.50 when that
            // format groups with commas. A null cost shows as zero.
            this.ItemCost.Text = Convert.ToDouble(item.DefaultCost ?? 0).ToString("N", nf);

            this.StockingUnit.Text = item.BaseUomName;

            // A null base unit id becomes 1. m_Uom is built here because the unit box is disabled,
            // so StockingUnit_Validating does not run for an edited item.
            m_Uom = new WtUom() { UomId = item.BaseUomId ?? 1, UomName = item.BaseUomName };

            #region "Track By"
            // Track-by type ids not listed in the switch fall to default and leave every box
            // unchecked.
            foreach (ItemTrackByTypeModel trackBy in item.TrackBys)
            {
                switch (trackBy.TrackByTypeId)
                {
                    case (int)WtTrackbyTypeId.RefNumber:
                        RefNumber.Checked = true;
                        break;
                    case (int)WtTrackbyTypeId.Supplier:
                        ItemSupplier.Checked = true;
                        break;
                    case (int)WtTrackbyTypeId.Customer:
                        ItemCustomer.Checked = true;
                        break;
                    case (int)WtTrackbyTypeId.DateCode:
                        ItemDateCode.Checked = true;
                        break;
                    case (int)WtTrackbyTypeId.Lot:
                        ItemLot.Checked = true;
                        break;
                    case (int)WtTrackbyTypeId.SerialNumber:
                        ItemSN.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            #endregion

            this.ItemSN.Enabled = false;
            this.ItemDateCode.Enabled = false;
            this.ItemLot.Enabled = false;
            this.ItemCustomer.Enabled = false;
            this.RefNumber.Enabled = false;
            this.ItemSupplier.Enabled = false;

            this.StockingUnit.Enabled = false;
            this.StockingUnitLookup.Enabled = false;
            #endregion

            try
            {
                // Every row of DCF_value is deleted, not only this item's rows, so afterwards the
                // table holds just the item being shown.
                WtSqlDelete sqlDelete = new WtSqlDelete();
                sqlDelete.SetTableName("DCF_value");
                sqlDelete.ExecuteSql();
                foreach (DcfValueModel valueModel in item.CustomFields)
                {
                    try
                    {
                        WtSqlInsert iDCF_Insert = new WtSqlInsert();
                        iDCF_Insert.SetTableName("DCF_value");
                        // Null values are replaced before the insert: the date by 1 January 1900,
                        // the id by 0 and the number by 0. The association id is the item id, or 0
                        // when it has none.
                        iDCF_Insert.AddColumnValue("DCF_date_value", valueModel.DcfDateValue ?? new DateTime(1900, 1, 1));
                        iDCF_Insert.AddColumnValue("DCF_id", valueModel.DcfId ?? 0);
                        iDCF_Insert.AddColumnValue("DCF_number_value", Convert.ToDecimal(valueModel.DcfNumberValue ?? 0));
                        iDCF_Insert.AddColumnValue("DCF_text_value", valueModel.DcfTextValue);
                        iDCF_Insert.AddColumnValue("DCF_value_association_id", item.AssetId ?? 0);
                        // A failing insert is ignored so the remaining custom fields are still
                        // written. A failure in the delete, or in walking the list, skips the rest
                        // silently.
                        iDCF_Insert.ExecuteSql();
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // The old Custom tab is torn down, keeping the values of pinned global fields, and
            // then rebuilt for the item's type.
            RemoveDynamicFields();
            DynamicFields((int)(item.AssetTypeId ?? 0));
        }

        private void ToggleControl(Control control, bool enable)
        {
            control.Enabled = enable;
        }

        #endregion // END "Process Edit Asset"

        #region Tab Order Processing
        /// <summary>
        /// Each GotFocus handler reports a fixed position to Set_gnCurrentControl, from 0 for the
        /// item number up to 10 for the serial number box.
        /// </summary>
        protected void ItemEdit_GotFocus(object sender, System.EventArgs e)
        {
            this.Set_gnCurrentControl(0);
        }

        protected void ItemAltNumberEdit_GotFocus(object sender, System.EventArgs e)
        {
            this.Set_gnCurrentControl(1);
        }

        protected void ItemDescEdit_GotFocus(object sender, System.EventArgs e)
        {
            this.Set_gnCurrentControl(2);
        }

        protected void ItemCost_GotFocus(object sender, System.EventArgs e)
        {
            this.Set_gnCurrentControl(3);
        }

        protected void SupplierEdit_GotFocus(object sender, System.EventArgs e)
        {
            this.Set_gnCurrentControl(4);
        }


        protected void RefNumber_GotFocus(object sender, System.EventArgs e)
        {
            this.Set_gnCurrentControl(5);
        }
        protected void ItemSupplier_GotFocus(object sender, System.EventArgs e)
        {
            this.Set_gnCurrentControl(6);
        }
        protected void ItemCustomer_GotFocus(object sender, System.EventArgs e)
        {
            this.Set_gnCurrentControl(7);
        }
        protected void ItemLot_GotFocus(object sender, System.EventArgs e)
        {
            this.Set_gnCurrentControl(8);
        }
        protected void ItemDateCode_GotFocus(object sender, System.EventArgs e)
        {
            this.Set_gnCurrentControl(9);
        }

        protected void ItemSN_GotFocus(object sender, System.EventArgs e)
        {
            this.Set_gnCurrentControl(10);
        }
        #endregion // END Tab Order Processing


        #region Field Pinning Methods
        /// <summary>
        /// Walks ControlList and passes the label of each pinned entry to LabelClick, the same
        /// handler a tap on the label runs. Exceptions are swallowed, so a failure part way through
        /// leaves the remaining entries as they were.
        /// </summary>
        protected void ResetPinning()
        {
            try
            {
                for (int i = 0; i < this.ControlList.Count; i++)
                {
                    WtControl ctrl = (WtControl)this.ControlList[i];

                    if (ctrl.CtlPinned)
                    {
                        object ctlObjectLabel = ctrl.LabelControlObj;
                        this.LabelClick(ctlObjectLabel, null);
                    }
                }
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// Finds the ControlList entry whose label is the sender and calls the base ToggleLabel
        /// with that entry's input and info controls. Named labels map to fixed controls and return
        /// at once. Any other entry is dispatched on the runtime type name of its input, and a
        /// TextBox entry also passes its info button. Custom-field entries reach this type-name
        /// branch when ResetPinning passes them in. Any exception, such as a sender that is not a
        /// ClickableLabel, is swallowed.
        /// </summary>
        protected void LabelClick(object sender, System.EventArgs e)
        {
            try
            {
                ClickableLabel ctlLabel = (ClickableLabel)sender;
                for (int i = 0; i < this.ControlList.Count; i++)
                {
                    WtControl wtCtl = (WtControl)this.ControlList[i];
                    ClickableLabel ctlObjectLabel = (ClickableLabel)wtCtl.LabelControlObj;
                    if (ctlLabel.Equals(ctlObjectLabel))
                    {
                        // Fixed Asset Info Section
                        if (ctlLabel.Equals(this.ItemNumberLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.ItemEdit, this.ItemInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.KitItemNumberLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.KitItemEdit, this.KitItemInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.POLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.POEdit, this.POInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.OrderLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.OrderEdit, this.OrderInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.SiteLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.SiteEdit, this.SiteInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.LocationLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.LocationEdit, this.LocationInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.SupplierLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.SupplierEdit, this.SupplierInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.CustomerLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.CustomerEdit, this.CustomerInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.FromSiteLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.FromSiteEdit, this.FromSiteInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.ToSiteLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.ToSiteEdit, this.ToSiteInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.FromLocationLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.FromLocationEdit, this.FromLocationInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.ToLocationLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.ToLocationEdit, this.ToLocationInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.ReasonLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.ReasonEdit, this.ReasonInfoLabel);
                            return;
                        }
                        else if (ctlLabel.Equals(this.DateOptionLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.DueDatePicker);
                            return;
                        }
                        else if (ctlLabel.Equals(this.DueDateOptionLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, DueDatePicker, DueDateTypeCombo);
                            return;
                        }
                        else if (ctlLabel.Equals(this.QuantityLabel))
                        {
                            this.ToggleLabel(ctlObjectLabel, this.QuantityEdit, this.ComputationInfoLabel, false);
                            return;
                        }
                        else
                        {
                            // Matching on type.Name means a control whose class has a different
                            // simple name, including a subclass, is not toggled. DateTimePicker
                            // here is the custom control named by the file's alias.
                            Type type = wtCtl.ControlObj.GetType();
                            switch (type.Name)
                            {
                                case "ComboBox":
                                    ComboBox combo = ((ComboBox)wtCtl.ControlObj);
                                    ToggleLabel(ctlObjectLabel, combo);
                                    break;
                                case "NumericUpDown":
                                    NumericUpDown numeric = ((NumericUpDown)wtCtl.ControlObj);
                                    ToggleLabel(ctlObjectLabel, numeric);
                                    break;
                                case "CheckBox":
                                    CheckBox check = ((CheckBox)wtCtl.ControlObj);
                                    ToggleLabel(ctlObjectLabel, check);
                                    break;
                                case "DateTimePicker":
                                    DateTimePicker datePick = ((DateTimePicker)wtCtl.ControlObj);
                                    ToggleLabel(ctlObjectLabel, datePick);
                                    break;
                                case "TextBox":
                                    TextBox text = ((TextBox)wtCtl.ControlObj);
                                    ImageButton info = (ImageButton)wtCtl.InfoControlObj;
                                    ToggleLabel(ctlObjectLabel, text, info);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
            }
        }
        #endregion // END Field Pinning Methods

        #region Dynamic Field Management
        /// <summary>
        /// Records a text, picklist or extended text custom value. In edit mode, outside loading,
        /// when the text differs from the stored value, it updates the entry in
        /// m_EditItem.CustomFields, or adds one with status Add, and sets m_bDirty. In every other
        /// case, including an unchanged value, the value is written to newItemCustomField by DCF
        /// id.
        /// </summary>
        private void DynamicText_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            WtDCF refItem = (WtDCF)((TextBox)sender).Tag;

            // With no item loaded the id passed is 0. The stored value is compared with the box as
            // text, and the comparison is case-sensitive.
            string sOldValue = dcfRules.GetSavedValues(m_EditItem?.AssetId ?? 0, refItem.DCFId, refItem.DCFDataType);

            if (!m_bLoading && !sOldValue.Equals(((TextBox)sender).Text) && m_InventoryFormType == WtFormType.EditItem && m_EditItem != null)
            {
                if (m_EditItem.CustomFields.Any(x => x.DcfId == refItem.DCFId))
                {
                    DcfValueModel dcfValue = m_EditItem.CustomFields.First(x => x.DcfId == refItem.DCFId);
                    dcfValue.DcfTextValue = ((TextBox)sender).Text;
                }
                else
                {
                    m_EditItem.CustomFields.Add(new DcfValueModel()
                    {
                        DcfId = refItem.DCFId,
                        DcfTextValue = ((TextBox)sender).Text,
                        DcfValueRecordStatus = (int)WtChangeType.Add
                    });
                }

                m_bDirty = true;
            }
            else
            {
                if (newItemCustomField.Any(x => x.DcfId == refItem.DCFId))
                {
                    DcfValueModel dcfValue = newItemCustomField.First(x => x.DcfId == refItem.DCFId);
                    dcfValue.DcfTextValue = ((TextBox)sender).Text;
                }
                else
                {
                    newItemCustomField.Add(new DcfValueModel()
                    {
                        DcfId = refItem.DCFId,
                        DcfTextValue = ((TextBox)sender).Text,
                        DcfValueRecordStatus = (int)WtChangeType.Add
                    });
                }
            }
        }

        /// <summary>
        /// Text that does not convert to decimal shows a message, refocuses the box and returns
        /// without recording anything; the focus change itself is not cancelled. A valid value
        /// follows the same edit-or-new routing as the text handler, compared as a decimal. For
        /// example, an empty stored value counts as 0, so typing 0 in edit mode is not a change and
        /// goes to newItemCustomField.
        /// </summary>
        private void DynamicNumeric_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Verify the numeric field
                Convert.ToDecimal(((TextBox)sender).Text);
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_CUSTOM_NUMBER_FIELD_NOT_NUMBER, ((WtDCF)((TextBox)sender).Tag).DCFLabel), WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                ((TextBox)sender).Focus();
                ((TextBox)sender).SelectAll();
                return;
            }

            WtDCF refItem = (WtDCF)((TextBox)sender).Tag;

            string sOldValue = dcfRules.GetSavedValues(m_EditItem?.AssetId ?? 0, refItem.DCFId, refItem.DCFDataType);

            if (String.IsNullOrEmpty(sOldValue))
                sOldValue = "0";

            // Comparing as decimals makes 5 and 5.00 equal, so reformatting alone does not count
            // as a change.
            if (!m_bLoading && Convert.ToDecimal(sOldValue) != Convert.ToDecimal(((TextBox)sender).Text) && m_InventoryFormType == WtFormType.EditItem)
            {
                if (m_EditItem.CustomFields.Any(x => x.DcfId == refItem.DCFId))
                {
                    DcfValueModel dcfValue = m_EditItem.CustomFields.First(x => x.DcfId == refItem.DCFId);
                    dcfValue.DcfNumberValue = Convert.ToDouble(((TextBox)sender).Text);
                }
                else
                {
                    m_EditItem.CustomFields.Add(new DcfValueModel()
                    {
                        DcfId = refItem.DCFId,
                        DcfNumberValue = Convert.ToDouble(((TextBox)sender).Text),
                        DcfValueRecordStatus = (int)WtChangeType.Add
                    });
                }
                m_bDirty = true;
            }
            else
            {
                if (newItemCustomField.Any(x => x.DcfId == refItem.DCFId))
                {
                    DcfValueModel dcfValue = newItemCustomField.First(x => x.DcfId == refItem.DCFId);
                    dcfValue.DcfNumberValue = Convert.ToDouble(((TextBox)sender).Text);
                }
                else
                {
                    newItemCustomField.Add(new DcfValueModel()
                    {
                        DcfId = refItem.DCFId,
                        DcfNumberValue = Convert.ToDouble(((TextBox)sender).Text),
                        DcfValueRecordStatus = (int)WtChangeType.Add
                    });
                }
            }
        }

        /// <summary>
        /// Uses the same routing as the text handler, for date pickers, comparing the stored date
        /// with the picker's value.
        /// </summary>
        private void DynamicDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            WtDCF refItem = (WtDCF)((DateTimePicker)sender).Tag;

            string sOldValue = dcfRules.GetSavedValues(m_EditItem?.AssetId ?? 0, refItem.DCFId, refItem.DCFDataType);
            // An empty stored value becomes the text of DateTime.MinValue, the value a new picker
            // starts with, so an untouched picker compares as unchanged.
            if (String.IsNullOrEmpty(sOldValue))
                sOldValue = DateTime.MinValue.ToString();

            if (!m_bLoading && Convert.ToDateTime(sOldValue) != ((DateTimePicker)sender).Value && m_InventoryFormType == WtFormType.EditItem)
            {
                if (m_EditItem.CustomFields.Any(x => x.DcfId == refItem.DCFId))
                {
                    DcfValueModel dcfValue = m_EditItem.CustomFields.First(x => x.DcfId == refItem.DCFId);
                    dcfValue.DcfDateValue = ((DateTimePicker)sender).Value;
                }
                else
                {
                    m_EditItem.CustomFields.Add(new DcfValueModel()
                    {
                        DcfId = refItem.DCFId,
                        DcfDateValue = ((DateTimePicker)sender).Value,
                        DcfValueRecordStatus = (int)WtChangeType.Add
                    });
                }
                m_bDirty = true;
            }
            else
            {
                if (newItemCustomField.Any(x => x.DcfId == refItem.DCFId))
                {
                    DcfValueModel dcfValue = newItemCustomField.First(x => x.DcfId == refItem.DCFId);
                    dcfValue.DcfDateValue = ((DateTimePicker)sender).Value;
                }
                else
                {
                    newItemCustomField.Add(new DcfValueModel()
                    {
                        DcfId = refItem.DCFId,
                        DcfDateValue = ((DateTimePicker)sender).Value,
                        DcfValueRecordStatus = (int)WtChangeType.Add
                    });
                }
            }
        }

        /// <summary>
        /// Custom controls are named with the ControlList index they received when created, so
        /// parsing the name reports that index. A name that is not a number reports 0.
        /// </summary>
        protected void DynamicField_GotFocus(object sender, System.EventArgs e)
        {
            int trakerInt = 0;

            try
            {
                trakerInt = Int32.Parse(((Control)sender).Name);
            }
            catch (Exception exp)
            {
                trakerInt = 0;
            }

            Set_gnCurrentControl(trakerInt);
        }

        // Dynamic Field
        private void DynamicFields(int nAssetTypeId)
        {
            // For each custom-field definition, builds a label, a lookup button and, for text,
            // picklist, extended text, date and number types, one input. Rows are stacked 24
            // pixels apart and each input is appended to ControlList. Required and global ids are
            // remembered for validation and for carrying pins across rebuilds. Values come from
            // the loaded item or, for fields pinned before a rebuild, from globalValues. With no
            // definitions the tab is removed; ApiException is shown and other errors are only
            // logged.
            try
            {
                // m_GlobalFields is rebuilt from scratch. m_RequiredDynamicFields is only appended
                // to, and it is read only through Contains, so a repeated id changes nothing.
                m_GlobalFields.Clear();

                dcfRules = new WtDCFRules();

                #region Screen Layout Constants =================

                int nLabelLeft = 8;
                int nLabelTop = 8;

                int nLabelWidth = 80;
                int nLabelHeight = 23;

                int nImageButtonWidth = 22;

                int nFieldLeft = 90;
                int nFieldTop = 8;

                int nFieldWidth = 117;
                int nFieldHeight = 20;

                int nImageButtonHeight = 20;

                #endregion // END Screen Layout Constants

                List<MetaDataModel> lstControl = dcfRules.GetControls(0);

                if (lstControl != null && lstControl.Count > 0)
                {
                    tcItem.SuspendLayout();

                    // The tab is added again because RemoveDynamicFields and the no-definitions
                    // branch take it out of the tab control.
                    tcItem.Controls.Add(tpDynamicField);
                    tpDynamicField.SuspendLayout();

                    // The estimate is 22 pixels per row plus an 8-pixel margin. When that exceeds
                    // 210, the page scrolls and fields narrow by 20. For example, 9 definitions
                    // give 206 and no scrolling, while 10 give 228, so fields become 97 pixels
                    // wide.
                    if (22 * lstControl.Count + 8 > 210)
                    {
                        nFieldWidth -= 20;
                        tpDynamicField.AutoScroll = true;
                    }

                    for (int i = 0; i < lstControl.Count; i++)
                    {
                        // get the acutal value from the .db not the variable
                        string sSavedValue = "";

                        WtDCF tag = new WtDCF();
                        tag.DCFId = lstControl[i].DcfId ?? 0;
                        tag.DCFDataType = lstControl[i].FfmDataType ?? 0;
                        tag.DCFLabel = lstControl[i].FflLabel;
                        // Boolean flags are stored on the tag as "T" or "F" strings, with null
                        // read as false, and later code reads them back with ConvertToBoolean.
                        tag.DCFAllowOtherValue = lstControl[i].DcfAllowOtherValue ?? false ? "T" : "F";
                        tag.DCFFirstAsDefault = lstControl[i].FirstAsDefault ?? false ? "T" : "F";

                        if (lstControl[i].FfmRequired ?? false)
                        {
                            m_RequiredDynamicFields.Add(tag.DCFId);
                        }

                        if (lstControl[i].DcfType == (int)DCFType.Global)
                        {
                            m_GlobalFields.Add(tag.DCFId);
                        }

                        DynamicLabel = new ClickableLabel();
                        DynamicLabel.Tag = tag;
                        DynamicLabel.Text = tag.DCFLabel;
                        DynamicLabel.Location = new Point(nLabelLeft, nLabelTop);
                        DynamicLabel.Width = nLabelWidth;
                        DynamicLabel.Height = nLabelHeight;
                        DynamicLabel.BackColor = Color.WhiteSmoke;
                        if (lstControl[i].FfmRequired ?? false)
                        {
                            DynamicLabel.FontStyle = FontStyle.Bold;
                        }
                        // Labels are clickable for pinning only in new-item mode. Pins carried
                        // over a rebuild are restored by calling the handler directly.
                        if (m_InventoryFormType == WtFormType.NewItem)
                            DynamicLabel.Click += new EventHandler(DynamicLabel_Click);

                        tpDynamicField.Controls.Add(DynamicLabel);

                        nLabelTop += 24;

                        DynamicValues = new ImageButton();
                        DynamicValues.Tag = tag;
                        // The lookup button sits to the right of the field: x = 90 + 117 = 207, or
                        // 187 when fields are narrowed.
                        DynamicValues.Location = new Point(nFieldLeft + nFieldWidth, nFieldTop);
                        DynamicValues.Width = nImageButtonWidth;
                        DynamicValues.Height = nImageButtonHeight;
                        DynamicValues.BackColor = Color.WhiteSmoke;
                        DynamicValues.Image = WtImage.Find;
                        DynamicValues.Click += new EventHandler(DynamicValues_Click);

                        tpDynamicField.Controls.Add(DynamicValues);

                        switch (tag.DCFDataType)
                        {
                            case (int)DataType.Text:
                            case (int)DataType.PickList:
                            case (int)DataType.ExtendedText:
                                DynamicText = new TextBox();
                                DynamicText.Tag = tag;
                                DynamicText.Location = new Point(nFieldLeft, nFieldTop);
                                DynamicText.Width = nFieldWidth;
                                DynamicText.Height = nFieldHeight;
                                // The name is the index this control's WtControl will take in
                                // ControlList, since the entry is added after it;
                                // DynamicField_GotFocus reads it back.
                                DynamicText.Name = this.ControlList.Count.ToString();
                                DynamicText.Validating += new CancelEventHandler(DynamicText_Validating);
                                DynamicText.KeyPress += new KeyPressEventHandler(ProcessKeyPress);
                                DynamicText.GotFocus += new EventHandler(DynamicField_GotFocus);
                                // A picklist marked first-as-default starts with its default
                                // value, and a non-empty stored or pinned value then overrides it.
                                if (tag.DCFDataType == (int)DataType.PickList && WtMobileUtility.ConvertToBoolean(tag.DCFFirstAsDefault))
                                {
                                    DynamicText.Text = dcfRules.GetDefaultValueForPickList(tag.DCFId);
                                }

                                // An edited item with an id uses its stored value. Otherwise, a
                                // field pinned before the last rebuild takes the value kept in
                                // globalValues.
                                if (m_EditItem != null && m_EditItem.AssetId != null && m_EditItem.AssetId != 0)
                                {
                                    sSavedValue = dcfRules.GetSavedValues((int)m_EditItem.AssetId, tag.DCFId, tag.DCFDataType);
                                }
                                else if (pinnedDCF.Contains(tag.DCFId))
                                {
                                    sSavedValue = globalValues[tag.DCFId].ToString();
                                }
                                if (sSavedValue != "")
                                {
                                    DynamicText.Text = sSavedValue;
                                }

                                tpDynamicField.Controls.Add(DynamicText);

                                nFieldTop += 24;

                                WtControl ctrltxt = new WtControl();
                                ctrltxt.ControlObj = this.DynamicText;
                                ctrltxt.LabelControlObj = this.DynamicLabel;
                                ctrltxt.InfoControlObj = this.DynamicValues;
                                ctrltxt.LabelControlObj.BackColor = Color.WhiteSmoke;
                                ctrltxt.CtlEnabled = true;
                                ctrltxt.CtlPinned = false;
                                ctrltxt.CtlName = tag.DCFId.ToString();
                                this.ControlList.Add(ctrltxt);
                                break;
                            case (int)DataType.DateTime:
                                DynamicDate = new DateTimePicker();
                                DynamicDate.Tag = tag;
                                DynamicDate.Location = new Point(nFieldLeft, nFieldTop);
                                DynamicDate.Width = nFieldWidth;
                                DynamicDate.Height = 23;
                                // MinValue marks an empty date; DynamicFieldsValid treats a
                                // required date still at MinValue as missing.
                                DynamicDate.Value = DateTime.MinValue;
                                DynamicDate.Name = this.ControlList.Count.ToString();
                                DynamicDate.Validating += new CancelEventHandler(DynamicDate_Validating);
                                DynamicDate.KeyPress += new KeyPressEventHandler(ProcessKeyPress);
                                DynamicDate.GotFocus += new EventHandler(DynamicField_GotFocus);

                                if (m_EditItem != null && m_EditItem.AssetId != null && m_EditItem.AssetId != 0)
                                {
                                    sSavedValue = dcfRules.GetSavedValues((int)m_EditItem.AssetId, tag.DCFId, tag.DCFDataType);
                                }
                                else if (pinnedDCF.Contains(tag.DCFId))
                                {
                                    sSavedValue = globalValues[tag.DCFId].ToString();
                                }
                                if (sSavedValue != "")
                                {
                                    DynamicDate.Value = Convert.ToDateTime(sSavedValue);
                                }

                                tpDynamicField.Controls.Add(DynamicDate);

                                nFieldTop += 24;

                                WtControl ctldate = new WtControl();
                                ctldate.ControlObj = this.DynamicDate;
                                ctldate.LabelControlObj = this.DynamicLabel;
                                ctldate.InfoControlObj = this.DynamicValues;
                                ctldate.LabelControlObj.BackColor = Color.WhiteSmoke;
                                ctldate.CtlEnabled = true;
                                ctldate.CtlPinned = false;
                                ctldate.CtlName = tag.DCFId.ToString();
                                this.ControlList.Add(ctldate);

                                break;
                            case (int)DataType.Number:
                                DynamicNumeric = new TextBox();
                                DynamicNumeric.Tag = tag;
                                DynamicNumeric.Location = new Point(nFieldLeft, nFieldTop);
                                DynamicNumeric.Width = nFieldWidth;
                                DynamicNumeric.Height = nFieldHeight;
                                DynamicNumeric.Name = this.ControlList.Count.ToString();
                                DynamicNumeric.Validating += new CancelEventHandler(DynamicNumeric_Validating);
                                DynamicNumeric.KeyPress += new KeyPressEventHandler(ProcessKeyPress);
                                DynamicNumeric.GotFocus += new EventHandler(DynamicField_GotFocus);

                                if (m_EditItem != null && m_EditItem.AssetId != null && m_EditItem.AssetId != 0 )
                                {
                                    sSavedValue = dcfRules.GetSavedValues((int)m_EditItem.AssetId, tag.DCFId, tag.DCFDataType);
                                }
                                else if (pinnedDCF.Contains(tag.DCFId))
                                {
                                    sSavedValue = globalValues[tag.DCFId].ToString();
                                }
                                if (sSavedValue != "")
                                {
                                    // A stored number is rounded to the app's decimal places, so
                                    // 3.14159 at 2 places shows 3.14; with no stored value the box
                                    // shows zero.
                                    DynamicNumeric.Text = Math.Round(Convert.ToDecimal(sSavedValue), WtPpcUtility.DecimalPlaces).ToString();
                                }
                                else
                                {
                                    DynamicNumeric.Text = Math.Round((decimal)0, WtPpcUtility.DecimalPlaces).ToString();
                                }

                                tpDynamicField.Controls.Add(DynamicNumeric);

                                nFieldTop += 24;

                                WtControl ctlnum = new WtControl();
                                ctlnum.ControlObj = this.DynamicNumeric;
                                ctlnum.LabelControlObj = this.DynamicLabel;
                                ctlnum.InfoControlObj = this.DynamicValues;
                                ctlnum.LabelControlObj.BackColor = Color.WhiteSmoke;
                                ctlnum.CtlEnabled = true;
                                ctlnum.CtlPinned = false;
                                ctlnum.CtlName = tag.DCFId.ToString();
                                this.ControlList.Add(ctlnum);
                                break;
                            // Bool and GL definitions get a label and a lookup button but no input
                            // and no ControlList entry.
                            case (int)DataType.Bool:
                                break;
                            case (int)DataType.GL:
                                break;

                        }
                        // A field pinned before the rebuild is pinned again by running its label
                        // click handler.
                        if (pinnedDCF.Contains(tag.DCFId))
                        {
                            DynamicLabel_Click(DynamicLabel, null);
                        }
                    }

                    // Both collections are cleared so the carried-over pins apply to one rebuild
                    // only.
                    globalValues.Clear();
                    pinnedDCF.Clear();

                    tpDynamicField.ResumeLayout();
                    tcItem.ResumeLayout();
                    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                }
                else
                {
                    // No dyanmic fields
                    tcItem.Controls.Remove(tpDynamicField);
                    // With no definitions, the Custom tab is taken out and the first tab shown.
                    tcItem.SelectedIndex = 0;
                }
            }
            catch (ApiException viewApiException)
            {
                Cursor.Current = Cursors.Default;
                OnDisplayError(viewApiException);
            }
            catch (Exception exception)
            {
                PelmeviaLogger.Log(WtLogLevel.err, "EditAsset.DynamicFields(): " + exception.ToString());
            }
        }

        /// <summary>
        /// Checks each input on the Custom tab, skipping labels and buttons, and stops at the first
        /// failure after selecting the tab and focusing the control. A required date still at
        /// MinValue fails, and so does a required text, picklist or extended text that is blank. A
        /// picklist that disallows other values fails when its non-blank text is not a listed
        /// value. A number fails when it does not convert to decimal, which includes a blank box.
        /// Any exception is logged and counts as invalid.
        /// </summary>
        private bool DynamicFieldsValid()
        {
            try
            {
                foreach (Control item in tpDynamicField.Controls)
                {
                    if (!(item is ClickableLabel) && !(item is ImageButton))
                    {
                        if (item is DateTimePicker && ((DateTimePicker)item).Value == DateTime.MinValue && m_RequiredDynamicFields.Contains(((WtDCF)item.Tag).DCFId))
                        {
                            // DynamicFields adds the Custom tab after the other pages, so the last
                            // index selects it.
                            tcItem.SelectedIndex = tcItem.Controls.Count - 1;
                            item.Focus();

                            return false;
                        }
                        else if (((WtDCF)item.Tag).DCFDataType == (int)DataType.Text || ((WtDCF)item.Tag).DCFDataType == (int)DataType.PickList || ((WtDCF)item.Tag).DCFDataType == (int)DataType.ExtendedText)
                        {
                            if (((TextBox)item).Text.Trim().Equals("") && m_RequiredDynamicFields.Contains(((WtDCF)item.Tag).DCFId))
                            {
                                tcItem.SelectedIndex = tcItem.Controls.Count - 1;
                                item.Focus();
                                ((TextBox)item).SelectAll();

                                return false;
                            }
                            else if (((WtDCF)item.Tag).DCFDataType == (int)DataType.PickList && !((TextBox)item).Text.Trim().Equals("") && !WtMobileUtility.ConvertToBoolean(((WtDCF)item.Tag).DCFAllowOtherValue) && !WtDCFRules.CustomValuesContains(((WtDCF)item.Tag).DCFId, ((TextBox)item).Text.Trim()))
                            {
                                tcItem.SelectedIndex = tcItem.Controls.Count - 1;
                                item.Focus();
                                ((TextBox)item).SelectAll();

                                return false;
                            }
                        }
                        else if (((WtDCF)item.Tag).DCFDataType == (int)DataType.Number)
                        {
                            try
                            {
                                Convert.ToDecimal(((TextBox)item).Text.Trim());
                            }
                            catch (Exception ex)
                            {
                                tcItem.SelectedIndex = tcItem.Controls.Count - 1;
                                item.Focus();
                                ((TextBox)item).SelectAll();

                                return false;
                            }

                            if (((TextBox)item).Text.Trim().Equals("") && m_RequiredDynamicFields.Contains(((WtDCF)item.Tag).DCFId))
                            {
                                tcItem.SelectedIndex = tcItem.Controls.Count - 1;
                                item.Focus();
                                ((TextBox)item).SelectAll();

                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                PelmeviaLogger.Log(WtLogLevel.err, "EditAsset.DynamicFieldsValid(): " + exception.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the input whose DCF id matches the tapped button, loads that field's predefined
        /// values and opens a search dialog on them. The dialog is limited to the list when the
        /// field disallows other values. A confirmed choice is written back, and for a date picker
        /// it is parsed with Convert.ToDateTime. bLabelInfoClicked stays set while the dialog is
        /// open; errors are logged and shown in a message box.
        /// </summary>
        private void DynamicValues_Click(object sender, EventArgs e)
        {
            try
            {
                bLabelInfoClicked = true;
                string sDCFID = ((WtDCF)((ImageButton)sender).Tag).DCFId.ToString();

                foreach (Control item in tpDynamicField.Controls)
                {
                    if (item is TextBox)
                    {
                        if (((WtDCF)((TextBox)item).Tag).DCFId.ToString() == sDCFID)
                        {
                            #region Load Values - Duplicated code
                            m_alDynamicValues = WtDCFRules.LoadDynamicCtrlPredefinedValues(sDCFID);
                            #endregion

                            SearchForm find = new SearchForm(((TextBox)item).Text, WtObjectType.DCF, ((WtDCF)item.Tag).DCFDataType.ToString(), !WtMobileUtility.ConvertToBoolean(((WtDCF)item.Tag).DCFAllowOtherValue), m_alDynamicValues, sDCFID);

                            if (find.ShowDialog() == DialogResult.OK)
                            {
                                ((TextBox)item).Text = find.SelectedValue;
                            }
                            bLabelInfoClicked = false;
                            // A new dialog is created for each click and disposed once its result
                            // has been read.
                            find.Dispose();
                        }
                    }
                    else if (item is DateTimePicker)
                    {
                        if (((WtDCF)((DateTimePicker)item).Tag).DCFId.ToString() == sDCFID)
                        {
                            #region Load Values - Duplicated code
                            m_alDynamicValues = WtDCFRules.LoadDynamicCtrlPredefinedValues(sDCFID);
                            #endregion

                            SearchForm find = new SearchForm(((DateTimePicker)item).Value.ToString(), WtObjectType.DCF, ((WtDCF)item.Tag).DCFDataType.ToString(), !WtMobileUtility.ConvertToBoolean(((WtDCF)item.Tag).DCFAllowOtherValue), m_alDynamicValues, sDCFID);

                            if (find.ShowDialog() == DialogResult.OK)
                            {
                                ((DateTimePicker)item).Value = Convert.ToDateTime(find.SelectedValue);
                            }

                            bLabelInfoClicked = false;
                            find.Dispose();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                PelmeviaLogger.Log(WtLogLevel.err, "EditAsset.DynamicValues_Click(): " + exception.ToString());
                MessageBox.Show(exception.Message, this.Text);
            }
        }

        /// <summary>
        /// Calls the base ToggleLabel on the input that shares the label's DCF id, stopping at the
        /// first TextBox or DateTimePicker found. DynamicFields also calls this directly to restore
        /// pins after a rebuild.
        /// </summary>
        private void DynamicLabel_Click(object sender, System.EventArgs e)
        {
            foreach (Control item in tpDynamicField.Controls)
            {
                if (!(item is ClickableLabel) && !(item is ImageButton) && ((WtDCF)item.Tag).DCFId == (((WtDCF)((ClickableLabel)sender).Tag).DCFId))
                {
                    if (item is TextBox)
                    {
                        ToggleLabel((ClickableLabel)sender, (TextBox)item);

                        break;
                    }
                    else if (item is DateTimePicker)
                    {
                        ToggleLabel((ClickableLabel)sender, (DateTimePicker)item);

                        break;
                    }
                }
            }
        }

        private List<DcfValueModel> SaveDynamicFields(int asset_id)
        {
            dcfRules = new WtDCFRules();
            List<DcfValueModel> values = new List<DcfValueModel>();

            foreach (Control item in tpDynamicField.Controls)
            {
                if (!(item is ClickableLabel) && !(item is ImageButton))
                {
                    int dcfId = Convert.ToInt32(((WtDCF)item.Tag).DCFId);
                    if (((WtDCF)item.Tag).DCFDataType == (int)DataType.Text || ((WtDCF)item.Tag).DCFDataType == (int)DataType.ExtendedText)
                    {
                        values.Add(new DcfValueModel()
                        {
                            DcfId = dcfId,
                            DcfTextValue = ((TextBox)item).Text,
                            DcfValueAssociationId = asset_id
                        });
                    }
                    else if (((WtDCF)item.Tag).DCFDataType == (int)DataType.PickList)
                    {
                        values.Add(new DcfValueModel()
                        {
                            DcfId = dcfId,
                            DcfTextValue = ((TextBox)item).Text,
                            DcfValueAssociationId = asset_id
                        });
                    }
                    else if (((WtDCF)item.Tag).DCFDataType == (int)DataType.Number)
                    {
                        values.Add(new DcfValueModel()
                        {
                            DcfId = dcfId,
                            DcfNumberValue = Convert.ToDouble(((TextBox)item).Text),
                            DcfValueAssociationId = asset_id
                        });

                    }
                    else if (((WtDCF)item.Tag).DCFDataType == (int)DataType.DateTime)
                    {
                        values.Add(new DcfValueModel()
                        {
                            DcfId = dcfId,
                            DcfDateValue = ((DateTimePicker)item).Value,
                            DcfValueAssociationId = asset_id
                        });
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// Empties the Custom tab and detaches it from the tab control. Before clearing, each
        /// global field whose TextBox is read-only or whose date picker is disabled has its DCF id
        /// saved in pinnedDCF and its text in globalValues. DynamicFields uses both to refill and
        /// re-pin those fields on the next build. The first tab is selected at the end.
        /// </summary>
        private void RemoveDynamicFields()
        {
            if (tpDynamicField.Controls.Count > 0)
            {
                foreach (Control item in tpDynamicField.Controls)
                {
                    if (!(item is ClickableLabel) && !(item is ImageButton) && this.m_GlobalFields.Contains(((WtDCF)item.Tag).DCFId))
                    {
                        if (item is TextBox && ((TextBox)item).ReadOnly ||
                            item is DateTimePicker && !((DateTimePicker)item).Enabled)
                        {
                            // Dictionary.Add needs the id to be absent; DynamicFields clears
                            // globalValues after each build.
                            this.globalValues.Add(((WtDCF)item.Tag).DCFId, item.Text);
                            this.pinnedDCF.Add(((WtDCF)item.Tag).DCFId);
                        }
                    }
                }

                tpDynamicField.Controls.Clear();
            }

            // The counter tracks the page index so RemoveAt removes the Custom tab, and the loop
            // stops once it is found.
            int iTraker = 0;

            // Remove the custom tab page
            foreach (Control item in tcItem.TabPages)
            {
                if (item == this.tpDynamicField)
                {
                    tcItem.TabPages.RemoveAt(iTraker);
                    break;
                }
                iTraker++;
            }

            tcItem.SelectedIndex = 0;
        }

        /// <summary>
        /// Prepares the Custom tab for the next entry after a save. Editable text fields go blank
        /// or to their picklist default, editable numbers to "0", and enabled dates to MinValue.
        /// Read-only or disabled inputs keep their values.
        /// </summary>
        private void ResetDynamicFields()
        {
            foreach (Control item in tpDynamicField.Controls)
            {
                if (!(item is ClickableLabel) && !(item is ImageButton))
                {
                    if (((WtDCF)item.Tag).DCFDataType == (int)DataType.Text || ((WtDCF)item.Tag).DCFDataType == (int)DataType.PickList || ((WtDCF)item.Tag).DCFDataType == (int)DataType.ExtendedText)
                    {
                        if (!((TextBox)item).ReadOnly)
                        {
                            if (((WtDCF)item.Tag).DCFDataType == (int)DataType.PickList && WtMobileUtility.ConvertToBoolean(((WtDCF)item.Tag).DCFFirstAsDefault))
                            {
                                ((TextBox)item).Text = dcfRules.GetDefaultValueForPickList(((WtDCF)item.Tag).DCFId);
                            }
                            else
                            {
                                ((TextBox)item).Text = "";
                            }
                        }
                    }
                    else if (((WtDCF)item.Tag).DCFDataType == (int)DataType.Number)
                    {
                        if (!((TextBox)item).ReadOnly)
                        {
                            ((TextBox)item).Text = "0";
                        }
                    }
                    else if (((WtDCF)item.Tag).DCFDataType == (int)DataType.DateTime)
                    {
                        if (((DateTimePicker)item).Enabled)
                        {
                            ((DateTimePicker)item).Value = DateTime.MinValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills m_alDynamicValues from the local DCF_pick_list_value table for one DCF id, in
        /// display order. The list is replaced before the query runs, so a failure leaves it empty
        /// or partly filled, and the error is logged with its message only.
        /// </summary>
        private void LoadDynamicCtrlPredefinedValues(string DCFID)
        {
            try
            {
                m_alDynamicValues = new List<string>();

                WtSqlSelect sqlSelect = new WtSqlSelect();

                sqlSelect.AddFromTable("DCF_pick_list_value");
                sqlSelect.AddSelectColumn("DCF_plv_value");
                sqlSelect.AddWhereCriteria("DCF_id", "=", DCFID);
                sqlSelect.SetOrderBy("DCFplv_display_order");

                WtSqlResults valResults = sqlSelect.ExecuteSql();

                for (int i = 0; i < valResults.RowCount; i++)
                {
                    string strValue = valResults.GetValueAsString("DCF_plv_value", i);

                    m_alDynamicValues.Add(strValue);
                }
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(WtLogLevel.err, "ItemForm.LoadDynamicCtrlPredefinedValues(): " + ex.Message);
            }
        }
        #endregion // END Dynamic Field Management

        private TabControl tcItem;
        private TabPage tpGeneral;
        private TabPage tpTrackBy;
        private TabPage tpAssembly;

        /// <summary>
        /// DCF ids of the global custom fields on the current Custom tab, rebuilt by DynamicFields
        /// and read by RemoveDynamicFields.
        /// </summary>
        private ArrayList m_GlobalFields = new ArrayList();
        /// <summary>
        /// DCF ids marked required; DynamicFieldsValid checks membership in this list.
        /// </summary>
        private ArrayList m_RequiredDynamicFields = new ArrayList();
        /// <summary>
        /// Values of pinned global fields, kept by DCF id across a Custom tab rebuild.
        /// </summary>
        private Dictionary<int, object> globalValues = new Dictionary<int, object>();
        /// <summary>
        /// DCF ids to pin again on the next Custom tab build.
        /// </summary>
        private ArrayList pinnedDCF = new ArrayList();

        protected ClickableLabel BaseUomLabel;
        protected TextBox StockingUnit;
        private ImageButton StockingUnitLookup;
        /// <summary>
        /// The Custom page, added to and removed from tcItem as custom-field definitions are
        /// present or absent.
        /// </summary>
        private TabPage tpDynamicField;
    }
}
