/*
 * Records an inventory addition for one item at a site and location on a handheld form. The
 * constructor builds the controls and registers each input in the inherited ControlList, and
 * OnReset clears the screen and loads the default site. The Validating handlers look up m_Item,
 * m_Site and m_Location, where an id of 0 means not valid. When an item is accepted, the form also
 * fills in the unit-of-measure list, the track-by fields and the primary location. ClickOKButton
 * then checks that state inside one SqlCe transaction and either commits the add through
 * WtAddRules or rolls it back. PopulateItemUom must run before OK, because it sets baseUom and
 * selectedUom.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using System.Globalization;
using System.Data.SqlServerCe;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Generated;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.CustomControl;
using IO.Swagger.Model;


namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// Inventory add screen built on ScannableBaseForm, which provides ControlList,
    /// bInfoLabelClicked, ToggleLabel, SetFocusAfter, Set_gnCurrentControl, OnDisplayError and the
    /// other helpers this class calls without defining them.
    /// </summary>
    public class AddForm : ScannableBaseForm
    {
        /// <summary>
        /// Set true by DateCodeEdit_Validating when the text parses in either accepted format, and
        /// by DateCodePicker_ValueChanged. ClickOKButton checks it only for items tracked by date
        /// code. A blank date code box leaves it unchanged.
        /// </summary>
        private bool m_validDateCode;
        /// <summary>
        /// The transaction being built for the commit. OnReset replaces it, LocationEdit_Validating
        /// writes LocationId, ProcessQuantity fills Quantity through a ref argument, and
        /// ClickOKButton sets TransCost before handing it to WtAddRules.
        /// </summary>
        private WtTran m_Trans = null;
        /// <summary>
        /// Exposes the same object as m_Trans; ClickOKButton passes it to ProcessTrackBys.
        /// </summary>
        public WtTran CurrentTran
        {
            get { return m_Trans; }
            set { m_Trans = value; }
        }

        #region variables
        /// <summary>
        /// Row 0 of the unit list, taken from the first model in PopulateItemUom. Its Discrete flag
        /// drives the whole-unit check in ClickOKButton, and its abbreviation is the suffix shown
        /// in ConversionLabel.
        /// </summary>
        private UomModel baseUom = null;
        /// <summary>
        /// The unit picked in cmbUom. Its UomConversion multiplies the typed quantity into base
        /// units, and it stays null until an item has been loaded.
        /// </summary>
        private UomModel selectedUom = null;

        /// <summary>
        /// Re-entry guard for ClickOKButton, so a second tap while a commit is running returns at
        /// once; each exit path clears it again.
        /// </summary>
        public bool bOkClicked;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel KitItemNumberLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemNumberLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel LocationLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel POLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel SupplierLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel CustomerLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel LotLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel DateCodeLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel SerialNumberLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel QuantityLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel SiteLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel FromSiteLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ToSiteLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel FromLocationLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ToLocationLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton ItemInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton KitItemInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton SiteInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton LocationInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton SupplierInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton CustomerInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton FromSiteInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton ToSiteInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton FromLocationInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton ToLocationInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton POInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel OrderLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton OrderInfoLabel;
        protected System.Windows.Forms.TextBox OrderEdit;
        protected System.Windows.Forms.TextBox ItemEdit;
        protected System.Windows.Forms.TextBox KitItemEdit;
        protected System.Windows.Forms.TextBox LocationEdit;
        protected System.Windows.Forms.TextBox POEdit;
        protected System.Windows.Forms.TextBox SupplierEdit;
        protected System.Windows.Forms.TextBox LotEdit;
        protected System.Windows.Forms.TextBox DateCodeEdit;
        protected System.Windows.Forms.TextBox SerialNumberEdit;
        protected System.Windows.Forms.TextBox QuantityEdit;
        protected Pelmevia.Mobile.CustomControl.ImageButton OKButton;
        protected Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
        protected Pelmevia.Mobile.CustomControl.ImageButton ResetButton;
        protected System.Windows.Forms.TextBox SiteEdit;
        protected System.Windows.Forms.TextBox CustomerEdit;
        protected System.Windows.Forms.TextBox TranCodeEdit;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel TranCodeLabel;
        protected System.Windows.Forms.TextBox ReasonEdit;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ReasonLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton ReasonInfoLabel;
        protected System.Windows.Forms.ComboBox ComputationInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel RequestNumberLabel;
        protected System.Windows.Forms.TextBox RequestNumberEdit;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel DueDateOptionLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel DateOptionLabel;
        protected System.Windows.Forms.ComboBox DueDateTypeCombo;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemDescLabel;
        protected System.Windows.Forms.TextBox ItemDesc;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemAltNumberLabel;
        protected System.Windows.Forms.TextBox ItemAltNumber;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemCostLabel;
        protected System.Windows.Forms.TextBox ItemCost;
        protected System.Windows.Forms.Label ItemFillOutLabel;
        protected System.Windows.Forms.CheckBox RefNumber;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemRefNumberLabel;
        protected System.Windows.Forms.CheckBox ItemSupplier;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemSupplierLabel;
        protected System.Windows.Forms.CheckBox ItemCustomer;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemCustomerLabel;
        protected System.Windows.Forms.Label ItemTrackByLabel;
        protected System.Windows.Forms.CheckBox ItemSN;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemSNLabel;
        protected System.Windows.Forms.CheckBox ItemLot;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemLotLabel;
        protected System.Windows.Forms.CheckBox ItemDateCode;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemDateCodeLabel;
        protected System.Windows.Forms.CheckBox ItemPallet;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemPalletLabel;
        protected WtFormType m_InventoryFormType;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel CostLabel;
        protected System.Windows.Forms.TextBox CostEdit;
        private System.Windows.Forms.DateTimePicker DateCodePicker;
        private System.Windows.Forms.ComboBox cmbUom;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel UomLabel;
        private System.Windows.Forms.Label ConversionLabel;
        private System.Windows.Forms.Panel panel1;
        #endregion

        #region Functions
        /// <summary>
        /// When set, ItemEdit_Validating passes the raw item text and ControlList to its
        /// ProcessRules before the item lookup.
        /// </summary>
        public Pelmevia.Mobile.Utility.PelmeviaReader scan = null;
        public static SqlCeConnection cn;
        /// <summary>
        /// The item, site and location lookups start as empty instances with id 0, which
        /// ClickOKButton treats as not entered.
        /// </summary>
        protected WtItem m_Item = new Pelmevia.Generated.WtItem();
        protected WtSite m_Site = new Pelmevia.Generated.WtSite();
        protected WtLocation m_Location = new Pelmevia.Generated.WtLocation();
        /// <summary>
        /// When false, the next SetupPrimaryLocation call skips its work once and sets this back to
        /// true.
        /// </summary>
        protected bool m_bSetUpPrimaryLocation = true;

        /// <summary>
        /// All setup is in Constructor so that every construction path runs the same steps in the
        /// same order.
        /// </summary>
        public AddForm()
        {
            Constructor();
        }

        /// <summary>
        /// The order matters: controls must exist before labels, icons and the control list touch
        /// them, and ControlList must be filled before OnReset unpins and lays out fields from it.
        /// </summary>
        private void Constructor()
        {
            // Fresh transaction and item before any handler can read them.
            m_Trans = new WtTran();
            m_Item = new WtItem();

            InitializeComponent();
            LoadLanguageStrings();
            LoadIcons();
            InitializeControlArray();
            // Leaves the form cleared, with the default site filled in and focus on the item box.
            OnReset();
        }
        
        /// <summary>
        /// Runs once the form is shown. An error during setup is reported and the form closes, and
        /// the cursor is restored in every case.
        /// </summary>
        private void AddForm_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Shared per-form setup from the utility class, done before any lookups.
                WtMobileUtility.InitializeForm(this);

                //  Replace database connection to use exclusive connection
                MobileApi.ReplaceDb();

                // If the item box already has text when the form loads, the item is looked up now
                // so the units and track-by fields match it. A null argument means there is no
                // Validating event to cancel.
                if (ItemEdit.Text.Trim() != "")
                    OnItemRefresh(null);
               
                // Cost entry is hidden for users without ShowAddCost, even if
                // InitializeControlArray left it visible because of the item_cost metadata.
                if (!WtPpcUtility.UserLoggedOn.ShowAddCost)
                {
                    this.CostEdit.Hide();
                    this.CostLabel.Hide();
                }
            }
            catch (Exception x)
            {
                // A load failure leaves the form unusable, so the error is shown and the form
                // closes instead of staying half set up.
                WtMobileUtility.HandleException(x.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                Close();
            }
            finally
            {
                // In finally, so the wait cursor clears on both the success path and the error
                // path.
                Cursor.Current = Cursors.Default;
            }
            // On an unrecognized platform the window is maximized; the check runs after the try
            // block, so it happens even if Close was called.
            if (SystemSettings.Platform == WinCEPlatform.Unknown)
                WindowState = System.Windows.Forms.FormWindowState.Maximized;
        }

        /// <summary>
        /// Registers each input as a WtControl in a fixed order: item 0, site 1, location 2, PO 3,
        /// supplier 4, customer 5, serial 6, lot 7, date code 8, quantity 9, conversion label 10,
        /// unit 11, cost 12. The GotFocus handlers pass these same positions to
        /// Set_gnCurrentControl, so reordering these blocks means renumbering those handlers.
        /// </summary>
        private void InitializeControlArray()
        {
            // Cleared first so that calling this again does not add duplicate entries.
            ControlList.Clear();

            WtControl wtCtrl = new WtControl();
            wtCtrl.ControlObj = ItemEdit;
            wtCtrl.ControlObj.Name = "ItemEdit";
            wtCtrl.LabelControlObj = ItemNumberLabel;
            wtCtrl.InfoControlObj = ItemInfoLabel;
            // Clicking a label toggles pinning for its field through LabelClick.
            ItemNumberLabel.Click += new EventHandler(this.LabelClick);
            this.ItemNumberLabel.BackColor = Color.WhiteSmoke;
            wtCtrl.CtlEnabled = true;
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "ItemEdit";
            // Only the item, serial, lot and date code entries get an InputFields tag, which marks
            // which list entry holds which field.
            wtCtrl.Tag = InputFields.ItemNumber;
            ControlList.Add(wtCtrl);

            wtCtrl = new WtControl();
            wtCtrl.ControlObj = SiteEdit;
            wtCtrl.ControlObj.Name = "SiteEdit";
            wtCtrl.LabelControlObj = SiteLabel;
            wtCtrl.InfoControlObj = SiteInfoLabel;
            SiteLabel.Click += new EventHandler(this.LabelClick);
            this.SiteLabel.BackColor = Color.WhiteSmoke;
            wtCtrl.CtlEnabled = true;
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "SiteEdit";
            ControlList.Add(wtCtrl);

            wtCtrl = new WtControl();
            wtCtrl.ControlObj = LocationEdit;
            wtCtrl.ControlObj.Name = "LocationEdit";
            wtCtrl.LabelControlObj = LocationLabel;
            wtCtrl.InfoControlObj = LocationInfoLabel;
            LocationLabel.Click += new EventHandler(this.LabelClick);
            this.LocationLabel.BackColor = Color.WhiteSmoke;
            wtCtrl.CtlEnabled = true;
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "LocationEdit";
            ControlList.Add(wtCtrl);

            wtCtrl = new WtControl();
            wtCtrl.ControlObj = POEdit;
            wtCtrl.ControlObj.Name = "POEdit";
            wtCtrl.LabelControlObj = POLabel;
            POLabel.Click += new EventHandler(this.LabelClick);
            this.POLabel.BackColor = Color.WhiteSmoke;
            // The PO field is enabled only when the Add form metadata shows require_pos. When it
            // is disabled, the field is also hidden, and the next lines do the same for supplier,
            // customer and cost.
            wtCtrl.CtlEnabled = IsMetaDataVisible(WtFormType.Add, "require_pos");
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "POEdit";
            ControlList.Add(wtCtrl);
            if (!wtCtrl.CtlEnabled) { POEdit.Visible = false; POLabel.Visible = false; }
            
            wtCtrl = new WtControl();
            wtCtrl.ControlObj = SupplierEdit;
            wtCtrl.ControlObj.Name = "SupplierEdit";
            wtCtrl.LabelControlObj = SupplierLabel;
            wtCtrl.InfoControlObj = SupplierInfoLabel;
            SupplierLabel.Click += new EventHandler(this.LabelClick);
            this.SupplierLabel.BackColor = Color.WhiteSmoke;
            wtCtrl.CtlEnabled = IsMetaDataVisible(WtFormType.Add, "supplier");
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "SupplierEdit";
            ControlList.Add(wtCtrl);
            if (!wtCtrl.CtlEnabled) { SupplierEdit.Visible = false; SupplierLabel.Visible = false; SupplierInfoLabel.Visible = false; }

            wtCtrl = new WtControl();
            wtCtrl.ControlObj = CustomerEdit;
            wtCtrl.ControlObj.Name = "CustomerEdit";
            wtCtrl.LabelControlObj = CustomerLabel;
            wtCtrl.InfoControlObj = CustomerInfoLabel;
            CustomerLabel.Click += new EventHandler(this.LabelClick);
            this.CustomerLabel.BackColor = Color.WhiteSmoke;
            wtCtrl.CtlEnabled = IsMetaDataVisible(WtFormType.Add, "customer");
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "CustomerEdit";
            ControlList.Add(wtCtrl);
            if (!wtCtrl.CtlEnabled) { CustomerEdit.Visible = false; CustomerLabel.Visible = false; CustomerInfoLabel.Visible = false; }
            
            // The serial number label gets no click handler here. PopulateItemQtyField adds or
            // removes it depending on how the item is tracked.
            wtCtrl = new WtControl();
            wtCtrl.ControlObj = SerialNumberEdit;
            wtCtrl.ControlObj.Name = "SerialNumberEdit";
            wtCtrl.LabelControlObj = SerialNumberLabel;
            this.SerialNumberLabel.BackColor = Color.WhiteSmoke;
            wtCtrl.CtlEnabled = true;
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "SerialNumberEdit";
            wtCtrl.Tag = InputFields.SerialNumber;
            ControlList.Add(wtCtrl);

            wtCtrl = new WtControl();
            wtCtrl.ControlObj = LotEdit;
            wtCtrl.ControlObj.Name = "LotEdit";
            wtCtrl.LabelControlObj = LotLabel;
            LotLabel.Click += new EventHandler(this.LabelClick);
            this.LotLabel.BackColor = Color.WhiteSmoke;
            wtCtrl.CtlEnabled = true;
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "LotEdit";
            wtCtrl.Tag = InputFields.Lot;
            ControlList.Add(wtCtrl);

            wtCtrl = new WtControl();
            wtCtrl.ControlObj = DateCodeEdit;
            wtCtrl.ControlObj.Name = "DateCodeEdit";
            wtCtrl.LabelControlObj = DateCodeLabel;
            // The date picker sits at the same spot as DateCodeEdit and is tied to this entry as
            // its associated control.
            wtCtrl.AssociatedControlObj = DateCodePicker;
            DateCodeLabel.Click += new EventHandler(this.LabelClick);
            this.DateCodeLabel.BackColor = Color.WhiteSmoke;
            wtCtrl.CtlEnabled = true;
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "DateCodeEdit";
            wtCtrl.Tag = InputFields.DateCode;
            ControlList.Add(wtCtrl);

            wtCtrl = new WtControl();
            wtCtrl.ControlObj = QuantityEdit;
            wtCtrl.ControlObj.Name = "QuantityEdit";
            wtCtrl.LabelControlObj = QuantityLabel;
            QuantityLabel.Click += new EventHandler(this.LabelClick);
            this.QuantityLabel.BackColor = Color.WhiteSmoke;
            wtCtrl.CtlEnabled = true;
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "QuantityEdit";
            ControlList.Add(wtCtrl);

            // Registered without a label or info button, so it holds position 10 between quantity
            // and unit. LabelClick can never match it.
            wtCtrl = new WtControl();
            wtCtrl.ControlObj = ConversionLabel;
            wtCtrl.ControlObj.Name = "ConversionLabel";
            wtCtrl.CtlEnabled = true;
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "ConversionLabel";
            ControlList.Add(wtCtrl);
            
            wtCtrl = new WtControl();
            wtCtrl.ControlObj = cmbUom;
            wtCtrl.ControlObj.Name = "cmbUom";
            wtCtrl.LabelControlObj = UomLabel;
            UomLabel.Click += new EventHandler(this.LabelClick);
            this.UomLabel.BackColor = Color.WhiteSmoke;
            wtCtrl.CtlEnabled = true;
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "cmbUom";
            ControlList.Add(wtCtrl);

            wtCtrl = new WtControl();
            wtCtrl.ControlObj = CostEdit;
            wtCtrl.ControlObj.Name = "CostEdit";
            wtCtrl.LabelControlObj = CostLabel;
            CostLabel.Click += new EventHandler(this.LabelClick);
            this.CostLabel.BackColor = Color.WhiteSmoke;
            // Cost is enabled by the item_cost metadata. AddForm_Load can still hide it based on
            // the user's ShowAddCost setting.
            wtCtrl.CtlEnabled = IsMetaDataVisible(WtFormType.Add, "item_cost");
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "CostEdit";
            ControlList.Add(wtCtrl);
            if (!wtCtrl.CtlEnabled) { CostEdit.Visible = false; CostLabel.Visible = false;}
        }

        /// <summary>
        /// Each SetLabelText call takes a metadata key for the Add form and a fallback language
        /// string for the label.
        /// </summary>
        private void LoadLanguageStrings()
        {
            // The window title comes from the "add" label, with the main add-inventory string as
            // the fallback.
            this.Text = WtPpcUtility.GetLabel("add", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_ADD_INVENTORY);
            SetLabelText(WtFormType.Add, "asset_tag", ref ItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
            SetLabelText(WtFormType.Add, "site_name", ref SiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);           
            SetLabelText(WtFormType.Add, "location", ref LocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
            SetLabelText(WtFormType.Add, "require_pos", ref POLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_PO_LABEL);
            SetLabelText(WtFormType.Add, "supplier", ref SupplierLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_LABEL);
            SetLabelText(WtFormType.Add, "customer", ref CustomerLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_LABEL);
            SetLabelText(WtFormType.Add, "track_lots", ref LotLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
            SetLabelText(WtFormType.Add, "track_date_codes", ref DateCodeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
            SetLabelText(WtFormType.Add, "track_serial_numbers", ref SerialNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
            SetLabelText(WtFormType.Add, "quantity", ref QuantityLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);
            SetLabelText(WtFormType.Add, "item_cost", ref CostLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_COST_LABEL);
            SetLabelText(WtFormType.Add, "uom", ref UomLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_LABEL);
            
            //  Set tooltip
            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            // Tooltips for the three image buttons come from the shared language strings.
            OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
            ResetButton.ToolTip = WtLanguageStrings.RESET_BUTTON;

        }
  
        protected void LoadIcons()
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. Every field sits in the scrolling panel1, while OK, Close and Reset sit
        /// outside it along the bottom edge. DateCodeEdit (97 wide) is added to the panel before
        /// DateCodePicker (111 wide) at the same location, so under WinForms z-order the edit box
        /// is in front and the picker's right 14 pixels stay visible.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddForm));
            this.ItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.POLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SupplierLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.CustomerLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LotLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.DateCodeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SerialNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.QuantityLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemEdit = new System.Windows.Forms.TextBox();
            this.LocationEdit = new System.Windows.Forms.TextBox();
            this.POEdit = new System.Windows.Forms.TextBox();
            this.SupplierEdit = new System.Windows.Forms.TextBox();
            this.CustomerEdit = new System.Windows.Forms.TextBox();
            this.LotEdit = new System.Windows.Forms.TextBox();
            this.DateCodeEdit = new System.Windows.Forms.TextBox();
            this.SerialNumberEdit = new System.Windows.Forms.TextBox();
            this.QuantityEdit = new System.Windows.Forms.TextBox();
            this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ResetButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SiteEdit = new System.Windows.Forms.TextBox();
            this.ItemInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.LocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SupplierInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CustomerInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CostLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.CostEdit = new System.Windows.Forms.TextBox();
            this.DateCodePicker = new System.Windows.Forms.DateTimePicker();
            this.cmbUom = new System.Windows.Forms.ComboBox();
            this.UomLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ConversionLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ItemNumberLabel
            // 
            this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemNumberLabel.FontName = "Tahoma";
            this.ItemNumberLabel.FontSize = 9;
            this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ItemNumberLabel.Location = new System.Drawing.Point(3, 3);
            this.ItemNumberLabel.Name = "ItemNumberLabel";
            this.ItemNumberLabel.Size = new System.Drawing.Size(81, 22);
            this.ItemNumberLabel.TabIndex = 7;
            this.ItemNumberLabel.Text = "* Item #:";
            this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LocationLabel
            // 
            this.LocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LocationLabel.FontName = "Tahoma";
            this.LocationLabel.FontSize = 9;
            this.LocationLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.LocationLabel.Location = new System.Drawing.Point(3, 47);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(81, 22);
            this.LocationLabel.TabIndex = 8;
            this.LocationLabel.Text = "* Location";
            this.LocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // POLabel
            // 
            this.POLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.POLabel.FontName = "Tahoma";
            this.POLabel.FontSize = 9;
            this.POLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.POLabel.Location = new System.Drawing.Point(3, 69);
            this.POLabel.Name = "POLabel";
            this.POLabel.Size = new System.Drawing.Size(81, 22);
            this.POLabel.TabIndex = 9;
            this.POLabel.Text = "* PO:";
            this.POLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SupplierLabel
            // 
            this.SupplierLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SupplierLabel.FontName = "Tahoma";
            this.SupplierLabel.FontSize = 9;
            this.SupplierLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.SupplierLabel.Location = new System.Drawing.Point(3, 91);
            this.SupplierLabel.Name = "SupplierLabel";
            this.SupplierLabel.Size = new System.Drawing.Size(81, 22);
            this.SupplierLabel.TabIndex = 10;
            this.SupplierLabel.Text = "* Supplier:";
            this.SupplierLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // CustomerLabel
            // 
            this.CustomerLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CustomerLabel.FontName = "Tahoma";
            this.CustomerLabel.FontSize = 9;
            this.CustomerLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.CustomerLabel.Location = new System.Drawing.Point(3, 113);
            this.CustomerLabel.Name = "CustomerLabel";
            this.CustomerLabel.Size = new System.Drawing.Size(81, 22);
            this.CustomerLabel.TabIndex = 11;
            this.CustomerLabel.Text = "* Customer:";
            this.CustomerLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LotLabel
            // 
            this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LotLabel.FontName = "Tahoma";
            this.LotLabel.FontSize = 9;
            this.LotLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.LotLabel.Location = new System.Drawing.Point(3, 135);
            this.LotLabel.Name = "LotLabel";
            this.LotLabel.Size = new System.Drawing.Size(81, 22);
            this.LotLabel.TabIndex = 12;
            this.LotLabel.Text = "* Lot:";
            this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // DateCodeLabel
            // 
            this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DateCodeLabel.FontName = "Tahoma";
            this.DateCodeLabel.FontSize = 9;
            this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.DateCodeLabel.Location = new System.Drawing.Point(3, 157);
            this.DateCodeLabel.Name = "DateCodeLabel";
            this.DateCodeLabel.Size = new System.Drawing.Size(81, 22);
            this.DateCodeLabel.TabIndex = 13;
            this.DateCodeLabel.Text = "* Date Code:";
            this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SerialNumberLabel
            // 
            this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SerialNumberLabel.FontName = "Tahoma";
            this.SerialNumberLabel.FontSize = 9;
            this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.SerialNumberLabel.Location = new System.Drawing.Point(3, 179);
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new System.Drawing.Size(81, 22);
            this.SerialNumberLabel.TabIndex = 14;
            this.SerialNumberLabel.Text = "* Serial #:";
            this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // QuantityLabel
            // 
            this.QuantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.QuantityLabel.FontName = "Tahoma";
            this.QuantityLabel.FontSize = 9;
            this.QuantityLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.QuantityLabel.Location = new System.Drawing.Point(3, 201);
            this.QuantityLabel.Name = "QuantityLabel";
            this.QuantityLabel.Size = new System.Drawing.Size(81, 22);
            this.QuantityLabel.TabIndex = 15;
            this.QuantityLabel.Text = "* Quantity:";
            this.QuantityLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SiteLabel
            // 
            this.SiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SiteLabel.FontName = "Tahoma";
            this.SiteLabel.FontSize = 9;
            this.SiteLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.SiteLabel.Location = new System.Drawing.Point(3, 25);
            this.SiteLabel.Name = "SiteLabel";
            this.SiteLabel.Size = new System.Drawing.Size(81, 22);
            this.SiteLabel.TabIndex = 26;
            this.SiteLabel.Text = "* Site:";
            this.SiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ItemEdit
            // 
            this.ItemEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ItemEdit.Location = new System.Drawing.Point(86, 3);
            this.ItemEdit.Name = "ItemEdit";
            this.ItemEdit.Size = new System.Drawing.Size(111, 23);
            this.ItemEdit.TabIndex = 6;
            this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
            this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.ItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ItemEdit_Validating);
            // 
            // LocationEdit
            // 
            this.LocationEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LocationEdit.Location = new System.Drawing.Point(86, 47);
            this.LocationEdit.Name = "LocationEdit";
            this.LocationEdit.Size = new System.Drawing.Size(111, 23);
            this.LocationEdit.TabIndex = 16;
            this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
            this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.LocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LocationEdit_Validating);
            // 
            // POEdit
            // 
            this.POEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.POEdit.Location = new System.Drawing.Point(86, 69);
            this.POEdit.Name = "POEdit";
            this.POEdit.Size = new System.Drawing.Size(111, 23);
            this.POEdit.TabIndex = 17;
            this.POEdit.GotFocus += new System.EventHandler(this.POEdit_GotFocus);
            this.POEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // SupplierEdit
            // 
            this.SupplierEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SupplierEdit.Location = new System.Drawing.Point(86, 91);
            this.SupplierEdit.Name = "SupplierEdit";
            this.SupplierEdit.Size = new System.Drawing.Size(111, 23);
            this.SupplierEdit.TabIndex = 4;
            this.SupplierEdit.GotFocus += new System.EventHandler(this.SupplierEdit_GotFocus);
            this.SupplierEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // CustomerEdit
            // 
            this.CustomerEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CustomerEdit.Location = new System.Drawing.Point(86, 113);
            this.CustomerEdit.Name = "CustomerEdit";
            this.CustomerEdit.Size = new System.Drawing.Size(111, 23);
            this.CustomerEdit.TabIndex = 18;
            this.CustomerEdit.GotFocus += new System.EventHandler(this.CustomerEdit_GotFocus);
            this.CustomerEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // LotEdit
            // 
            this.LotEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LotEdit.Location = new System.Drawing.Point(86, 135);
            this.LotEdit.Name = "LotEdit";
            this.LotEdit.Size = new System.Drawing.Size(111, 23);
            this.LotEdit.TabIndex = 19;
            this.LotEdit.GotFocus += new System.EventHandler(this.LotEdit_GotFocus);
            this.LotEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.LotEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LotEdit_Validating);
            // 
            // DateCodeEdit
            // 
            this.DateCodeEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DateCodeEdit.Location = new System.Drawing.Point(86, 157);
            this.DateCodeEdit.Name = "DateCodeEdit";
            this.DateCodeEdit.Size = new System.Drawing.Size(97, 23);
            this.DateCodeEdit.TabIndex = 20;
            this.DateCodeEdit.GotFocus += new System.EventHandler(this.DateCodeEdit_GotFocus);
            this.DateCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.DateCodeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DateCodeEdit_Validating);
            // 
            // SerialNumberEdit
            // 
            this.SerialNumberEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SerialNumberEdit.Location = new System.Drawing.Point(86, 179);
            this.SerialNumberEdit.Name = "SerialNumberEdit";
            this.SerialNumberEdit.Size = new System.Drawing.Size(111, 23);
            this.SerialNumberEdit.TabIndex = 21;
            this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
            this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.SerialNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SerialNumberEdit_Validating);
            // 
            // QuantityEdit
            // 
            this.QuantityEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.QuantityEdit.Location = new System.Drawing.Point(86, 201);
            this.QuantityEdit.Name = "QuantityEdit";
            this.QuantityEdit.Size = new System.Drawing.Size(111, 23);
            this.QuantityEdit.TabIndex = 22;
            this.QuantityEdit.GotFocus += new System.EventHandler(this.QuantityEdit_GotFocus);
            this.QuantityEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.QuantityEdit.Validating += new System.ComponentModel.CancelEventHandler(this.QuantityEdit_Validating);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
            this.OKButton.Location = new System.Drawing.Point(162, 264);
            this.OKButton.Name = "OKButton";
            this.OKButton.NotificationNumber = 0;
            this.OKButton.Size = new System.Drawing.Size(28, 28);
            this.OKButton.TabIndex = 5;
            this.OKButton.Text = "*OK";
            this.OKButton.ToolTip = "";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
            this.CloseButton.Location = new System.Drawing.Point(196, 264);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.NotificationNumber = 0;
            this.CloseButton.Size = new System.Drawing.Size(28, 28);
            this.CloseButton.TabIndex = 23;
            this.CloseButton.Text = "*Close";
            this.CloseButton.ToolTip = "";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ResetButton
            // 
            this.ResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.ResetButton.Image = ((System.Drawing.Image)(resources.GetObject("ResetButton.Image")));
            this.ResetButton.Location = new System.Drawing.Point(3, 264);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.NotificationNumber = 0;
            this.ResetButton.Size = new System.Drawing.Size(28, 28);
            this.ResetButton.TabIndex = 24;
            this.ResetButton.Text = "*Reset";
            this.ResetButton.ToolTip = "";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // SiteEdit
            // 
            this.SiteEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SiteEdit.Location = new System.Drawing.Point(86, 25);
            this.SiteEdit.Name = "SiteEdit";
            this.SiteEdit.Size = new System.Drawing.Size(111, 23);
            this.SiteEdit.TabIndex = 25;
            this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
            this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
            // 
            // ItemInfoLabel
            // 
            this.ItemInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            this.ItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ItemInfoLabel.Image")));
            this.ItemInfoLabel.Location = new System.Drawing.Point(200, 4);
            this.ItemInfoLabel.Name = "ItemInfoLabel";
            this.ItemInfoLabel.NotificationNumber = 0;
            this.ItemInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.ItemInfoLabel.TabIndex = 0;
            this.ItemInfoLabel.Text = "i";
            this.ItemInfoLabel.ToolTip = "";
            this.ItemInfoLabel.Click += new System.EventHandler(this.ItemInfoLabel_Click);
            // 
            // SiteInfoLabel
            // 
            this.SiteInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            this.SiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SiteInfoLabel.Image")));
            this.SiteInfoLabel.Location = new System.Drawing.Point(200, 26);
            this.SiteInfoLabel.Name = "SiteInfoLabel";
            this.SiteInfoLabel.NotificationNumber = 0;
            this.SiteInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.SiteInfoLabel.TabIndex = 1;
            this.SiteInfoLabel.Text = "i";
            this.SiteInfoLabel.ToolTip = "";
            this.SiteInfoLabel.Click += new System.EventHandler(this.SiteInfoLabel_Click);
            // 
            // LocationInfoLabel
            // 
            this.LocationInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            this.LocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LocationInfoLabel.Image")));
            this.LocationInfoLabel.Location = new System.Drawing.Point(200, 48);
            this.LocationInfoLabel.Name = "LocationInfoLabel";
            this.LocationInfoLabel.NotificationNumber = 0;
            this.LocationInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.LocationInfoLabel.TabIndex = 2;
            this.LocationInfoLabel.Text = "i";
            this.LocationInfoLabel.ToolTip = "";
            this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
            // 
            // SupplierInfoLabel
            // 
            this.SupplierInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SupplierInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SupplierInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SupplierInfoLabel.Image")));
            this.SupplierInfoLabel.Location = new System.Drawing.Point(200, 92);
            this.SupplierInfoLabel.Name = "SupplierInfoLabel";
            this.SupplierInfoLabel.NotificationNumber = 0;
            this.SupplierInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.SupplierInfoLabel.TabIndex = 3;
            this.SupplierInfoLabel.Text = "i";
            this.SupplierInfoLabel.ToolTip = "";
            this.SupplierInfoLabel.Click += new System.EventHandler(this.SupplierInfoLabel_Click);
            // 
            // CustomerInfoLabel
            // 
            this.CustomerInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CustomerInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CustomerInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("CustomerInfoLabel.Image")));
            this.CustomerInfoLabel.Location = new System.Drawing.Point(200, 114);
            this.CustomerInfoLabel.Name = "CustomerInfoLabel";
            this.CustomerInfoLabel.NotificationNumber = 0;
            this.CustomerInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.CustomerInfoLabel.TabIndex = 4;
            this.CustomerInfoLabel.Text = "i";
            this.CustomerInfoLabel.ToolTip = "";
            this.CustomerInfoLabel.Click += new System.EventHandler(this.CustomerInfoLabel_Click);
            // 
            // CostLabel
            // 
            this.CostLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CostLabel.FontName = "Tahoma";
            this.CostLabel.FontSize = 9;
            this.CostLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.CostLabel.Location = new System.Drawing.Point(3, 265);
            this.CostLabel.Name = "CostLabel";
            this.CostLabel.Size = new System.Drawing.Size(81, 22);
            this.CostLabel.TabIndex = 27;
            this.CostLabel.Text = "* Cost:";
            this.CostLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // CostEdit
            // 
            this.CostEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CostEdit.Location = new System.Drawing.Point(86, 264);
            this.CostEdit.Name = "CostEdit";
            this.CostEdit.Size = new System.Drawing.Size(111, 23);
            this.CostEdit.TabIndex = 28;
            this.CostEdit.GotFocus += new System.EventHandler(this.CostEdit_GotFocus);
            this.CostEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.CostEdit.Validating += new System.ComponentModel.CancelEventHandler(this.CostEdit_Validating);
            // 
            // DateCodePicker
            // 
            this.DateCodePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DateCodePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateCodePicker.Location = new System.Drawing.Point(86, 157);
            this.DateCodePicker.Name = "DateCodePicker";
            this.DateCodePicker.Size = new System.Drawing.Size(111, 24);
            this.DateCodePicker.TabIndex = 32;
            this.DateCodePicker.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.DateCodePicker.ValueChanged += new System.EventHandler(this.DateCodePicker_ValueChanged);
            this.DateCodePicker.GotFocus += new System.EventHandler(this.DateCodePicker_GotFocus);
            // 
            // cmbUom
            // 
            this.cmbUom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbUom.Location = new System.Drawing.Point(86, 244);
            this.cmbUom.Name = "cmbUom";
            this.cmbUom.Size = new System.Drawing.Size(111, 23);
            this.cmbUom.TabIndex = 33;
            this.cmbUom.SelectedIndexChanged += new System.EventHandler(this.cmbUom_SelectedIndexChanged);
            // 
            // UomLabel
            // 
            this.UomLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.UomLabel.FontName = "Tahoma";
            this.UomLabel.FontSize = 9;
            this.UomLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.UomLabel.Location = new System.Drawing.Point(3, 243);
            this.UomLabel.Name = "UomLabel";
            this.UomLabel.Size = new System.Drawing.Size(81, 22);
            this.UomLabel.TabIndex = 34;
            this.UomLabel.Text = "* Uom:";
            this.UomLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ConversionLabel
            // 
            this.ConversionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ConversionLabel.Location = new System.Drawing.Point(91, 224);
            this.ConversionLabel.Name = "ConversionLabel";
            this.ConversionLabel.Size = new System.Drawing.Size(106, 20);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.ItemNumberLabel);
            this.panel1.Controls.Add(this.ItemInfoLabel);
            this.panel1.Controls.Add(this.SiteInfoLabel);
            this.panel1.Controls.Add(this.ConversionLabel);
            this.panel1.Controls.Add(this.LocationInfoLabel);
            this.panel1.Controls.Add(this.SupplierInfoLabel);
            this.panel1.Controls.Add(this.UomLabel);
            this.panel1.Controls.Add(this.CustomerInfoLabel);
            this.panel1.Controls.Add(this.SiteLabel);
            this.panel1.Controls.Add(this.cmbUom);
            this.panel1.Controls.Add(this.SiteEdit);
            this.panel1.Controls.Add(this.CostEdit);
            this.panel1.Controls.Add(this.QuantityEdit);
            this.panel1.Controls.Add(this.CostLabel);
            this.panel1.Controls.Add(this.SerialNumberEdit);
            this.panel1.Controls.Add(this.DateCodeEdit);
            this.panel1.Controls.Add(this.LotEdit);
            this.panel1.Controls.Add(this.CustomerEdit);
            this.panel1.Controls.Add(this.SupplierEdit);
            this.panel1.Controls.Add(this.POEdit);
            this.panel1.Controls.Add(this.LocationEdit);
            this.panel1.Controls.Add(this.ItemEdit);
            this.panel1.Controls.Add(this.QuantityLabel);
            this.panel1.Controls.Add(this.SerialNumberLabel);
            this.panel1.Controls.Add(this.LocationLabel);
            this.panel1.Controls.Add(this.DateCodeLabel);
            this.panel1.Controls.Add(this.POLabel);
            this.panel1.Controls.Add(this.LotLabel);
            this.panel1.Controls.Add(this.SupplierLabel);
            this.panel1.Controls.Add(this.CustomerLabel);
            this.panel1.Controls.Add(this.DateCodePicker);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(227, 258);
            // 
            // AddForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(227, 295);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.ResetButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddForm";
            this.Text = "* Add";
            this.Load += new System.EventHandler(this.AddForm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region additional determined controls
        //  Determine control on focus
        //  All events from common control are here


        protected override void ClickOKButton()
        {
            // Validates the form, then writes the add in one SqlCe transaction: track-bys,
            // supplier, customer, quantity in base units, optional generated serials, then
            // CommitAdd. Every failure path rolls back, restores the cursor and clears bOkClicked,
            // so the user can correct the input and press OK again.
            if (bOkClicked)
                return;

            // The guard is set before any work, so a repeated click during the commit returns at
            // once.
            bOkClicked = true;
            // Moving focus to the button raises Validating on the field being left, so its value
            // is normalized before it is read below.
            OKButton.Focus();

            SqlCeTransaction sqlTran = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // Everything written below uses this one transaction on the shared connection, so
                // supplier, customer and add rows commit or roll back together.
                sqlTran = WtPpcUtility.cn.BeginTransaction();

                // Filled by ProcessTrackBys and handed to WtAddRules, keyed by an integer.
                Dictionary<int, string> trackbys = new Dictionary<int, string>();

                //  Validate item
                if (m_Item == null || m_Item.ItemId == 0 || ItemEdit.Text.Length == 0)
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
                //  Validate site
                if (m_Site == null || m_Site.SiteId == 0 || SiteEdit.Text.Length == 0)
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                //  Validate location
                if (m_Location == null || m_Location.LocationId == 0 || LocationEdit.Text.Length == 0)
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                // An item tracked by date code needs a date that passed parsing in
                // DateCodeEdit_Validating or came from the picker.
                if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode) && !m_validDateCode)
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE);
                // OnItemRefresh fills CostEdit with the item cost whenever the box is not
                // read-only, so a hidden cost box still passes once an item is loaded.
                if (CostEdit.Text.Length == 0)
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_COST_BLANK);

                // Applies only when a non-base unit is chosen and the base unit is discrete. The
                // base quantity must be whole: 2.5 boxes at 12 gives 30.0000000, which matches its
                // rounded value and passes, while 0.1 box at 12 gives 1.2000000 against 1.0000000
                // and is rejected.
                if (selectedUom.UomId != baseUom.UomId && baseUom.Discrete)
                {
                    string sQty = QuantityEdit.Text.Trim();
                    // Both sides are compared as seven-decimal strings, so any fraction beyond
                    // that precision is ignored.
                    Decimal dQty = Convert.ToDecimal(sQty) * selectedUom.UomConversion;
                    string sQty2 = (Convert.ToDecimal(sQty) * selectedUom.UomConversion).ToString("0.0000000");
                    if (sQty2 != Math.Round(dQty).ToString("0.0000000"))
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID_NOT_DISCRETE);
                }

                //  Process trackbys: DateCode, LotNo, SerialNo, PONo, Supplier/Customer
                WtTrackByRules rules = new WtTrackByRules();
                // Starts as 0, meaning no field. ProcessTrackBys sets it to the field that failed,
                // so the catch below can focus that field.
                WtTrackByRules.ValidationException valException = 0;
                try
                {
                    // The eighth argument is passed as an empty string. The rules read the trimmed
                    // text of every track-by box plus supplier and customer.
                    rules.ProcessTrackBys(WtFormType.Add, m_Item, POEdit.Text.Trim(), DateCodeEdit.Text.Trim(),
                    SerialNumberEdit.Text.Trim(), LotEdit.Text.Trim(), CustomerEdit.Text.Trim(),
                    SupplierEdit.Text.Trim(), string.Empty, ref trackbys, CurrentTran, ref valException);
                }
                catch (Exception x)
                {
                    // A track-by failure is handled here rather than by the outer catch: show the
                    // error, roll back, focus the offending field, clear the guard and return.
                    Cursor.Current = Cursors.Default;

                    OnDisplayError(x);

                    sqlTran.Rollback();

                    // Only serial, date code, lot and PO failures move focus. Any other value
                    // leaves focus on the OK button.
                    switch (valException)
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
                    bOkClicked = false;
                    return;
                }

                //  Process supplier
                Int32 supplierID = WtSupplierRules.ProcessSupplier(sqlTran, m_Item, SupplierEdit.Text.Trim());

                //  If supplier code does not exist, return and don't proceed
                if (supplierID < 0)
                {
                    // A negative supplier id stops the add. The transaction is rolled back and the
                    // guard cleared, with no message raised here.
                    Cursor.Current = Cursors.Default;
                    sqlTran.Rollback();
                    bOkClicked = false;
                    return;
                }

                //  Process customer
                Int32 customerID = WtCustomerRules.ProcessCustomer(sqlTran, m_Item, CustomerEdit.Text.Trim(), false);

                //  If customer code does not exist, return and don't proceed
                if (customerID < 0)
                {
                    // The same stop rule as for the supplier: a negative customer id rolls back
                    // and returns.
                    Cursor.Current = Cursors.Default;
                    sqlTran.Rollback();
                    bOkClicked = false;
                    return;
                }

                //  Process quantity + cost
                WtQuantityRules qtyRules = new WtQuantityRules();
                // Parses the quantity text into m_Trans.Quantity through the ref argument, in the
                // units the user selected.
                qtyRules.ProcessQuantity(WtFormType.Add, m_Item, AdjustTypeFlags.Standard,
                    QuantityEdit.Text.Trim(), ref m_Trans);

                // Converts to base units and rounds through a seven-decimal string. For example, 3
                // of a unit with conversion 12 is stored as 36.
                if (selectedUom.UomId != baseUom.UomId)
                    m_Trans.Quantity = Convert.ToDecimal((m_Trans.Quantity * selectedUom.UomConversion).ToString("0.0000000"));

                //  Generate serial numbers if needed
                List<string> generatedSN = new List<string>();
                // Auto-serial items not tracked on the invoice get one generated serial number per
                // unit of the base quantity.
                if (m_Item.AutoSerialNumber && !WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                {
                    int nCount = 0;
                    try { nCount = Convert.ToInt32(m_Trans.Quantity); }
                    catch (Exception) { throw new Exception("** Auto Generated Serial Numbers must be whole quantities."); }

                    // Requests nCount serials for the item. The list goes into WtAddRules
                    // alongside the track-by values.
                    generatedSN = WtItemRules.GetGeneratedSerialNumber(m_Item.ItemId, nCount);
                }

                // Cost is parsed from the text with the current culture. CostEdit_Validating has
                // already rejected negatives and non-numbers.
                m_Trans.TransCost = Convert.ToDecimal(CostEdit.Text);

                //  New quantity + cost values are in m_Trans, process, commit, and create tran record
                WtAddRules tranRules = new WtAddRules(m_Trans, m_Item.ItemId, trackbys, generatedSN,
                    supplierID, customerID, 0, selectedUom.UomId);
                // CommitAdd writes through sqlTran, and the transaction is committed only when it
                // reports success.
                if (tranRules.CommitAdd(sqlTran))
                {
                    sqlTran.Commit();

                    //  Save scanning history
                    if (!ItemEdit.ReadOnly && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber))
                    {
                        if (m_Item.AutoSerialNumber && !WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                        {
                            // Removing before adding leaves exactly one subscription, because
                            // removing a handler that is not attached does nothing.
                            SerialNumberLabel.Click -= new System.EventHandler(this.LabelClick);
                            SerialNumberLabel.Click += new System.EventHandler(this.LabelClick);
                            // PinLabel calls LabelClick directly, so it works whether or not the
                            // click handler is attached.
                            PinLabel(SerialNumberLabel, false);
                            SerialNumberEdit.Text = "";
                        }
                        else
                        {
                            // For manually entered serials, quantity and unit were pinned to 1 of
                            // the base unit, so both are released here.
                            QuantityLabel.Click -= new System.EventHandler(this.LabelClick);
                            QuantityLabel.Click += new System.EventHandler(this.LabelClick);
                            PinLabel(QuantityLabel, false);

                            UomLabel.Click -= new System.EventHandler(this.LabelClick);
                            UomLabel.Click += new System.EventHandler(this.LabelClick);
                            PinLabel(UomLabel, false);
                        }
                    }

                    // Runs the inherited submit step only after a successful commit.
                    OnSubmit();
                }
                else
                {
                    // CommitAdd returned false, so nothing from this attempt is kept.
                    sqlTran.Rollback();
                }

                Cursor.Current = Cursors.Default;

                //  Replace database connection to use exclusive connection
                MobileApi.ReplaceDb();
            }
            catch (ApiException apiX)
            {
                // API errors and all other errors are handled the same way: restore the cursor,
                // show the error, roll back.
                Cursor.Current = Cursors.Default;
                OnDisplayError(apiX);
                sqlTran.Rollback();
            }
            catch (Exception x)
            {
                Cursor.Current = Cursors.Default;
                OnDisplayError(x);
                sqlTran.Rollback();
            }

            // Reached after success and after both catches. The early returns above clear the
            // guard themselves.
            bOkClicked = false;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Shares one code path with the base form's OK action.
            ClickOKButton();
        }

        /// <summary>
        /// Swaps the database connection the same way AddForm_Load does, then closes the form.
        /// </summary>
        protected override void ClickCancelButton()
        {
            //  Replace database connection to use exclusive connection
            MobileApi.ReplaceDb();

            this.Close();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            ClickCancelButton();
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            // Clears the whole form, as at construction.
            OnReset();
        }

        private void OnPrintLabel(int nCopy, string sItemDesc)
        {
            try
            {
                if (WtPrinterCommand.ConnectPrinter() > 0)
                {
                    WtPrinterZPLTemplate zpl = new WtPrinterZPLTemplate();
                    zpl.PrintTemplateFile = WtPrinterZPLTemplate.ADDTRANLABELTEMPLATEFILE;
                    zpl.LoadTemplate();
                    zpl.Reload();

                    string sItemNumber = ItemEdit.Text.Trim();
                    string sItemIDNumber = (ItemEdit.Text.Trim());
                    string sLocation = LocationEdit.Text.Trim();
                    string sSerialNumber = SerialNumberEdit.Text.Trim();
                    string sSite = SiteEdit.Text.Trim();
                    string sLotNumber = LotEdit.Text.Trim();
                    string sDateCode = DateCodeEdit.Text.Trim();

                    zpl.SetValue("#ITEMNUMBER#", sItemNumber);
                    zpl.SetValue("#DESC#", sItemDesc);
                    zpl.SetValue("#ITEMID#", sItemIDNumber);
                    zpl.SetValue("#SERIALNO#", sSerialNumber);
                    zpl.SetValue("#SITE#", sSite);
                    zpl.SetValue("#LOCATION#", sLocation);
                    zpl.SetValue("#LOT#", sLotNumber);
                    zpl.SetValue("#DATECODE#", sDateCode);

                    for (int i = 0; i < nCopy; i++)
                    {
                        WtPrinterCommand.PrintWString(zpl.GetString(), zpl.GetString().Length);

                        if (i < (nCopy - 1))
                            Thread.Sleep(3000);
                    }
                    WtPrinterCommand.DisconnectPrinter();
                }
                else
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_PRINTER_CONNECT_FAILED,
                        WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
            }
            catch (Exception x)
            {
                OnDisplayError(x);
            }
        }

        /// <summary>
        /// The pinned state is read from the label's Silver back color. LabelClick runs only when
        /// that differs from the wanted state, so calling PinLabel(lbl, true) on a label that is
        /// already Silver does nothing.
        /// </summary>
        protected void PinLabel(ClickableLabel lbl, bool bPinned)
        {
            bool cPinned = lbl.BackColor == Color.Silver;
            if (cPinned != bPinned)
                LabelClick(lbl, null);
        }

        //  Remove pinning to all fields
        protected void ResetPinning()
        {
            //  Release all controls pinning
            try
            {
                // Unpins every entry marked CtlPinned by toggling its label. Any exception is
                // swallowed, so a bad entry stops the loop without an error.
                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl wtContrl = (WtControl)ControlList[i];
                    if (wtContrl.CtlPinned)
                    {
                        object contrl = wtContrl.LabelControlObj;
                        LabelClick(contrl, null);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Finds the ControlList entry whose label was clicked and toggles pinning with the
        /// ToggleLabel overload that fits its control. Labels named below pass their edit box and
        /// info button, and quantity passes false instead of a button.
        /// </summary>
        protected void LabelClick(object sender, EventArgs e)
        {
            try
            {
                ClickableLabel lblClicked = (ClickableLabel)sender;
                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl wtContrl = (WtControl)ControlList[i];
                    ClickableLabel lblCurrent = (ClickableLabel)wtContrl.LabelControlObj;
                    // Equals on controls compares references, so only the exact label object
                    // matches.
                    if (lblClicked.Equals(lblCurrent))
                    {
                        if (lblClicked.Equals(ItemNumberLabel))
                        {
                            ToggleLabel(lblCurrent, ItemEdit, ItemInfoLabel);
                        }
                        else if (lblClicked.Equals(KitItemNumberLabel))
                        {
                            ToggleLabel(lblCurrent, KitItemEdit, KitItemInfoLabel);
                        }
                        else if (lblClicked.Equals(POLabel))
                        {
                            ToggleLabel(lblCurrent, POEdit, POInfoLabel);
                        }
                        else if (lblClicked.Equals(OrderLabel))
                        {
                            ToggleLabel(lblCurrent, OrderEdit, OrderInfoLabel);
                        }
                        else if (lblClicked.Equals(SiteLabel))
                        {
                            ToggleLabel(lblCurrent, SiteEdit, SiteInfoLabel);
                        }
                        else if (lblClicked.Equals(LocationLabel))
                        {
                            ToggleLabel(lblCurrent, LocationEdit, LocationInfoLabel);
                        }
                        else if (lblClicked.Equals(SupplierLabel))
                        {
                            ToggleLabel(lblCurrent, SupplierEdit, SupplierInfoLabel);
                        }
                        else if (lblClicked.Equals(CustomerLabel))
                        {
                            ToggleLabel(lblCurrent, CustomerEdit, CustomerInfoLabel);
                        }
                        else if (lblClicked.Equals(QuantityLabel))
                        {
                            ToggleLabel(lblCurrent, QuantityEdit, false);
                        }
                        else
                        {
                            // The remaining labels are matched by the runtime type name of their
                            // control. The lot, date code, serial and cost boxes hit the TextBox
                            // case with a null info button, and the unit label hits the ComboBox
                            // case.
                            Type ctrlType = wtContrl.ControlObj.GetType();
                            switch (ctrlType.Name)
                            {
                                case "ComboBox":
                                    ComboBox lblCbo = (ComboBox)wtContrl.ControlObj;
                                    ToggleLabel(lblCurrent, lblCbo);
                                    break;
                                case "NumericUpDown":
                                    NumericUpDown lblNum = (NumericUpDown)wtContrl.ControlObj;
                                    ToggleLabel(lblCurrent, lblNum);
                                    break;
                                case "CheckBox":
                                    CheckBox lblChk = (CheckBox)wtContrl.ControlObj;
                                    ToggleLabel(lblCurrent, lblChk);
                                    break;
                                case "DateTimePicker":
                                    Pelmevia.Mobile.CustomControl.DateTimePicker lblDtp = (Pelmevia.Mobile.CustomControl.DateTimePicker)(object)wtContrl.ControlObj;
                                    ToggleLabel(lblCurrent, lblDtp);
                                    break;
                                case "TextBox":
                                    TextBox lblTxt = (TextBox)wtContrl.ControlObj;
                                    ImageButton contrlInfo = (ImageButton)wtContrl.InfoControlObj;
                                    ToggleLabel(lblCurrent, lblTxt, contrlInfo);
                                    break;
                            }
                        }
                        // Stops after the first matching entry, so a label is toggled at most once
                        // per click.
                        return;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Starts a new transaction and empties every field and lookup, then restores the default
        /// site, unpins everything and lays out the track-by fields for an empty item.
        /// </summary>
        protected void OnReset()
        {
            m_Trans = new WtTran();

            //  Clear the edit boxes
            ItemEdit.Text = "";
            m_Item = new WtItem();
            SiteEdit.Text = "";
            m_Site = new WtSite();
            LocationEdit.Text = "";
            m_Location = new WtLocation();
            POEdit.Text = "";
            SupplierEdit.Text = "";
            CustomerEdit.Text = "";            
            // The picker is reset before DateCodeEdit is cleared. If the value changes,
            // ValueChanged writes a date into DateCodeEdit, and the next line then blanks it.
            DateCodePicker.Value = new DateTime(1900, 1, 1);
            DateCodeEdit.Text = "";
            LotEdit.Text = "";
            SerialNumberEdit.Text = "";
            QuantityEdit.Text = "";
            // With no data source, cmbUom_SelectedIndexChanged returns at once, because it needs a
            // DataTable.
            cmbUom.DataSource = null;
            ConversionLabel.Text = "";

            //  Set default site info if not done already
            SetupDefaultSiteInfo();

            //  Unpin
            ResetPinning();

            // Called with the blank m_Item, so the track-by fields are laid out for no item,
            // positioned from the location box.
            WtPpcUtility.SetTrackByFieldVisAndLoc(LocationEdit.Location, ControlList,
                (int)WtFormType.Add, m_Item);

            // Focus returns to the item box, and index 0 matches its ControlList position.
            ItemEdit.Focus();

            Set_gnCurrentControl(0);
        }

        //=========================================================================
        //  CHECK DETAILS
        //=========================================================================

        protected bool OnItemRefresh(CancelEventArgs e)
        {
            // Looks up the typed item and, if found, loads its cost, unit list and track-by
            // layout. It returns false if the item is missing, ambiguous and not chosen, of a type
            // not allowed, or if the lookup throws. While an info-button search is open it does
            // nothing and returns true.
            bool bSuccess = true;

            if (!bInfoLabelClicked)
            {
                // Blank text skips the lookup, and the check at the end then resets m_Item.
                if (ItemEdit.Text.Trim().Length > 0)
                {
                    try
                    {
                        WtItemRules rules = new WtItemRules();

                        bool bItemMultiple = false;

                        Generated.WtTrackby TBSerialNumber = new Generated.WtTrackby();
                        Generated.WtTrackby TBLot = new Generated.WtTrackby();
                        LocationQtyModel TBLocationQty = new LocationQtyModel();

                        //  Simple validation + load details to current window controls
                        if ((m_Item = rules.SearchForItemSimple(ItemEdit.Text.Trim(), false, false, out bItemMultiple,
                            out TBSerialNumber, out TBLot, out TBLocationQty)) != null)
                        {
                            // The box is rewritten with the item number the lookup returned,
                            // replacing whatever text matched it.
                            ItemEdit.Text = m_Item.ItemNumber;

                            // The cost box is filled only when it is not read-only. "0.####" shows
                            // 12.5 as "12.5" and 3 as "3".
                            if (!this.CostEdit.ReadOnly == true)
                            {
                                CostEdit.Text = m_Item.ItemCost.ToString("0.####");
                            }

                            // Units are loaded before the type check, so baseUom and selectedUom
                            // are set even for an item that is then rejected.
                            PopulateItemUom(m_Item.BaseUomId);

                            //  Check if item type is valid for adding QOH, give messages if not
                            if (PreCheckItemType(WtFormType.Add))
                            {
                                // Only an accepted item gets the track-by layout and the quantity
                                // and serial setup.
                                WtPpcUtility.SetTrackByFieldVisAndLoc(LocationEdit.Location, ControlList,
                                    (int)WtFormType.Add, m_Item);

                                PopulateItemQtyField();
                            }
                            else
                            {
                                bSuccess = false;
                            }
                        }
                        else if (bItemMultiple)
                        {
                            // Several matches open a search preset to all records. Choosing one
                            // repeats the lookup with that value.
                            SearchForm search = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item);
                            search.PresetSearchToAll = true;

                            if (search.ShowDialog() == DialogResult.OK)
                            {
                                ItemEdit.Text = search.SelectedValue;
                                return OnItemRefresh(e);
                            }
                            else
                            {
                                // Cancelling the validating event keeps focus in the item box. The
                                // null check covers the direct calls that pass no event.
                                if (e != null) e.Cancel = true;
                                ItemEdit.SelectAll();
                                bSuccess = false;
                            }
                        }
                        else
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS,
                                WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                            if (e != null) e.Cancel = true;
                            ItemEdit.SelectAll();
                            bSuccess = false;
                        }
                    }
                    catch (Exception x)
                    {
                        // A lookup exception is shown as a database error and leaves m_Item as
                        // whatever the lookup assignment last set.
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + x.Message,
                            WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        bSuccess = false;
                    }
                }
            }

            // An empty item box always leaves m_Item as a blank item with id 0.
            if (ItemEdit.Text.Length == 0)
            {
                m_Item = new WtItem();
            }

            return bSuccess;
        }


        protected void PopulateItemQtyField()
        {
            try
            {
                if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber) ||
                    WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.LicensePlateNumber))
                {
                    // Serial or license plate tracking, with serials typed by the user.
                    if (!m_Item.AutoSerialNumber && !WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                    {
                        //  Set qty to 1
                        QuantityEdit.Text = "1";

                        // The serial label loses its handler, so the serial field cannot be pinned
                        // while each unit needs its own scan.
                        SerialNumberLabel.Click -= new System.EventHandler(this.LabelClick);
                        SerialNumberEdit.Text = "";

                        //  Disable set focus on qty and uom
                        PinLabel(QuantityLabel, true);
                        // Handlers are removed after pinning, because PinLabel goes through
                        // LabelClick directly, not through the event.
                        QuantityLabel.Click -= new System.EventHandler(this.LabelClick);

                        PinLabel(UomLabel, true);
                        UomLabel.Click -= new System.EventHandler(this.LabelClick);
                    }
                    else
                    {
                        // The placeholder text is what the serial box holds while the numbers are
                        // generated at commit.
                        SerialNumberEdit.Text = "**Auto Gen.";
                        PinLabel(SerialNumberLabel, true);
                        SerialNumberLabel.Click -= new System.EventHandler(this.LabelClick);
                    }
                }
                else
                {
                    // Remove-then-add leaves exactly one handler on each label whatever the
                    // earlier state was.
                    SerialNumberLabel.Click -= new System.EventHandler(this.LabelClick);
                    SerialNumberLabel.Click += new System.EventHandler(this.LabelClick);
                    SerialNumberEdit.Text = "";

                    QuantityLabel.Click -= new System.EventHandler(this.LabelClick);
                    QuantityLabel.Click += new System.EventHandler(this.LabelClick);

                    UomLabel.Click -= new System.EventHandler(this.LabelClick);
                    UomLabel.Click += new System.EventHandler(this.LabelClick);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Builds the unit table: row 0 is the base unit with factor 1, then one row per related
        /// unit from GetUomUp and from GetUomDown, where a related unit already present is skipped.
        /// For base EA with models to BOX (12) and CASE (144), the rows are EA 1, BOX 12, CASE 144,
        /// so model i fills row i + 1.
        /// </summary>
        protected void PopulateItemUom(int baseUomId)
        {
            var uomModels = WtUomRules.GetUomUp(baseUomId);

            foreach (var asUom in WtUomRules.GetUomDown(baseUomId))
            {
                // Skips a GetUomDown unit whose associated id was already added from the GetUomUp
                // list.
                if (!uomModels.Any(x => x.AssociatedId == asUom.AssociatedId))
                    uomModels.Add(asUom);
            }

            //  Setup datasource for combo
            bool bBaseUom = true;
            DataTable dt = new DataTable();
            dt.Columns.Add("uom_id");
            dt.Columns.Add("uom_name");
            dt.Columns.Add("uom_conversion_factor");
            dt.Columns.Add("uom_discrete");

            bool bFoundPreviousUOM = false;

            // A disabled combo keeps the previous unit if it appears in the new list, either as
            // the base or as an associated unit.
            if (cmbUom.Enabled == false)
            {
                if (this.selectedUom != null)
                {
                    if (uomModels.Any(x => x.UomId == selectedUom.UomId || x.AssociatedId == selectedUom.UomId))
                    {
                        bFoundPreviousUOM = true;
                    }
                }
            }
            else
            {
                // An enabled combo has its unit label unpinned with the handler removed.
                // PopulateItemQtyField adds the handler back for items without serial or license
                // plate tracking.
                UomLabel.Click -= new EventHandler(this.LabelClick);
                PinLabel(UomLabel, false);
            }

            int selectedIndex = 0;

            //  Add base and "up" uoms
            for (int i = 0; i < uomModels.Count; i++)
            {
                if (bBaseUom)
                {
                    // The previous unit was this list's base unit, so row 0 stays selected.
                    if (bFoundPreviousUOM && uomModels[i].UomId == this.selectedUom.UomId)
                    {
                        selectedIndex = i;
                    }

                    dt.Rows.Add(uomModels[i].UomId, uomModels[i].UomName, 1, uomModels[i].Discrete);
                    // The base unit is always taken from the first model, whether or not a
                    // previous unit is kept.
                    baseUom = new UomModel
                    {
                        UomId = uomModels[i].UomId,
                        UomName = uomModels[i].UomName,
                        UomAbbreviation = uomModels[i].UomAbbreviation,
                        Discrete = uomModels[i].Discrete
                    };

                    // Without a kept unit, the selection falls back to the base unit with
                    // conversion 1.
                    if (!bFoundPreviousUOM)
                    {
                        this.selectedUom = new UomModel
                        {
                            UomId = uomModels[i].UomId,
                            UomName = uomModels[i].UomName,
                            UomAbbreviation = uomModels[i].UomAbbreviation,
                            Discrete = uomModels[i].Discrete,
                            UomConversion = 1
                        }; 
                    }

                    // Until another unit is picked, the conversion label shows just the base
                    // abbreviation.
                    ConversionLabel.Text = uomModels[i].UomAbbreviation;
                    bBaseUom = false;
                }

                // The previous unit matches this model's associated unit, which sits one row below
                // because of the base row.
                if (bFoundPreviousUOM && uomModels[i].AssociatedId == this.selectedUom.UomId)
                {
                    selectedIndex = i + 1;
                }

                // The row for the associated unit carries the conversion factor that selection
                // later reads.
                dt.Rows.Add(uomModels[i].AssociatedId, uomModels[i].AssociatedName, uomModels[i].UomConversion, uomModels[i].AssociatedDiscrete);
            }

            //  Set datasource
            cmbUom.ValueMember = "uom_id";
            cmbUom.DisplayMember = "uom_name";
            cmbUom.DataSource = dt;
            // When this changes the index, SelectedIndexChanged rebuilds selectedUom from the
            // chosen row, including its conversion factor.
            cmbUom.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// A blank quantity is allowed here and left for the rules at OK. Non-numeric text cancels
        /// and selects the text.
        /// </summary>
        protected virtual void QuantityEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string sQty = QuantityEdit.Text.Trim();
            if (String.IsNullOrEmpty(sQty))
                return;

            if (!IsDecimal(sQty))
            {
                OnDisplayError(new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID));
                e.Cancel = true;
                QuantityEdit.SelectAll();
                return;
            }

            //  Kill fractions on discrete selection
            if (selectedUom != null && selectedUom.Discrete == true)
            {
                // A discrete unit drops fractions with Math.Round on the decimal, which rounds
                // halves to even: 2.5 becomes "2" and 3.5 becomes "4".
                QuantityEdit.Text = Math.Round(Convert.ToDecimal(sQty)).ToString("0");
            }
        }

        /// <summary>
        /// Accepts blank, or any non-negative decimal. Other text, negatives and conversion
        /// exceptions all cancel the event and show the same error message.
        /// </summary>
        protected virtual void CostEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string sQty = CostEdit.Text.Trim();
            if (String.IsNullOrEmpty(sQty))
                return;

            try
            {
                if (!IsDecimal(sQty))
                {
                    OnDisplayError(new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID));
                    e.Cancel = true;
                    CostEdit.SelectAll();
                    return;
                }

                // The text has passed IsDecimal, so this conversion only guards the sign check. A
                // value of 0 is allowed.
                Decimal dVal = Convert.ToDecimal(sQty);
                if (dVal < 0)
                {
                    OnDisplayError(new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID));
                    e.Cancel = true;
                    CostEdit.SelectAll();
                    return;
                }

            }
            catch (Exception)
            {
                OnDisplayError(new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID));
                e.Cancel = true;
                CostEdit.SelectAll();
                return;
            }
        }

        /// <summary>
        /// Resolves the location code within m_Site and stores its id in m_Trans. An unknown code,
        /// or a result with id 0, cancels and throws, and the catch at the end turns that into a
        /// displayed error, so no exception leaves this handler.
        /// </summary>
        protected void LocationEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (LocationEdit.Text.Length > 0)
                {
                    if (!bInfoLabelClicked)
                    {
                        // It's desired to validate null location
                        WtTrackby locTrackByQty = null;
                        // The ref argument receives track-by quantity data for the location, which
                        // this form does not read.
                        if ((m_Location = WtLocationRules.LocationExists(m_Site.SiteId, LocationEdit.Text.Trim(), ref locTrackByQty)) != null)
                        {
                            if (m_Location.LocationId != 0)
                            {
                                m_Trans.LocationId = m_Location.LocationId;
                                // The box is rewritten with the stored location code before focus
                                // moves on.
                                LocationEdit.Text = m_Location.LocationCode;

                                // On success, focus moves to the field after the location box.
                                SetFocusAfter(LocationEdit);
                            }
                            else
                            {
                                if (e != null) e.Cancel = true;
                                LocationEdit.SelectAll();
                                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                            }
                        }
                        else
                        {
                            if (e != null) e.Cancel = true;
                            LocationEdit.SelectAll();
                            throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                        }
                    }
                }

                // Clearing the box also clears m_Location, so OK then reports the location as not
                // valid.
                if (LocationEdit.Text.Length == 0)
                {
                    m_Location = new WtLocation();
                }
            }
            catch (Exception x)
            {
                OnDisplayError(x);
            }
        }

        /// <summary>
        /// Resolves the site name, then looks up the item's primary location in that site. If one
        /// exists, it fills LocationEdit and validates it with the same event, so a bad location
        /// also keeps focus on the site. Errors are shown through the catch at the end.
        /// </summary>
        protected void SiteEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (SiteEdit.Text.Length > 0)
                {
                    if (!bInfoLabelClicked)
                    {
                        m_Site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), true);
                        if (m_Site != null)
                        {
                            if (m_Site.SiteId != 0)
                            {
                                //  Populate primary location if item fields are visible
                                string lctn = string.Empty;

                                //  Trying to find the primary location --- site already set at this point
                                int inSiteID = m_Site.SiteId;
                                // The site id goes by reference. If it comes back 0, the item has
                                // no usable primary site and the site entry is cancelled.
                                WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref inSiteID, ref lctn);

                                if (inSiteID == 0)
                                {
                                    if (e != null) e.Cancel = true;
                                    SiteEdit.SelectAll();
                                }
                                else
                                {
                                    if (lctn != "")
                                    {
                                        LocationEdit.Text = lctn;
                                        // Passing the same event means a location failure also
                                        // cancels leaving the site box.
                                        LocationEdit_Validating(LocationEdit, e);
                                    }
                                    else
                                    {
                                        // A site with no primary location for this item sends the
                                        // user to type the location.
                                        LocationEdit.Focus();
                                    }
                                }
                            }
                            else
                            {
                                if (e != null) e.Cancel = true;
                                SiteEdit.SelectAll();
                                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                            }
                        }
                        else
                        {
                            if (e != null) e.Cancel = true;
                            SiteEdit.SelectAll();
                            throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                        }
                    }
                }

                // An empty box resets m_Site to a blank site with id 0.
                if (SiteEdit.Text.Length == 0)
                {
                    m_Site = new WtSite();
                }
            }
            catch (Exception x)
            {
                OnDisplayError(x);
            }
        }

        /// <summary>
        /// Guard against nested validation, because OnItemRefresh can open dialogs and rewrite
        /// ItemEdit.Text, which can raise Validating again.
        /// </summary>
        bool bItemValidating = false;
        /// <summary>
        /// Runs scan rules on the raw text, then the item lookup, and sets up the primary location
        /// only when the lookup succeeded.
        /// </summary>
        protected void ItemEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (bItemValidating)
                return;

            if (ItemEdit.Text.Trim().Length == 0)
                return;

            bItemValidating = true;
            try
            {
                // Scan rules see the text before OnItemRefresh replaces it with the stored item
                // number.
                if (scan != null)
                {
                    String strBuffer = ItemEdit.Text;
                    scan.ProcessRules(strBuffer, ControlList, InputFields.ItemNumber);
                }

                if (OnItemRefresh(e))
                {
                    SetupPrimaryLocation();
                }
            }
            catch (Exception x)
            {
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + x.Message,
                    WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
            // The catch swallows errors, so the guard is always released here.
            bItemValidating = false;
        }

        /// <summary>
        /// Accepts yyyy-MM-dd and rewrites it in the client format, or accepts text already in the
        /// client format. Anything else shows a message and clears m_validDateCode without
        /// cancelling the event, so OK blocks the add later.
        /// </summary>
        protected void DateCodeEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (DateCodeEdit.Text.Length > 0)
            {
                string dateCode = DateCodeEdit.Text;
                CultureInfo provider = CultureInfo.InvariantCulture;

                try
                {
                    // ParseExact with the invariant culture accepts only the exact pattern, such
                    // as four-digit year, two-digit month and two-digit day.
                    DateTime parsedDate = DateTime.ParseExact(dateCode, "yyyy-MM-dd", provider);
                    DateCodeEdit.Text = parsedDate.ToString(WtPpcUtility.ClientDateCodeFormat);
                    m_validDateCode = true;
                }
                catch (Exception)
                {
                    m_validDateCode = false;
                }

                if (!m_validDateCode)
                {
                    try
                    {
                        // The second attempt parses the original text in the client format, and
                        // the box text stays as typed.
                        DateTime.ParseExact(dateCode, WtPpcUtility.ClientDateCodeFormat, provider);
                        m_validDateCode = true;
                    }
                    catch (Exception)
                    {
                        m_validDateCode = false;
                    }
                }

                if (!m_validDateCode)
                {
                    MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE,
                        WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
            }
        }

        protected void LotEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        protected void SerialNumberEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }


        #endregion

        #region event
        //  Call function related to the item search button

        protected void cmbUom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds selectedUom from the table row whose uom_id matches the combo's value, and
            // updates the conversion text. Nothing changes unless exactly one row matches.
            DataTable uomTable = cmbUom.DataSource as DataTable;
            if (uomTable == null)
                return;

            // The filter compares uom_id, stored as text, with the selected value.
            DataRow[] uomSet = uomTable.Select("uom_id like '" + cmbUom.SelectedValue + "'");

            if (uomSet.Count() == 1)
            {
                DataRow uomRow = uomSet[0];
                // Only the id, factor and discrete flag are copied, so name and abbreviation are
                // not set on this selectedUom.
                this.selectedUom = new UomModel
                {
                    UomId = Convert.ToInt32(uomRow["uom_id"]),
                    UomConversion = Convert.ToDecimal(uomRow["uom_conversion_factor"]),
                    Discrete = Convert.ToBoolean(uomRow["uom_discrete"])
                };

                // A factor of 12 on a base of EA shows " x 12 EA", with the factor formatted as
                // "0.####". A factor of 1 shows only "EA".
                if (Convert.ToDecimal(uomRow["uom_conversion_factor"]) != 1)
                {
                    ConversionLabel.Text = " x " + 
                        Convert.ToDecimal(uomRow["uom_conversion_factor"]).ToString("0.####") + 
                        " " + baseUom.UomAbbreviation;
                }
                else
                {
                    ConversionLabel.Text = baseUom.UomAbbreviation;
                }
            }
        }

        /// <summary>
        /// bInfoLabelClicked stops the item Validating work while the search dialog has focus.
        /// After a choice, the flag is cleared and validation is run directly with null arguments.
        /// </summary>
        protected void ItemInfoLabel_Click(object sender, System.EventArgs e)
        {
            bInfoLabelClicked = true;

            SearchForm searchForm = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item, WtFormType.Add);

            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                ItemEdit.Text = searchForm.SelectedValue;
                ItemEdit.Focus();

                bInfoLabelClicked = false;
                // Null arguments go through OnItemRefresh, which checks the event for null before
                // cancelling.
                ItemEdit_Validating(null, null);
                return;
            }

            ItemEdit.Focus();
            ItemEdit.SelectAll();

            bInfoLabelClicked = false;
        }

        /// <summary>
        /// The same pattern for the site. A chosen site is validated right away, which can also
        /// fill and validate the location.
        /// </summary>
        protected void SiteInfoLabel_Click(object sender, System.EventArgs e)
        {
            bInfoLabelClicked = true;

            SearchForm searchForm = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.Site);

            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                SiteEdit.Text = searchForm.SelectedValue;

                bInfoLabelClicked = false;
                SiteEdit_Validating(null, null);
            }

            SiteEdit.Focus();

            bInfoLabelClicked = false;
        }

        /// <summary>
        /// Opens a location search filtered by site and, when an item is loaded, by its visible
        /// lot, date code and serial values. A chosen location is validated right away.
        /// </summary>
        protected void LocationInfoLabel_Click(object sender, System.EventArgs e)
        {
            bInfoLabelClicked = true;

            // Construct the search filter for the current item and its track-bys
            InventorySearch model = new InventorySearch();
            model.Trackby = new Dictionary<string, string>();

            if (m_Item != null)
            {
                model.ItemId = (int?)m_Item.ItemId;

                if (this.LotEdit.Text.Trim().Length > 0 && LotEdit.Visible)
                {
                    // Track-by filter keys are the numeric TrackByTypeFlags values written as
                    // strings.
                    model.Trackby.Add(((int)IO.Swagger.Model.TrackByTypeFlags.Lot).ToString(), this.LotEdit.Text.Trim());
                }
                if (this.DateCodeEdit.Text.Trim().Length > 0 && DateCodeEdit.Visible)
                {
                    string sDateCode = "";
                    try
                    {
                        // The date code is sent as yyyy-MM-dd when it parses, and as typed
                        // otherwise.
                        DateTime temp = DateTime.Parse(this.DateCodeEdit.Text.Trim());
                        sDateCode = temp.ToString("yyyy-MM-dd");
                    }
                    catch (Exception)
                    {
                        sDateCode = this.DateCodeEdit.Text.Trim();
                    }
                    model.Trackby.Add(((int)IO.Swagger.Model.TrackByTypeFlags.DateCode).ToString(), sDateCode);
                }
                if (this.SerialNumberEdit.Text.Trim().Length > 0 && SerialNumberEdit.Visible)
                {
                    model.Trackby.Add(((int)IO.Swagger.Model.TrackByTypeFlags.SerialNumber).ToString(), this.SerialNumberEdit.Text.Trim());
                }

            }

            // With a loaded item, the search covers locations holding that item's inventory.
            // Otherwise it lists plain locations of the site.
            SearchForm searchForm = new SearchForm(m_Site.SiteId, LocationEdit.Text.Trim(),
                (m_Item != null && m_Item.ItemId > 0) ? WtObjectType.LocationInventory : WtObjectType.Location,
                model, true);

            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                // With no site entered, the site comes from the selected result's tag, which is
                // read as a WtSite.
                if (SiteEdit.Text.Length == 0)
                {
                    m_Site = (WtSite)searchForm.SelectedTag;
                    SiteEdit.Text = ((WtSite)searchForm.SelectedTag).SiteName;
                }
                LocationEdit.Text = searchForm.SelectedValue;

                bInfoLabelClicked = false;
                // The flag is cleared first so LocationEdit_Validating performs the lookup.
                LocationEdit_Validating(null, null);
            }

            LocationEdit.Focus();

            bInfoLabelClicked = false;
        }

        /// <summary>
        /// Supplier and customer picks only set the text. Both are checked at OK by ProcessSupplier
        /// and ProcessCustomer.
        /// </summary>
        protected void SupplierInfoLabel_Click(object sender, System.EventArgs e)
        {
            bInfoLabelClicked = true;

            SearchForm searchForm = new SearchForm(SupplierEdit.Text.Trim(), WtObjectType.Supplier);

            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                SupplierEdit.Text = searchForm.SelectedValue;
            }

            SupplierEdit.Focus();

            bInfoLabelClicked = false;
        }

        protected void CustomerInfoLabel_Click(object sender, System.EventArgs e)
        {
            bInfoLabelClicked = true;

            SearchForm searchForm = new SearchForm(CustomerEdit.Text.Trim(), WtObjectType.Customer);

            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                CustomerEdit.Text = searchForm.SelectedValue;
            }

            CustomerEdit.Focus();

            bInfoLabelClicked = false;
        }

        /// <summary>
        /// Each GotFocus handler records the field's ControlList position. The numbers follow the
        /// order set in InitializeControlArray.
        /// </summary>
        protected void ItemEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(0);
        }

        protected void SiteEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(1);
        }

        protected void LocationEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(2);
        }

        protected void POEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(3);
        }

        protected void SupplierEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(4);
        }

        protected void CustomerEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(5);
        }

        protected void SerialNumberEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(6);
        }

        protected void LotEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(7);
        }

        protected void DateCodeEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(8);
        }

        protected void QuantityEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(9);
        }

        private void CostEdit_GotFocus(object sender, EventArgs e)
        {
            // Cost is 12 because positions 10 and 11 are the conversion label and the unit combo.
            Set_gnCurrentControl(12);
        }

        /// <summary>
        /// After an item is accepted, fills the site and primary location, using the default site
        /// when none is set, and moves focus past them. It can be skipped once by clearing
        /// m_bSetUpPrimaryLocation, and it does nothing for an item with id 0.
        /// </summary>
        protected void SetupPrimaryLocation()
        {
            if (!m_bSetUpPrimaryLocation)
            {
                m_bSetUpPrimaryLocation = true;
                return;
            }

            int inSiteID = 0;
            string loc = "";

            try
            {
                WtItemRules rules = new WtItemRules();

                if (m_Item == null || m_Item.ItemId == 0)
                    return;

                // The default site is used only when no valid site has been chosen.
                inSiteID = (m_Site == null || m_Site.SiteId == 0) ?
                    WtPpcUtility.DefaultSite : m_Site.SiteId;

                // The site id goes by reference and may come back changed, and loc receives the
                // primary location code.
                WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref inSiteID, ref loc);

                // A valid site id from the lookup is loaded into m_Site only when none was chosen
                // before.
                if (m_Site == null || m_Site.SiteId == 0)
                {
                    if (inSiteID > 0)
                        m_Site = WtSiteRules.GetSite(inSiteID);
                }

                if (m_Site != null && m_Site.SiteId > 0)
                {
                    // The site and location boxes are filled and focus steps past item, site and
                    // location in turn. A read-only site box just moves focus to the next
                    // available control.
                    if (SiteEdit.ReadOnly == false)
                    {
                        SiteEdit.Text = m_Site.SiteName;
                        SetFocusAfter(ItemEdit);

                        LocationEdit.Text = loc;
                        SetFocusAfter(SiteEdit);
                        SetFocusAfter(LocationEdit);
                    }
                    else
                    {
                        SetFocusOnNextAvailControl(true);
                    }
                }
                else
                {
                    if (SiteEdit.ReadOnly == false)
                    {
                        //  In this case, the item doesn't have primary location in
                        //  the defined site, primary location or site will be blank
                        SiteEdit.SelectAll();
                        SetFocusAfter(ItemEdit);
                    }
                    else
                    {
                        SetFocusOnNextAvailControl(true);
                    }
                }

                // If both site and location are hidden, focus moves on regardless of the branches
                // above.
                if (SiteEdit.Visible == false && LocationEdit.Visible == false)
                    SetFocusOnNextAvailControl(false);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Loads the default site into m_Site and SiteEdit, or blanks the box if that site is
        /// missing. Errors are ignored.
        /// </summary>
        protected void SetupDefaultSiteInfo()
        {
            try
            {
                m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
                if (m_Site != null && m_Site.SiteId > 0)
                    SiteEdit.Text = m_Site.SiteName;
                else
                    SiteEdit.Text = "";
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Decides whether the item's type may be used on the given form. Services are allowed on
        /// Ship and Remove, kits and kit components on Receive and Ship, and any other type only
        /// when Inventoried. So on Add only inventoried non-service, non-kit items pass. A refusal
        /// shows the type name and refocuses the item box.
        /// </summary>
        protected bool PreCheckItemType(WtFormType form)
        {
            bool bSuccess = false;

            try
            {
                if (m_Item != null)
                {
                    if (m_Item.ItemTypeId == (int)WtItemType.Service)
                    {
                        //  Validate Service Items
                        if (form == WtFormType.Ship || form == WtFormType.Remove)
                        {
                            bSuccess = true;
                        }
                        else
                        {
                            bSuccess = false;
                        }
                    }
                    else if (m_Item.ItemTypeId == (int)WtItemType.Kit || m_Item.ItemTypeId == (int)WtItemType.KitComponent)
                    {
                        //  Validate Kit and Component Items
                        if (form == WtFormType.Receive || form == WtFormType.Ship) 
                            bSuccess = true;
                        else
                            bSuccess = false;
                    }
                    else
                    {
                        //  Validate if other item types are allowed for form
                        bSuccess = m_Item.Inventoried;
                    }

                    if (!bSuccess)
                    {
                        string sMsg = String.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW,
                            WtPpcUtility.GetItemTypeName(m_Item.ItemTypeId));
                        WtMobileUtility.ShowMessageBox(sMsg, Text);

                        if (ItemEdit != null)
                        {
                            ItemEdit.Focus();
                            ItemEdit.SelectAll();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any error during the check counts as not allowed.
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Starts the picker at the date in DateCodeEdit, or at today when the text does not parse.
        /// A changed value raises ValueChanged, which writes the date back to the box.
        /// </summary>
        protected void DateCodePicker_GotFocus(object sender, EventArgs e)
        {
            try
            {
                DateTime dtTime = DateTime.Parse(DateCodeEdit.Text);
                DateCodePicker.Value = dtTime;
            }
            catch (Exception)
            {
                DateCodePicker.Value = DateTime.Today;
            }
        }

        protected void DateCodePicker_ValueChanged(object sender, EventArgs e)
        {
            // The picker's date is written in the client format and counted as valid, so picking a
            // date satisfies the date code check at OK.
            DateCodeEdit.Text = DateCodePicker.Value.Date.ToString(WtPpcUtility.ClientDateCodeFormat);
            m_validDateCode = true;
        }

        #endregion

        #endregion
    }
}
