/*
 * Drives a handheld screen for removing stock. Validating handlers turn typed or scanned text into
 * m_Item, m_Site, m_Location, m_Tran and the track-by map, and OK turns those into a pending
 * remove that WtRemoveRules commits inside a SQL CE transaction. ControlList is filled in a fixed
 * order that RemoveFormControls and OnRenderFields index by, so it must be built before the first
 * reset renders the rows. Submitting a kit item opens a kit session whose transaction stays in
 * sqlTrans across several OK clicks until the kit commits. The m_processing, m_bRendering and
 * bItemValidating flags stop handlers from re-entering while dialogs or focus moves run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data;
// custom
using Pelmevia.Utility;
using Pelmevia.Generated;
using Pelmevia.Mobile.Utility;  
using Pelmevia.Mobile.PPC.Utility; 
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Resources;
using IO.Swagger.Model;

namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// Inherits from ScannableBaseForm. ControlList, Set_gnCurrentControl, SetFocusAfter,
    /// SetFocusOnNextAvailControl, ToggleLabel, OnDisplayError and OnSubmit are used here as
    /// members of the form.
    /// </summary>
    public class RemoveForm : ScannableBaseForm
    {
        /// <summary>
        /// Item type ids compared with m_Item.ItemTypeId. Outside kit mode OnItemRefresh refuses
        /// the asset and RMA values, and the consumable value skips the next automatic primary
        /// location fill. In the kit component path, the asset value also skips track-by
        /// processing.
        /// </summary>
        private const int ItemTypeAsset = 2147483636;
        private const int ItemTypeConsumable = 2147483637;
        private const int ItemTypeRma = 2147483639;

        /// <summary>
        /// The item, site and location chosen by the validating handlers. Resets replace them with
        /// new empty objects, so an ItemId, SiteId or LocationId of 0 is how the rest of the form
        /// tests for "nothing chosen".
        /// </summary>
        protected WtItem m_Item = new WtItem();
        protected WtSite m_Site = new WtSite();
        protected WtLocation m_Location = new WtLocation();
        protected WtSite m_ToSite = new WtSite();

        /// <summary>
        /// Set while ItemEdit_Validating refreshes the item and while SiteEdit_Validating runs. A
        /// SiteEdit_Validating raised during either of these returns at once.
        /// </summary>
        bool m_bRendering = false;
        /// <summary>
        /// Raised while a search dialog is open or while LocationEdit is filled from code.
        /// OnItemRefresh, SiteEdit_Validating and LocationEdit_Validating skip their lookups while
        /// it is true, so text written by a dialog is looked up only after the flag is cleared.
        /// </summary>
        bool m_processing = false;
        protected WtFormType m_InventoryFormType;

        /// <summary>
        /// Track-by values keyed by the int value of WtTrackbyTypeId. The info-button searches add
        /// to it, the validating handlers drop a key when its box is emptied, and OnItemRefresh
        /// starts a new map for each item. The kit component path hands it by ref to
        /// ProcessTrackBys and then to AddPendingRemove.
        /// </summary>
        protected Dictionary<int, string> m_TrackbyValueList = new Dictionary<int, string>();
        /// <summary>
        /// One-shot skip flag for SetupPrimaryLocation. When it is false, the next call only sets
        /// it back to true and returns, leaving site and location as they are.
        /// </summary>
        protected bool m_bSetUpPrimaryLocation = true;
        protected bool m_bCanNew = false;
        protected bool m_bRefreshed = false;
        /// <summary>
        /// Result of the last date code check. DateCodeEdit_Validating and the picker set it, and
        /// ClickOKButton requires it for items tracked by date code.
        /// </summary>
        bool m_validDateCode = false;

        /// <summary>
        /// baseUom is the first unit PopulateItemUom finds for the item, and selectedUom follows
        /// the unit combo. When their ids differ, the entered quantity is multiplied by
        /// selectedUom.UomConversion to get base units.
        /// </summary>
        UomModel baseUom = new UomModel();
        UomModel selectedUom = new UomModel();

        /// <summary>
        /// Transaction record filled piece by piece. ItemId is set in OnItemRefresh, LocationId in
        /// LocationEdit_Validating or from a matched serial's stock location, and Quantity by
        /// ProcessQuantity and the unit conversion.
        /// </summary>
        private WtTran m_Tran;
        /// <summary>
        /// Open SQL CE transaction. A normal remove opens and clears one within a single OK click.
        /// A kit session opens one when the kit is first submitted and keeps it here across clicks
        /// until the kit commits or CloseButton_Click rolls it back.
        /// </summary>
        private SqlCeTransaction sqlTrans;
        /// <summary>
        /// When set, the item, lot and serial validating handlers pass the raw text and ControlList
        /// to scan.ProcessRules before the item is looked up again.
        /// </summary>
        public PelmeviaReader scan;
        private WtItem m_Kit;
        /// <summary>
        /// Collects pending removes until CommitRemove writes them. In a kit session it is created
        /// with the kit's own entry and then receives each component.
        /// </summary>
        private WtRemoveRules remRule;
        /// <summary>
        /// True while KitItemEdit resolves to an item that WtItemRules.ItemKit accepts. Only
        /// KitItemEdit_Validating sets it, and OnResetAll clears it. It switches OnReset,
        /// CloseButton_Click, ItemInfoLabel_Click, the item type check and OnItemRefresh to their
        /// kit behaviour.
        /// </summary>
        private bool IsKitMode;

        private ImageButton ButtonKitInfo;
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
        protected TextBox TranCodeEdit;
        protected ClickableLabel TranCodeLabel;
        protected TextBox ReasonEdit;
        protected ClickableLabel ReasonLabel;
        protected ImageButton ReasonInfoLabel;
        protected ComboBox ComputationInfoLabel;
        protected ClickableLabel RequestNumberLabel;
        protected TextBox RequestNumberEdit;
        protected ClickableLabel DueDateOptionLabel;
        protected ClickableLabel DateOptionLabel;
        protected ComboBox DueDateTypeCombo;
        protected Pelmevia.Mobile.CustomControl.DateTimePicker DueDatePicker;
        protected ClickableLabel ItemDescLabel;
        protected TextBox ItemDesc;
        protected ClickableLabel ItemAltNumberLabel;
        protected TextBox ItemAltNumber;
        protected ClickableLabel ItemCostLabel;
        protected TextBox ItemCost;
        protected Label ItemFillOutLabel;
        protected CheckBox RefNumber;
        protected ClickableLabel ItemRefNumberLabel;
        protected Label ItemTrackByLabel;
        protected CheckBox ItemSN;
        protected ClickableLabel ItemSNLabel;
        protected CheckBox ItemLot;
        protected ClickableLabel ItemLotLabel;
        protected CheckBox ItemDateCode;
        protected ClickableLabel ItemDateCodeLabel;
        protected CheckBox ItemPallet;
        protected ClickableLabel ItemPalletLabel;
        protected ClickableLabel NumOfReceiptLabel;
        protected ImageButton SerialNumberInfoLabel;
        protected ImageButton LotInfoLabel;
        protected ImageButton DateCodeInfoLabel;
        private System.Windows.Forms.DateTimePicker DateCodePicker;
        protected ClickableLabel UomLabel;
        private ComboBox cmbUom;
        private Label ConversionLabel;
        protected TextBox NumOfReceipt;

        public WtTran CurrentTran { get { return m_Tran; } set { m_Tran = value; } }
        public WtItem KitItem { get { return m_Kit; } set { m_Kit = value; } }

        // *******************************************
        // UPDATED FOR CONTROL ARRAY
        // *******************************************
        public enum RemoveFormControls
        {
            /// <summary>
            /// Each value is used as an index into ControlList, so the build order in
            /// InitializeControlArray decides which row a value reaches, not its name. Index 5
            /// holds the serial number row, 6 the lot row and 7 the date code row. The conversion
            /// label and unit combo at 9 and 10 are reached as Qty + 1 and Qty + 2.
            /// </summary>
            None = -1,
            KitItem = 0,
            Item,
            Site,
            Location,
            Customer,
            Lot,
            DateCode,
            Serial,
            Qty
        };

        public RemoveForm()
        {
            Constructor();
        }

        /// <summary>
        /// The order matters. The designer controls must exist before labels are localised, and
        /// ControlList must be filled before OnReset, because OnRenderFields indexes it by
        /// position.
        /// </summary>
        private void Constructor()
        {
            InitializeComponent();
            LoadLanguageStrings();
            InitializeControlArray();

            OnReset();
        }

        /// <summary>
        /// Rebuilds ControlList in a fixed order, with one WtControl per row pairing the input
        /// control with its label and info button. Clearing first keeps a second call from doubling
        /// the entries and shifting every index.
        /// </summary>
        private void InitializeControlArray()
        {
            WtControl wc;

            ControlList.Clear();

            // 0 - Kit item 
            wc = new WtControl();
            // The kit row's label gets no Click handler, so the kit row is pinned only through
            // PinControl, which calls LabelClick directly.
            wc.ControlObj = KitItemEdit as Control;
            wc.ControlObj.Name = "KitItemEdit";
            wc.LabelControlObj = KitItemNumberLabel as Control;
            wc.InfoControlObj = KitItemInfoLabel as Control;
            KitItemNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke; // default theme
            wc.CtlEnabled = true;
            wc.CtlPinned = false;
            wc.CtlName = "KitItemEdit";
            ControlList.Add(wc);

            // 1 - item 
            wc = new WtControl();
            wc.ControlObj = ItemEdit as Control;
            wc.ControlObj.Name = "ItemEdit"; // to preserve binding for map fields
            wc.LabelControlObj = ItemNumberLabel as Control;
            wc.InfoControlObj = ItemInfoLabel as Control;
            ItemNumberLabel.Click += new EventHandler(LabelClick);
            ItemNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke; // default theme
            wc.CtlEnabled = true;
            wc.CtlPinned = false;
            wc.CtlName = "ItemEdit";
            ControlList.Add(wc);

            // 2 - site
            wc = new WtControl();
            wc.ControlObj = SiteEdit as Control;
            wc.ControlObj.Name = "SiteEdit";
            wc.LabelControlObj = SiteLabel as Control;
            wc.InfoControlObj = SiteInfoLabel as Control;
            SiteLabel.Click += new EventHandler(LabelClick);
            SiteLabel.BackColor = System.Drawing.Color.WhiteSmoke; // default theme
            wc.CtlEnabled = true;
            wc.CtlPinned = false;
            wc.CtlName = "SiteEdit";
            ControlList.Add(wc);

            // 3 - location
            wc = new WtControl();
            wc.ControlObj = LocationEdit as Control;
            wc.ControlObj.Name = "LocationEdit";
            wc.LabelControlObj = LocationLabel as Control;
            wc.InfoControlObj = LocationInfoLabel as Control;
            LocationLabel.Click += new EventHandler(LabelClick);
            LocationLabel.BackColor = System.Drawing.Color.WhiteSmoke; // default theme
            wc.CtlEnabled = true;
            wc.CtlPinned = false;
            wc.CtlName = "LocationEdit";
            ControlList.Add(wc);

            // 4 - Customer
            wc = new WtControl();
            wc.ControlObj = CustomerEdit as Control;
            wc.ControlObj.Name = "CustomerEdit";
            wc.LabelControlObj = CustomerLabel as Control;
            wc.InfoControlObj = CustomerInfoLabel as Control;
            CustomerLabel.Click += new EventHandler(LabelClick);
            CustomerLabel.BackColor = System.Drawing.Color.WhiteSmoke; // default theme
            wc.CtlEnabled = true;
            wc.CtlPinned = false;
            wc.CtlName = "CustomerEdit";
            ControlList.Add(wc);

            // Form metadata can hide the customer row. The entry still stays in ControlList, so
            // the indices of later rows do not shift.
            if (!IsMetaDataVisible(WtFormType.Remove, "customer"))
            {
                this.CustomerEdit.Visible = false;
                this.CustomerLabel.Visible = false;
                this.CustomerInfoLabel.Visible = false;
            }

            // *******************************************
            // 5 - SerialNumberEdit
            // *******************************************
            wc = new WtControl();
            wc.ControlObj = SerialNumberEdit as Control;
            wc.ControlObj.Name = "SerialNumberEdit";
            wc.LabelControlObj = SerialNumberLabel as Control;
            wc.InfoControlObj = SerialNumberInfoLabel as Control;
            // The serial, quantity and unit labels attach their handler through SetOnClickEvent.
            // This lets PopulateItemQtyField detach it with RemoveOnClickEvent and attach it
            // again.
            SerialNumberLabel.SetOnClickEvent(new EventHandler(LabelClick));
            SerialNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke; // default theme
            wc.CtlEnabled = true;
            wc.CtlPinned = false;
            wc.CtlName = "SerialNumberEdit";
            ControlList.Add(wc);

            // *******************************************
            // 6 - LotEdit
            // *******************************************
            wc = new WtControl();
            wc.ControlObj = LotEdit as Control;
            wc.ControlObj.Name = "LotEdit";
            wc.LabelControlObj = LotLabel as Control;
            wc.InfoControlObj = LotInfoLabel as Control;
            LotLabel.Click += new EventHandler(LabelClick);
            LotLabel.BackColor = System.Drawing.Color.WhiteSmoke; // default theme
            wc.CtlEnabled = true;
            wc.CtlPinned = false;
            wc.CtlName = "LotEdit";
            ControlList.Add(wc);

            // *******************************************
            // 7 - DateCodeEdit
            // *******************************************
            wc = new WtControl();
            wc.ControlObj = DateCodeEdit as Control;
            wc.ControlObj.Name = "DateCodeEdit";
            wc.LabelControlObj = DateCodeLabel as Control;
            wc.InfoControlObj = DateCodeInfoLabel as Control;
            // The date picker sits at the same spot as DateCodeEdit and is attached as the
            // associated control, so OnRenderFields hides it together with the row.
            wc.AssociatedControlObj = DateCodePicker as Control;
            DateCodeLabel.Click += new EventHandler(LabelClick);
            DateCodeLabel.BackColor = System.Drawing.Color.WhiteSmoke; // default theme
            wc.CtlEnabled = true;
            wc.CtlPinned = false;
            wc.CtlName = "DateCodeEdit";
            ControlList.Add(wc);

            // *******************************************
            // 8 - Qty
            // *******************************************
            wc = new WtControl();
            wc.ControlObj = QuantityEdit as Control;
            wc.ControlObj.Name = "QuantityEdit";
            wc.LabelControlObj = QuantityLabel as Control;
            QuantityLabel.SetOnClickEvent(new EventHandler(LabelClick));
            QuantityLabel.BackColor = System.Drawing.Color.WhiteSmoke; // default theme
            wc.CtlEnabled = true;
            wc.CtlPinned = false;
            wc.CtlName = "QuantityEdit";
            ControlList.Add(wc);

            // *******************************************
            // 9 - Conversion Label
            // *******************************************
            wc = new WtControl();
            // This entry has only a ControlObj, which is why OnRenderFields sets nothing but
            // ControlObj and CtlEnabled for index 9.
            wc.ControlObj = ConversionLabel as Control;
            wc.ControlObj.Name = "ConversionLabel";
            wc.CtlEnabled = true;
            wc.CtlPinned = false;
            wc.CtlName = "ConversionLabel";
            ControlList.Add(wc);

            // *******************************************
            // 10 - cmbUom
            // *******************************************
            wc = new WtControl();
            // The designer names this combo comboBox1; this line renames it to cmbUom, the name
            // its CtlName uses.
            wc.ControlObj = cmbUom as Control;
            wc.ControlObj.Name = "cmbUom";
            wc.LabelControlObj = UomLabel as Control;
            UomLabel.SetOnClickEvent(new EventHandler(LabelClick));
            UomLabel.BackColor = System.Drawing.Color.WhiteSmoke; // default theme
            wc.CtlEnabled = true;
            wc.CtlPinned = false;
            wc.CtlName = "cmbUom";
            ControlList.Add(wc);
        }

        /// <summary>
        /// Localises the title and each row label through SetLabelText, keyed by the Remove form
        /// type and a field code. The item row uses the asset_tag code.
        /// </summary>
        private void LoadLanguageStrings()
        {
            this.Text = WtPpcUtility.GetLabel("remove", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_REMOVE_INVENTORY);

            // controls
            SetLabelText(WtFormType.Remove, "kit_item_number", ref KitItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_KIT_ITEM_LABEL);
            SetLabelText(WtFormType.Remove, "asset_tag", ref ItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
            SetLabelText(WtFormType.Remove, "site_name", ref SiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
            SetLabelText(WtFormType.Remove, "location", ref LocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
            SetLabelText(WtFormType.Remove, "customer", ref CustomerLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_LABEL);
            SetLabelText(WtFormType.Remove, "track_lots", ref LotLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
            SetLabelText(WtFormType.Remove, "track_date_codes", ref DateCodeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
            SetLabelText(WtFormType.Remove, "track_serial_numbers", ref SerialNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
            SetLabelText(WtFormType.Remove, "quantity", ref QuantityLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);
            SetLabelText(WtFormType.Remove, "uom", ref UomLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_LABEL);
            // ToolBar
            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
            ResetButton.ToolTip = WtLanguageStrings.RESET_BUTTON;
        }

        /// <summary>
        /// Brings row i to the requested pin state. Because LabelClick toggles rather than sets, it
        /// is called only when the stored CtlPinned differs from bPinned.
        /// </summary>
        protected void PinControl(int i, bool bPinned)
        {
            WtControl wc = ControlList[i];
            if (wc.CtlPinned != bPinned)
            {
                object obj = wc.LabelControlObj;
                LabelClick(obj, null);
            }
        }

        /// <summary>
        /// Same idea for a bare label. A Silver background is read as pinned, and LabelClick runs
        /// only when that differs from bPinned.
        /// </summary>
        protected void PinLabel(ClickableLabel lbl, bool bPinned)
        {
            bool bOldPinned = lbl.BackColor == System.Drawing.Color.Silver;
            if (bOldPinned != bPinned)
            {
                LabelClick(lbl, null);
            }
        }

        /// <summary>
        /// Unpins just the listed rows by clicking each pinned label. An index outside ControlList
        /// ends the loop silently through the empty catch.
        /// </summary>
        protected void ResetPinningList(List<int> lst)
        {
            try
            {
                foreach(int i in lst)
                {
                    WtControl wc = ControlList[i];
                    if (wc.CtlPinned)
                    {
                        object obj = wc.LabelControlObj;
                        LabelClick(obj, null);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unpins every pinned row in ControlList. Rows that are not pinned are left untouched,
        /// since a click would pin them.
        /// </summary>
        protected void ResetPinning()
        {
            try
            {
                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl wc = ControlList[i];

                    if (wc.CtlPinned)
                    {
                        // call click to ensure we raise the mouse click event 
                        object obj = wc.LabelControlObj;
                        LabelClick(obj, null);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        protected void LoadIcons()
        {
        }

        /// <summary>
        /// Inside a kit session, only the component fields are cleared, so the kit, its remRule and
        /// its open transaction survive. Otherwise the whole form starts over.
        /// </summary>
        protected void OnReset()
        {
            if (IsKitMode)
            {
                // reset kit mode only
                OnResetKit();
            }
            else
            {
                OnResetAll();
            }
        }

        /// <summary>
        /// Drops the kit session state and every chosen object, clears all boxes, reloads the
        /// default site, unpins all rows, re-renders and returns focus to the item row. sqlTrans is
        /// not touched here; CloseButton_Click rolls it back itself after calling this.
        /// </summary>
        protected void OnResetAll()
         {
            remRule = new WtRemoveRules();

            m_Item = new WtItem();
            m_Kit = new WtItem();
            m_Site = new WtSite();
            m_Tran = new WtTran();
            m_Location = new WtLocation();

            IsKitMode = false;

            KitItemEdit.Text = "";
            ItemEdit.Text = "";
            SiteEdit.Text = "";
            LocationEdit.Text = "";
            CustomerEdit.Text = "";
            LotEdit.Text = "";
            // Puts the picker back to its designer start value before the date code text is
            // cleared.
            DateCodePicker.Value = new DateTime(1900, 1, 1);
            DateCodeEdit.Text = "";
            SerialNumberEdit.Text = "";
            QuantityEdit.Text = "";

            // Runs after the boxes are cleared, so SiteEdit shows the default site again instead
            // of staying empty.
            SetupDefaultSiteInfo();

            ResetPinning();
            OnRenderFields();
            ItemEdit.Focus();
            this.Set_gnCurrentControl((int)RemoveFormControls.Item);
        }

        /// <summary>
        /// Clears the component fields but keeps m_Kit, IsKitMode, remRule, the customer box and
        /// KitItemEdit. Every row except the kit row at index 0 is unpinned, so the kit stays
        /// pinned for the next component.
        /// </summary>
        protected void OnResetKit()
        {
            m_Item = new WtItem();
            m_Location = new WtLocation();
            m_Site = new WtSite();
            m_Tran = new WtTran();

            ItemEdit.Text = "";
            SiteEdit.Text = "";
            LocationEdit.Text = "";
            LotEdit.Text = "";
            DateCodePicker.Value = new DateTime(1900, 1, 1);
            DateCodeEdit.Text = "";
            SerialNumberEdit.Text = "";
            QuantityEdit.Text = "";

            SetupDefaultSiteInfo();

            List<int> lst = new List<int>();
            lst.Add((int)RemoveFormControls.Item);
            lst.Add((int)RemoveFormControls.Site);
            lst.Add((int)RemoveFormControls.Location);
            lst.Add((int)RemoveFormControls.Customer);
            lst.Add((int)RemoveFormControls.Lot);
            lst.Add((int)RemoveFormControls.DateCode);
            lst.Add((int)RemoveFormControls.Serial);
            lst.Add((int)RemoveFormControls.Qty);

            ResetPinningList(lst);

            OnRenderFields();
            ItemEdit.Focus();
            this.Set_gnCurrentControl((int)RemoveFormControls.Item);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The boxes are mostly 22 pixels apart starting at Y 0, and the kit and
        /// item rows share a spot, so OnRenderFields re-stacks only the rows it shows. Each edit
        /// wires GotFocus, KeyPress and usually Validating handlers. The customer box has no
        /// Validating handler, so its text is read only when OK runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveForm));
            this.ItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.KitItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.CustomerLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LotLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.DateCodeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SerialNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.QuantityLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemEdit = new System.Windows.Forms.TextBox();
            this.KitItemEdit = new System.Windows.Forms.TextBox();
            this.LocationEdit = new System.Windows.Forms.TextBox();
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
            this.KitItemInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.LocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CustomerInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ButtonKitInfo = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SerialNumberInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.LotInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.DateCodeInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.DateCodePicker = new System.Windows.Forms.DateTimePicker();
            this.UomLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.cmbUom = new System.Windows.Forms.ComboBox();
            this.ConversionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // ItemNumberLabel
            this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemNumberLabel.FontName = "Tahoma";
            this.ItemNumberLabel.FontSize = 9;
            this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ItemNumberLabel.Location = new System.Drawing.Point(8, 0);
            this.ItemNumberLabel.Name = "ItemNumberLabel";
            this.ItemNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.ItemNumberLabel.TabIndex = 8;
            this.ItemNumberLabel.Text = "* Item #:";
            this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // KitItemNumberLabel
            this.KitItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.KitItemNumberLabel.FontName = "Tahoma";
            this.KitItemNumberLabel.FontSize = 9;
            this.KitItemNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.KitItemNumberLabel.Location = new System.Drawing.Point(8, 0);
            this.KitItemNumberLabel.Name = "KitItemNumberLabel";
            this.KitItemNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.KitItemNumberLabel.TabIndex = 9;
            this.KitItemNumberLabel.Text = "* Item #:";
            this.KitItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // LocationLabel
            this.LocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LocationLabel.FontName = "Tahoma";
            this.LocationLabel.FontSize = 9;
            this.LocationLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.LocationLabel.Location = new System.Drawing.Point(8, 44);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(86, 22);
            this.LocationLabel.TabIndex = 10;
            this.LocationLabel.Text = "*Location:";
            this.LocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // CustomerLabel
            this.CustomerLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CustomerLabel.FontName = "Tahoma";
            this.CustomerLabel.FontSize = 9;
            this.CustomerLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.CustomerLabel.Location = new System.Drawing.Point(8, 66);
            this.CustomerLabel.Name = "CustomerLabel";
            this.CustomerLabel.Size = new System.Drawing.Size(86, 22);
            this.CustomerLabel.TabIndex = 11;
            this.CustomerLabel.Text = "*Customer:";
            this.CustomerLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // LotLabel
            this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LotLabel.FontName = "Tahoma";
            this.LotLabel.FontSize = 9;
            this.LotLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.LotLabel.Location = new System.Drawing.Point(8, 110);
            this.LotLabel.Name = "LotLabel";
            this.LotLabel.Size = new System.Drawing.Size(86, 22);
            this.LotLabel.TabIndex = 12;
            this.LotLabel.Text = "*Lot:";
            this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // DateCodeLabel
            this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DateCodeLabel.FontName = "Tahoma";
            this.DateCodeLabel.FontSize = 9;
            this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.DateCodeLabel.Location = new System.Drawing.Point(8, 132);
            this.DateCodeLabel.Name = "DateCodeLabel";
            this.DateCodeLabel.Size = new System.Drawing.Size(86, 22);
            this.DateCodeLabel.TabIndex = 13;
            this.DateCodeLabel.Text = "*Date Code:";
            this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // SerialNumberLabel
            this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SerialNumberLabel.FontName = "Tahoma";
            this.SerialNumberLabel.FontSize = 9;
            this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.SerialNumberLabel.Location = new System.Drawing.Point(8, 154);
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.SerialNumberLabel.TabIndex = 14;
            this.SerialNumberLabel.Text = "*Serial#:";
            this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // QuantityLabel
            this.QuantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.QuantityLabel.FontName = "Tahoma";
            this.QuantityLabel.FontSize = 9;
            this.QuantityLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.QuantityLabel.Location = new System.Drawing.Point(8, 176);
            this.QuantityLabel.Name = "QuantityLabel";
            this.QuantityLabel.Size = new System.Drawing.Size(86, 22);
            this.QuantityLabel.TabIndex = 15;
            this.QuantityLabel.Text = "*Quantity:";
            this.QuantityLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // SiteLabel
            this.SiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SiteLabel.FontName = "Tahoma";
            this.SiteLabel.FontSize = 9;
            this.SiteLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.SiteLabel.Location = new System.Drawing.Point(8, 22);
            this.SiteLabel.Name = "SiteLabel";
            this.SiteLabel.Size = new System.Drawing.Size(86, 22);
            this.SiteLabel.TabIndex = 25;
            this.SiteLabel.Text = "*Site:";
            this.SiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // ItemEdit
            this.ItemEdit.Location = new System.Drawing.Point(96, 0);
            this.ItemEdit.Name = "ItemEdit";
            this.ItemEdit.Size = new System.Drawing.Size(104, 23);
            this.ItemEdit.TabIndex = 6;
            this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
            this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.ItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ItemEdit_Validating);
            // KitItemEdit
            this.KitItemEdit.Location = new System.Drawing.Point(96, 0);
            this.KitItemEdit.Name = "KitItemEdit";
            this.KitItemEdit.Size = new System.Drawing.Size(104, 23);
            this.KitItemEdit.TabIndex = 7;
            this.KitItemEdit.GotFocus += new System.EventHandler(this.KitItemEdit_GotFocus);
            this.KitItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.KitItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.KitItemEdit_Validating);
            // LocationEdit
            this.LocationEdit.Location = new System.Drawing.Point(96, 44);
            this.LocationEdit.Name = "LocationEdit";
            this.LocationEdit.Size = new System.Drawing.Size(104, 23);
            this.LocationEdit.TabIndex = 16;
            this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
            this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.LocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LocationEdit_Validating);
            // CustomerEdit
            this.CustomerEdit.Location = new System.Drawing.Point(96, 66);
            this.CustomerEdit.Name = "CustomerEdit";
            this.CustomerEdit.Size = new System.Drawing.Size(104, 23);
            this.CustomerEdit.TabIndex = 17;
            this.CustomerEdit.GotFocus += new System.EventHandler(this.CustomerEdit_GotFocus);
            this.CustomerEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // LotEdit
            this.LotEdit.Location = new System.Drawing.Point(96, 110);
            this.LotEdit.Name = "LotEdit";
            this.LotEdit.Size = new System.Drawing.Size(104, 23);
            this.LotEdit.TabIndex = 18;
            this.LotEdit.GotFocus += new System.EventHandler(this.LotEdit_GotFocus);
            this.LotEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.LotEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LotEdit_Validating);
            // DateCodeEdit
            this.DateCodeEdit.Location = new System.Drawing.Point(96, 132);
            this.DateCodeEdit.Name = "DateCodeEdit";
            this.DateCodeEdit.Size = new System.Drawing.Size(90, 23);
            this.DateCodeEdit.TabIndex = 19;
            this.DateCodeEdit.GotFocus += new System.EventHandler(this.DateCodeEdit_GotFocus);
            this.DateCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.DateCodeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DateCodeEdit_Validating);
            // SerialNumberEdit
            this.SerialNumberEdit.Location = new System.Drawing.Point(96, 154);
            this.SerialNumberEdit.Name = "SerialNumberEdit";
            this.SerialNumberEdit.Size = new System.Drawing.Size(104, 23);
            this.SerialNumberEdit.TabIndex = 20;
            this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
            this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.SerialNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SerialNumberEdit_Validating);
            // QuantityEdit
            this.QuantityEdit.Location = new System.Drawing.Point(96, 176);
            this.QuantityEdit.Name = "QuantityEdit";
            this.QuantityEdit.Size = new System.Drawing.Size(104, 23);
            this.QuantityEdit.TabIndex = 21;
            this.QuantityEdit.GotFocus += new System.EventHandler(this.QuantityEdit_GotFocus);
            this.QuantityEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.QuantityEdit.Validating += new System.ComponentModel.CancelEventHandler(this.QuantityEdit_Validating);
            // OKButton
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
            this.OKButton.Location = new System.Drawing.Point(163, 257);
            this.OKButton.Name = "OKButton";
            this.OKButton.NotificationNumber = 0;
            this.OKButton.Size = new System.Drawing.Size(28, 28);
            this.OKButton.TabIndex = 5;
            this.OKButton.ToolTip = "";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // CloseButton
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
            this.CloseButton.Location = new System.Drawing.Point(197, 257);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.NotificationNumber = 0;
            this.CloseButton.Size = new System.Drawing.Size(28, 28);
            this.CloseButton.TabIndex = 22;
            this.CloseButton.ToolTip = "";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // ResetButton
            this.ResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ResetButton.Image = ((System.Drawing.Image)(resources.GetObject("ResetButton.Image")));
            this.ResetButton.Location = new System.Drawing.Point(3, 257);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.NotificationNumber = 0;
            this.ResetButton.Size = new System.Drawing.Size(28, 28);
            this.ResetButton.TabIndex = 23;
            this.ResetButton.ToolTip = "";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // SiteEdit
            this.SiteEdit.Location = new System.Drawing.Point(96, 22);
            this.SiteEdit.Name = "SiteEdit";
            this.SiteEdit.Size = new System.Drawing.Size(104, 23);
            this.SiteEdit.TabIndex = 24;
            this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
            this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
            // ItemInfoLabel
            this.ItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ItemInfoLabel.Image")));
            this.ItemInfoLabel.Location = new System.Drawing.Point(201, 22);
            this.ItemInfoLabel.Name = "ItemInfoLabel";
            this.ItemInfoLabel.NotificationNumber = 0;
            this.ItemInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.ItemInfoLabel.TabIndex = 0;
            this.ItemInfoLabel.Text = "i";
            this.ItemInfoLabel.ToolTip = "";
            this.ItemInfoLabel.Click += new System.EventHandler(this.ItemInfoLabel_Click);
            // KitItemInfoLabel
            this.KitItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.KitItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("KitItemInfoLabel.Image")));
            this.KitItemInfoLabel.Location = new System.Drawing.Point(201, 0);
            this.KitItemInfoLabel.Name = "KitItemInfoLabel";
            this.KitItemInfoLabel.NotificationNumber = 0;
            this.KitItemInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.KitItemInfoLabel.TabIndex = 1;
            this.KitItemInfoLabel.Text = "i";
            this.KitItemInfoLabel.ToolTip = "";
            // SiteInfoLabel
            this.SiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SiteInfoLabel.Image")));
            this.SiteInfoLabel.Location = new System.Drawing.Point(201, 0);
            this.SiteInfoLabel.Name = "SiteInfoLabel";
            this.SiteInfoLabel.NotificationNumber = 0;
            this.SiteInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.SiteInfoLabel.TabIndex = 2;
            this.SiteInfoLabel.Text = "i";
            this.SiteInfoLabel.ToolTip = "";
            this.SiteInfoLabel.Click += new System.EventHandler(this.SiteInfoLabel_Click);
            // LocationInfoLabel
            this.LocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LocationInfoLabel.Image")));
            this.LocationInfoLabel.Location = new System.Drawing.Point(201, 44);
            this.LocationInfoLabel.Name = "LocationInfoLabel";
            this.LocationInfoLabel.NotificationNumber = 0;
            this.LocationInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.LocationInfoLabel.TabIndex = 3;
            this.LocationInfoLabel.Text = "i";
            this.LocationInfoLabel.ToolTip = "";
            this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
            // CustomerInfoLabel
            this.CustomerInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CustomerInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("CustomerInfoLabel.Image")));
            this.CustomerInfoLabel.Location = new System.Drawing.Point(201, 66);
            this.CustomerInfoLabel.Name = "CustomerInfoLabel";
            this.CustomerInfoLabel.NotificationNumber = 0;
            this.CustomerInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.CustomerInfoLabel.TabIndex = 4;
            this.CustomerInfoLabel.Text = "i";
            this.CustomerInfoLabel.ToolTip = "";
            this.CustomerInfoLabel.Click += new System.EventHandler(this.CustomerInfoLabel_Click);
            // ButtonKitInfo
            this.ButtonKitInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonKitInfo.Image = ((System.Drawing.Image)(resources.GetObject("ButtonKitInfo.Image")));
            this.ButtonKitInfo.Location = new System.Drawing.Point(129, 257);
            this.ButtonKitInfo.Name = "ButtonKitInfo";
            this.ButtonKitInfo.NotificationNumber = 0;
            this.ButtonKitInfo.Size = new System.Drawing.Size(28, 28);
            this.ButtonKitInfo.TabIndex = 26;
            this.ButtonKitInfo.Text = "Kit Info";
            this.ButtonKitInfo.ToolTip = "";
            this.ButtonKitInfo.Visible = false;
            this.ButtonKitInfo.Click += new System.EventHandler(this.ButtonKitInfo_Click);
            // SerialNumberInfoLabel
            this.SerialNumberInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SerialNumberInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SerialNumberInfoLabel.Image")));
            this.SerialNumberInfoLabel.Location = new System.Drawing.Point(201, 154);
            this.SerialNumberInfoLabel.Name = "SerialNumberInfoLabel";
            this.SerialNumberInfoLabel.NotificationNumber = 0;
            this.SerialNumberInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.SerialNumberInfoLabel.TabIndex = 27;
            this.SerialNumberInfoLabel.Text = "i";
            this.SerialNumberInfoLabel.ToolTip = "";
            this.SerialNumberInfoLabel.Click += new System.EventHandler(this.SerialNumberInfoLabel_Click);
            // LotInfoLabel
            this.LotInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LotInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LotInfoLabel.Image")));
            this.LotInfoLabel.Location = new System.Drawing.Point(201, 110);
            this.LotInfoLabel.Name = "LotInfoLabel";
            this.LotInfoLabel.NotificationNumber = 0;
            this.LotInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.LotInfoLabel.TabIndex = 28;
            this.LotInfoLabel.Text = "i";
            this.LotInfoLabel.ToolTip = "";
            this.LotInfoLabel.Click += new System.EventHandler(this.LotInfoLabel_Click);
            // DateCodeInfoLabel
            this.DateCodeInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.DateCodeInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("DateCodeInfoLabel.Image")));
            this.DateCodeInfoLabel.Location = new System.Drawing.Point(201, 132);
            this.DateCodeInfoLabel.Name = "DateCodeInfoLabel";
            this.DateCodeInfoLabel.NotificationNumber = 0;
            this.DateCodeInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.DateCodeInfoLabel.TabIndex = 29;
            this.DateCodeInfoLabel.Text = "i";
            this.DateCodeInfoLabel.ToolTip = "";
            this.DateCodeInfoLabel.Click += new System.EventHandler(this.DateCodeInfoLabel_Click);
            // DateCodePicker
            this.DateCodePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateCodePicker.Location = new System.Drawing.Point(96, 132);
            this.DateCodePicker.Name = "DateCodePicker";
            this.DateCodePicker.Size = new System.Drawing.Size(104, 20);
            this.DateCodePicker.TabIndex = 33;
            this.DateCodePicker.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.DateCodePicker.ValueChanged += new System.EventHandler(this.DateCodePicker_ValueChanged);
            this.DateCodePicker.GotFocus += new System.EventHandler(this.DateCodePicker_GotFocus);
            // UomLabel
            this.UomLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.UomLabel.FontName = "Tahoma";
            this.UomLabel.FontSize = 9;
            this.UomLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.UomLabel.Location = new System.Drawing.Point(8, 219);
            this.UomLabel.Name = "UomLabel";
            this.UomLabel.Size = new System.Drawing.Size(86, 22);
            this.UomLabel.TabIndex = 34;
            this.UomLabel.Text = "*Uom:";
            this.UomLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // cmbUom
            this.cmbUom.Location = new System.Drawing.Point(96, 219);
            this.cmbUom.Name = "comboBox1";
            this.cmbUom.Size = new System.Drawing.Size(104, 23);
            this.cmbUom.TabIndex = 35;
            this.cmbUom.SelectedIndexChanged += new System.EventHandler(this.cmbUom_SelectedIndexChanged);
            // ConversionLabel
            this.ConversionLabel.Location = new System.Drawing.Point(96, 199);
            this.ConversionLabel.Name = "ConversionLabel";
            this.ConversionLabel.Size = new System.Drawing.Size(104, 20);
            // RemoveForm
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(228, 288);
            this.Controls.Add(this.ConversionLabel);
            this.Controls.Add(this.cmbUom);
            this.Controls.Add(this.UomLabel);
            this.Controls.Add(this.DateCodeInfoLabel);
            this.Controls.Add(this.LotInfoLabel);
            this.Controls.Add(this.SerialNumberInfoLabel);
            this.Controls.Add(this.ItemInfoLabel);
            this.Controls.Add(this.KitItemInfoLabel);
            this.Controls.Add(this.SiteInfoLabel);
            this.Controls.Add(this.LocationInfoLabel);
            this.Controls.Add(this.CustomerInfoLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ItemEdit);
            this.Controls.Add(this.KitItemEdit);
            this.Controls.Add(this.ItemNumberLabel);
            this.Controls.Add(this.KitItemNumberLabel);
            this.Controls.Add(this.LocationLabel);
            this.Controls.Add(this.CustomerLabel);
            this.Controls.Add(this.LotLabel);
            this.Controls.Add(this.DateCodeLabel);
            this.Controls.Add(this.SerialNumberLabel);
            this.Controls.Add(this.QuantityLabel);
            this.Controls.Add(this.LocationEdit);
            this.Controls.Add(this.CustomerEdit);
            this.Controls.Add(this.LotEdit);
            this.Controls.Add(this.DateCodeEdit);
            this.Controls.Add(this.SerialNumberEdit);
            this.Controls.Add(this.QuantityEdit);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.SiteEdit);
            this.Controls.Add(this.SiteLabel);
            this.Controls.Add(this.ButtonKitInfo);
            this.Controls.Add(this.DateCodePicker);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoveForm";
            this.Text = "* Remove";
            this.Load += new System.EventHandler(this.RemoveForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The kit info button is shown only in kit mode, as set at the end of OnRenderFields.
        /// </summary>
        private void ButtonKitInfo_Click(object sender, EventArgs e)
        {
            OnButtonKitInfo();
        }

        /// <summary>
        /// Checks the chosen objects, then takes one of three paths. It adds a component to an open
        /// kit session, starts a kit session when the item itself is a kit, or runs a single remove
        /// in its own transaction. Validation failures throw and end in OnDisplayError. Track-by
        /// failures roll back and move focus to the failing box instead.
        /// </summary>
        protected override void ClickOKButton()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // Moving focus to OK first lets the box that had focus run its Validating handler.
                // That way m_Item, m_Site, m_Location and the date code flag reflect the latest
                // text before the checks below.
                OKButton.Focus();
                                
                // ****************************************
                // first do some validations
                // ****************************************
                if (this.m_Kit == null || this.m_Kit.ItemId == 0)
                {
                    // Text in the kit box that did not resolve to an item is an error. An empty
                    // kit box is allowed and leads to the kit item or normal path.
                    if (KitItemEdit.Text.Length > 0)
                    {
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
                    }
                }

                if (this.m_Item == null || this.m_Item.ItemId == 0)
                {
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
                }

                // Site and location are required only for inventoried items. A non-inventoried
                // item passes with neither, which matches OnRenderFields hiding those rows for it.
                if (this.m_Site == null || this.m_Site.SiteId == 0)
                {
                    if (this.m_Item.Inventoried)
                    {
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                    }
                }

                if (this.m_Location == null || this.m_Location.LocationId == 0)
                {
                    if (this.m_Item.Inventoried)
                    {
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                    }
                }

                if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode))
                {
                    if (!m_validDateCode)
                    {
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE);
                    }
                }

                // When a unit other than the base unit is chosen and the base unit is discrete,
                // the quantity in base units must be whole. For example, 2.5 of a factor 12 unit
                // gives 30.0000000, which equals its rounding and passes. By contrast, 3 of a
                // factor 0.5 unit gives 1.5000000 against 2.0000000 and throws.
                if (selectedUom.UomId != baseUom.UomId)
                {
                    if (baseUom.Discrete)
                    {
                        var qty = QuantityEdit.Text.Trim();
                        decimal dQty = Convert.ToDecimal(qty) * selectedUom.UomConversion;
                        string shQtyFormat = (Convert.ToDecimal(qty) * selectedUom.UomConversion).ToString("0.0000000");
                        if (shQtyFormat != Math.Round(dQty).ToString("0.0000000"))
                        {
                            throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID_NOT_DISCRETE);
                        }
                    }
                }

                // A discrete selected unit rounds the typed quantity with Math.Round's default
                // to-even rule for halves, so 2.5 becomes 2 and 3.5 becomes 4.
                if (selectedUom.Discrete)
                {
                    QuantityEdit.Text = Math.Round(Convert.ToDecimal(QuantityEdit.Text.Trim())).ToString("0");
                }

                // ***********************************
                // process customer record
                // ***********************************
                var iCustomerDetailId = WtCustomerRules.ProcessCustomer(sqlTrans, m_Item, CustomerEdit.Text.Trim());

                // add the item to remove rule
                if (m_Kit != null && m_Kit.ItemId != 0 && WtItemRules.ItemKit(m_Kit))
                {
                    // **************************************************************************
                    // Remove using kit mode
                    // **************************************************************************

                    int iLevel = WtKitRules.CheckKitLevel(sqlTrans);

                    // Component path of an open kit session. A negative level from CheckKitLevel
                    // lets this component be processed. The level is read again afterwards, and
                    // zero sends the whole session to commit.
                    if (iLevel < 0)
                    {
                        WtTrackByRules tcRules = new WtTrackByRules();

                        // A component that is not part of the open kit is refused with a message.
                        // The transaction and remRule are left as they were, and focus returns to
                        // the item box.
                        if (!WtKitRules.ItemInKit(sqlTrans, m_Item.ItemId, m_Kit.ItemId))
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTONKIT,
                                WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                            ItemEdit.Focus();
                            ItemEdit.SelectAll();
                            return;
                        }
                        else
                        {
                            OnRenderFields();
                        }

                        // ***********************************
                        // process tracbys
                        // ***********************************
                        if (m_Item.ItemTypeId != ItemTypeAsset)
                        {
                            // eEx reports which field failed inside ProcessTrackBys, so the catch
                            // below can put focus back on that box.
                            WtTrackByRules.ValidationException eEx = 0;
                            try
                            {
                                tcRules.ProcessTrackBys(WtFormType.Remove, // WtFormType fType,
                                    m_Item, // WtItem wiItemTmp,
                                    null,  // WtSite wsToSiteTmp,
                                    DateCodeEdit.Text.Trim(),    // String dateCodeStr,
                                    SerialNumberEdit.Text.Trim(),    // String serialNumStr,
                                    LotEdit.Text.Trim(),     // String lotStr,
                                    CustomerEdit.Text.Trim(),    // String customerStr,
                                    "",     // String referenceNum,
                                    "",     // String palletStr,
                                    ref m_TrackbyValueList,
                                    m_Tran,
                                    ref eEx);
                            }
                            catch (Exception ex)
                            {
                                Cursor.Current = Cursors.Default;
                                OnDisplayError(ex);
                                // Rolling back here discards everything this kit session has
                                // written in sqlTrans so far, not only this component.
                                sqlTrans.Rollback();

                                // jump to origin
                                switch (eEx)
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
                        }

                        // ***********************************
                        // process quantity
                        // ***********************************
                        WtQuantityRules qRules = new WtQuantityRules();
                        // Parses the typed quantity into m_Tran for the Remove form type.
                        qRules.ProcessQuantity(WtFormType.Remove, // WtFormType fType,
                            m_Item, // WtItem wiItemTmp,
                            default(AdjustTypeFlags),
                            QuantityEdit.Text.Trim(),   // String quantityStr,
                            ref m_Tran
                            );

                        // check quantity
                        decimal dTotQty = 0;
                        decimal dAvailQty = 0;
                        decimal dReqQty = 0;
                        // An unparsable quantity leaves dReqQty at 0 here instead of throwing.
                        try
                        {
                            dReqQty = Convert.ToDecimal(QuantityEdit.Text.Trim());
                        }
                        catch (Exception)
                        {
                        }

                        // Converts to base units, rounded to seven decimals through the string
                        // format, so 3 of a factor 12 unit becomes 36.
                        if (selectedUom.UomId != baseUom.UomId)
                        {
                            dReqQty = Convert.ToDecimal((dReqQty * selectedUom.UomConversion).ToString("0.0000000"));
                            m_Tran.Quantity = dReqQty;
                        }

                        // A positive return is treated as an overflow. The message shows the
                        // available and total quantities, their difference and the requested
                        // quantity. Yes repeats the call with the fourth argument true; No returns
                        // without queuing the component.
                        int iQty = WtKitRules.AddTempKitItemQty(sqlTrans, m_Item, dReqQty, false, ref dTotQty, ref dAvailQty);
                        if (iQty > 0)
                        {
                            // overflow
                            string sMsg = string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_MSG_KIT_OVERFLOW_TOT_PROC_AVAIL_REQ,
                                dAvailQty, dTotQty, dAvailQty - dTotQty, dReqQty);
                            if (MessageBox.Show(sMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                WtKitRules.AddTempKitItemQty(sqlTrans, m_Item, dReqQty, true, ref dTotQty, ref dAvailQty);
                            }
                            else
                            {
                                return;
                            }
                        }

                        List<string> sNewSerialNumberList = new List<string>();
                        // Auto serial numbered items tracked by serial number on invoice get new
                        // serial numbers generated for the whole quantity before the pending
                        // remove is queued.
                        if (m_Item.AutoSerialNumber)
                        {
                            if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                            {
                                // --------------------------------------------
                                // validate auto generated serial number
                                // --------------------------------------------
                                Int32 iQtyRec = 0;
                                try
                                {
                                    iQtyRec = Convert.ToInt32(this.m_Tran.Quantity);
                                }
                                catch (Exception)
                                {
                                    throw new Exception("** Auto Generated Serial Numbers must be whole quantities.");
                                }

                                sNewSerialNumberList = WtItemRules.GetGeneratedSerialNumber(m_Item.ItemId, iQtyRec);
                            }
                        }

                        // then add to the list after processing qty
                        remRule.AddPendingRemove(m_Item.ItemId,
                               m_TrackbyValueList,
                               iCustomerDetailId,
                               0,
                               selectedUom.UomId,
                               m_Tran,
                               false,
                               sNewSerialNumberList
                               );

                        OnSubmit();
                    }

                    // Re-reads the kit level after this component. Only zero leads to the commit
                    // below.
                    iLevel = WtKitRules.CheckKitLevel(sqlTrans);
                    if (iLevel == 0)
                    {
                        // The kit count carried into the next round if the user continues. It
                        // stays 1 when there is no remRule.
                        decimal iNumOfKit = 1;
                        if (remRule != null)
                        {
                            iNumOfKit = remRule.KitQuantity;
                        }

                        // commit the actual kit item
                        remRule.CommitRemove(sqlTrans);
                        // One commit writes the kit entry and all queued components together.
                        // sqlTrans is then cleared so no later path reuses the finished
                        // transaction.
                        sqlTrans.Commit();

                        sqlTrans = null;

                        bool bStillGoing = false;

                        // Yes starts another round of the same kit: a fresh transaction, the temp
                        // kit rebuilt for the same kit count, and a new remRule seeded with the
                        // kit entry, while IsKitMode and the kit box stay as they are. No resets
                        // the whole form.
                        if (WtMobileUtility.YesNoMessageBox(WtLanguageStrings.MOBILEINVENTORY_PPC_MSG_DO_YOU_WANT_TO_STILLGOING, this.Text) == DialogResult.Yes)
                        {
                            bStillGoing = true;
                        }
                        else
                        {
                            bStillGoing = false;
                        }

                        if (!bStillGoing)
                        {
                            OnResetAll();
                        }
                        else
                        {
                            sqlTrans = WtPpcUtility.cn.BeginTransaction();

                            // build temp kit table
                            WtKitRules.BuildTempKit(sqlTrans,
                                this.m_Kit.ItemId,
                                iNumOfKit.ToString());

                            List<string> sNewSerialNumberList = new List<string>();                            

                            // for auto serialized invoice item, generate new sn right away
                            if (m_Item.AutoSerialNumber)
                            {
                                if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                                {
                                    // --------------------------------------------
                                    // validate auto generated serial number
                                    // --------------------------------------------
                                    Int32 iQtyRec = 0;
                                    try
                                    {
                                        iQtyRec = Convert.ToInt32(this.m_Tran.Quantity);
                                    }
                                    catch (Exception)
                                    {
                                        throw new Exception("** Auto Generated Serial Numbers must be whole quantities.");
                                    }

                                    sNewSerialNumberList = WtItemRules.GetGeneratedSerialNumber(m_Item.ItemId, iQtyRec);
                                }
                            }
                            
                            // The fresh remRule's kit entry passes an empty track-by map and true
                            // as the kit flag, like the entry added when the session began.
                            remRule = new WtRemoveRules();
                            remRule.AddPendingRemove(this.m_Kit.ItemId,
                           new Dictionary<int, string>(), // record list
                           iCustomerDetailId,
                           0,
                           selectedUom.UomId,
                           m_Tran,
                           true,
                           sNewSerialNumberList
                           );

                            // Focus goes to the kit box and then on to the next available row.
                            KitItemEdit.Focus();
                            SetFocusOnNextAvailControl();

                        }
                    }
                }
                else if (m_Item != null && WtItemRules.ItemKit(m_Item))
                {
                    // **************************************************************************
                    // Remove a kit item
                    // **************************************************************************

                    sqlTrans = WtPpcUtility.cn.BeginTransaction();

                    // Starting a kit session: the transaction opened just above stays open in
                    // sqlTrans for the components that follow. Kits that WtKitRules marks as
                    // needing a customer reject an empty customer box.
                    if (WtKitRules.IsKitRequireCustomer(sqlTrans, m_Item.ItemId))
                    {
                        if (string.IsNullOrEmpty(CustomerEdit.Text.Trim()))
                        {
                            throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_NOTVALID);
                        }
                    }

                    // validate number, if None, it's a required number
                    WtQuantityRules wqRules = new WtQuantityRules();
                    // Here the quantity is the number of kits. validRange checks it for the Remove
                    // form before it is used to build the temp kit table.
                    if (!wqRules.validRange(WtFormType.Remove, QuantityEdit.Text.Trim()))
                    {
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTINRANGE);
                    }

                    // build temp kit table
                    WtKitRules.BuildTempKit(sqlTrans,
                        this.m_Item.ItemId,
                        QuantityEdit.Text);

                    // for auto serialized invoice item, generate new sn right away
                    try
                    {
                        // An unparsable quantity leaves m_Tran.Quantity as it was.
                        m_Tran.Quantity = Convert.ToDecimal(QuantityEdit.Text.Trim());
                    }
                    catch (Exception)
                    {
                    }

                    List<string> sNewSerialNumberList = new List<string>();
                    if (m_Item.AutoSerialNumber)
                    {
                        if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                        {
                            // --------------------------------------------
                            // validate auto generated serial number
                            // --------------------------------------------
                            Int32 iQtyRec = 0;
                            try
                            {
                                iQtyRec = Convert.ToInt32(this.m_Tran.Quantity);
                            }
                            catch (Exception)
                            {
                                throw new Exception("** Auto Generated Serial Numbers must be whole quantities.");
                            }

                            sNewSerialNumberList = WtItemRules.GetGeneratedSerialNumber(m_Item.ItemId, iQtyRec);
                        }
                    }

                    // A new remRule starts with the kit's own entry, passing null for the unit and
                    // true as the kit flag. Components queued on later clicks join this same entry
                    // list.
                    remRule = new WtRemoveRules();
                    remRule.AddPendingRemove(this.m_Item.ItemId,
                           new Dictionary<int, string>(), // record list
                           iCustomerDetailId,
                           0,
                           null,
                           m_Tran,
                           true,
                           sNewSerialNumberList
                           );

                    // set kit 
                    KitItemEdit.Text = ItemEdit.Text;
                    // Moving the item number into the kit box and validating it directly sets
                    // m_Kit and turns IsKitMode on, so the next OK click takes the component path.
                    KitItemEdit_Validating(null, null);

                    // clear everything else
                    ItemEdit.Text = "";
                    QuantityEdit.Text = "";
                    // Pins the kit row so that OnResetKit and ResetPinningList leave it alone
                    // during the session.
                    PinControl((int)RemoveFormControls.KitItem, true);

                    // Re-renders now that m_Kit is a kit: the kit row is shown above the item row
                    // and the title switches to the kit title.
                    OnRenderFields();
                    ItemEdit.Focus();

                }
                else
                {
                    // **************************************************************************
                    // normal remove
                    // **************************************************************************
                    Dictionary<int, string> tcCol = new Dictionary<int, string>();

                    // Normal remove: one transaction per click, opened below and then committed or
                    // rolled back before this block ends.
                    sqlTrans = null;

                    // ***********************************
                    // process tracbys
                    // ***********************************
                    try
                    {
                        sqlTrans = WtPpcUtility.cn.BeginTransaction();

                        WtTrackByRules tcRules = new WtTrackByRules();
                        WtTrackByRules.ValidationException eEx = 0;
                        try
                        {
                            // This path collects the parsed track-by values in the local tcCol and
                            // passes that map, not m_TrackbyValueList, to AddPendingRemove.
                            tcRules.ProcessTrackBys(WtFormType.Remove, // WtFormType fType,
                                m_Item, // WtItem wiItemTmp,
                                null,  // WtSite wsToSiteTmp,
                                DateCodeEdit.Text.Trim(),    // String dateCodeStr,
                                SerialNumberEdit.Text.Trim(),    // String serialNumStr,
                                LotEdit.Text.Trim(),     // String lotStr,
                                CustomerEdit.Text.Trim(),    // String customerStr,
                                null,     // String referenceNum,
								"",
                                ref tcCol,  // QCreateMap trackbyValueList,
                                m_Tran,
                                ref eEx);
                        }
                        catch (Exception ex)
                        {
                            Cursor.Current = Cursors.Default;
                            OnDisplayError(ex);
                            // A track-by failure rolls back this click's transaction and moves
                            // focus to the box named by eEx.
                            sqlTrans.Rollback();

                            // jump to origin
                            switch (eEx)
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

                        // ***********************************
                        // process quantity
                        // ***********************************
                        WtQuantityRules qRules = new WtQuantityRules();
                        qRules.ProcessQuantity(WtFormType.Remove, // WtFormType fType,
                            m_Item, // WtItem wiItemTmp,
                            default(AdjustTypeFlags),
                            QuantityEdit.Text.Trim(),   // String quantityStr,
                            ref m_Tran
                            );
                        // Converts m_Tran.Quantity to base units when another unit is chosen, so 2
                        // of a factor 6 unit becomes 12.0000000.
                        if (selectedUom.UomId != baseUom.UomId)
                        {
                            m_Tran.Quantity = Convert.ToDecimal((m_Tran.Quantity * selectedUom.UomConversion).ToString("0.0000000"));
                        }

                        List<string> sNewSerialNumberList = new List<string>();
                        if (m_Item.AutoSerialNumber)
                        {
                            if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                            {
                                // --------------------------------------------
                                // validate auto generated serial number
                                // --------------------------------------------
                                Int32 iQtyRec = 0;
                                try
                                {
                                    iQtyRec = Convert.ToInt32(this.m_Tran.Quantity);
                                }
                                catch (Exception)
                                {
                                    throw new Exception("** Auto Generated Serial Numbers must be whole quantities.");
                                }

                                sNewSerialNumberList = WtItemRules.GetGeneratedSerialNumber(m_Item.ItemId, iQtyRec);
                            }
                        }

                        // then add to the list after processing qty
                        remRule = new WtRemoveRules();
                        remRule.AddPendingRemove(this.m_Item.ItemId,
                               tcCol,
                               iCustomerDetailId,
                               0,
                               selectedUom.UomId,
                               m_Tran,
                               false,
                               sNewSerialNumberList
                               );

                        // commit
                        if (remRule.CommitRemove(sqlTrans))
                        {
                            // The boolean from CommitRemove decides between commit and rollback.
                            // Either way sqlTrans is cleared afterwards.
                            sqlTrans.Commit();
                        }
                        else
                        {
                            sqlTrans.Rollback();
                        }
                        sqlTrans = null;

                        OnSubmit();
                    }
                    catch (Exception ex)
                    {
                        // Any failure after the transaction opened rolls it back and shows the
                        // error.
                        Cursor.Current = Cursors.Default;
                        OnDisplayError(ex);
                        sqlTrans.Rollback();
                    }
                }
                // Runs only when the chosen path finished without throwing. The early returns for
                // refused components, declined overflow and track-by failures skip it.
                Cursor.Current = Cursors.Default;
                MobileApi.ReplaceDb();
            }
            catch (ApiException ex)
            {
                Cursor.Current = Cursors.Default;
                OnDisplayError(ex);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                OnDisplayError(ex);
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            ClickOKButton();
        }

        /// <summary>
        /// Calls MobileApi.ReplaceDb and closes the form without touching sqlTrans.
        /// </summary>
        protected override void ClickCancelButton()
        {
            MobileApi.ReplaceDb();
            base.Close();
        }

        /// <summary>
        /// In a kit session, Close only leaves the session. After confirmation the form resets and
        /// the kit transaction is rolled back, while the form stays open. Cancel keeps the session
        /// untouched.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            if (IsKitMode)
            {
                if (MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_MSG_ASK_LEAVING_KIT_NOW, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    // reset everything
                    OnResetAll();

                    sqlTrans.Rollback();
                    sqlTrans = null;
                    return;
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

        private void RemoveForm_Load(object sender, EventArgs e)
        {
            // If ItemEdit already holds text when the form loads, it is looked up straight away.
            // Any failure during setup shows the message and closes the form. On the generic
            // Windows CE platform the form is then maximised.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                WtMobileUtility.InitializeForm(this);

                MobileApi.ReplaceDb();
                if (ItemEdit.Text.Trim() != "")
                {
                    OnItemRefresh(null);
                }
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
                WindowState = FormWindowState.Maximized;
        }

        // *******************************************
        // rendering the visibility of control fields
        // *******************************************
        private void OnRenderFields()
        {
            // Re-stacks the rows for the current item. Each row is first hidden and disabled; rows
            // that apply are handed to WtPpcUtility.AnchorControl at the next slot, one move step
            // below the previous, counting from KitItemEdit's position. Rows skipped by the
            // anchoring keep the hidden state set here. Any exception stops the layout silently.
            try
            {
                try
                {
                    // Resolves the kit and the item from the box text when no object is held yet.
                    // Lookup errors are swallowed so the layout still runs.
                    if (m_Kit == null || m_Kit.ItemId == 0)
                    {
                        m_Kit = WtItemRules.ProcessItem(KitItemEdit.Text, false);
                    }
                }
                catch { }

                try
                {
                    if (m_Item == null || m_Item.ItemId == 0)
                    {
                        m_Item = WtItemRules.ProcessItem(ItemEdit.Text, false);
                    }
                }
                catch { }

                System.Drawing.Point anchor = KitItemEdit.Location;
                List<WtControl> ctrlList = this.ControlList;
                // Row spacing is the gap between the site and item boxes. With the designer
                // positions that is 22 minus 0, so move is 22. If that gap is zero, the
                // item-to-kit gap is used instead.
                int move = ctrlList[(int)RemoveFormControls.Site].ControlObj.Location.Y - ctrlList[(int)RemoveFormControls.Item].ControlObj.Location.Y;

                if (move == 0)
                    move = ctrlList[(int)RemoveFormControls.Item].ControlObj.Location.Y - ctrlList[(int)RemoveFormControls.KitItem].ControlObj.Location.Y;

                System.Drawing.Point anchorLabel = new System.Drawing.Point(0, 0);
                WtControl wc;
                anchorLabel.X = ctrlList[(int)RemoveFormControls.KitItem].LabelControlObj.Location.X;
                anchorLabel.Y = anchor.Y;

                // ---------------------------------------
                // control 0 - KitItemEdit
                // ---------------------------------------
                if (WtItemRules.ItemKit(m_Kit))
                {
                    // With a kit loaded, the kit row is shown and pinned and the title becomes the
                    // kit title. The item row is then anchored one slot lower.
                    wc = ctrlList[(int)RemoveFormControls.KitItem];
                    wc.ControlObj.Visible = true;
                    wc.CtlEnabled = true;
                    wc.LabelControlObj.Visible = true;
                    wc.InfoControlObj.Visible = true;
                    wc.CtlPinned = true;
                    WtPpcUtility.RefreshControl(wc);

                    // hide and disable control
                    wc = ctrlList[(int)RemoveFormControls.Item];
                    wc.ControlObj.Visible = false;
                    wc.CtlEnabled = false;
                    wc.LabelControlObj.Visible = false;
                    wc.InfoControlObj.Visible = false; 

                    // anchor right on the first label
                    anchorLabel.Y += move;
                    anchor.Y += move;
                    WtPpcUtility.AnchorControl(wc, anchor, anchorLabel);

                    //window title
                    this.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_REMOVEKIT_TITLE;
                }
                else
                {
                    // Without a kit, the kit row is hidden and unpinned, the item row takes the
                    // first slot, and the title returns to the localised remove title.
                    wc = ctrlList[(int)RemoveFormControls.KitItem];
                    wc.ControlObj.Visible = false;
                    wc.CtlEnabled = false;
                    wc.LabelControlObj.Visible = false;
                    wc.InfoControlObj.Visible = false;
                    wc.CtlPinned = false;

                    wc = ctrlList[(int)RemoveFormControls.Item];
                    wc.ControlObj.Visible = false;
                    wc.CtlEnabled = false;
                    wc.LabelControlObj.Visible = false;
                    wc.InfoControlObj.Visible = false;

                    WtPpcUtility.AnchorControl(wc, anchor, anchorLabel);

                    //localized remove title
                    this.Text = WtPpcUtility.GetLabel("Remove", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_REMOVE_INVENTORY);
                    
                }

                // ---------------------------------------
                // control 2 - SiteEdit
                // ---------------------------------------
                wc = ctrlList[(int)RemoveFormControls.Site];
                wc.ControlObj.Visible = false;
                wc.CtlEnabled = false;
                wc.LabelControlObj.Visible = false;
                wc.InfoControlObj.Visible = false;
                // Site and location get a slot while no item is chosen or the item is inventoried.
                // A non-inventoried item leaves them hidden, matching the OK checks that require
                // them only for inventoried items.
                if (m_Item == null || m_Item.ItemId == 0 || m_Item.Inventoried)
                {
                    // anchor right on the first label
                    anchorLabel.Y += move;
                    anchor.Y += move;
                    WtPpcUtility.AnchorControl(wc, anchor, anchorLabel);
                }

                // ---------------------------------------
                // control 3 - LocationEdit
                // ---------------------------------------
                wc = ctrlList[(int)RemoveFormControls.Location];
                wc.ControlObj.Visible = false;
                wc.CtlEnabled = false;
                wc.LabelControlObj.Visible = false;
                wc.InfoControlObj.Visible = false;
                if (m_Item == null || m_Item.ItemId == 0 || m_Item.Inventoried)
                {
                    // anchor right on the first label
                    anchorLabel.Y += move;
                    anchor.Y += move;
                    WtPpcUtility.AnchorControl(wc, anchor, anchorLabel);
                }

                // ---------------------------------------
                // control 4 - CustomerEdit
                // ---------------------------------------
                wc = ctrlList[(int)RemoveFormControls.Customer];
                wc.ControlObj.Visible = false;
                wc.CtlEnabled = false;
                wc.LabelControlObj.Visible = false;
                wc.InfoControlObj.Visible = false;
                // The customer row is skipped whenever m_Kit is a kit. Otherwise it shows when
                // metadata allows it or the item tracks by customer, and is marked required only
                // in the second case.
                if (!WtItemRules.ItemKit(m_Kit))
                {
                    if (IsControlVisible(WtFormType.Remove, "customer") || WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.Customer))
                    {
                        wc.CtlRequired = m_Item != null && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.Customer);

                        // anchor right on the first label
                        anchorLabel.Y += move;
                        anchor.Y += move;
                        WtPpcUtility.AnchorControl(wc, anchor, anchorLabel);
                    }
                }


                // ---------------------------------------
                // control 5 - SerialNumberEdit
                // ---------------------------------------
                bool bVisible = false;

                // Index 5 is the serial number row. It shows for items tracked by serial number or
                // serial number on invoice; for the second kind its info button is set hidden
                // after anchoring.
                wc = ctrlList[(int)RemoveFormControls.Lot];
                wc.ControlObj.Visible = false;
                wc.CtlEnabled = false;
                wc.LabelControlObj.Visible = false;
                wc.InfoControlObj.Visible = false;
                bVisible = (m_Item != null &&
                    (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber) ||
                    WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice)
                    ));

                if (bVisible)
                {
                    // anchor right on the first label
                    anchorLabel.Y += move;
                    anchor.Y += move;
                    WtPpcUtility.AnchorControl(wc, anchor, anchorLabel);

                    if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                    {
                        wc.InfoControlObj.Visible = false;
                    }
                }

                // ---------------------------------------
                // control 6 - LotEdit
                // ---------------------------------------
                wc = ctrlList[(int)RemoveFormControls.DateCode];
                // Index 6 is the lot row, anchored only for lot-tracked items.
                wc.ControlObj.Visible = false;
                wc.CtlEnabled = false;
                wc.LabelControlObj.Visible = false;
                wc.InfoControlObj.Visible = false;
                bVisible = (m_Item != null && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.Lot));

                if (bVisible)
                {
                    // anchor right on the first label
                    anchorLabel.Y += move;
                    anchor.Y += move;
                    WtPpcUtility.AnchorControl(wc, anchor, anchorLabel);
                }

                // ---------------------------------------
                // control 7 - DateCodeEdit
                // ---------------------------------------
                wc = ctrlList[(int)RemoveFormControls.Serial];
                // Index 7 is the date code row. Its picker is hidden with it, and the row is
                // anchored only for items tracked by date code.
                wc.ControlObj.Visible = false;
                wc.CtlEnabled = false;
                wc.LabelControlObj.Visible = false;
                wc.InfoControlObj.Visible = false;
                if (wc.AssociatedControlObj != null)
                    wc.AssociatedControlObj.Visible = false;

                bVisible = (m_Item != null && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode));

                if (bVisible)
                {
                    // anchor right on the first label
                    anchorLabel.Y += move;
                    anchor.Y += move;
                    WtPpcUtility.AnchorControl(wc, anchor, anchorLabel);
                }

                // ---------------------------------------
                // control 8 - Qty
                // ---------------------------------------
                // anchor right on the first label
                wc = ctrlList[(int)RemoveFormControls.Qty];
                // The quantity row always takes the next slot.
                anchorLabel.Y += move;
                anchor.Y += move;
                WtPpcUtility.AnchorControl(wc, anchor, anchorLabel);

                // ---------------------------------------
                // control 9 - Conversion label
                // ---------------------------------------
                wc = ctrlList[(int)RemoveFormControls.Qty + 1];
                // The conversion label and, below, the unit combo follow the same inventoried rule
                // as site and location.
                wc.ControlObj.Visible = false;
                wc.CtlEnabled = false;
                if (m_Item == null || m_Item.ItemId == 0 || m_Item.Inventoried)
                {
                    // anchor right on the first label
                    anchorLabel.Y += move;
                    anchor.Y += move;
                    WtPpcUtility.AnchorControl(wc, anchor, anchorLabel);
                }

                // ---------------------------------------
                // control 10 - Uom
                // ---------------------------------------
                wc = ctrlList[(int)RemoveFormControls.Qty + 2];
                wc.ControlObj.Visible = false;
                wc.CtlEnabled = false;
                wc.LabelControlObj.Visible = false;
                if (m_Item == null || m_Item.ItemId == 0 || m_Item.Inventoried)
                {
                    // anchor right on the first label
                    anchorLabel.Y += move;
                    anchor.Y += move;
                    WtPpcUtility.AnchorControl(wc, anchor, anchorLabel);
                }

                // The kit info button is visible only in kit mode.
                if (IsKitMode)
                {
                    ButtonKitInfo.Visible = true;
                }
                else
                {
                    ButtonKitInfo.Visible = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Looks up the label record for this form and field in the local database. A field with no
        /// record, or a failed lookup, counts as visible.
        /// </summary>
        public static bool IsControlVisible(WtFormType fType, String sFieldCode)
        {
            WtLabel label = new WtLabel();
            label.AddKeyField("form_id");
            label.FormId = (int)fType;

            label.AddKeyField("field");

            try
            {
                label.Field = sFieldCode;

                if (label.Retrieve(WtPpcUtility.cn, null))
                {
                    return label.Visible;
                }
                return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /*
       * this is a generic click event method
       */
        protected void LabelClick(Object sender, EventArgs e)
        {
            // Toggles pinning for a clicked label. It walks ControlList for the entry whose label
            // is the sender and calls the ToggleLabel overload for that label's controls. Labels
            // without a named match fall back on the control's type name. A sender that is not a
            // ClickableLabel, or any error, is ignored.
            try
            {
                // find the current label being selected first
                ClickableLabel clbl = (ClickableLabel)sender;

                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl wc = (WtControl)ControlList[i];
                    ClickableLabel lbl = (ClickableLabel)wc.LabelControlObj;

                    if (clbl.Equals(lbl))
                    {
                        if (clbl.Equals(ItemNumberLabel))
                        {
                            this.ToggleLabel(lbl, this.ItemEdit, this.ItemInfoLabel);
                        }
                        else if (clbl.Equals(KitItemNumberLabel))
                        {
                            this.ToggleLabel(lbl, this.KitItemEdit, this.KitItemInfoLabel);
                        }
                        else if (clbl.Equals(POLabel))
                        {
                            this.ToggleLabel(lbl, this.POEdit, this.POInfoLabel);
                        }
                        else if (clbl.Equals(OrderLabel))
                        {
                            this.ToggleLabel(lbl, this.OrderEdit, this.OrderInfoLabel);
                        }
                        else if (clbl.Equals(SiteLabel))
                        {
                            this.ToggleLabel(lbl, this.SiteEdit, this.SiteInfoLabel);
                        }
                        else if (clbl.Equals(LocationLabel))
                        {
                            this.ToggleLabel(lbl, this.LocationEdit, this.LocationInfoLabel);
                        }
                        else if (clbl.Equals(SupplierLabel))
                        {
                            this.ToggleLabel(lbl, this.SupplierEdit, this.SupplierInfoLabel);
                        }
                        else if (clbl.Equals(CustomerLabel))
                        {
                            this.ToggleLabel(lbl, this.CustomerEdit, this.CustomerInfoLabel);
                        }
                        else if (clbl.Equals(FromSiteLabel))
                        {
                            this.ToggleLabel(lbl, this.FromSiteEdit, this.FromSiteInfoLabel);
                        }
                        else if (clbl.Equals(ToSiteLabel))
                        {
                            this.ToggleLabel(lbl, this.ToSiteEdit, this.ToSiteInfoLabel);
                        }
                        else if (clbl.Equals(FromLocationLabel))
                        {
                            this.ToggleLabel(lbl, this.FromLocationEdit, this.FromLocationInfoLabel);
                        }
                        else if (clbl.Equals(ToLocationLabel))
                        {
                            this.ToggleLabel(lbl, this.ToLocationEdit, this.ToLocationInfoLabel);
                        }
                        else if (clbl.Equals(ReasonLabel))
                        {
                            this.ToggleLabel(lbl, this.ReasonEdit, this.ReasonInfoLabel);
                        }
                        else if (clbl.Equals(DateOptionLabel))
                        {
                            this.ToggleLabel(lbl, this.DueDatePicker);
                        }
                        else if (clbl.Equals(DueDateOptionLabel))
                        {
                            this.ToggleLabel(lbl, this.DueDatePicker, this.DueDateTypeCombo);
                        }
                        else if (clbl.Equals(QuantityLabel))
                        {
                            this.ToggleLabel(lbl, this.QuantityEdit, this.ComputationInfoLabel, false);
                        }
                        else if (((Control)wc.ControlObj).GetType().Name == "ComboBox")
                        {
                            this.ToggleLabel(lbl, (ComboBox)wc.ControlObj);
                        }
                        else if (((Control)wc.ControlObj).GetType().Name == "NumericUpDown")
                        {
                            this.ToggleLabel(lbl, (NumericUpDown)wc.ControlObj);
                        }
                        else if (((Control)wc.ControlObj).GetType().Name == "CheckBox")
                        {
                            this.ToggleLabel(lbl, (CheckBox)wc.ControlObj);
                        }
                        else if (((Control)wc.ControlObj).GetType().Name == "DateTimePicker")
                        {
                            this.ToggleLabel(lbl, (Pelmevia.Mobile.CustomControl.DateTimePicker)wc.ControlObj);
                        }
                        else if (((Control)wc.ControlObj).GetType().Name == "TextBox")
                        {
                            this.ToggleLabel(lbl, (TextBox)wc.ControlObj, (ImageButton)wc.InfoControlObj);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // *******************************************
        // VALIDATION ROUTINES
        // *******************************************
        protected bool OnItemRefresh(System.ComponentModel.CancelEventArgs e)
        {
            // Looks up the item typed in ItemEdit and prepares the form for it. It returns false,
            // and cancels validation when e is given, if the item is missing, refused or not part
            // of the kit. The lookup is skipped while m_processing is set. An empty box leaves a
            // fresh empty m_Item.
            bool bReturn = true;

            if (!m_processing && ItemEdit.Text.Trim().Length > 0)
            {
                try
                {
                    bool bInvalidatedByMultipleTrackby = false;
                    WtTrackby tTrackby = new WtTrackby();
                    WtTrackby validatedTrackby = new WtTrackby();
                    var itemService = new WtItemRules();
                    LocationQtyModel locationQtyModel = new LocationQtyModel();
                    // Besides the item, SearchForItemSimple returns a track-by match in tTrackby
                    // and validatedTrackby and a stock location in locationQtyModel. The code
                    // below uses these to prefill serial, site and location. A null item with
                    // bInvalidatedByMultipleTrackby set sends the user to a search dialog.
                    m_Item = itemService.SearchForItemSimple(ItemEdit.Text.Trim(), true, true, out bInvalidatedByMultipleTrackby, out tTrackby, out validatedTrackby, out locationQtyModel);

                    if (m_Item != null)
                    {
                        m_Tran.ItemId = m_Item.ItemId;

                        if (m_Item != null)
                        {
                            // Fills the unit combo and resets baseUom and selectedUom for the new
                            // item.
                            PopulateItemUom(m_Item.BaseUomId);
  
                            if (m_Item.ItemTypeId == ItemTypeConsumable)
                            {
                                m_bSetUpPrimaryLocation = false;
                            }


                            // Outside kit mode, items with the asset or RMA type id are refused
                            // with a message naming the type.
                            bool bInvalidItemType = false;
                            if (!IsKitMode)
                            {
                                if (m_Item.ItemTypeId == ItemTypeAsset
                                    || m_Item.ItemTypeId == ItemTypeRma)
                                {
                                    bInvalidItemType = true;
                                }
                            }

                            if (bInvalidItemType)
                            {
                                string sItemType = WtPpcUtility.GetItemTypeName(m_Item.ItemTypeId);
                                string sMsg = string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW, sItemType);
                                WtMobileUtility.HandleException(sMsg,
                                    WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                                if (ItemEdit != null)
                                {
                                    if (e != null)
                                        e.Cancel = true;
                                    ItemEdit.SelectAll();
                                }
                                return false;
                            }
                            
                        }

                        // Each new item starts with an empty track-by map, so values picked for
                        // the previous item are not carried over.
                        m_TrackbyValueList = new Dictionary<int, string>();

                        // validate 
                        if (validatedTrackby.TrackbyId == 0)
                        {                                                 
                            // Only when the match did not come through a track-by value is the box
                            // rewritten to the item number. A matched track-by value stays as
                            // typed.
                            ItemEdit.Text = m_Item.ItemNumber;
                        }
                        // One -time procedure here
                        if (!IsKitMode)
                        {
                            OnRenderFields();
                            // Rendering and pumping pending messages before the test below lets
                            // SerialNumberEdit.Visible reflect the rows for the new item.
                            Application.DoEvents();


                            // When the search matched a track-by value and the serial row is
                            // shown, the serial box, site, location and m_Tran.LocationId are
                            // filled from the match. The next primary location fill is then
                            // skipped so it does not overwrite them. A null LocationId becomes 0.
                            if (!string.IsNullOrEmpty(tTrackby.TrackbyValue) && SerialNumberEdit.Visible)
                            {
                                PopulateItemTrackBys(m_Item, tTrackby, WtFormType.Remove);
                                m_bSetUpPrimaryLocation = false;
                                this.SiteEdit.Text = locationQtyModel.SiteName;
                                this.LocationEdit.Text = locationQtyModel.LocationCode;
                                this.m_Location.LocationCode = locationQtyModel.LocationCode;
                                this.m_Location.LocationId = locationQtyModel.LocationId.HasValue ? locationQtyModel.LocationId.GetValueOrDefault() : 0;
                                this.m_Site.SiteName = locationQtyModel.SiteName;
                                this.m_Tran.LocationId = locationQtyModel.LocationId.HasValue ? locationQtyModel.LocationId.GetValueOrDefault() : 0;
                            }

                            // Sets the serial placeholder, quantity default and pin states for the
                            // item's tracking.
                            PopulateItemQtyField();
                        }
                        else
                        {
                            //Check kit item
                            if (WtKitRules.ItemInKit(sqlTrans, m_Item.ItemId, m_Kit.ItemId))
                            {
                                // In kit mode the item must be a component of m_Kit, checked
                                // inside the open kit transaction.
                                OnRenderFields();
                                PopulateItemQtyField();
                            }
                            else
                            {
                                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTONKIT, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                                ItemEdit.Focus();
                                ItemEdit.SelectAll();
                                bReturn = false;
                            }
                        }
                    }
                    else if (bInvalidatedByMultipleTrackby)
                    {
                        if (!IsKitMode)
                        {
                            // With several matches, the user picks one in a search dialog and the
                            // refresh repeats with the chosen value. Cancelling keeps focus in the
                            // box. In kit mode the text is simply refused.
                            SearchForm frmSearch = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item);
                            frmSearch.PresetSearchToAll = true;
                            if (frmSearch.ShowDialog() == DialogResult.OK)
                            {
                                ItemEdit.Text = frmSearch.SelectedValue;
                                return OnItemRefresh(e);
                            }
                            else
                            {
                                if (e != null)
                                    e.Cancel = true;
                                ItemEdit.SelectAll();
                                bReturn = false;
                            }
                        }
                        else
                        {
                            bReturn = false;
                            return bReturn;
                        }
                    }
                    else
                    {
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS,
                            WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        if (e != null)
                            e.Cancel = true;
                        ItemEdit.SelectAll();
                        bReturn = false;
                    }
                }
                catch (Exception ex)
                {
                    // Lookup errors are reported as database errors with the exception message.
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + ex.Message,
                        WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
            }
            // was there anything typed into ItemEdit just now ?
            if (ItemEdit.Text.Length == 0)
            {
                // Clearing the box forgets the item even when the lookup above was skipped.
                m_Item = new WtItem();
            }

            return bReturn;
        }

        // *******************************************
        // routines for default site and location
        // based on an updated item
        // *******************************************
        protected void SetupPrimaryLocation()
        {
            // Fills site and location from the item's primary location after an item change. The
            // site starts as the chosen one or, if none, WtPpcUtility.DefaultSite.
            // GetItemPrimaryLoc may replace siteId and returns the location name by ref. A false
            // m_bSetUpPrimaryLocation skips exactly one call and re-arms the flag.
            if (!m_bSetUpPrimaryLocation)
            {
                m_bSetUpPrimaryLocation = true;
                return;
            }

            int siteId = 0;
            string locationName = "";
            try
            {
                if (m_Item == null || m_Item.ItemId == 0)
                {
                    return;
                }

                siteId = (m_Site == null || m_Site.SiteId == 0) ? WtPpcUtility.DefaultSite : m_Site.SiteId;
                WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref siteId, ref locationName);

                if (m_Site == null || m_Site.SiteId == 0)
                {
                    if (siteId > 0)
                    {
                        // A site is loaded from the lookup only when none was chosen, so a site
                        // the user already picked is kept.
                        m_Site = WtSiteRules.GetSite(siteId);
                    }
                }

                if (m_Site != null && m_Site.SiteId > 0)
                {
                    if (!SiteEdit.ReadOnly)
                    {
                        SiteEdit.Text = m_Site.SiteName;

                        if (locationName != "")
                        {
                            // m_processing is raised while focus enters LocationEdit and its text
                            // is set, so any validation triggered meanwhile skips the lookup.
                            // SetFocusAfter then moves on after the flag is cleared.
                            m_processing = true;
                            LocationEdit.Focus();
                            LocationEdit.Text = locationName;
                            m_processing = false;

                            SetFocusAfter(this.LocationEdit);
                        }
                        else
                        {
                            LocationEdit.Focus();
                        }
                    }
                }
                else
                {
                    if (!SiteEdit.ReadOnly)
                    {
                        // With no usable site, the site text is selected and focus goes to the row
                        // after the item box.
                        SiteEdit.SelectAll();
                        SetFocusAfter(this.ItemEdit);
                    }
                    
                }

                // If neither the site nor the location row is shown, focus moves to the next
                // available row.
                if (!SiteEdit.Visible && !LocationEdit.Visible)
                {
                    SetFocusOnNextAvailControl(false);
                }

            }
            catch (Exception)
            {
            }
        }

        protected void SetupDefaultSiteInfo()
        {
            // Loads WtPpcUtility.DefaultSite into m_Site and SiteEdit. A site id of 0 clears the
            // box, and errors are ignored, leaving earlier values.
            try
            {
                m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
                if (m_Site == null || m_Site.SiteId == 0)
                {
                    SiteEdit.Text = "";
                }
                else
                {
                    SiteEdit.Text = m_Site.SiteName;
                }
            }
            catch (Exception)
            {
            }
        }

        // *******************************************
        // processing item number
        // *******************************************
        protected void PopulateItemQtyField()
        {
            try
            {
                // Items tracked by serial number, license plate number or serial number on invoice
                // count as serialized here. Non-serialized items get their quantity and unit
                // labels clickable again, with the pin state read from their borders.
                if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber) || WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.LicensePlateNumber) ||
                    WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                {
                    // -----------------------
                    // item is serialized
                    // -----------------------
                    // display auto generated number
                    if (m_Item.AutoSerialNumber && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumberOnInvoice))
                    {
                        // Auto serial items on invoice show a placeholder in the serial box,
                        // pinned with its click handler removed so the user cannot unpin it.
                        SerialNumberEdit.Text = "**Auto Gen.";

                        // pin serial number control
                        PinLabel(SerialNumberLabel, true);

                        // disabled the click event
                        SerialNumberLabel.RemoveOnClickEvent(new EventHandler(LabelClick));

                        // --------------------------------------
                        // pin uom
                        // --------------------------------------
                        UomLabel.SetOnClickEvent(new EventHandler(LabelClick));
                        // The requested pin state is whether the label's border is FixedSingle.
                        PinLabel(UomLabel, UomLabel.BorderStyle == BorderStyle.FixedSingle);
                    }
                    else
                    {
                        // Clears the placeholder left by a previous auto serial item so it is not
                        // sent to ProcessTrackBys as a serial number.
                        if (SerialNumberEdit.Text.Equals("**Auto Gen."))
                        {
                            // remove the auto generated 
                            SerialNumberEdit.Text = "";
                        }

                        // enable it
                        SerialNumberLabel.SetOnClickEvent(new EventHandler(LabelClick));
                        PinLabel(SerialNumberLabel, false);

                        // auto input 1
                        QuantityEdit.Text = "1";

                        // pin qty - qty and uom, since UOM should be BaseUOM only
                        PinLabel(QuantityLabel, true);

                        // disabled the click event
                        QuantityLabel.RemoveOnClickEvent(new EventHandler(LabelClick));

                        // --------------------------------------
                        // pin uom
                        // --------------------------------------
                        PinLabel(UomLabel, true);

                        // disabled the click event
                        UomLabel.RemoveOnClickEvent(new EventHandler(LabelClick));
                    }
                }
                else
                {
                    // -----------------------
                    // item is not serialized
                    // -----------------------
                    // enable it
                    QuantityLabel.SetOnClickEvent(new EventHandler(LabelClick));
                    PinLabel(QuantityLabel, QuantityLabel.BorderStyle == BorderStyle.FixedSingle);
                    UomLabel.SetOnClickEvent(new EventHandler(LabelClick));
                    PinLabel(UomLabel, UomLabel.BorderStyle == BorderStyle.FixedSingle);
                }
            }
            catch (Exception)
            {
            }
        }

        protected void PopulateItemUom(int baseUomId)
        {
            // Builds the unit combo from the units convertible up and down from the base unit.
            // Down units whose AssociatedId already appears in the up list are skipped. The first
            // unit adds a base row with factor 1 and sets baseUom, selectedUom and the conversion
            // label; every unit then adds its associated unit with its conversion factor.
            List<UomModel> uomUpSchemas = WtUomRules.GetUomUp(baseUomId);
            List<UomModel> uomDownSchemas = WtUomRules.GetUomDown(baseUomId);

            foreach (UomModel uom in uomDownSchemas)
            {
                if (!(uomUpSchemas.Any(x => x.AssociatedId == uom.AssociatedId)))
                {
                    uomUpSchemas.Add(uom);
                }
            }

            bool firstUom = true;
            // The columns are created without a type, so every value is stored as a string.
            // cmbUom_SelectedIndexChanged converts them back.
            DataTable dt = new DataTable();
            dt.Columns.Add("uom_id");
            dt.Columns.Add("uom_name");
            dt.Columns.Add("uom_conversion_factor");
            dt.Columns.Add("uom_discrete");

            foreach (UomModel uom in uomUpSchemas)
            {
                // With no units returned the table stays empty, and baseUom and selectedUom keep
                // their previous values.
                if (firstUom)
                {
                    dt.Rows.Add(uom.UomId, uom.UomName, 1, uom.Discrete);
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
                    this.ConversionLabel.Text = uom.UomAbbreviation;
                    firstUom = false;
                }
                dt.Rows.Add(uom.AssociatedId, uom.AssociatedName, uom.UomConversion, uom.AssociatedDiscrete);
            }
            cmbUom.ValueMember = "uom_id";
            cmbUom.DisplayMember = "uom_name";
            cmbUom.DataSource = dt;
            // Row 0 is the base row added above.
            cmbUom.SelectedIndex = 0;
        }
        // *******************************************
        // processing item number
        // *******************************************
        protected void PopulateItemTrackBys(
            WtItem item,
            WtTrackby tSerialNum,
            WtFormType form
            )
        {
            try
            {
                // Writes the matched track-by value into the serial box, and logs instead of
                // throwing if that fails.
                SerialNumberEdit.Text = tSerialNum.TrackbyValue;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "PopulateItemTrackBys: " + ex.Message);
            }
        }

        // *******************************************
        // CONTROL EVENTS
        // *******************************************        
        protected void KitItemEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // re-process only if the kit property is null or
            // if the new kit is not the same as processed
            if (m_Kit == null || m_Kit.ItemId == 0 || KitItemEdit.Text != m_Kit.ItemNumber)
            {
                // The kit is looked up again only when none is held or the text differs from the
                // held kit's number. The result sets IsKitMode, which is true only for a resolved
                // item that ItemKit accepts. A failed lookup keeps the previous m_Kit.
                try
                {
                    m_Kit = WtItemRules.ProcessItem(KitItemEdit.Text, false);
                }
                catch (Exception)
                {
                }

                if (m_Kit != null && m_Kit.ItemId != 0 && WtItemRules.ItemKit(m_Kit))
                {
                    IsKitMode = true;
                }
                else
                {
                    IsKitMode = false;
                }
            }

            // An empty kit box leaves an empty m_Kit.
            if (KitItemEdit.Text.Length == 0)
            {
                m_Kit = new WtItem();
            }
        }

        protected void ItemEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // There is a MapByItemImportEvent which calls ItemEdit.Focus()
            // which ends up calling this function twice!  This if stops that.
            if (bItemValidating)
            {
                return;
            }
            bItemValidating = true;

            try
            {
                // With a scanner, the raw text is cleared from the box and handed, with
                // ControlList, to scan.ProcessRules as item number input. OnItemRefresh then reads
                // whatever ItemEdit holds afterwards.
                if (scan != null)
                {
                    string sScan = ItemEdit.Text;
                    ItemEdit.Text = "";
                    scan.ProcessRules(sScan, ControlList, InputFields.ItemNumber);
                }

                // prevent any rendering fields to fire e.g. QuantityEdit_GotFocus
                m_bRendering = true;

                // On success, the current row becomes the item row, focus moves on, and the
                // primary location is filled.
                if (OnItemRefresh(e))
                {
                    Set_gnCurrentControl((int)RemoveFormControls.Item);

                    SetFocusOnNextAvailControl();

                    SetupPrimaryLocation();
                }

                m_bRendering = false;
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + ex.Message,
                    WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);

            }
            // The guard is cleared after the catch, so an error still lets the next validation
            // run.
            bItemValidating = false;
        }

        protected void DateCodeEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Accepts a date code in yyyy-MM-dd, which is rewritten to
            // WtPpcUtility.ClientDateCodeFormat, or one already in that client format; both are
            // parsed with the invariant culture. Anything else sets m_validDateCode false and
            // shows a message without cancelling validation.
            if (DateCodeEdit.Text.Length > 0)
            {
                string editDate = DateCodeEdit.Text;
                System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;

                // Try first with machine readable format yyyy-MM-dd
                try
                {
                    DateTime dt = System.DateTime.ParseExact(editDate, "yyyy-MM-dd", provider);
                    DateCodeEdit.Text = dt.ToString(WtPpcUtility.ClientDateCodeFormat);
                    m_validDateCode = true;
                }
                catch (Exception)
                {
                    m_validDateCode = false;
                }

                // If unsuccessful try now with client date code format
                if (!m_validDateCode)
                {
                    try
                    {
                        DateTime dt = System.DateTime.ParseExact(editDate, WtPpcUtility.ClientDateCodeFormat, provider);
                        m_validDateCode = true;
                    }
                    catch (Exception)
                    {
                        m_validDateCode = false;
                    }
                }

                if(!m_validDateCode)
                {
                    MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
            }

            // Emptying the box drops the date code from the track-by map, while m_validDateCode
            // keeps its last value.
            if (DateCodeEdit.Text.Length == 0)
            {
                m_TrackbyValueList.Remove((int)WtTrackbyTypeId.DateCode);
            }
        }

        protected void LotEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With a scanner, the lot text goes through scan.ProcessRules as lot input and the
            // item is refreshed, which may fill site and location again.
            if (scan != null)
            {
                string sScan = LotEdit.Text;
                scan.ProcessRules(sScan, ControlList, InputFields.Lot);
                if (OnItemRefresh(e))
                {
                    SetupPrimaryLocation();
                }
            }

            // Emptying the box removes the lot from the track-by map.
            if (LotEdit.Text.Length == 0)
            {
                m_TrackbyValueList.Remove((int)WtTrackbyTypeId.Lot);
            }
        }

        protected void SerialNumberEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With a scanner, the serial text goes through scan.ProcessRules as serial number
            // input and the item is refreshed.
            if (scan != null)
            {
                string sScan = SerialNumberEdit.Text;
                scan.ProcessRules(sScan, ControlList, InputFields.SerialNumber);
                if (OnItemRefresh(e))
                {
                    SetupPrimaryLocation();
                }
            }

            // Emptying the box removes the serial number from the track-by map.
            if (SerialNumberEdit.Text.Length == 0)
            {
                m_TrackbyValueList.Remove((int)WtTrackbyTypeId.SerialNumber);
            }
        }

        protected void cmbUom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Finds the combo row whose id matches the selection through a like filter and
            // rebuilds selectedUom from it. For example, factor 12.5000000 shows " x 12.5 "
            // followed by the base abbreviation, while factor 1 shows the abbreviation alone. Zero
            // or several matching rows leave selectedUom unchanged.
            DataRow[] uomInfo = ((DataTable)cmbUom.DataSource).Select("uom_id like '" + cmbUom.SelectedValue + "'");

            if (uomInfo.Count() == 1)
            {
                DataRow row = uomInfo[0];
                selectedUom = new UomModel { UomId = Convert.ToInt32(row["uom_id"]), UomConversion = Convert.ToDecimal(row["uom_conversion_factor"]), Discrete = Convert.ToBoolean(row["uom_discrete"]) };
                if (Convert.ToDecimal(row["uom_conversion_factor"]) != 1)
                {
                    ConversionLabel.Text = " x " + Convert.ToDecimal(row["uom_conversion_factor"]).ToString("0.####") + " " + baseUom.UomAbbreviation;
                }
                else
                {
                    ConversionLabel.Text = baseUom.UomAbbreviation;
                }
            }
        }

        protected void SiteEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Returns at once during item rendering or while another site validation is running,
            // since both set m_bRendering.
            if (m_bRendering) return;
            
            try
            {
                if (SiteEdit.Text.Length > 0 && !m_processing)
                {
                    m_bRendering = true;
                    // Resolves the typed site. With an item chosen, its primary location there
                    // fills LocationEdit and is validated directly; otherwise focus moves to the
                    // location box. A siteId of 0 after the lookup keeps focus on the site.
                    m_Site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), true);

                    if (m_Site != null && m_Site.SiteId != 0)
                    {
                        string locationName = string.Empty;
                        var siteId = m_Site.SiteId;
                        if (m_Item != null && m_Item.ItemId > 0)
                            WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref siteId, ref locationName);

                        if (siteId == 0)
                        {
                            SiteEdit.Focus();
                        }
                        else if (locationName != "")
                        {
                            LocationEdit.Text = locationName;
                            LocationEdit_Validating(LocationEdit, e);
                        }
                        else
                        {
                            LocationEdit.Focus();
                        }
                    }
                    else
                    {
                        // A site that does not resolve throws after focusing and selecting the
                        // text. The catch clears m_bRendering and shows the error.
                        SiteEdit.Focus();
                        SiteEdit.SelectAll();
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                    }
                    m_bRendering = false;
                }

                // An emptied box resets m_Site, so OK treats the site as missing.
                if (SiteEdit.Text.Length == 0)
                {
                    m_Site = new WtSite();
                }
            }
            catch (Exception ex)
            {
                m_bRendering = false;
                OnDisplayError(ex);
            }
        }

        protected void LocationEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                WtTrackby trackby = null;

                // Resolves the location within m_Site. A match sets m_Tran.LocationId, normalises
                // the text to the location code and moves focus on. No match cancels validation
                // when e is given, selects the text and shows the location error.
                if (LocationEdit.Text.Length > 0 && !m_processing)
                {
                    m_Location = WtLocationRules.LocationExists(m_Site.SiteId, LocationEdit.Text.Trim(), ref trackby);

                    if (m_Location != null && m_Location.LocationId != 0)
                    {
                        m_Tran.LocationId = m_Location.LocationId;
                        LocationEdit.Text = m_Location.LocationCode;

                        SetFocusAfter(LocationEdit);
                    }
                    else
                    {
                        if (e != null)
                            e.Cancel = true;
                        LocationEdit.SelectAll();
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                    }
                }

                if (LocationEdit.Text.Length == 0)
                {
                    m_Location = new WtLocation();
                }
            }
            catch (Exception ex)
            {
                OnDisplayError(ex);
            }
        }

        protected virtual void QuantityEdit_Validating(object sender, CancelEventArgs e)
        {
            // Empty text passes. Non-decimal text shows an error and refocuses the box without
            // cancelling validation.
            var qtyVal = QuantityEdit.Text.Trim();

            if (string.IsNullOrEmpty(qtyVal))
            {
                return;
            }

            if (!IsDecimal(qtyVal))
            {
                OnDisplayError(new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID));
                QuantityEdit.Focus();
                QuantityEdit.SelectAll();
                return;
            }

            if (selectedUom != null)
            {
                // A discrete selected unit rounds the value to a whole number right away.
                if (selectedUom.Discrete)
                {
                    QuantityEdit.Text = Math.Round(Convert.ToDecimal(qtyVal)).ToString("0");
                }
            }

            // When mobile printing is on and an unpinned NumOfReceipt row exists, the receipt
            // count copies the quantity.
            if (WtPrinterCommand.AllowMobilePrinting)
            {
                var wc = this.ControlList.ToArray().Where(x => x != null && x.CtlName == "NumOfReceipt").FirstOrDefault();
                if (wc != null && !wc.CtlPinned && NumOfReceipt != null)
                {
                    NumOfReceipt.Text = this.QuantityEdit.Text;
                    NumOfReceipt.SelectAll();
                }
            }
        }

        protected void ItemInfoLabel_Click(object sender, EventArgs e)
        {
            // Outside kit mode, this opens the item search for the Remove form with kits included.
            // A pick is stored through InsertTempItemInfo, written to ItemEdit and validated
            // directly. A serial number carried by the pick then fills the serial box. In kit mode
            // the button shows kit info instead.
            if (!IsKitMode)
            {
                m_processing = true;
                SearchForm frmSearch = new SearchForm(this.ItemEdit.Text.Trim(), WtObjectType.Item, WtFormType.Remove);
                frmSearch.IncludeKit = true; // only remove include kit items
                if (frmSearch.ShowDialog() == DialogResult.OK)
                {
                    #region new search result with status code
          
                    ItemMobileSearchModel item = (ItemMobileSearchModel)frmSearch.SelectedTag;

                    WtItemRules.InsertTempItemInfo(item);

                    ItemEdit.Text = frmSearch.SelectedValue;
                    ItemEdit.Focus();
                    //quantity was being pinned twice so processing is reset with the trigger of the item validating event.
                    m_processing = false;
                    ItemEdit_Validating(null, null);

                    if (!String.IsNullOrEmpty(item.SerialNumber))
                    {
                        SerialNumberEdit.Text = item.SerialNumber;
                    }
                    #endregion new search result with status code
                }
                else
                {
                    ItemEdit.Focus();
                    ItemEdit.SelectAll();
                    m_processing = false;
                }
            }
            else
            {
                // show kit info
                OnButtonKitInfo();

            }
        }

        protected void SiteInfoLabel_Click(object sender, EventArgs e)
        {
            // Opens a site search with m_processing raised. With an item held, the query carries
            // its id and the visible, non-empty lot, date code and serial values keyed by track-by
            // type id. The search also switches to site inventory when the item id is above 0. A
            // pick is validated directly after the flag is cleared.
            m_processing = true;
            InventorySearch Query = new InventorySearch();
            Query.Trackby = new Dictionary<string, string>();
            if (m_Item != null)
            {
                Query.ItemId = m_Item.ItemId;
                if (this.LotEdit.Text.Trim().Length > 0 && this.LotEdit.Visible)
                {
                    Query.Trackby.Add(((int)WtTrackbyTypeId.Lot).ToString(), this.LotEdit.Text.Trim());
                }
                if (this.DateCodeEdit.Text.Trim().Length > 0 && this.DateCodeEdit.Visible)
                {
                    string dateQuery = "";
                    try
                    {
                        // A date code that DateTime.Parse accepts is sent as yyyy-MM-dd; anything
                        // else is sent as typed.
                        DateTime dt = DateTime.Parse(this.DateCodeEdit.Text.Trim());
                        dateQuery = dt.ToString("yyyy-MM-dd");
                    }
                    catch (Exception)
                    {
                        dateQuery = this.DateCodeEdit.Text.Trim();
                    }
                    Query.Trackby.Add(((int)WtTrackbyTypeId.DateCode).ToString(), dateQuery);
                }
                if (this.SerialNumberEdit.Text.Trim().Length > 0 && this.SerialNumberEdit.Visible)
                {
                    Query.Trackby.Add(((int)WtTrackbyTypeId.SerialNumber).ToString(), this.SerialNumberEdit.Text.Trim());
                }
            }

            SearchForm frmSearch = new SearchForm(this.SiteEdit.Text.Trim(), (m_Item != null && m_Item.ItemId > 0 ? WtObjectType.SiteInventory : WtObjectType.Site), Query);
            if (frmSearch.ShowDialog() == DialogResult.OK)
            {
                this.SiteEdit.Text = frmSearch.SelectedValue;
                m_processing = false;
                SiteEdit_Validating(null, null);
            }
            this.SiteEdit.Focus();
            m_processing = false;
        }

        protected void LocationInfoLabel_Click(object sender, EventArgs e)
        {
            // Same query building as the site search, but the search runs inside m_Site. If the
            // site box was empty, the selected tag is taken as the site and fills both m_Site and
            // SiteEdit before the location is validated.
            m_processing = true;
            InventorySearch Query = new InventorySearch();
            Query.Trackby = new Dictionary<string, string>();
            if (m_Item != null)
            {
                Query.ItemId = m_Item.ItemId;
                if (this.LotEdit.Text.Trim().Length > 0 && this.LotEdit.Visible)
                {
                    Query.Trackby.Add(((int)WtTrackbyTypeId.Lot).ToString(), this.LotEdit.Text.Trim());
                }
                if (this.DateCodeEdit.Text.Trim().Length > 0 && this.DateCodeEdit.Visible)
                {
                    string dateQuery = "";
                    try
                    {
                        DateTime dt = DateTime.Parse(this.DateCodeEdit.Text.Trim());
                        dateQuery = dt.ToString("yyyy-MM-dd");
                    }
                    catch (Exception)
                    {
                        dateQuery = this.DateCodeEdit.Text.Trim();
                    }
                    Query.Trackby.Add(((int)WtTrackbyTypeId.DateCode).ToString(), dateQuery);
                }
                if (this.SerialNumberEdit.Text.Trim().Length > 0 && this.SerialNumberEdit.Visible)
                {
                    Query.Trackby.Add(((int)WtTrackbyTypeId.SerialNumber).ToString(), this.SerialNumberEdit.Text.Trim());
                }
            }

            SearchForm frmSearch = new SearchForm(m_Site.SiteId, this.LocationEdit.Text.Trim(), (m_Item != null && m_Item.ItemId > 0 ? WtObjectType.LocationInventory : WtObjectType.Location), Query, false);
            if (frmSearch.ShowDialog() == DialogResult.OK)
            {
                if (this.SiteEdit.Text.Length == 0)
                {
                    m_Site = (WtSite)frmSearch.SelectedTag;
                    this.SiteEdit.Text = ((WtSite)frmSearch.SelectedTag).SiteName;
                }
                this.LocationEdit.Text = frmSearch.SelectedValue;
                m_processing = false;
                LocationEdit_Validating(null, null);
            }
            this.LocationEdit.Focus();
            m_processing = false;
        }

        protected void CustomerInfoLabel_Click(object sender, EventArgs e)
        {
            // Copies the picked customer into the box. With no Validating handler on the customer
            // box, the text is only read when OK runs.
            m_processing = true;
            SearchForm frmSearch = new SearchForm(this.CustomerEdit.Text.Trim(), WtObjectType.Customer);
            if (frmSearch.ShowDialog() == DialogResult.OK)
            {
                this.CustomerEdit.Text = frmSearch.SelectedValue;
            }
            this.CustomerEdit.Focus();
            m_processing = false;
        }

        protected void SerialNumberInfoLabel_Click(object sender, EventArgs e)
        {
            // Lists serial numbers available for the item at the current location, passing the
            // current track-by map. The pick is written to the box and stored under the serial
            // type id, replacing any earlier value.
            m_processing = true;
            SearchForm frmSearch = new SearchForm(this.SerialNumberEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.Available,
                m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.SerialNumber, m_TrackbyValueList);
            if (frmSearch.ShowDialog() == DialogResult.OK)
            {
                this.SerialNumberEdit.Text = frmSearch.SelectedValue;
                if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.SerialNumber))
                {
                    m_TrackbyValueList[(int)WtTrackbyTypeId.SerialNumber] = frmSearch.SelectedValue;
                }
                else
                {
                    m_TrackbyValueList.Add((int)WtTrackbyTypeId.SerialNumber, frmSearch.SelectedValue);
                }
            }
            this.SerialNumberEdit.Focus();
            m_processing = false;
        }

        protected void DateCodeInfoLabel_Click(object sender, EventArgs e)
        {
            m_processing = true;
            // The box shows the raw pick. The track-by map stores it in
            // WtPpcUtility.ServerDateCodeFormat when DateTime.Parse accepts it, and as picked
            // otherwise.
            SearchForm frmSearch = new SearchForm(this.DateCodeEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.Available,
                m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.DateCode, m_TrackbyValueList);
            if (frmSearch.ShowDialog() == DialogResult.OK)
            {
                this.DateCodeEdit.Text = frmSearch.SelectedValue;
                string dateOption = "";

                try
                {
                    DateTime dt = DateTime.Parse(frmSearch.SelectedValue);
                    string select = dt.ToString(WtPpcUtility.ServerDateCodeFormat);
                    dateOption = select;
                }
                catch (Exception)
                {
                    dateOption = frmSearch.SelectedValue;
                }

                if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.DateCode))
                {
                    m_TrackbyValueList[(int)WtTrackbyTypeId.DateCode] = dateOption;
                }
                else
                {
                    m_TrackbyValueList.Add((int)WtTrackbyTypeId.DateCode, dateOption);
                }
            }
            this.DateCodeEdit.Focus();
            m_processing = false;
        }

        protected void LotInfoLabel_Click(object sender, EventArgs e)
        {
            m_processing = true;
            // The pick is written to the lot box and stored under the lot type id, replacing any
            // earlier value.
            SearchForm frmSearch = new SearchForm(this.LotEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.Available,
                m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.Lot, m_TrackbyValueList);
            if (frmSearch.ShowDialog() == DialogResult.OK)
            {
                this.LotEdit.Text = frmSearch.SelectedValue;
                if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.Lot))
                {
                    m_TrackbyValueList[(int)WtTrackbyTypeId.Lot] = frmSearch.SelectedValue;
                }
                else
                {
                    m_TrackbyValueList.Add((int)WtTrackbyTypeId.Lot, frmSearch.SelectedValue);
                }
            }
            this.LotEdit.Focus();
            m_processing = false;
        }

        private void OnButtonKitInfo()
        {
            // Shows the kit info search inside the open kit transaction and writes a pick into
            // ItemEdit. ItemEdit is then validated whether or not a pick was made.
            m_processing = true;
            SearchForm frmSearch = new SearchForm(this.ItemEdit.Text.Trim(), WtObjectType.KitInfo);
            frmSearch.SqlTransaction = sqlTrans;
            if (frmSearch.ShowDialog() == DialogResult.OK)
            {
                this.ItemEdit.Text = frmSearch.SelectedValue;
            }
            this.ItemEdit.Focus();
            m_processing = false;

            ItemEdit_Validating(null, null);
        }

        // *******************************************
        // focus event handling
        // *******************************************
        protected void KitItemEdit_GotFocus(object sender, EventArgs e)
        {
            // Each GotFocus handler records its row's ControlList index as current, so base-class
            // navigation knows where focus is.
            Set_gnCurrentControl((int)RemoveFormControls.KitItem);
        }

        protected void ItemEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl((int)RemoveFormControls.Item);
        }

        protected void SiteEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl((int)RemoveFormControls.Site);
        }

        protected void LocationEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl((int)RemoveFormControls.Location);
        }

        protected void CustomerEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl((int)RemoveFormControls.Customer);
        }

        protected void SerialNumberEdit_GotFocus(object sender, EventArgs e)
        {
            // Index 5 is where the serial number row sits in ControlList; the lot and date code
            // handlers below likewise pass 6 and 7.
            Set_gnCurrentControl((int)RemoveFormControls.Lot);
        }

        protected void LotEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl((int)RemoveFormControls.DateCode);
        }

        protected void DateCodeEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl((int)RemoveFormControls.Serial);
        }

        protected void QuantityEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl((int)RemoveFormControls.Qty);
        }
        protected void DateCodePicker_GotFocus(object sender, EventArgs e)
        {

            // Seeds the picker from the date code text when DateTime.Parse accepts it, and from
            // today otherwise.
            try
            {
                //set the date value
                DateTime DefaultDate = DateTime.Parse(DateCodeEdit.Text);
                DateCodePicker.Value = DefaultDate;

            }
            catch (Exception)
            {
                DateCodePicker.Value = DateTime.Today;

            }

        }
        protected void DateCodePicker_ValueChanged(object sender, EventArgs e)
        {
            //update the textbox value
            DateCodeEdit.Text = DateCodePicker.Value.Date.ToString(WtPpcUtility.ClientDateCodeFormat);
            m_validDateCode = true;
        }

        /// <summary>
        /// Re-entry guard for ItemEdit_Validating; see the note there about the double call.
        /// </summary>
        bool bItemValidating = false;
    }
}
