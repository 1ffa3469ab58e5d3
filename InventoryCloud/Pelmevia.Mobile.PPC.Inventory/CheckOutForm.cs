/*
 * Runs a handheld check-out screen that hands inventory items to a customer or a vendor, with a
 * second tab that lists the check-outs waiting to be committed. Typed or scanned values pass
 * through each field's Validating handler, which resolves the item, site, location, assignee and
 * track-by values into the m_ fields and m_Trans. ClickOKButton checks those values and builds a
 * WtCheckoutRules entry. In Quick mode it commits that entry at once; otherwise it queues it in
 * PendingTrans, and ClickCommitButton later commits the whole queue, with an optional base64
 * signature. ControlList, filled in InitializeControlArray, ties each input to its label and info
 * button, and its order gives the indexes passed to Set_gnCurrentControl. Writes run inside a
 * SqlCe transaction on WtPpcUtility.cn, and MobileApi.ReplaceDb is called at load, after quick and
 * batch commits, and on close.
 */
#region Includes

using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Data.SqlServerCe;
using System.Collections;
using System.Collections.Generic;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.ImageCapture;
using Pelmevia.Utility;
using OpenNETCF.Drawing;
using OpenNETCF.Drawing.Imaging;
using IO.Swagger.Model;
using System.Drawing;
using System.Data;
using System.Text;
using System.Linq;
using System.Threading;
using Pelmevia.Mobile.Utility;
using OpenNETCF.Windows.Forms;
using System.Globalization;

#endregion

namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// ControlList, gnCurrentControl and the focus and toggle helpers used throughout are inherited
    /// from ScannableBaseForm, which this class derives from. ClickOKButton and ClickCancelButton
    /// override its OK and cancel actions.
    /// </summary>
    public class CheckOutForm : ScannableBaseForm
    {
        #region Employee Defines
        /// <summary>
        /// DateCodeEdit_Validating and DateCodePicker_ValueChanged set this flag. ClickOKButton
        /// refuses a date-code-tracked item while it is false. Emptying the date code field leaves
        /// its last value unchanged.
        /// </summary>
        private Boolean m_validDateCode = false;
        /// <summary>
        /// Raised while a field's search dialog is open. For the assignee, item, site and location
        /// fields, the matching Validating handler or OnItemRefresh checks its flag and skips the
        /// lookup that fires as focus moves to the dialog. The click handler then clears the flag
        /// and runs the validation itself.
        /// </summary>
        private bool bAssigneeInfoClicked = false;
        private bool bItemInfoClicked = false;
        private bool bSiteInfoClicked = false;
        private bool bLocInfoClicked = false;
        private bool bLotInfoClicked = false;
        private bool bDateCodeInfoClicked = false;
        private bool bSerialNumberInfoClicked = false;
        #endregion

        #region General Class Defines
        /// <summary>
        /// Scanner reader. When it is not null, the item, lot and serial Validating handlers pass
        /// the raw field text and ControlList to its ProcessRules before the item is resolved.
        /// </summary>
        public PelmeviaReader scan;
        protected WtFormType m_InventoryFormType;
        protected WtItem m_Item = new WtItem();
        protected WtSite m_Site = new WtSite();
        protected WtLocation m_Location = new WtLocation();
        /// <summary>
        /// When false, the next SetupPrimaryLocation call only sets this back to true and returns.
        /// OnItemRefresh clears it after taking the site and location from a scanned serial number,
        /// so the primary-location lookup does not overwrite them.
        /// </summary>
        protected bool m_bSetUpPrimaryLocation = true;
        protected WtCustomer m_Customer = new WtCustomer();
        protected WtSupplier m_Supplier = new WtSupplier();
        /// <summary>
        /// Holds the track-by values picked in the serial, lot and date code search dialogs, keyed
        /// by the integer WtTrackbyTypeId. It is passed to each track-by SearchForm. An entry is
        /// removed when its field is validated while empty.
        /// </summary>
        protected Dictionary<int, string> m_TrackbyValueList = new Dictionary<int, string>();
        /// <summary>
        /// Raised while list rows or cbSelectAll change from code, so their check handlers ignore
        /// the events those changes cause.
        /// </summary>
        private bool bUpdating = false;
        /// <summary>
        /// True from the first queued check-out until a successful batch commit. AdvancedStart and
        /// ResetFields set it and AdvancedEnd clears it. CaptureSignature and
        /// cbSelectAll_CheckStateChanged act only while it is true.
        /// </summary>
        private bool bStartedSession = false;
        /// <summary>
        /// Set to the current time at construction, after a successful batch commit, and in
        /// AdvancedEnd.
        /// </summary>
        private DateTime m_dtStartPoint = DateTime.MinValue;
        /// <summary>
        /// Which kind of assignee AssigneeEdit holds. LabelSelectorCombo_SelectedIndexChanged sets
        /// it. It selects the lookup in AssigneeEdit_Validating, the search type in
        /// AssigneeInfoLabel_Click, and the error text in ClickOKButton.
        /// </summary>
        private WtAssignee nAssignee = WtAssignee.Customer;
        /// <summary>
        /// Created in CheckOutForm_Load from WtPpcUtility.SignatureLayout. Its SigLayout decides
        /// how SaveSignature rotates the captured image.
        /// </summary>
        private SignatureCapture sigCap;
        private bool m_bCapturedSignature = false;
        /// <summary>
        /// Quick mode commits each check-out as soon as it is confirmed. CheckOutForm_Load reads
        /// this flag to call DisableAdvancedControls, so the caller must set it before the form
        /// loads.
        /// </summary>
        private bool m_bQuick = false;

        public bool CapturedSignature
        {
            set { m_bCapturedSignature = value; }
            get { return m_bCapturedSignature; }
        }

        public bool Quick
        {
            set { m_bQuick = value; }
            get { return m_bQuick; }
        }

        /// <summary>
        /// Base64 text of the last saved signature image. ClickCommitButton passes it with
        /// PendingTrans to CommitCheckOutPlural. It stays empty until SaveSignature succeeds.
        /// </summary>
        private string signature = "";

        /// <summary>
        /// Set to true when ClickOKButton queues a check-out outside Quick mode.
        /// </summary>
        public bool m_bSuccess;

        #endregion
        /// <summary>
        /// The values equal the item indexes in DueDateTypeCombo, because LoadLanguageStrings adds
        /// the default, none and custom captions in that order.
        /// </summary>
        private enum DueDateType
        {
            Default = 0,
            None = 1,
            Custom = 2
        };

        public WtTran CurrentTran
        {
            set { m_Trans = value; }
            get { return m_Trans; }
        }

        #region Utilities
        private WtTran m_Trans;
        /// <summary>
        /// Queue of WtCheckoutRules entries built by ClickOKButton outside Quick mode. Each
        /// ItemListView row keeps its entry in Tag, and PopulateListView drops entries whose rows
        /// were unchecked. ClickCommitButton commits the queue and can replace an entry by index
        /// after a from-location prompt.
        /// </summary>
        private ArrayList PendingTrans;

        /// <summary>
        /// Width the due-date combo shrinks to while it is not in use. CheckOutForm_Load replaces
        /// the starting 16 with the combo's width at load. SetComboLocation uses this width to
        /// right-align the small combo inside the due-date label.
        /// </summary>
        private int CComboBoxSmallerWith = 16;
        #endregion

        #region Controls
        protected CustomControl.ClickableLabel KitItemNumberLabel;
        protected CustomControl.ClickableLabel ItemNumberLabel;
        protected CustomControl.ClickableLabel LocationLabel;
        protected CustomControl.ClickableLabel POLabel;
        protected CustomControl.ClickableLabel SupplierLabel;
        protected CustomControl.ClickableLabel CustomerLabel;
        protected CustomControl.ClickableLabel AssigneeLabel;
        private CustomControl.ImageButton SelectorButton;
        protected CustomControl.ClickableLabel LotLabel;
        protected CustomControl.ClickableLabel DateCodeLabel;
        protected CustomControl.ClickableLabel SerialNumberLabel;
        protected CustomControl.ClickableLabel QuantityLabel;
        protected CustomControl.ClickableLabel SiteLabel;
        protected CustomControl.ClickableLabel FromSiteLabel;
        protected CustomControl.ClickableLabel ToSiteLabel;
        protected CustomControl.ClickableLabel FromLocationLabel;
        protected CustomControl.ClickableLabel ToLocationLabel;
        protected CustomControl.ImageButton ItemInfoLabel;
        protected CustomControl.ImageButton KitItemInfoLabel;
        protected CustomControl.ImageButton SiteInfoLabel;
        protected CustomControl.ImageButton LocationInfoLabel;
        protected CustomControl.ImageButton SupplierInfoLabel;
        protected CustomControl.ImageButton AssigneeInfoLabel;
        protected CustomControl.ImageButton FromSiteInfoLabel;
        protected CustomControl.ImageButton ToSiteInfoLabel;
        protected CustomControl.ImageButton FromLocationInfoLabel;
        protected CustomControl.ImageButton ToLocationInfoLabel;
        protected CustomControl.ImageButton POInfoLabel;
        protected CustomControl.ClickableLabel OrderLabel;
        protected CustomControl.ImageButton OrderInfoLabel;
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
        protected CustomControl.ImageButton OKButton;
        protected CustomControl.ImageButton CloseButton;
        protected CustomControl.ImageButton ResetButton;
        protected System.Windows.Forms.TextBox SiteEdit;
        protected System.Windows.Forms.TextBox AssigneeEdit;
        protected System.Windows.Forms.TextBox FromSiteEdit;
        protected System.Windows.Forms.TextBox ToSiteEdit;
        protected System.Windows.Forms.TextBox FromLocationEdit;
        protected System.Windows.Forms.TextBox ToLocationEdit;
        protected System.Windows.Forms.TextBox TranCodeEdit;
        protected CustomControl.ClickableLabel TranCodeLabel;
        protected System.Windows.Forms.TextBox ReasonEdit;
        protected CustomControl.ClickableLabel ReasonLabel;
        protected CustomControl.ImageButton ReasonInfoLabel;
        protected System.Windows.Forms.ComboBox ComputationInfoLabel;
        protected CustomControl.ClickableLabel RequestNumberLabel;
        protected System.Windows.Forms.TextBox RequestNumberEdit;
        protected CustomControl.ClickableLabel DueDateOptionLabel;
        protected CustomControl.ClickableLabel DateOptionLabel;
        protected System.Windows.Forms.ComboBox DueDateTypeCombo;
        protected CustomControl.DateTimePicker DueDatePicker;
        protected CustomControl.ClickableLabel ItemDescLabel;
        protected System.Windows.Forms.TextBox ItemDesc;
        protected CustomControl.ClickableLabel ItemAltNumberLabel;
        protected System.Windows.Forms.TextBox ItemAltNumber;
        protected CustomControl.ClickableLabel ItemCostLabel;
        protected System.Windows.Forms.TextBox ItemCost;
        protected System.Windows.Forms.Label ItemFillOutLabel;
        protected System.Windows.Forms.CheckBox RefNumber;
        protected CustomControl.ClickableLabel ItemRefNumberLabel;
        protected System.Windows.Forms.CheckBox ItemSupplier;
        protected CustomControl.ClickableLabel ItemSupplierLabel;
        protected System.Windows.Forms.CheckBox ItemCustomer;
        protected CustomControl.ClickableLabel ItemCustomerLabel;
        protected System.Windows.Forms.Label ItemTrackByLabel;
        protected System.Windows.Forms.CheckBox ItemSN;
        protected CustomControl.ClickableLabel ItemSNLabel;
        protected System.Windows.Forms.CheckBox ItemLot;
        protected CustomControl.ClickableLabel ItemLotLabel;
        protected System.Windows.Forms.CheckBox ItemDateCode;
        protected CustomControl.ClickableLabel ItemDateCodeLabel;
        protected System.Windows.Forms.CheckBox ItemPallet;
        protected CustomControl.ClickableLabel ItemPalletLabel;
        protected CustomControl.ClickableLabel NumOfReceiptLabel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpCheckOut;
        private System.Windows.Forms.TabPage tpSummary;
        private CustomControl.ImageButton CommitButton;
        private System.Windows.Forms.ComboBox LabelSelectionCombo;
        private System.Windows.Forms.CheckBox cbPrint;
        private System.Windows.Forms.CheckBox cbSelectAll;
        private System.Windows.Forms.CheckBox cbSignature;
        private System.Windows.Forms.ListView ItemListView;
        private System.Windows.Forms.ColumnHeader chItemNo;
        private System.Windows.Forms.ColumnHeader chQuantity;
        private CustomControl.ClickableLabel ListHeaderLabel;
        protected System.Windows.Forms.TextBox NumOfReceipt;
        protected CustomControl.ImageButton DateCodeInfoLabel;
        protected CustomControl.ImageButton LotInfoLabel;
        protected CustomControl.ImageButton SerialNumberInfoLabel;
        private System.Windows.Forms.DateTimePicker DateCodePicker;
        private System.Windows.Forms.DateTimePicker dtpDueTime;
        #endregion

        public CheckOutForm()
        {
            Constructor();
        }

        /// <summary>
        /// Set for the whole of ItemEdit_Validating. That handler can open dialogs and move focus,
        /// and either can raise Validating again before it returns.
        /// </summary>
        private bool bItemValidating;  // To prevent multiple calls to this event

        /// <summary>
        /// The order of these calls matters. LoadLanguageStrings must fill the combos before
        /// InitializeDueDate selects index 0, and ControlList must be filled before OnReset, whose
        /// ResetPinning and SetTrackByFieldVisAndLoc walk it. MakeComboBoxSmaller and
        /// SetComboLocation run after OnReset, so the due-date combo ends up collapsed in the spot
        /// that matches the selected option.
        /// </summary>
        private void Constructor()
        {
            m_Trans = new WtTran();
            m_dtStartPoint = DateTime.Now;
            PendingTrans = new ArrayList();
            InitializeComponent();
            LoadLanguageStrings();
            InitializeControlArray();
            InitializeDueDate();
            OnReset();
            MakeComboBoxSmaller(this.DueDateTypeCombo);
            SetComboLocation();
            Set_gnCurrentControl(0);
            this.AssigneeEdit.Focus();
        }

        /// <summary>
        /// Finishes the setup that needs the live form: the signature capture, ReplaceDb, the
        /// collapsed combo width, and the rule for the signature check box. An ItemEdit value set
        /// before the form is shown is resolved through OnItemRefresh. Any exception is reported
        /// and closes the form, and the wait cursor is reset in every case.
        /// </summary>
        private void CheckOutForm_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                sigCap = new SignatureCapture(WtPpcUtility.SignatureLayout);
                WtMobileUtility.InitializeForm(this);
                MobileApi.ReplaceDb();
                // Uses the combo's width at load as the collapsed width. During construction
                // MakeComboBoxSmaller already shrank the combo to the starting 16.
                CComboBoxSmallerWith = DueDateTypeCombo.Width;
                if (this.m_bQuick)
                {
                    DisableAdvancedControls();
                }
                else
                {
                    // RequireSignature "yes" or "no" fixes the signature choice and locks the
                    // check box. Any other value leaves the choice to the user; ClickCommitButton
                    // also prompts when the value is "ask". Quick mode skips all of this because
                    // it has no summary tab.
                    if (WtPpcUtility.RequireSignature.Equals("yes"))
                    {
                        this.cbSignature.Checked = true;
                        this.cbSignature.Enabled = false;
                    }
                    else if (WtPpcUtility.RequireSignature.Equals("no"))
                    {
                        this.cbSignature.Checked = false;
                        this.cbSignature.Enabled = false;
                    }
                    else
                    {
                        this.cbSignature.Enabled = true;
                    }
                }

                if (this.ItemEdit.Text.Trim() != "")
                {
                    // Resolves an item number that the caller placed in ItemEdit before the form
                    // loaded.
                    OnItemRefresh(null);
                }
            }
            catch (System.Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                this.Close();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // Generic Windows CE devices get a maximized window; other platforms keep the designer
            // size.
            if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
                this.WindowState = FormWindowState.Maximized;
        }

        #region Control Initializations
        /// <summary>
        /// Registers the fields in the order that sets their ControlList positions: assignee 0,
        /// item 1, site 2, location 3, serial 4, lot 5, date code 6, quantity 7, due date 8, due
        /// time 9, and the receipt count at 10 only when mobile printing is allowed. Each entry
        /// links the input control with its label and info button. Each label's click goes to
        /// LabelClick, which finds the entry by that label. Every entry starts enabled and
        /// unpinned.
        /// </summary>
        private void InitializeControlArray()
        {
            // Cleared first so that running this again cannot leave duplicate entries.
            ControlList.Clear();

            // Assignee
            WtControl ctrolAssignee = new WtControl();
            ctrolAssignee.ControlObj = this.AssigneeEdit;
            // The assignee edit is registered as CustomerEdit, for both its control Name and its
            // CtlName, instead of its designer name AssigneeEdit.
            ctrolAssignee.ControlObj.Name = "CustomerEdit";
            ctrolAssignee.LabelControlObj = this.AssigneeLabel;
            ctrolAssignee.InfoControlObj = this.AssigneeInfoLabel;
            this.AssigneeLabel.Click += new System.EventHandler(this.LabelClick);
            this.AssigneeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            ctrolAssignee.CtlEnabled = true;
            ctrolAssignee.CtlPinned = false;
            ctrolAssignee.CtlName = "CustomerEdit";
            ControlList.Add(ctrolAssignee);

            // Item
            WtControl ctrolItem = new WtControl();
            ctrolItem.ControlObj = this.ItemEdit;
            ctrolItem.ControlObj.Name = "ItemEdit";
            ctrolItem.LabelControlObj = this.ItemNumberLabel;
            ctrolItem.InfoControlObj = this.ItemInfoLabel;
            this.ItemNumberLabel.Click += new System.EventHandler(this.LabelClick);
            this.ItemNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            ctrolItem.CtlEnabled = true;
            ctrolItem.CtlPinned = false;
            ctrolItem.CtlName = "ItemEdit";
            ControlList.Add(ctrolItem);

            // Site
            WtControl ctrolSite = new WtControl();
            ctrolSite.ControlObj = this.SiteEdit; ctrolSite.ControlObj.Name = "SiteEdit";
            ctrolSite.LabelControlObj = this.SiteLabel;
            ctrolSite.InfoControlObj = this.SiteInfoLabel;
            this.SiteLabel.Click += new System.EventHandler(this.LabelClick);
            this.SiteLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            ctrolSite.CtlEnabled = true;
            ctrolSite.CtlPinned = false;
            ctrolSite.CtlName = "SiteEdit";
            ControlList.Add(ctrolSite);

            // Location
            WtControl ctrolLoc = new WtControl();
            ctrolLoc.ControlObj = this.LocationEdit; ctrolLoc.ControlObj.Name = "LocationEdit";
            ctrolLoc.LabelControlObj = this.LocationLabel;
            ctrolLoc.InfoControlObj = this.LocationInfoLabel;
            this.LocationLabel.Click += new System.EventHandler(this.LabelClick);
            this.LocationLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            ctrolLoc.CtlEnabled = true;
            ctrolLoc.CtlPinned = false;
            ctrolLoc.CtlName = "LocationEdit";
            ControlList.Add(ctrolLoc);

            // Serial number
            WtControl ctrolSN = new WtControl();
            ctrolSN.ControlObj = this.SerialNumberEdit; ctrolSN.ControlObj.Name = "SerialNumberEdit";
            ctrolSN.LabelControlObj = this.SerialNumberLabel;
            ctrolSN.InfoControlObj = this.SerialNumberInfoLabel;
            this.SerialNumberLabel.Click += new System.EventHandler(this.LabelClick);
            this.SerialNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            ctrolSN.CtlEnabled = true;
            ctrolSN.CtlPinned = false;
            ctrolSN.CtlName = "SerialNumberEdit";
            ControlList.Add(ctrolSN);

            // Lot
            WtControl ctrolLid = new WtControl();
            ctrolLid.ControlObj = this.LotEdit; ctrolLid.ControlObj.Name = "LotEdit";
            ctrolLid.LabelControlObj = this.LotLabel;
            ctrolLid.InfoControlObj = this.LotInfoLabel;
            this.LotLabel.Click += new System.EventHandler(this.LabelClick);
            this.LotLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            ctrolLid.CtlEnabled = true;
            ctrolLid.CtlPinned = false;
            ctrolLid.CtlName = "LotEdit";
            ControlList.Add(ctrolLid);

            // Datecode
            WtControl ctrolDate = new WtControl();
            ctrolDate.ControlObj = this.DateCodeEdit;
            ctrolDate.ControlObj.Name = "DateCodeEdit";
            ctrolDate.LabelControlObj = this.DateCodeLabel;
            ctrolDate.InfoControlObj = this.DateCodeInfoLabel;
            // The date code entry also carries DateCodePicker as its associated control.
            ctrolDate.AssociatedControlObj = this.DateCodePicker;
            this.DateCodeLabel.Click += new System.EventHandler(this.LabelClick);
            this.DateCodeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            ctrolDate.CtlEnabled = true;
            ctrolDate.CtlPinned = false;
            ctrolDate.CtlName = "DateCodeEdit";
            ControlList.Add(ctrolDate);


            // Quantity
            WtControl ctrolQty = new WtControl();
            ctrolQty.ControlObj = this.QuantityEdit;
            ctrolQty.ControlObj.Name = "QuantityEdit";
            ctrolQty.LabelControlObj = this.QuantityLabel;
            this.QuantityLabel.Click += new System.EventHandler(this.LabelClick);
            this.QuantityLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            ctrolQty.CtlEnabled = true;
            ctrolQty.CtlPinned = false;
            ctrolQty.CtlName = "QuantityEdit";
            ControlList.Add(ctrolQty);

            // Due Date Selection
            WtControl ctrlDueDate = new WtControl();
            ctrlDueDate.ControlObj = this.DueDatePicker;
            ctrlDueDate.ControlObj.Name = "DueDateOption";
            ctrlDueDate.LabelControlObj = this.DueDateOptionLabel;
            // For the due date, the picker is the input control and DueDateTypeCombo fills the
            // info slot. The due-date handlers find this entry by the CtlName DueDateOption to
            // read its pinned state.
            ctrlDueDate.InfoControlObj = this.DueDateTypeCombo;
            this.DueDateOptionLabel.Click += new System.EventHandler(this.LabelClick);
            this.DueDateOptionLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            ctrlDueDate.CtlEnabled = true;
            ctrlDueDate.CtlPinned = false;
            ctrlDueDate.CtlName = "DueDateOption";
            ControlList.Add(ctrlDueDate);

            // Due Date Selection
            WtControl ctrlDueTime = new WtControl();
            // The due-time picker has no label or info button, so no label click ever matches this
            // entry.
            ctrlDueTime.ControlObj = this.dtpDueTime;
            ctrlDueTime.ControlObj.Name = "dtpDueTime";
            ctrlDueTime.CtlEnabled = true;
            ctrlDueTime.CtlPinned = false;
            ctrlDueTime.CtlName = "dtpDueTime";
            ControlList.Add(ctrlDueTime);

            // Number of receipt to be printed
            if (WtPrinterCommand.AllowMobilePrinting)
            {
                // Added only when mobile printing is allowed, so ControlList holds ten or eleven
                // entries depending on that setting.
                WtControl ctrolNumOfReceipt = new WtControl();
                ctrolNumOfReceipt.ControlObj = this.NumOfReceipt;
                ctrolNumOfReceipt.ControlObj.Name = "NumOfReceipt";
                ctrolNumOfReceipt.LabelControlObj = this.NumOfReceiptLabel;
                this.NumOfReceiptLabel.Click += new System.EventHandler(this.LabelClick);
                this.NumOfReceiptLabel.BackColor = System.Drawing.Color.WhiteSmoke;
                ctrolNumOfReceipt.CtlEnabled = true;
                ctrolNumOfReceipt.CtlPinned = false;
                ctrolNumOfReceipt.CtlName = "NumOfReceipt";
                ControlList.Add(ctrolNumOfReceipt);
            }
        }
        #endregion

        #region LanguageStrings
        /// <summary>
        /// Takes each caption from the stored labels for the check-out form through SetLabelText,
        /// with the language strings as fallbacks, then fills the two combos. The assignee combo
        /// gets the customer caption at index 0 and the vendor caption at index 1, which
        /// LabelSelectorCombo_SelectedIndexChanged maps to WtAssignee.Customer and Vendor. The
        /// due-date combo gets its captions in DueDateType order.
        /// </summary>
        private void LoadLanguageStrings()
        {
            // The window title and the first tab share the main_checkout label.
            this.Text = WtPpcUtility.GetLabel("main_checkout", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_CHECKOUT_INVENTORY);
            this.tpCheckOut.Text = WtPpcUtility.GetLabel("main_checkout", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_CHECKOUT_INVENTORY);
            this.tpSummary.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_SUMMARY_LABEL;

            SetLabelText(WtFormType.CheckOut, "asset_tag", ref this.ItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
            SetLabelText(WtFormType.CheckOut, "site_name", ref this.SiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
            SetLabelText(WtFormType.CheckOut, "location", ref this.LocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
            SetLabelText(WtFormType.CheckOut, "customer", ref this.AssigneeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_LABEL);
            SetLabelText(WtFormType.CheckOut, "track_lots", ref this.LotLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
            SetLabelText(WtFormType.CheckOut, "track_date_codes", ref this.DateCodeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
            SetLabelText(WtFormType.CheckOut, "track_serial_numbers", ref this.SerialNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
            SetLabelText(WtFormType.CheckOut, "quantity", ref this.QuantityLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);
            SetLabelText(WtFormType.CheckOut, "due_date", ref this.DueDateOptionLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DUEDATE_LABEL);
            SetLabelText(WtFormType.CheckOut, "date", ref this.DateOptionLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATE_LABEL);
            SetLabelText(WtFormType.CheckOut, "asset_tag", ref this.chItemNo, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
            SetLabelText(WtFormType.CheckOut, "quantity", ref this.chQuantity, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);

            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
            CommitButton.ToolTip = WtLanguageStrings.COMMIT_BUTTON;
            ResetButton.ToolTip = WtLanguageStrings.RESET_BUTTON;

            this.cbPrint.Text = WtLanguageStrings.PRINT_BUTTON;
            this.cbSelectAll.Text = WtLanguageStrings.SELECT_ALL_BUTTON;
            this.cbSignature.Text = WtLanguageStrings.SIGNATURE_BUTTON;
            this.ListHeaderLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_CHECKOUT_SUMMARY;

            // Assignee Combo box
            this.LabelSelectionCombo.Items.Clear();
            // CustomerLabel and SupplierLabel are never added to a container. They exist only to
            // hold the two captions fetched for the assignee combo.
            SetLabelText(WtFormType.CheckOut, "customer", ref CustomerLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_LABEL);
            SetLabelText(WtFormType.CheckOut, "vendor", ref SupplierLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_LABEL);
            this.LabelSelectionCombo.Items.Add(CustomerLabel.Text);
            this.LabelSelectionCombo.Items.Add(SupplierLabel.Text);
            this.LabelSelectionCombo.Text = CustomerLabel.Text;
            // Due Date
            DueDateTypeCombo.Items.Clear();
            DueDateTypeCombo.Items.Add(WtLanguageStrings.MOBILEINVENTORY_PPC_CHECKOUT_DEFAULT);
            DueDateTypeCombo.Items.Add(WtLanguageStrings.MOBILEINVENTORY_PPC_CHECKOUT_NONE);
            DueDateTypeCombo.Items.Add(WtLanguageStrings.MOBILEINVENTORY_PPC_CHECKOUT_CUSTOM);
        }

        /// <summary>
        /// Selects Default when LoadLanguageStrings has filled the combo, and otherwise clears the
        /// selection. Setting SelectedIndex raises DueDateOption_SelectionIndexChanged when the
        /// index actually changes. Both pickers start at the current day and time.
        /// </summary>
        private void InitializeDueDate()
        {
            if (DueDateTypeCombo.Items.Count > 0)
            {
                this.DueDateTypeCombo.SelectedIndex = (int)DueDateType.Default;
            }
            else
            {
                this.DueDateTypeCombo.Text = "";
                this.DueDateTypeCombo.SelectedIndex = -1;
            }
            this.DueDatePicker.Value = DateTime.Today;
            this.dtpDueTime.Value = System.DateTime.Now;
        }

        #endregion

        #region Form Destructors

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion

        #region Form Generated Code

        /// <summary>
        /// Looks up the stored label for this form and field code, keyed on form_id and field, and
        /// applies its text and required flag through SetObjText. If no row is found, or the lookup
        /// throws, the default caption is applied as not required, so the control still gets a
        /// caption when the label table has no entry or cannot be read.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
        {
            WtLabel lbl = new WtLabel();
            lbl.AddKeyField("form_id");
            lbl.FormId = (int)fType;
            lbl.AddKeyField("field");
            try
            {
                lbl.Field = sFieldCode;
                if (lbl.Retrieve(WtPpcUtility.cn, null))
                {
                    SetObjText(lbl.Label, ref ctrl, lbl.Required);
                }
                else
                {
                    SetObjText(sDefCaption, ref ctrl, false);
                }
            }
            catch (System.Exception)
            {
                SetObjText(sDefCaption, ref ctrl, false);
            }
        }

        /// <summary>
        /// These typed overloads are needed because a ref argument must match the parameter type
        /// exactly. Each one passes a local object variable that points to the same control, so
        /// SetObjText works on that control instance. A reassignment of the ref inside SetObjText
        /// would not reach the caller's field.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref CustomControl.ClickableLabel ctrl, string sDefCaption)
        {
            object objCtrl = ctrl;
            SetLabelText(fType, sFieldCode, ref objCtrl, sDefCaption);
        }

        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ColumnHeader ctrl, string sDefCaption)
        {
            object objCtrl = ctrl;
            SetLabelText(fType, sFieldCode, ref objCtrl, sDefCaption);
        }

        /// <summary>
        /// Initialize Windows Form Designer components
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckOutForm));
            this.AssigneeInfoLabel = new CustomControl.ImageButton();
            this.ItemInfoLabel = new CustomControl.ImageButton();
            this.SiteInfoLabel = new CustomControl.ImageButton();
            this.LocationInfoLabel = new CustomControl.ImageButton();
            this.AssigneeEdit = new System.Windows.Forms.TextBox();
            this.ItemEdit = new System.Windows.Forms.TextBox();
            this.KitItemEdit = new System.Windows.Forms.TextBox();
            this.SiteEdit = new System.Windows.Forms.TextBox();
            this.LocationEdit = new System.Windows.Forms.TextBox();
            this.LotEdit = new System.Windows.Forms.TextBox();
            this.DateCodeEdit = new System.Windows.Forms.TextBox();
            this.SerialNumberEdit = new System.Windows.Forms.TextBox();
            this.QuantityEdit = new System.Windows.Forms.TextBox();
            this.OKButton = new CustomControl.ImageButton();
            this.CloseButton = new CustomControl.ImageButton();
            this.ResetButton = new CustomControl.ImageButton();
            this.DueDateTypeCombo = new System.Windows.Forms.ComboBox();
            this.DueDatePicker = new CustomControl.DateTimePicker();
            this.NumOfReceipt = new System.Windows.Forms.TextBox();
            this.AssigneeLabel = new CustomControl.ClickableLabel();
            this.SupplierLabel = new CustomControl.ClickableLabel();
            this.CustomerLabel = new CustomControl.ClickableLabel();
            this.ItemNumberLabel = new CustomControl.ClickableLabel();
            this.SiteLabel = new CustomControl.ClickableLabel();
            this.LocationLabel = new CustomControl.ClickableLabel();
            this.LotLabel = new CustomControl.ClickableLabel();
            this.DateCodeLabel = new CustomControl.ClickableLabel();
            this.SerialNumberLabel = new CustomControl.ClickableLabel();
            this.QuantityLabel = new CustomControl.ClickableLabel();
            this.DueDateOptionLabel = new CustomControl.ClickableLabel();
            this.DateOptionLabel = new CustomControl.ClickableLabel();
            this.NumOfReceiptLabel = new CustomControl.ClickableLabel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpCheckOut = new System.Windows.Forms.TabPage();
            this.dtpDueTime = new System.Windows.Forms.DateTimePicker();
            this.DateCodeInfoLabel = new CustomControl.ImageButton();
            this.LotInfoLabel = new CustomControl.ImageButton();
            this.SerialNumberInfoLabel = new CustomControl.ImageButton();
            this.LabelSelectionCombo = new System.Windows.Forms.ComboBox();
            this.SelectorButton = new CustomControl.ImageButton();
            this.DateCodePicker = new System.Windows.Forms.DateTimePicker();
            this.tpSummary = new System.Windows.Forms.TabPage();
            this.cbPrint = new System.Windows.Forms.CheckBox();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.cbSignature = new System.Windows.Forms.CheckBox();
            this.ItemListView = new System.Windows.Forms.ListView();
            this.chItemNo = new System.Windows.Forms.ColumnHeader();
            this.chQuantity = new System.Windows.Forms.ColumnHeader();
            this.ListHeaderLabel = new CustomControl.ClickableLabel();
            this.CommitButton = new CustomControl.ImageButton();
            this.tabControl.SuspendLayout();
            this.tpCheckOut.SuspendLayout();
            this.tpSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // AssigneeInfoLabel
            // 
            this.AssigneeInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AssigneeInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.AssigneeInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("AssigneeInfoLabel.Image")));
            this.AssigneeInfoLabel.Location = new System.Drawing.Point(194, 0);
            this.AssigneeInfoLabel.Name = "AssigneeInfoLabel";
            this.AssigneeInfoLabel.NotificationNumber = 0;
            this.AssigneeInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.AssigneeInfoLabel.TabIndex = 9;
            this.AssigneeInfoLabel.TabStop = false;
            this.AssigneeInfoLabel.ToolTip = "";
            this.AssigneeInfoLabel.Click += new System.EventHandler(this.AssigneeInfoLabel_Click);
            // 
            // ItemInfoLabel
            // 
            this.ItemInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ItemInfoLabel.Image")));
            this.ItemInfoLabel.Location = new System.Drawing.Point(194, 22);
            this.ItemInfoLabel.Name = "ItemInfoLabel";
            this.ItemInfoLabel.NotificationNumber = 0;
            this.ItemInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.ItemInfoLabel.TabIndex = 21;
            this.ItemInfoLabel.TabStop = false;
            this.ItemInfoLabel.ToolTip = "";
            this.ItemInfoLabel.Click += new System.EventHandler(this.ItemInfoLabel_Click);
            // 
            // SiteInfoLabel
            // 
            this.SiteInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SiteInfoLabel.Image")));
            this.SiteInfoLabel.Location = new System.Drawing.Point(194, 43);
            this.SiteInfoLabel.Name = "SiteInfoLabel";
            this.SiteInfoLabel.NotificationNumber = 0;
            this.SiteInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.SiteInfoLabel.TabIndex = 11;
            this.SiteInfoLabel.TabStop = false;
            this.SiteInfoLabel.ToolTip = "";
            this.SiteInfoLabel.Click += new System.EventHandler(this.SiteInfoLabel_Click);
            // 
            // LocationInfoLabel
            // 
            this.LocationInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LocationInfoLabel.Image")));
            this.LocationInfoLabel.Location = new System.Drawing.Point(194, 65);
            this.LocationInfoLabel.Name = "LocationInfoLabel";
            this.LocationInfoLabel.NotificationNumber = 0;
            this.LocationInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.LocationInfoLabel.TabIndex = 22;
            this.LocationInfoLabel.TabStop = false;
            this.LocationInfoLabel.ToolTip = "";
            this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
            // 
            // AssigneeEdit
            // 
            this.AssigneeEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.AssigneeEdit.Location = new System.Drawing.Point(89, 0);
            this.AssigneeEdit.Name = "AssigneeEdit";
            this.AssigneeEdit.Size = new System.Drawing.Size(104, 23);
            this.AssigneeEdit.TabIndex = 0;
            this.AssigneeEdit.GotFocus += new System.EventHandler(this.AssigneeEdit_GotFocus);
            this.AssigneeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.AssigneeEdit_Validating);
            this.AssigneeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // ItemEdit
            // 
            this.ItemEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ItemEdit.Location = new System.Drawing.Point(89, 22);
            this.ItemEdit.Name = "ItemEdit";
            this.ItemEdit.Size = new System.Drawing.Size(104, 23);
            this.ItemEdit.TabIndex = 1;
            this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
            this.ItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ItemEdit_Validating);
            this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // KitItemEdit
            // 
            this.KitItemEdit.Location = new System.Drawing.Point(0, 0);
            this.KitItemEdit.Name = "KitItemEdit";
            this.KitItemEdit.Size = new System.Drawing.Size(100, 23);
            this.KitItemEdit.TabIndex = 0;
            // 
            // SiteEdit
            // 
            this.SiteEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SiteEdit.Location = new System.Drawing.Point(89, 44);
            this.SiteEdit.Name = "SiteEdit";
            this.SiteEdit.Size = new System.Drawing.Size(104, 23);
            this.SiteEdit.TabIndex = 2;
            this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
            this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
            this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // LocationEdit
            // 
            this.LocationEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LocationEdit.Location = new System.Drawing.Point(89, 66);
            this.LocationEdit.Name = "LocationEdit";
            this.LocationEdit.Size = new System.Drawing.Size(104, 23);
            this.LocationEdit.TabIndex = 3;
            this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
            this.LocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LocationEdit_Validating);
            this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // LotEdit
            // 
            this.LotEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LotEdit.Location = new System.Drawing.Point(89, 132);
            this.LotEdit.Name = "LotEdit";
            this.LotEdit.Size = new System.Drawing.Size(104, 23);
            this.LotEdit.TabIndex = 4;
            this.LotEdit.GotFocus += new System.EventHandler(this.LotEdit_GotFocus);
            this.LotEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LotEdit_Validating);
            this.LotEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // DateCodeEdit
            // 
            this.DateCodeEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DateCodeEdit.Location = new System.Drawing.Point(89, 110);
            this.DateCodeEdit.Name = "DateCodeEdit";
            this.DateCodeEdit.Size = new System.Drawing.Size(90, 23);
            this.DateCodeEdit.TabIndex = 5;
            this.DateCodeEdit.GotFocus += new System.EventHandler(this.DateCodeEdit_GotFocus);
            this.DateCodeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DateCodeEdit_Validating);
            this.DateCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // SerialNumberEdit
            // 
            this.SerialNumberEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SerialNumberEdit.Location = new System.Drawing.Point(89, 88);
            this.SerialNumberEdit.Name = "SerialNumberEdit";
            this.SerialNumberEdit.Size = new System.Drawing.Size(104, 23);
            this.SerialNumberEdit.TabIndex = 6;
            this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
            this.SerialNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SerialNumberEdit_Validating);
            this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // QuantityEdit
            // 
            this.QuantityEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.QuantityEdit.Location = new System.Drawing.Point(89, 154);
            this.QuantityEdit.Name = "QuantityEdit";
            this.QuantityEdit.Size = new System.Drawing.Size(104, 23);
            this.QuantityEdit.TabIndex = 7;
            this.QuantityEdit.GotFocus += new System.EventHandler(this.QuantityEdit_GotFocus);
            this.QuantityEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
            this.OKButton.Location = new System.Drawing.Point(129, 257);
            this.OKButton.Name = "OKButton";
            this.OKButton.NotificationNumber = 0;
            this.OKButton.Size = new System.Drawing.Size(28, 28);
            this.OKButton.TabIndex = 23;
            this.OKButton.Text = "*OK";
            this.OKButton.ToolTip = "";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
            this.CloseButton.Location = new System.Drawing.Point(197, 257);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.NotificationNumber = 0;
            this.CloseButton.Size = new System.Drawing.Size(28, 28);
            this.CloseButton.TabIndex = 24;
            this.CloseButton.Text = "*Close";
            this.CloseButton.ToolTip = "";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ResetButton
            // 
            this.ResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ResetButton.Image = ((System.Drawing.Image)(resources.GetObject("ResetButton.Image")));
            this.ResetButton.Location = new System.Drawing.Point(3, 257);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.NotificationNumber = 0;
            this.ResetButton.Size = new System.Drawing.Size(28, 28);
            this.ResetButton.TabIndex = 25;
            this.ResetButton.Text = "*Reset";
            this.ResetButton.ToolTip = "";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // DueDateTypeCombo
            // 
            this.DueDateTypeCombo.Location = new System.Drawing.Point(1, 177);
            this.DueDateTypeCombo.Name = "DueDateTypeCombo";
            this.DueDateTypeCombo.Size = new System.Drawing.Size(86, 23);
            this.DueDateTypeCombo.TabIndex = 19;
            this.DueDateTypeCombo.TabStop = false;
            this.DueDateTypeCombo.LostFocus += new System.EventHandler(this.DueDateTypeCombo_LostFocus);
            this.DueDateTypeCombo.SelectedIndexChanged += new System.EventHandler(this.DueDateOption_SelectionIndexChanged);
            this.DueDateTypeCombo.GotFocus += new System.EventHandler(this.DueDateTypeCombo_GotFocus);
            // 
            // DueDatePicker
            // 
            this.DueDatePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DueDatePicker.BackColor = System.Drawing.Color.WhiteSmoke;
            this.DueDatePicker.Location = new System.Drawing.Point(89, 176);
            this.DueDatePicker.Name = "DueDatePicker";
            this.DueDatePicker.Size = new System.Drawing.Size(104, 21);
            this.DueDatePicker.TabIndex = 8;
            // 
            // NumOfReceipt
            // 
            this.NumOfReceipt.Location = new System.Drawing.Point(0, 0);
            this.NumOfReceipt.Name = "NumOfReceipt";
            this.NumOfReceipt.Size = new System.Drawing.Size(100, 23);
            this.NumOfReceipt.TabIndex = 0;
            // 
            // AssigneeLabel
            // 
            this.AssigneeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AssigneeLabel.FontName = "Tahoma";
            this.AssigneeLabel.FontSize = 9;
            this.AssigneeLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.AssigneeLabel.Location = new System.Drawing.Point(1, 0);
            this.AssigneeLabel.Name = "AssigneeLabel";
            this.AssigneeLabel.Size = new System.Drawing.Size(86, 22);
            this.AssigneeLabel.TabIndex = 13;
            this.AssigneeLabel.TabStop = false;
            this.AssigneeLabel.Text = "*Customer:";
            this.AssigneeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // SupplierLabel
            // 
            this.SupplierLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SupplierLabel.FontName = "Arial";
            this.SupplierLabel.FontSize = 8;
            this.SupplierLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.SupplierLabel.Location = new System.Drawing.Point(0, 0);
            this.SupplierLabel.Name = "SupplierLabel";
            this.SupplierLabel.Size = new System.Drawing.Size(200, 200);
            this.SupplierLabel.TabIndex = 0;
            this.SupplierLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // CustomerLabel
            // 
            this.CustomerLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CustomerLabel.FontName = "Arial";
            this.CustomerLabel.FontSize = 8;
            this.CustomerLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.CustomerLabel.Location = new System.Drawing.Point(0, 0);
            this.CustomerLabel.Name = "CustomerLabel";
            this.CustomerLabel.Size = new System.Drawing.Size(200, 200);
            this.CustomerLabel.TabIndex = 0;
            this.CustomerLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ItemNumberLabel
            // 
            this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemNumberLabel.FontName = "Tahoma";
            this.ItemNumberLabel.FontSize = 9;
            this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.ItemNumberLabel.Location = new System.Drawing.Point(1, 22);
            this.ItemNumberLabel.Name = "ItemNumberLabel";
            this.ItemNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.ItemNumberLabel.TabIndex = 10;
            this.ItemNumberLabel.TabStop = false;
            this.ItemNumberLabel.Text = "* Item #:";
            this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // SiteLabel
            // 
            this.SiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SiteLabel.FontName = "Tahoma";
            this.SiteLabel.FontSize = 9;
            this.SiteLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.SiteLabel.Location = new System.Drawing.Point(1, 44);
            this.SiteLabel.Name = "SiteLabel";
            this.SiteLabel.Size = new System.Drawing.Size(86, 22);
            this.SiteLabel.TabIndex = 18;
            this.SiteLabel.TabStop = false;
            this.SiteLabel.Text = "*Site:";
            this.SiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // LocationLabel
            // 
            this.LocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LocationLabel.FontName = "Tahoma";
            this.LocationLabel.FontSize = 9;
            this.LocationLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.LocationLabel.Location = new System.Drawing.Point(1, 66);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(86, 22);
            this.LocationLabel.TabIndex = 12;
            this.LocationLabel.TabStop = false;
            this.LocationLabel.Text = "*Location:";
            this.LocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // LotLabel
            // 
            this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LotLabel.FontName = "Tahoma";
            this.LotLabel.FontSize = 9;
            this.LotLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.LotLabel.Location = new System.Drawing.Point(1, 132);
            this.LotLabel.Name = "LotLabel";
            this.LotLabel.Size = new System.Drawing.Size(86, 22);
            this.LotLabel.TabIndex = 14;
            this.LotLabel.TabStop = false;
            this.LotLabel.Text = "*Lot:";
            this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // DateCodeLabel
            // 
            this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DateCodeLabel.FontName = "Tahoma";
            this.DateCodeLabel.FontSize = 9;
            this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.DateCodeLabel.Location = new System.Drawing.Point(1, 110);
            this.DateCodeLabel.Name = "DateCodeLabel";
            this.DateCodeLabel.Size = new System.Drawing.Size(86, 22);
            this.DateCodeLabel.TabIndex = 15;
            this.DateCodeLabel.TabStop = false;
            this.DateCodeLabel.Text = "*Date Code:";
            this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // SerialNumberLabel
            // 
            this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SerialNumberLabel.FontName = "Tahoma";
            this.SerialNumberLabel.FontSize = 9;
            this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.SerialNumberLabel.Location = new System.Drawing.Point(1, 88);
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.SerialNumberLabel.TabIndex = 16;
            this.SerialNumberLabel.TabStop = false;
            this.SerialNumberLabel.Text = "*Serial#:";
            this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // QuantityLabel
            // 
            this.QuantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.QuantityLabel.FontName = "Tahoma";
            this.QuantityLabel.FontSize = 9;
            this.QuantityLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.QuantityLabel.Location = new System.Drawing.Point(1, 154);
            this.QuantityLabel.Name = "QuantityLabel";
            this.QuantityLabel.Size = new System.Drawing.Size(86, 21);
            this.QuantityLabel.TabIndex = 17;
            this.QuantityLabel.TabStop = false;
            this.QuantityLabel.Text = "*Quantity:";
            this.QuantityLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // DueDateOptionLabel
            // 
            this.DueDateOptionLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DueDateOptionLabel.FontName = "Tahoma";
            this.DueDateOptionLabel.FontSize = 9;
            this.DueDateOptionLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.DueDateOptionLabel.Location = new System.Drawing.Point(1, 175);
            this.DueDateOptionLabel.Name = "DueDateOptionLabel";
            this.DueDateOptionLabel.Size = new System.Drawing.Size(86, 22);
            this.DueDateOptionLabel.TabIndex = 20;
            this.DueDateOptionLabel.TabStop = false;
            this.DueDateOptionLabel.Text = "*DueDate:";
            this.DueDateOptionLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // DateOptionLabel
            // 
            this.DateOptionLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DateOptionLabel.FontName = "Tahoma";
            this.DateOptionLabel.FontSize = 9;
            this.DateOptionLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.DateOptionLabel.Location = new System.Drawing.Point(0, 0);
            this.DateOptionLabel.Name = "DateOptionLabel";
            this.DateOptionLabel.Size = new System.Drawing.Size(200, 200);
            this.DateOptionLabel.TabIndex = 0;
            this.DateOptionLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // NumOfReceiptLabel
            // 
            this.NumOfReceiptLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NumOfReceiptLabel.FontName = "Tahoma";
            this.NumOfReceiptLabel.FontSize = 9;
            this.NumOfReceiptLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.NumOfReceiptLabel.Location = new System.Drawing.Point(0, 0);
            this.NumOfReceiptLabel.Name = "NumOfReceiptLabel";
            this.NumOfReceiptLabel.Size = new System.Drawing.Size(200, 200);
            this.NumOfReceiptLabel.TabIndex = 0;
            this.NumOfReceiptLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tpCheckOut);
            this.tabControl.Controls.Add(this.tpSummary);
            this.tabControl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(228, 251);
            this.tabControl.TabIndex = 26;
            // 
            // tpCheckOut
            // 
            this.tpCheckOut.AutoScroll = true;
            this.tpCheckOut.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpCheckOut.Controls.Add(this.dtpDueTime);
            this.tpCheckOut.Controls.Add(this.DateCodeInfoLabel);
            this.tpCheckOut.Controls.Add(this.LotInfoLabel);
            this.tpCheckOut.Controls.Add(this.SerialNumberInfoLabel);
            this.tpCheckOut.Controls.Add(this.LabelSelectionCombo);
            this.tpCheckOut.Controls.Add(this.SelectorButton);
            this.tpCheckOut.Controls.Add(this.AssigneeEdit);
            this.tpCheckOut.Controls.Add(this.ItemEdit);
            this.tpCheckOut.Controls.Add(this.SiteEdit);
            this.tpCheckOut.Controls.Add(this.LocationEdit);
            this.tpCheckOut.Controls.Add(this.LotEdit);
            this.tpCheckOut.Controls.Add(this.DateCodeEdit);
            this.tpCheckOut.Controls.Add(this.SerialNumberEdit);
            this.tpCheckOut.Controls.Add(this.QuantityEdit);
            this.tpCheckOut.Controls.Add(this.DueDatePicker);
            this.tpCheckOut.Controls.Add(this.AssigneeInfoLabel);
            this.tpCheckOut.Controls.Add(this.ItemNumberLabel);
            this.tpCheckOut.Controls.Add(this.SiteInfoLabel);
            this.tpCheckOut.Controls.Add(this.LocationLabel);
            this.tpCheckOut.Controls.Add(this.AssigneeLabel);
            this.tpCheckOut.Controls.Add(this.LotLabel);
            this.tpCheckOut.Controls.Add(this.DateCodeLabel);
            this.tpCheckOut.Controls.Add(this.SerialNumberLabel);
            this.tpCheckOut.Controls.Add(this.QuantityLabel);
            this.tpCheckOut.Controls.Add(this.SiteLabel);
            this.tpCheckOut.Controls.Add(this.DueDateTypeCombo);
            this.tpCheckOut.Controls.Add(this.DueDateOptionLabel);
            this.tpCheckOut.Controls.Add(this.ItemInfoLabel);
            this.tpCheckOut.Controls.Add(this.LocationInfoLabel);
            this.tpCheckOut.Controls.Add(this.DateCodePicker);
            this.tpCheckOut.Location = new System.Drawing.Point(4, 25);
            this.tpCheckOut.Name = "tpCheckOut";
            this.tpCheckOut.Size = new System.Drawing.Size(220, 222);
            this.tpCheckOut.Text = "* Check Out";
            // 
            // dtpDueTime
            // 
            this.dtpDueTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDueTime.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.dtpDueTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpDueTime.Location = new System.Drawing.Point(89, 196);
            this.dtpDueTime.Name = "dtpDueTime";
            this.dtpDueTime.ShowUpDown = true;
            this.dtpDueTime.Size = new System.Drawing.Size(104, 23);
            this.dtpDueTime.TabIndex = 30;
            this.dtpDueTime.Value = new System.DateTime(2003, 1, 1, 0, 0, 0, 0);
            // 
            // DateCodeInfoLabel
            // 
            this.DateCodeInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DateCodeInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.DateCodeInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("DateCodeInfoLabel.Image")));
            this.DateCodeInfoLabel.Location = new System.Drawing.Point(194, 110);
            this.DateCodeInfoLabel.Name = "DateCodeInfoLabel";
            this.DateCodeInfoLabel.NotificationNumber = 0;
            this.DateCodeInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.DateCodeInfoLabel.TabIndex = 25;
            this.DateCodeInfoLabel.TabStop = false;
            this.DateCodeInfoLabel.ToolTip = "";
            this.DateCodeInfoLabel.Click += new System.EventHandler(this.DateCodeInfoLabel_Click);
            // 
            // LotInfoLabel
            // 
            this.LotInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LotInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LotInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LotInfoLabel.Image")));
            this.LotInfoLabel.Location = new System.Drawing.Point(194, 132);
            this.LotInfoLabel.Name = "LotInfoLabel";
            this.LotInfoLabel.NotificationNumber = 0;
            this.LotInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.LotInfoLabel.TabIndex = 24;
            this.LotInfoLabel.TabStop = false;
            this.LotInfoLabel.ToolTip = "";
            this.LotInfoLabel.Click += new System.EventHandler(this.LotInfoLabel_Click);
            // 
            // SerialNumberInfoLabel
            // 
            this.SerialNumberInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SerialNumberInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SerialNumberInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SerialNumberInfoLabel.Image")));
            this.SerialNumberInfoLabel.Location = new System.Drawing.Point(194, 88);
            this.SerialNumberInfoLabel.Name = "SerialNumberInfoLabel";
            this.SerialNumberInfoLabel.NotificationNumber = 0;
            this.SerialNumberInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.SerialNumberInfoLabel.TabIndex = 23;
            this.SerialNumberInfoLabel.TabStop = false;
            this.SerialNumberInfoLabel.ToolTip = "";
            this.SerialNumberInfoLabel.Click += new System.EventHandler(this.SerialNumberInfoLabel_Click);
            // 
            // LabelSelectionCombo
            // 
            this.LabelSelectionCombo.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.LabelSelectionCombo.Location = new System.Drawing.Point(1, 0);
            this.LabelSelectionCombo.Name = "LabelSelectionCombo";
            this.LabelSelectionCombo.Size = new System.Drawing.Size(86, 22);
            this.LabelSelectionCombo.TabIndex = 5;
            this.LabelSelectionCombo.Visible = false;
            this.LabelSelectionCombo.LostFocus += new System.EventHandler(this.LabelSelectionCombo_LostFocus);
            this.LabelSelectionCombo.SelectedIndexChanged += new System.EventHandler(this.LabelSelectorCombo_SelectedIndexChanged);
            // 
            // SelectorButton
            // 
            this.SelectorButton.Image = ((System.Drawing.Image)(resources.GetObject("SelectorButton.Image")));
            this.SelectorButton.Location = new System.Drawing.Point(74, 1);
            this.SelectorButton.Name = "SelectorButton";
            this.SelectorButton.NotificationNumber = 0;
            this.SelectorButton.Size = new System.Drawing.Size(12, 20);
            this.SelectorButton.TabIndex = 8;
            this.SelectorButton.ToolTip = "";
            this.SelectorButton.Click += new System.EventHandler(this.SelectorButton_Click);
            // 
            // DateCodePicker
            // 
            this.DateCodePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DateCodePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateCodePicker.Location = new System.Drawing.Point(89, 110);
            this.DateCodePicker.Name = "DateCodePicker";
            this.DateCodePicker.Size = new System.Drawing.Size(104, 24);
            this.DateCodePicker.TabIndex = 29;
            this.DateCodePicker.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.DateCodePicker.ValueChanged += new System.EventHandler(this.DateCodePicker_ValueChanged);
            this.DateCodePicker.GotFocus += new System.EventHandler(this.DateCodePicker_GotFocus);
            // 
            // tpSummary
            // 
            this.tpSummary.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpSummary.Controls.Add(this.cbPrint);
            this.tpSummary.Controls.Add(this.cbSelectAll);
            this.tpSummary.Controls.Add(this.cbSignature);
            this.tpSummary.Controls.Add(this.ItemListView);
            this.tpSummary.Controls.Add(this.ListHeaderLabel);
            this.tpSummary.Location = new System.Drawing.Point(4, 25);
            this.tpSummary.Name = "tpSummary";
            this.tpSummary.Size = new System.Drawing.Size(220, 222);
            this.tpSummary.Text = "* Summary";
            // 
            // cbPrint
            // 
            this.cbPrint.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cbPrint.Enabled = false;
            this.cbPrint.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.cbPrint.Location = new System.Drawing.Point(156, 195);
            this.cbPrint.Name = "cbPrint";
            this.cbPrint.Size = new System.Drawing.Size(60, 24);
            this.cbPrint.TabIndex = 17;
            this.cbPrint.Text = "* Print";
            this.cbPrint.Visible = false;
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cbSelectAll.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.cbSelectAll.Location = new System.Drawing.Point(2, 195);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(75, 24);
            this.cbSelectAll.TabIndex = 18;
            this.cbSelectAll.Text = "* SelectAll";
            this.cbSelectAll.ThreeState = true;
            // 
            // cbSignature
            // 
            this.cbSignature.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cbSignature.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.cbSignature.Location = new System.Drawing.Point(80, 195);
            this.cbSignature.Name = "cbSignature";
            this.cbSignature.Size = new System.Drawing.Size(80, 24);
            this.cbSignature.TabIndex = 19;
            this.cbSignature.Text = "* Signature";
            // 
            // ItemListView
            // 
            this.ItemListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ItemListView.CheckBoxes = true;
            this.ItemListView.Columns.Add(this.chItemNo);
            this.ItemListView.Columns.Add(this.chQuantity);
            this.ItemListView.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.ItemListView.FullRowSelect = true;
            this.ItemListView.Location = new System.Drawing.Point(0, 25);
            this.ItemListView.Name = "ItemListView";
            this.ItemListView.Size = new System.Drawing.Size(220, 169);
            this.ItemListView.TabIndex = 16;
            this.ItemListView.View = System.Windows.Forms.View.Details;
            // 
            // chItemNo
            // 
            this.chItemNo.Text = "* Item No";
            this.chItemNo.Width = 150;
            // 
            // chQuantity
            // 
            this.chQuantity.Text = "* Quantity";
            this.chQuantity.Width = 68;
            // 
            // ListHeaderLabel
            // 
            this.ListHeaderLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ListHeaderLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListHeaderLabel.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.ListHeaderLabel.FontName = "Arial";
            this.ListHeaderLabel.FontSize = 8;
            this.ListHeaderLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ListHeaderLabel.Location = new System.Drawing.Point(2, 4);
            this.ListHeaderLabel.Name = "ListHeaderLabel";
            this.ListHeaderLabel.Size = new System.Drawing.Size(216, 16);
            this.ListHeaderLabel.TabIndex = 15;
            this.ListHeaderLabel.Text = "* Items checked out:";
            this.ListHeaderLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // CommitButton
            // 
            this.CommitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CommitButton.Enabled = false;
            this.CommitButton.Image = ((System.Drawing.Image)(resources.GetObject("CommitButton.Image")));
            this.CommitButton.Location = new System.Drawing.Point(163, 257);
            this.CommitButton.Name = "CommitButton";
            this.CommitButton.NotificationNumber = 0;
            this.CommitButton.Size = new System.Drawing.Size(28, 28);
            this.CommitButton.TabIndex = 27;
            this.CommitButton.Text = "* Summary";
            this.CommitButton.ToolTip = "";
            this.CommitButton.Click += new System.EventHandler(this.CommitButton_Click);
            // 
            // CheckOutForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(228, 288);
            this.Controls.Add(this.CommitButton);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.ResetButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckOutForm";
            this.Text = "* Check Out";
            this.Load += new System.EventHandler(this.CheckOutForm_Load);
            this.tabControl.ResumeLayout(false);
            this.tpCheckOut.ResumeLayout(false);
            this.tpSummary.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Form UDF

        /// <summary>
        /// Rebuilds the summary list from PendingTrans. Rows the user unchecked are first removed
        /// from the queue by their Tag, so they are gone for good. The list is then refilled with
        /// every remaining entry, each checked. Example: a queue of A, B, C with B unchecked,
        /// followed by a new entry D, ends with rows A, C, D, all checked. Exceptions are
        /// swallowed.
        /// </summary>
        private void PopulateListView()
        {
            try
            {

                // This must run before the Clear below, while the user's unchecks can still be
                // read from the rows.
                foreach (ListViewItem check in ItemListView.Items)
                {
                    if (!check.Checked)
                    {
                        PendingTrans.Remove(check.Tag);
                    }
                }

                ItemListView.Items.Clear();
                foreach (WtCheckoutRules row in PendingTrans)
                {
                    // bUpdating is held while each row is added, so ItemListView_ItemCheck ignores
                    // the Checked assignment.
                    bUpdating = true;
                    ListViewItem li = new ListViewItem();
                    li.SubItems.Add(new ListViewItem.ListViewSubItem() { Text = row.Trans.Quantity.ToString() });
                    li.Text = row.Item.ItemNumber;
                    li.Tag = row;
                    li.Checked = true;
                    ItemListView.Items.Add(li);
                    bUpdating = false;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// On the first call of a session it hides the assignee selector, toggles the assignee
        /// label through LabelClick, disables that label, enables Commit, and marks the session
        /// started. It then clears each field that is not read-only and replaces the item, site and
        /// assignee objects with empty ones. Finally it returns to the first tab and sets
        /// gnCurrentControl to -1 before SetFocusOnNextAvailControl picks the field to focus.
        /// </summary>
        private void ResetFields()
        {
            if (!bStartedSession)
            {
                this.SelectorButton.Enabled = false;
                this.SelectorButton.Visible = false;
                this.LabelSelectionCombo.Enabled = false;
                this.LabelSelectionCombo.Visible = false;
                LabelClick(AssigneeLabel, null);
                AssigneeLabel.Enabled = false;
                CommitButton.Enabled = true;
                CommitButton.Refresh();
                bStartedSession = true;
            }

            // Read-only fields keep both their text and their resolved objects across this reset.
            if (!this.ItemEdit.ReadOnly)
            {
                ItemEdit.Text = "";
                m_Item = new WtItem();
            }
            if (!this.SiteEdit.ReadOnly)
            {
                SiteEdit.Text = "";
                m_Site = new WtSite();
            }
            if (!this.LocationEdit.ReadOnly)
            {
                LocationEdit.Text = "";
            }
            if (!this.SerialNumberEdit.ReadOnly)
            {
                SerialNumberEdit.Text = "";
            }
            if (!this.DateCodeEdit.ReadOnly)
            {
                DateCodeEdit.Text = "";
            }
            if (!this.LotEdit.ReadOnly)
            {
                LotEdit.Text = "";
            }
            if (!this.QuantityEdit.ReadOnly)
            {
                QuantityEdit.Text = "";
            }
            if (!this.AssigneeEdit.ReadOnly)
            {
                AssigneeEdit.Text = "";
                m_Customer = new WtCustomer();
                m_Supplier = new WtSupplier();
            }
            // A new m_Trans drops the location ids and due date gathered for the previous entry.
            m_Trans = new WtTran();
            tabControl.SelectedIndex = 0;
            gnCurrentControl = -1;
            SetFocusOnNextAvailControl();
        }

        /// <summary>
        /// Checks the receipt count only when mobile printing is allowed. A blank count passes. Any
        /// other text must pass IsInteger, or an exception carrying the not-valid message is
        /// thrown, which ClickOKButton's catch reports before rolling back.
        /// </summary>
        private void ProcessNumOfReceipt()
        {
            if (!WtPrinterCommand.AllowMobilePrinting)
                return;
            if (NumOfReceipt.Text.Trim() != "" && !IsInteger(NumOfReceipt.Text.Trim()))
                throw new System.Exception(WtLanguageStrings.NUM_OF_RECEIPT_NOTVALID);
        }

        // Reset pining of label to silver to start state of gray
        protected void ResetPinning()
        {
            // Clicks the label of each pinned entry once through LabelClick, so the toggle applies
            // to it. Any failure stops the loop silently.
            try
            {
                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl ctrl = ControlList[i];
                    if (ctrl.CtlPinned)
                    {
                        object obj = ctrl.LabelControlObj;
                        LabelClick(
                            obj,
                            null);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        // Label has been clicked
        protected void LabelClick(object sender, System.EventArgs e)
        {
            // Finds the ControlList entry whose label is the sender and passes its input and info
            // controls to the ToggleLabel overload for that field. Known labels are matched by
            // reference. Any other registered label falls through to a choice made by the input
            // control's runtime type name. An entry without a label, such as the due-time picker,
            // casts to null and never matches. A sender that is not a ClickableLabel makes the
            // cast throw; that exception and any other are ignored.
            try
            {
                CustomControl.ClickableLabel lbl = (CustomControl.ClickableLabel)sender;
                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl ctrl = ControlList[i];
                    CustomControl.ClickableLabel lblCtl = (CustomControl.ClickableLabel)ctrl.LabelControlObj;
                    if (lbl.Equals(lblCtl))
                    {
                        // Identify this label
                        if (lbl.Equals(ItemNumberLabel))
                            ToggleLabel(lblCtl, ItemEdit, ItemInfoLabel);
                        else if (lbl.Equals(KitItemNumberLabel))
                            ToggleLabel(lblCtl, KitItemEdit, KitItemInfoLabel);
                        else if (lbl.Equals(POLabel))
                            ToggleLabel(lblCtl, POEdit, POInfoLabel);
                        else if (lbl.Equals(OrderLabel))
                            ToggleLabel(lblCtl, OrderEdit, OrderInfoLabel);
                        else if (lbl.Equals(SiteLabel))
                            ToggleLabel(lblCtl, SiteEdit, SiteInfoLabel);
                        else if (lbl.Equals(LocationLabel))
                            ToggleLabel(lblCtl, LocationEdit, LocationInfoLabel);
                        else if (lbl.Equals(SupplierLabel))
                            ToggleLabel(lblCtl, SupplierEdit, SupplierInfoLabel);
                        else if (lbl.Equals(AssigneeLabel))
                            ToggleLabel(lblCtl, AssigneeEdit, AssigneeInfoLabel);
                        else if (lbl.Equals(FromSiteLabel))
                            ToggleLabel(lblCtl, FromSiteEdit, FromSiteInfoLabel);
                        else if (lbl.Equals(ToSiteLabel))
                            ToggleLabel(lblCtl, ToSiteEdit, ToSiteInfoLabel);
                        else if (lbl.Equals(FromLocationLabel))
                            ToggleLabel(lblCtl, FromLocationEdit, FromLocationInfoLabel);
                        else if (lbl.Equals(ToLocationLabel))
                            ToggleLabel(lblCtl, ToLocationEdit, ToLocationInfoLabel);
                        else if (lbl.Equals(ReasonLabel))
                            ToggleLabel(lblCtl, ReasonEdit, ReasonInfoLabel);
                        else if (lbl.Equals(DateOptionLabel))
                            ToggleLabel(lblCtl, DueDatePicker);
                        else if (lbl.Equals(DueDateOptionLabel))
                            ToggleLabel(lblCtl, DueDatePicker, DueDateTypeCombo);
                        else if (lbl.Equals(QuantityLabel))
                            ToggleLabel(lblCtl, QuantityEdit, ComputationInfoLabel, false);
                        else
                        {
                            // Fallback for labels not listed above. The input control's type name
                            // picks the cast and the overload, and a type name not listed leaves
                            // the label unchanged.
                            Type thisControl = ctrl.ControlObj.GetType();
                            switch (thisControl.Name)
                            {
                                case "ComboBox":
                                    {
                                        System.Windows.Forms.ComboBox cmbBox = (System.Windows.Forms.ComboBox)ctrl.ControlObj;
                                        ToggleLabel(lblCtl, cmbBox);

                                    }
                                    break;
                                case "NumericUpDown":
                                    {
                                        System.Windows.Forms.NumericUpDown numCtrl = (System.Windows.Forms.NumericUpDown)ctrl.ControlObj;
                                        ToggleLabel(lblCtl, numCtrl);
                                    }
                                    break;
                                case "CheckBox":
                                    {
                                        System.Windows.Forms.CheckBox chkBox = (System.Windows.Forms.CheckBox)ctrl.ControlObj;
                                        ToggleLabel(lblCtl, chkBox);
                                    }
                                    break;
                                case "DateTimePicker":
                                    {
                                        CustomControl.DateTimePicker cDatePicker = (CustomControl.DateTimePicker)ctrl.ControlObj;
                                        ToggleLabel(lblCtl, cDatePicker);
                                    }
                                    break;
                                case "TextBox":
                                    {
                                        System.Windows.Forms.TextBox txtBox = (System.Windows.Forms.TextBox)ctrl.ControlObj;
                                        CustomControl.ImageButton infoLabel = (CustomControl.ImageButton)ctrl.InfoControlObj;
                                        ToggleLabel(lblCtl, txtBox, infoLabel);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// A silver background is read as pinned. LabelClick runs only when the current state
        /// differs from bPinned, so repeated calls with the same value toggle at most once.
        /// </summary>
        protected void PinLabel(CustomControl.ClickableLabel lbl, bool bPinned)
        {
            bool bIsPinned = lbl.BackColor == System.Drawing.Color.Silver;
            if (bIsPinned != bPinned)
            {
                LabelClick(lbl, null);
            }
        }

        /// <summary>
        /// Checked marks every row and enables Commit; Unchecked clears every row and disables it.
        /// Nothing happens before a session has started, or while bUpdating shows that the change
        /// came from code.
        /// </summary>
        private void cbSelectAll_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (!bUpdating && bStartedSession)
            {
                bUpdating = true;
                if (cbSelectAll.CheckState == CheckState.Checked)
                {
                    foreach (ListViewItem check in ItemListView.Items)
                    {
                        check.Checked = true;
                    }
                    CommitButton.Enabled = true;
                    CommitButton.Refresh();
                }
                else if (cbSelectAll.CheckState == CheckState.Unchecked)
                {
                    foreach (ListViewItem check in ItemListView.Items)
                    {
                        check.Checked = false;
                    }
                    CommitButton.Enabled = false;
                    CommitButton.Refresh();
                }
                else
                {
                    // A three-state box reaches Indeterminate when the user clicks it from
                    // Checked, and this branch does not keep that state. bUpdating is cleared
                    // first, and Checked is flipped. Checked reads true in the Indeterminate
                    // state, so the flip sets it to false, and the nested event then runs the
                    // Unchecked branch.
                    bUpdating = false;
                    cbSelectAll.Checked = !cbSelectAll.Checked;

                }
                bUpdating = false;
            }
        }

        /// <summary>
        /// ItemCheck fires before a row's state changes. So the row at e.Index is judged by
        /// e.NewValue, and every other row by its current Checked value. All rows checked sets
        /// Select All to Checked; no rows checked sets it to Unchecked and disables Commit; a mix
        /// sets Indeterminate. Commit stays enabled whenever at least one row will be checked.
        /// Example: three rows, two checked, and one of those two being unchecked leaves one
        /// checked and two unchecked, so Indeterminate.
        /// </summary>
        private void ItemListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!bUpdating)
            {
                bool bSomeChecked = false;
                bool bSomeNotChecked = false;

                // Held for the whole scan, so the CheckState change below does not make
                // cbSelectAll_CheckStateChanged rewrite the rows.
                bUpdating = true;

                for (int i = 0; i < ItemListView.Items.Count; i++)
                {
                    if ((i == e.Index) && (e.NewValue == CheckState.Checked))
                    {
                        bSomeChecked = true;
                    }
                    else if ((i == e.Index) && (e.NewValue != CheckState.Checked))
                    {
                        bSomeNotChecked = true;
                    }
                    else
                    {
                        if (!ItemListView.Items[i].Checked)
                        {
                            bSomeNotChecked = true;
                        }
                        else if (ItemListView.Items[i].Checked)
                        {
                            bSomeChecked = true;
                        }
                    }
                }

                if (bSomeChecked && !bSomeNotChecked)
                {
                    cbSelectAll.CheckState = CheckState.Checked;
                    CommitButton.Enabled = true;
                    CommitButton.Refresh();
                }
                else if (bSomeNotChecked && !bSomeChecked)
                {
                    cbSelectAll.CheckState = CheckState.Unchecked;
                    CommitButton.Enabled = false;
                    CommitButton.Refresh();
                }
                else
                {
                    cbSelectAll.CheckState = CheckState.Indeterminate;
                    CommitButton.Enabled = true;
                    CommitButton.Refresh();
                }

                bUpdating = false;
            }
        }

        /// <summary>
        /// Does nothing until a session has started. It then shows the capture dialog and, if
        /// something was drawn, saves it through SaveSignature. A drawn signature that fails to
        /// save shows the signature error. An empty pad returns without a message and leaves
        /// CapturedSignature unchanged.
        /// </summary>
        public void CaptureSignature()
        {
            // Force Out the Label highligh
            gnCurrentControl = -1;

            if (bStartedSession)
            {
                sigCap.ShowDialog();
                bool bSignatureDrawn = sigCap.IsSignatureDrawn;

                if (bSignatureDrawn && SaveSignature())
                {
                    CapturedSignature = true;
                }
                else if (bSignatureDrawn)
                {
                    MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_SIGNATURE_ERROR, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Turns the captured pad image into base64 text in signature. The temporary image has its
        /// base line removed and is rotated to match the capture layout, then encoded to bytes. The
        /// result is true only when encoding produced bytes. Any exception is logged with its
        /// stack, reported to the user, and returns false, and the cursor is reset on both paths.
        /// </summary>
        public bool SaveSignature()
        {
            bool bSuccess = false;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // CaptureSignature to memory stream
                Size size = new Size(sigCap.SigWidth, sigCap.SigHeight);
                Bitmap bitmap = new Bitmap(size.Width, size.Height);
                Graphics gr = null;
                bitmap = sigCap.TempSignature;
                bitmap = sigCap.RemoveBaseLineFromCapture(bitmap);
                RotationAngle rotate;
                // Landscape turns 270 degrees clockwise, reverse portrait 90, and reverse
                // landscape 180. Portrait, and any layout not listed, is left unrotated.
                switch (sigCap.SigLayout)
                {
                    case SignatureCapture.SignatureLayout.landscape:
                        rotate = RotationAngle.Clockwise270;
                        break;
                    case SignatureCapture.SignatureLayout.reverseportrait:
                        rotate = RotationAngle.Clockwise90;
                        break;
                    case SignatureCapture.SignatureLayout.reverselandscape:
                        rotate = RotationAngle.Clockwise180;
                        break;
                    // default shares the portrait branch, so an unrecognised layout is not
                    // rotated.
                    default:
                    case SignatureCapture.SignatureLayout.portrait:
                        rotate = RotationAngle.Zero;
                        break;
                }
                Bitmap rotatedImage = ImageUtils.Rotate(bitmap, rotate);
                byte[] bImage = new Byte[0];
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    OpenNETCF.Drawing.Imaging.ImageCodecInfo[] encoders = ImageUtils.GetInstalledEncoders();
                    // JPEG is used only when an installed encoder reports exactly JPEG as its
                    // FormatDescription; otherwise the image is saved as BMP.
                    var codecInfos = encoders.Where(e => e.FormatDescription == "JPEG");
                    if (codecInfos != null && codecInfos.Count() > 0)
                    {
                        rotatedImage.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    else
                    {
                        rotatedImage.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                    bImage = stream.ToArray();
                }

                // signature changes only here, so an encode that yields no bytes keeps the
                // previous value. The pad is cleared after encoding unless an exception came
                // first.
                if (bImage != null && bImage.Length > 0)
                {
                    signature = Convert.ToBase64String(bImage);
                    bSuccess = true;
                }

                bitmap.Dispose();
                sigCap.ClearSignature();

                if (gr != null)
                    gr.Dispose();

                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }
            catch (System.Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "CheckIn.SaveSignature(): " + ex.ToString());
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                WtMobileUtility.HandleException(
                    WtLanguageStrings.MOBILEINVENTORY_PPC_SIGNATURE_ERROR + " " +
                    ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// In Quick mode the summary tab is removed, OK is hidden, and Commit is enabled at once.
        /// Commit is rewired from CommitButton_Click to OKButton_Click, so each press commits one
        /// check-out. Removing the old handler first keeps CommitButton_Click from also running.
        /// </summary>
        private void DisableAdvancedControls()
        {
            tabControl.Controls.Remove(this.tpSummary);
            this.OKButton.Visible = false;
            this.CommitButton.Enabled = true;
            // double check the event handler
            this.CommitButton.Click -= CommitButton_Click;
            this.CommitButton.Click += OKButton_Click;
        }

        /// <summary>
        /// For None, the collapsed combo moves into the hidden pickers' spot, one pixel left of and
        /// two pixels below DueDatePicker: (88,178) with the designer layout. For other options it
        /// sits at the right end of the due-date label, two pixels down. Example: a label at
        /// (1,175), 86 wide, with a collapsed width of 16 gives X = 1 + 86 - 16 = 71 and Y = 177.
        /// </summary>
        private void SetComboLocation()
        {
            int ici = this.DueDateTypeCombo.SelectedIndex;
            if (ici == (int)DueDateType.None)
            {
                int posX = this.DueDatePicker.Location.X - 1;
                int posY = this.DueDatePicker.Location.Y + 2;
                this.DueDateTypeCombo.Location = new System.Drawing.Point(posX, posY);
            }
            else
            {
                int nNewWith = this.CComboBoxSmallerWith;
                System.Drawing.Point point;
                point = this.DueDateOptionLabel.Location;
                int posX = point.X;
                int posY = this.DueDateOptionLabel.Location.Y + 2;
                point = new System.Drawing.Point(posX, posY);
                point.X = point.X + (this.DueDateOptionLabel.Width - nNewWith);
                this.DueDateTypeCombo.Location = point;
            }
        }

        /// <summary>
        /// Shrinks the combo to CComboBoxSmallerWith and clears its text. The chosen option's
        /// caption is shown on the due-date label instead, through UpdateDueDateTypeLabel. Errors
        /// are ignored.
        /// </summary>
        protected void MakeComboBoxSmaller(System.Windows.Forms.ComboBox cbo)
        {
            try
            {
                cbo.Width = CComboBoxSmallerWith;
                cbo.Text = "";
                cbo.Refresh();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Spreads the combo over the label's full location and size while it has focus, so the
        /// options can be read.
        /// </summary>
        private void MakeComboBoxNormal(System.Windows.Forms.ComboBox comboBox, CustomControl.ClickableLabel clickableLabel)
        {
            comboBox.Location = clickableLabel.Location;
            comboBox.Width = clickableLabel.Width;
            comboBox.Height = clickableLabel.Height;
        }

        /// <summary>
        /// After a choice, Custom moves focus to the date picker and the other options move it to
        /// QuantityEdit. When the target is disabled, or objCombo is null,
        /// SetFocusOnNextAvailControl picks the field instead. A pinned due date keeps the picker
        /// disabled, so Custom then falls back as well.
        /// </summary>
        private void MoveAwayComboBoxFocus(System.Windows.Forms.ComboBox objCombo)
        {
            bool isMoveAway = false;
            if (objCombo != null)
            {
                if (objCombo.SelectedIndex == (int)DueDateType.Custom)
                {
                    if (this.DueDatePicker.Enabled)
                    {
                        this.DueDatePicker.Focus();
                        isMoveAway = true;
                    }
                }
                else
                {
                    if (this.QuantityEdit.Enabled)
                    {
                        this.QuantityEdit.Focus();
                        isMoveAway = true;
                    }
                }
            }

            if (!isMoveAway)
                this.SetFocusOnNextAvailControl();
        }

        // Smaller if not entering
        private void DueDateTypeCombo_LostFocus(object sender, EventArgs e)
        {
            // Collapsing also needs repositioning, because SetComboLocation places the small combo
            // according to the selected option.
            this.MakeComboBoxSmaller(DueDateTypeCombo);
            this.SetComboLocation();
        }

        /// <summary>
        /// Applies the due-date option. Default shows both pickers but disables them, so they
        /// display the computed date. None hides them. Custom enables them unless the due-date
        /// entry is pinned. For Default and None, any open date drop-down is closed first. The
        /// handler then recomputes the default date, copies the option caption to the label, and
        /// collapses and repositions the combo. Focus moves only when the combo itself raised the
        /// event; code calls pass null for e to refresh without moving focus.
        /// </summary>
        private void DueDateOption_SelectionIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ComboBox cboBox = (System.Windows.Forms.ComboBox)sender;
            WtControl ctrl = (from x in ControlList.ToArray() where x != null && x.CtlName == "DueDateOption" select x).FirstOrDefault();
            if (cboBox != null)
            {
                cboBox.Visible = true;
                if (cboBox.SelectedIndex == (int)DueDateType.Default)
                {
                    if (this.DueDatePicker.IsDatePickerOpened)
                        this.DueDatePicker.IsDatePickerOpened = false;
                    this.DueDatePicker.Enabled = false;
                    dtpDueTime.Enabled = false;
                    this.DueDatePicker.Visible = true;
                    dtpDueTime.Visible = true;
                    this.DueDatePicker.Refresh();
                }
                else if (cboBox.SelectedIndex == (int)DueDateType.None)
                {
                    if (this.DueDatePicker.IsDatePickerOpened)
                        this.DueDatePicker.IsDatePickerOpened = false;
                    this.DueDatePicker.Enabled = false;
                    dtpDueTime.Enabled = false;
                    this.DueDatePicker.Visible = false;
                    dtpDueTime.Visible = false;
                    this.DueDatePicker.Refresh();
                }
                else if (cboBox.SelectedIndex == (int)DueDateType.Custom)
                {
                    // A pinned due date keeps both pickers disabled, even under Custom, so the
                    // pinned value cannot be edited.
                    WtControl ctrlCustomDD = (from c in ControlList.ToArray() where c.CtlName == "DueDateOption" select c).FirstOrDefault();
                    this.DueDatePicker.Enabled = true;
                    dtpDueTime.Enabled = true;
                    if (ctrlCustomDD != null)
                    {
                        if (ctrlCustomDD != null && ctrlCustomDD.CtlPinned)
                        {
                            this.DueDatePicker.Enabled = false;
                            dtpDueTime.Enabled = false;
                        }
                    }
                    this.DueDatePicker.Visible = true;
                    dtpDueTime.Visible = true;
                    this.DueDatePicker.Refresh();
                }
                // UpdateDefaultDate can switch the index to None, which raises this handler again
                // before the rest of this call runs.
                UpdateDefaultDate();
                UpdateDueDateTypeLabel(cboBox, DueDateOptionLabel);
                MakeComboBoxSmaller(cboBox);
                SetComboLocation();
                if (e != null)
                {
                    // Only a real combo event carries non-null arguments, so code refreshes from
                    // ClickOKButton and ItemEdit_Validating never move focus.
                    MoveAwayComboBoxFocus(cboBox);
                }
            }
        }

        private void UpdateDueDateTypeLabel(System.Windows.Forms.ComboBox comboBox, CustomControl.ClickableLabel clickableLabel)
        {
            clickableLabel.Text = comboBox.Text;
        }

        /// <summary>
        /// Acts only when the due date is unpinned, Default is selected, and an item is resolved.
        /// The due moment is now plus the item's checkout length in minutes; the date picker takes
        /// its date part and the time picker the full value. Example: a length of 90 at 14:10 gives
        /// 15:40 today, and 600 at 20:00 gives 06:00 the next day. A length of zero or less resets
        /// both pickers to now and switches the option to None.
        /// </summary>
        private void UpdateDefaultDate()
        {
            int cbIndex = DueDateTypeCombo.SelectedIndex;
            WtControl ctrl = (from c in ControlList.ToArray() where c.CtlName == "DueDateOption" select c).FirstOrDefault();
            if (ctrl != null && !ctrl.CtlPinned)
            {
                if (cbIndex == (int)DueDateType.Default)
                {
                    if (m_Item != null && m_Item.ItemId > 0)
                    {
                        int iCheckoutLength = m_Item.ItemCheckoutLength;
                        if (iCheckoutLength > 0)
                        {
                            DateTime date = DateTime.Now.AddMinutes(Convert.ToDouble(iCheckoutLength));
                            DueDatePicker.Value = date.Date;
                            dtpDueTime.Value = date;
                        }
                        else
                        {
                            DueDatePicker.Value = DateTime.Today;
                            dtpDueTime.Value = System.DateTime.Now;
                            DueDateTypeCombo.SelectedIndex = (int)DueDateType.None;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves ItemEdit to an item and returns whether focus may leave the field. An empty
        /// field, or an open item search dialog, returns true without a lookup. On a match the text
        /// becomes the stored item number, PreCheckItemType rejects kits, non-inventory and service
        /// items, and the track-by fields are laid out for the item. With no match, a true bExact
        /// opens a search dialog; otherwise the item-not-found error is shown. Database errors are
        /// reported and return false.
        /// </summary>
        protected bool OnItemRefresh(System.ComponentModel.CancelEventArgs e)
        {
            bool bShowEditButton = true;
            if (!bItemInfoClicked && ItemEdit.Text.Trim().Length > 0)
            {
                try
                {
                    WtItemRules ruleItem = new WtItemRules();
                    bool bExact = false;
                    WtTrackby trckSerial = new WtTrackby();
                    WtTrackby trckLicensePlate = new WtTrackby();
                    LocationQtyModel dfLoc = new LocationQtyModel();


                    // Besides the item, SearchForItemSimple returns a serial number, a license
                    // plate and a default location model through out parameters.
                    if ((m_Item = ruleItem.SearchForItemSimple(ItemEdit.Text.Trim(), true, true, out bExact, out trckSerial, out trckLicensePlate, out dfLoc)) != null)
                    {
                        ItemEdit.Text = m_Item.ItemNumber;
                        if (PreCheckItemType(WtFormType.CheckOut))
                        {
                            // Saved here because SetTrackByFieldVisAndLoc and the steps after it
                            // can move focus; SetFocusOnControl restores it at the end.
                            int nInitialControl = gnCurrentControl;
                            // Setup trackby fields visibility
                            WtPpcUtility.SetTrackByFieldVisAndLoc(this.AssigneeEdit.Location, ControlList, (int)WtFormType.CheckOut, m_Item);
                            // When the search came back with a serial number and the serial field
                            // is visible for this item, the track-bys are filled from that serial,
                            // and the site and location are taken from dfLoc. A missing LocationId
                            // becomes 0.
                            if (!string.IsNullOrEmpty(trckSerial.TrackbyValue))
                            {
                                if (this.SerialNumberEdit.Visible)
                                {
                                    PopulateItemTrackBys(m_Item, trckSerial.TrackbyValue, trckLicensePlate.TrackbyValue);
                                    m_bSetUpPrimaryLocation = false;
                                    SiteEdit.Text = dfLoc.SiteName;
                                    LocationEdit.Text = dfLoc.LocationCode;
                                    m_Location.LocationCode = dfLoc.LocationCode;
                                    m_Location.LocationId = dfLoc.LocationId.HasValue ? (int)dfLoc.LocationId : 0;
                                    m_Site.SiteName = dfLoc.SiteName;
                                    m_Trans.LocationId = dfLoc.LocationId.HasValue ? (int)dfLoc.LocationId : 0;
                                }
                            }

                            PopulateItemQtyField(m_Item, this.QuantityEdit);
                            UpdateDefaultDate();
                            SetFocusOnControl(nInitialControl);
                        }
                        else
                        {
                            bShowEditButton = false;
                        }
                    }
                    else
                    {
                        if (bExact)
                        {
                            SearchForm searchForm = new SearchForm(
                                ItemEdit.Text.Trim(), WtObjectType.Item);
                            searchForm.PresetSearchToAll = true;
                            if (searchForm.ShowDialog() == DialogResult.OK)
                            {
                                ItemEdit.Text = searchForm.SelectedValue;
                                // The chosen value is validated by running this method again.
                                return OnItemRefresh(e);
                            }
                            else
                            {
                                // Cancel keeps focus in ItemEdit, with the text selected for
                                // correction.
                                e.Cancel = true;
                                ItemEdit.SelectAll();
                                bShowEditButton = false;
                            }
                        }
                        else
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                            bShowEditButton = false;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                    bShowEditButton = false;
                }
            }

            return bShowEditButton;
        }

        /// <summary>
        /// Fills the site and location with the item's primary location. Example: with no site
        /// chosen and a default site of 3, site 3 is searched. GetItemPrimaryLoc can return another
        /// site id, which then becomes m_Site, along with the location code. Editable fields
        /// receive the names, and SetFocusAfter moves past the item and then the site fields.
        /// Exceptions are swallowed.
        /// </summary>
        protected void SetupPrimaryLocation()
        {
            if (!m_bSetUpPrimaryLocation)
            {
                m_bSetUpPrimaryLocation = true;
                return;
            }

            int nSiteId = 0;
            string sLocation = "";
            try
            {
                WtItemRules ruleItem = new WtItemRules();

                // If empty Item information, exit
                if (null == m_Item || m_Item.ItemId == 0)
                    return;
                // An empty site object, or one with id 0, counts as no site chosen, so the
                // configured default site is searched.
                nSiteId = (null == m_Site || m_Site.SiteId == 0) ?
                    WtPpcUtility.DefaultSite : m_Site.SiteId;
                WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref nSiteId, ref sLocation);
                if (null == m_Site || m_Site.SiteId == 0)
                {
                    if (nSiteId > 0)
                    {
                        m_Site = WtSiteRules.GetSite(nSiteId);
                    }
                }
                if (m_Site != null && m_Site.SiteId > 0)
                {
                    if (!SiteEdit.ReadOnly)
                    {
                        SiteEdit.Text = m_Site.SiteName;
                        SetFocusAfter(ItemEdit);
                        LocationEdit.Text = sLocation;
                        SetFocusAfter(SiteEdit);
                    }
                }
                else if (!SiteEdit.ReadOnly)
                {
                    // No site & location for special case
                    SiteEdit.Text = string.Empty;
                    SetFocusAfter(ItemEdit);
                }
                // Focus after the last visible control after Item edit
                if (!SiteEdit.Visible && !LocationEdit.Visible)
                {
                    this.SetFocusOnNextAvailControl(false);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Loads the default site into m_Site and SiteEdit; the text is blank when the site is not
        /// found. Errors are ignored. OnReset calls this so that a reset form starts at the default
        /// site.
        /// </summary>
        protected void SetupDefaultSiteInfo()
        {
            try
            {
                m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
                SiteEdit.Focus();
                SiteEdit.Text = (null == m_Site) ? "" : m_Site.SiteName;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Fills fields from a serial number only when SerialNumberExists finds it for the item,
        /// which also returns its inventory id through iTempInv. Both the date code and the lot
        /// read trackby_value, and each is written only to a field that is visible and editable.
        /// Failures are logged, not shown.
        /// </summary>
        protected void PopulateItemTrackBys(WtItem item, string sSerialNum, string sLicensePlateNumber)
        {
            try
            {
                int iTempInv = 0;
                if (!string.IsNullOrEmpty(sSerialNum))
                {
                    if (WtTrackByRules.SerialNumberExists(item.ItemId, sSerialNum, ref iTempInv))
                    {
                        this.SerialNumberEdit.Text = sSerialNum;
                        WtSqlResults Results = WtTrackByRules.GetTrackByDetails(item.ItemId, iTempInv);
                        // Zero or several detail rows leave the site, location and other track-bys
                        // as they were, with only the serial filled in.
                        if (Results.GetRowCount() == 1)
                        {
                            this.SiteEdit.Text = Results.GetValueAsString("site_name", 0);
                            this.LocationEdit.Text = Results.GetValueAsString("location_code", 0);
                            if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.DateCode))
                            {
                                if (this.DateCodeEdit != null && this.DateCodeEdit.Visible && !this.DateCodeEdit.ReadOnly)
                                {
                                    this.DateCodeEdit.Text = Results.GetValueAsString("trackby_value", 0);
                                }
                            }
                            if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.Lot))
                            {
                                if (this.LotEdit != null && this.LotEdit.Visible && !this.LotEdit.ReadOnly)
                                {
                                    this.LotEdit.Text = Results.GetValueAsString("trackby_value", 0);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "PopulateItemTrackBys: " + ex.Message);
            }
        }

        /// <summary>
        /// Items tracked by serial number or license plate get a quantity of 1, and their quantity
        /// label is pinned through PinLabel. Other items keep whatever quantity was typed. Errors
        /// are ignored.
        /// </summary>
        protected void PopulateItemQtyField(WtItem recItem, Control ctrQty)
        {
            try
            {
                if (WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.SerialNumber) || WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.LicensePlateNumber))
                {
                    ctrQty.Text = "1";
                    PinLabel(QuantityLabel, true);
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void PrintReceipt(int nCopy)
        {
            // Flow:
            // Title:- Check OUt Receipt
            // Date:-
            // Time
            // Assignee
            // Item
            // Site:-
            // Location:-
            // Lot
            // Date Code
            // SN
            // Quantity
            // For Printer, we use the API 
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A positive ConnectPrinter result counts as connected. Otherwise the
                // connect-failed message is shown and nothing is sent.
                if (WtPrinterCommand.ConnectPrinter() > 0)
                {
                    StringBuilder toPrint = new StringBuilder();
                    // The receipt is a ZPL label. ^XA opens it and ^XZ closes it. Each line is a
                    // field placed at x,y by ^FO and printed in font D, normal orientation, 18 by
                    // 10 dots via ^ADN, with its text between ^FD and ^FS.
                    toPrint.Append("^XA");

                    // Each line steps down by fldY. The title is at y 50, then date 70, assignee
                    // 90, item 110, site 130 and location 150. Lot, date code and serial follow
                    // only when visible, and quantity comes last: at 190 when none of those three
                    // show, and at 250 when all three do.
                    int x = 50;
                    int y = 50;
                    int fldY = 20;
                    
                    int fontHeight = 18;
                    int fontWidth = 10;

                    // Title
                    toPrint.Append(string.Format("^FO{0},{1}^ADN,{2},{3}^FD", x, y, fontHeight, fontWidth));
                    toPrint.Append(WtLanguageStrings.CHECK_OUT_RECEIPT_TITLE);
                    toPrint.Append("^FS");

                    // Date
                    string sDateTime = WtLanguageStrings.RECEIPT_DATE +
                        DateTime.Now.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern) +
                        " " + DateTime.Now.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern);
                    // The date line uses the current culture's short date and long time patterns.
                    toPrint.Append(string.Format("^FO{0},{1}^ADN,{2},{3}^FD", x, y += fldY, fontHeight, fontWidth));
                    toPrint.Append(sDateTime);
                    toPrint.Append("^FS");

                    // Assignee
                    string sAssignee = AssigneeLabel.Text + " " + AssigneeEdit.Text.Trim();
                    toPrint.Append(string.Format("^FO{0},{1}^ADN,{2},{3}^FD", x, y += fldY, fontHeight, fontWidth));
                    toPrint.Append(sAssignee);
                    toPrint.Append("^FS");

                    // Item
                    string sItem = ItemNumberLabel.Text + " " + ItemEdit.Text;
                    toPrint.Append(string.Format("^FO{0},{1}^ADN,{2},{3}^FD", x, y += fldY, fontHeight, fontWidth));
                    toPrint.Append(sItem);
                    toPrint.Append("^FS");

                    // Site
                    string sSite = this.SiteLabel.Text + " " + this.SiteEdit.Text;
                    toPrint.Append(string.Format("^FO{0},{1}^ADN,{2},{3}^FD", x, y += fldY, fontHeight, fontWidth));
                    toPrint.Append(sSite);
                    toPrint.Append("^FS");

                    // Location
                    string sLocation = this.LocationLabel.Text + " " + this.LocationEdit.Text;
                    toPrint.Append(string.Format("^FO{0},{1}^ADN,{2},{3}^FD", x, y += fldY, fontHeight, fontWidth));
                    toPrint.Append(sLocation);
                    toPrint.Append("^FS");

                    // Lot
                    if (this.LotEdit.Visible)
                    {
                        string sLot = this.LotLabel.Text + " " + this.LotEdit.Text;
                        toPrint.Append(string.Format("^FO{0},{1}^ADN,{2},{3}^FD", x, y += fldY, fontHeight, fontWidth));
                        toPrint.Append(sLot);
                        toPrint.Append("^FS");
                    }

                    // Date Code
                    if (this.DateCodeEdit.Visible)
                    {
                        string sDateCode = this.DateCodeLabel.Text + " " + this.DateCodeEdit.Text;
                        toPrint.Append(string.Format("^FO{0},{1}^ADN,{2},{3}^FD", x, y += fldY, fontHeight, fontWidth));
                        toPrint.Append(sDateCode);
                        toPrint.Append("^FS");
                    }

                    // SN
                    if (this.SerialNumberEdit.Visible)
                    {
                        string sSN = this.SerialNumberLabel.Text + " " + this.SerialNumberEdit.Text;
                        toPrint.Append(string.Format("^FO{0},{1}^ADN,{2},{3}^FD", x, y += fldY, fontHeight, fontWidth));
                        toPrint.Append(sSN);
                        toPrint.Append("^FS");
                    }

                    // Quantity
                    string sQty = this.QuantityLabel.Text + " " + this.QuantityEdit.Text;
                    toPrint.Append(string.Format("^FO{0},{1}^ADN,{2},{3}^FD", x, y += fldY, fontHeight, fontWidth));
                    toPrint.Append(sQty);
                    toPrint.Append("^FS");

                    toPrint.Append("^XZ");

                    // Copies are sent one at a time, with a 3000 ms pause between copies but none
                    // after the last, so 3 copies wait 6 seconds in all. An nCopy of 0 or less
                    // sends nothing but still connects and disconnects.
                    for (int i = 0; i < nCopy; i++)
                    {
                        WtPrinterCommand.PrintWString(toPrint.ToString(), toPrint.Length);
                        if (i < nCopy - 1)
                            System.Threading.Thread.Sleep(3000);
                    }
                    WtPrinterCommand.DisconnectPrinter();
                }
                else
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.CONNECT_PRINTER_FAILED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
            }
            catch (System.Exception ex)
            {
                WtMobileUtility.HandleException(
                    string.Format(WtLanguageStrings.PRINT_RECEIPT_FAILED, ex.Message),
                    WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        // Perform item type processing
        // Return: success/fail
        protected bool PreCheckItemType(WtFormType form)
        {
            // Get rules for type id
            bool bSuccess = false;
            try
            {
                // Kit, non-inventory and service types always fail; any other type passes only
                // when the item is flagged Inventoried. A failure shows the not-allowed message
                // with the type's name and returns focus to ItemEdit with its text selected. With
                // no item, false is returned without a message.
                if (null != this.m_Item)
                {
                    if (m_Item.ItemTypeId == (int)WtItemType.Kit ||
                        m_Item.ItemTypeId == (int)WtItemType.NonInventory ||
                        m_Item.ItemTypeId == (int)WtItemType.Service)
                        bSuccess = false;
                    else
                        bSuccess = m_Item.Inventoried;
                    if (!bSuccess)
                    {
                        string msg = string.Format(
                            WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW,
                            WtPpcUtility.GetItemTypeName(m_Item.ItemTypeId));
                        WtMobileUtility.ShowMessageBox(msg, this.Text);
                        if (null != ItemEdit)
                        {
                            ItemEdit.Focus();
                            ItemEdit.SelectAll();
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Checks the entry and turns it into a WtCheckoutRules entry. Item, site, location and an
        /// assignee are required, and a date-code-tracked item also needs a valid date code.
        /// Track-bys, quantity, receipt count and due date are then processed into m_Trans and a
        /// dictionary. Outside Quick mode the entry is queued and listed; in Quick mode it is
        /// committed at once. Every failed check throws into the outer catch, which shows the error
        /// and rolls back.
        /// </summary>
        protected override void ClickOKButton()
        {
            // Process Initial Transaction
            SqlCeTransaction transFocus = null;
            try
            {
                // Moving focus to OK first makes the field being edited run its Validating handler
                // before the checks below read the m_ fields.
                OKButton.Focus();
                // The transaction is opened before any check, so each early throw reaches the
                // rollback in the outer catch.
                transFocus = WtPpcUtility.cn.BeginTransaction();
                Dictionary<int, string> dictionary = new Dictionary<int, string>();
                // Item is a required field
                if (null == m_Item || m_Item.ItemId == 0 || ItemEdit.Text.Length == 0)
                {
                    throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
                }
                // Site is required field
                if (null == m_Site || (m_Site.SiteId == 0 &&
                    String.IsNullOrEmpty(m_Site.SiteName)))
                {
                    // Reached when there is no site object, or when it has neither an id nor a
                    // name.
                    throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                }
                // Location is required field
                if (null == m_Location || (m_Location.LocationId == 0 || LocationEdit.Text.Length == 0))
                {
                    // A location counts only when it was resolved to a non-zero id and
                    // LocationEdit still holds text.
                    throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                }
                // Assignee is required field
                if (null == m_Customer || m_Customer.CustomerId == 0)
                {
                    // Fails only when neither a customer nor a supplier is resolved. The message
                    // follows the assignee kind currently selected.
                    if (null == m_Supplier || m_Supplier.SupplierId == 0)
                    {
                        if (nAssignee == WtAssignee.Customer)
                        {
                            throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_NOTVALID);
                        }
                        else if (nAssignee == WtAssignee.Vendor)
                        {
                            throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_NOTVALID);
                        }
                    }
                }
                if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode))
                {
                    if (!m_validDateCode)
                    {
                        throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE);
                    }
                }

                WtTrackByRules trackRules = new WtTrackByRules();
                WtTrackByRules.ValidationException eException = 0;
                try
                {
                    // ProcessTrackBys gets the trimmed date code, serial and lot, the dictionary
                    // by ref, and m_Trans; the check-out built below uses both. When it throws,
                    // eException names the field at fault.
                    trackRules.ProcessTrackBys(
                                WtFormType.CheckOut,
                                m_Item,
                                "",
                                this.DateCodeEdit.Text.Trim(),
                                this.SerialNumberEdit.Text.Trim(),
                                this.LotEdit.Text.Trim(),
                                "",
                                "",
                                "",
                                ref dictionary,
                                m_Trans,
                                ref eException);

                }
                catch (System.Exception exc)
                {
                    OnDisplayError(exc);
                    transFocus.Rollback();
                    // After rollback, focus goes to the field named by eException with its text
                    // selected. Other values leave focus on OK.
                    switch (eException)
                    {
                        case WtTrackByRules.ValidationException.SerialNumber:
                            this.SerialNumberEdit.Focus();
                            this.SerialNumberEdit.SelectAll();
                            break;
                        case WtTrackByRules.ValidationException.DateCode:
                            this.DateCodeEdit.Focus();
                            this.DateCodeEdit.SelectAll();
                            break;
                        case WtTrackByRules.ValidationException.Lot:
                            this.LotEdit.Focus();
                            this.LotEdit.SelectAll();
                            break;
                        case WtTrackByRules.ValidationException.PO:
                            this.POEdit.Focus();
                            this.POEdit.SelectAll();
                            break;
                    }
                    return;
                }

                WtQuantityRules ruleQty = new WtQuantityRules();
                ruleQty.ProcessQuantity(WtFormType.Move, m_Item, 0, QuantityEdit.Text.Trim(), ref m_Trans);
                ProcessNumOfReceipt();

                // The due moment takes its day from DueDatePicker and its hour, minute and second
                // from dtpDueTime. Example: the picked day with a time of 14:30:00 gives that day
                // at 14:30:00. None stores a null due date.
                DateTime? dueDateTime = new DateTime?();
                if (this.DueDateTypeCombo.SelectedIndex == (int)DueDateType.None)
                {
                    dueDateTime = null;
                }
                else
                {
                    dueDateTime = new DateTime(this.DueDatePicker.Value.Year,
                        this.DueDatePicker.Value.Month,
                        this.DueDatePicker.Value.Day,
                        this.dtpDueTime.Value.Hour,
                        this.dtpDueTime.Value.Minute,
                        this.dtpDueTime.Value.Second);
                }
                this.m_Trans.DueDate = dueDateTime;

                // Both the customer and the supplier id are passed. AssigneeEdit_Validating resets
                // the kind not looked up to a new empty object. The entry gets a clone of m_Trans.
                WtCheckoutRules ruleNewCheckOut = new WtCheckoutRules(
                                m_Item,
                                dictionary,
                                this.m_Customer.CustomerId,
                                this.m_Supplier.SupplierId,
                                0,
                                m_Trans.Clone()
                               );

                if (!m_bQuick)
                {
                    // Outside Quick mode nothing is written here. The entry joins PendingTrans,
                    // the list is rebuilt, AdvancedStart locks the assignee for the session, and
                    // OnSubmit runs.
                    m_bSuccess = true;
                    PendingTrans.Add(ruleNewCheckOut);
                    PopulateListView();
                    AdvancedStart();
                    OnSubmit();
                }
                else
                {
                    try
                    {
                        // A false result rolls back without a message. OnSubmit runs in both
                        // cases.
                        if (ruleNewCheckOut.CommitCheckOutSingle(transFocus))
                        {
                            transFocus.Commit();
                        }
                        else
                        {
                            transFocus.Rollback();
                        }
                        OnSubmit();
                    }
                    catch (ApiException exc)
                    {
                        transFocus.Rollback();
                        Cursor.Current = Cursors.Default;
                        // An error type of -46020 opens FromLocationForm with the current m_Trans.
                        // On OK, the returned transaction replaces m_Trans and the whole OK
                        // handling runs again in a new transaction. Cancelling ends without a
                        // message.
                        if ((int)exc.errorType == -46020)
                        {
                            FromLocationForm frmSelectFromLoc = new FromLocationForm();
                            frmSelectFromLoc.CurrentTrans = this.m_Trans;
                            if (frmSelectFromLoc.ShowDialog() == DialogResult.OK)
                            {
                                m_Trans = frmSelectFromLoc.CurrentTrans;
                                ClickOKButton();
                            }
                        }
                        else
                        {
                            OnDisplayError(exc);
                        }
                    }
                    // Update DB - Check para 
                    MobileApi.ReplaceDb();
                }

                // Update information after success
                DueDateOption_SelectionIndexChanged(this.DueDateTypeCombo, null);
            }
            catch (System.Exception ex)
            {
                OnDisplayError(ex);
                transFocus.Rollback();
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            ClickOKButton();
        }

        /// <summary>
        /// Overrides the base form's cancel action, which the Close button also reaches.
        /// </summary>
        protected override void ClickCancelButton()
        {
            // Update DB - Check para 
            MobileApi.ReplaceDb();
            this.Close();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            ClickCancelButton();
        }

        /// <summary>
        /// Returns the entry fields to their starting state. Text is cleared, the site goes back to
        /// the default, ResetPinning undoes the pins, the due date is set to Default at the current
        /// time, and SetTrackByFieldVisAndLoc lays out the track-by fields for a blank WtItem. The
        /// assignee selector is enabled again and Commit is disabled. PendingTrans and the summary
        /// list are left as they are.
        /// </summary>
        protected void OnReset()
        {
            this.ItemEdit.Text = "";
            this.SiteEdit.Text = "";
            this.LocationEdit.Text = "";
            this.AssigneeEdit.Text = "";
            this.LotEdit.Text = "";
            this.DateCodePicker.Value = new DateTime(1900, 1, 1);
            this.DateCodeEdit.Text = "";
            this.SerialNumberEdit.Text = "";
            this.QuantityEdit.Text = "";
            this.SetupDefaultSiteInfo();
            // Reset controls pinning 
            this.ResetPinning();
            WtItem itemTrack = new WtItem();
            // Setting the index raises DueDateOption_SelectionIndexChanged when it changes, and
            // that can move focus. This is why the assignee focus comes after it.
            this.DueDateTypeCombo.SelectedIndex = 0;
            this.DueDatePicker.Value = DateTime.Today;
            dtpDueTime.Value = System.DateTime.Now;
            // Setup Trackby fields
            WtPpcUtility.SetTrackByFieldVisAndLoc(this.AssigneeEdit.Location, ControlList, (int)WtFormType.CheckOut, itemTrack);

            this.SelectorButton.Enabled = true;
            this.LabelSelectionCombo.Enabled = true;
            this.CommitButton.Enabled = false;
            this.AssigneeEdit.Focus();

            Set_gnCurrentControl(0);
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            OnReset();
        }

        /// <summary>
        /// Commits every queued check-out in one SqlCe transaction, with a signature when the check
        /// box asks for one. On success the list is cleared, and AdvancedEnd empties the queue and
        /// unlocks the assignee. On a false result the transaction is rolled back and the queue is
        /// kept. OnSubmit runs either way.
        /// </summary>
        protected void ClickCommitButton()
        {
            SqlCeTransaction transFocus = null;
            bool bSuccess = false;
            try
            {
                // With RequireSignature set to "ask", the user decides at commit time; No is the
                // default button.
                if (WtPpcUtility.RequireSignature.Equals("ask"))
                {
                    DialogResult dResult = MessageBox.Show(WtLanguageStrings.ASK_SIGNATURE,
                                                           WtLanguageStrings.WARNING,
                                                           MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                           MessageBoxDefaultButton.Button2);
                    if (dResult == DialogResult.Yes)
                    {
                        this.cbSignature.Checked = true;
                    }
                    else
                    {
                        this.cbSignature.Checked = false;
                    }
                }

                // The transaction opens only after the prompt, so answering it holds no
                // transaction open.
                transFocus = WtPpcUtility.cn.BeginTransaction();

                // A signature that was drawn but could not be saved only shows a message; the
                // commit still goes ahead.
                if (cbSignature.Checked)
                {
                    CaptureSignature();
                    if (sigCap.IsSignatureDrawn && !SaveSignature())
                    {
                        MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_SIGNATURE_ERROR, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                    }
                }

                // CommitCheckOutPlural receives the transaction, the whole queue, and the base64
                // signature, which is empty when no signature was ever saved.
                if (WtCheckoutRules.CommitCheckOutPlural(transFocus, PendingTrans, signature))
                {
                    bSuccess = true;
                }
                else
                {
                    bSuccess = false;
                    transFocus.Rollback();
                }

                if (bSuccess == true)
                {
                    transFocus.Commit();
                    ItemListView.Items.Clear();
                    m_dtStartPoint = DateTime.Now;

                    bStartedSession = false;
                    AdvancedEnd();
                    MobileApi.ReplaceDb();
                }
                // Scannable form is closed in OnSubmit
                OnSubmit();
            }
            catch (ApiException exc)
            {
                // Each error row with code -46029 asks for a from-location for one pending entry.
                // The entry's index in PendingTrans is FieldName parsed as an integer, or 0 when
                // FieldName is empty, so a FieldName of "2" edits the third entry. A confirmed
                // choice replaces that entry. Every other row is shown as an error.
                transFocus.Rollback();
                Cursor.Current = Cursors.Default;
                bool bRetry = false;
                foreach (System.Object obj in exc.errors)
                {
                    WtResult excRow = (WtResult)obj;
                    if ((int)excRow.ResultCode == -46029)
                    {
                        FromLocationForm frmSelectFromLoc = new FromLocationForm();
                        if (!string.IsNullOrEmpty(excRow.FieldName))
                        {
                            frmSelectFromLoc.CurrentCheckOut = (WtCheckoutRules)this.PendingTrans[Convert.ToInt32(excRow.FieldName)];
                        }
                        else
                        {
                            frmSelectFromLoc.CurrentCheckOut = (WtCheckoutRules)this.PendingTrans[0];
                        }
                        if (frmSelectFromLoc.ShowDialog() == DialogResult.OK)
                        {
                            this.PendingTrans[string.IsNullOrEmpty(excRow.FieldName) ? 0 : Convert.ToInt32(excRow.FieldName)] = frmSelectFromLoc.CurrentCheckOut;
                            bRetry = true;
                        }
                    }
                    else
                    {
                        OnDisplayError(new System.Exception(excRow.Message));
                    }
                }
                // The retry runs this method again from the top, including the prompt and
                // signature steps, in a new transaction.
                if (bRetry)
                {
                    ClickCommitButton();
                }
            }
            catch (System.Exception ex)
            {
                OnDisplayError(ex);
                transFocus.Rollback();
            }
        }

        private void CommitButton_Click(object sender, EventArgs e)
        {
            ClickCommitButton();
        }

        /// <summary>
        /// Leaving the combo without a choice swaps the assignee label back in.
        /// </summary>
        private void LabelSelectionCombo_LostFocus(object sender, EventArgs e)
        {
            this.LabelSelectionCombo.Visible = false;
            this.AssigneeLabel.Visible = true;
        }

        /// <summary>
        /// Swaps the assignee label for the customer/vendor combo. When the combo's text is empty,
        /// it is seeded with the label's caption.
        /// </summary>
        private void SelectorButton_Click(object sender, EventArgs e)
        {
            this.AssigneeLabel.Visible = false;
            this.LabelSelectionCombo.Visible = true;
            if (this.LabelSelectionCombo.Text.Trim() == "")
                this.LabelSelectionCombo.Text = this.AssigneeLabel.Text;
            this.LabelSelectionCombo.Focus();
        }

        /// <summary>
        /// Index 0 is customer and index 1 is vendor, matching the order LoadLanguageStrings adds
        /// them. The chosen caption becomes the assignee label text.
        /// </summary>
        private void LabelSelectorCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.LabelSelectionCombo.SelectedIndex == 0)
            {
                this.nAssignee = WtAssignee.Customer;
            }
            else if (this.LabelSelectionCombo.SelectedIndex == 1)
            {
                this.nAssignee = WtAssignee.Vendor;
            }
            this.AssigneeLabel.Text = this.LabelSelectionCombo.SelectedItem.ToString();
            this.LabelSelectionCombo.Visible = false;
            this.AssigneeLabel.Visible = true;
            this.AssigneeEdit.Focus();
        }

        /// <summary>
        /// Does nothing while it is already running, or while the form is closing with Cancel. With
        /// a scanner, the raw text is taken out of ItemEdit and given to ProcessRules, with
        /// ControlList, as an item number. OnItemRefresh then resolves whatever ItemEdit holds. A
        /// resolved item leads to SetupPrimaryLocation and a due-date refresh. A rejected item
        /// cancels, so focus stays. Lookup errors are reported without cancelling.
        /// </summary>
        protected void ItemEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (bItemValidating)
                return;
            bItemValidating = true;
            // Check to see if it is dirty
            if ((DialogResult != DialogResult.Cancel) && (ItemEdit.Text.Trim().Length > 0))
            {
                try
                {
                    // Ciphering barcode if required
                    if (scan != null)
                    {
                        string cipherSerialNum = ItemEdit.Text;
                        this.ItemEdit.Text = "";
                        scan.ProcessRules(cipherSerialNum, ControlList, InputFields.ItemNumber);
                    }

                    if (OnItemRefresh(e))
                    {
                        int nInitialControl = gnCurrentControl;
                        SetupPrimaryLocation();
                        // Make sure point to next better
                        DueDateOption_SelectionIndexChanged(this.DueDateTypeCombo, null);
                    }
                    else
                        e.Cancel = true;
                }
                catch (System.Exception ex)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
            }
            bItemValidating = false;
        }

        /// <summary>
        /// Accepts a date code typed as year-month-day with dashes, which is rewritten in
        /// ClientDateCodeFormat, or one already in ClientDateCodeFormat, which is kept as typed;
        /// both are parsed with the invariant culture. Any other text shows the invalid-date-code
        /// message without cancelling and leaves m_validDateCode false, which ClickOKButton then
        /// rejects.
        /// </summary>
        protected void DateCodeEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            if (this.DateCodeEdit.Text.Length > 0)
            {
                string strDateCode = this.DateCodeEdit.Text;
                System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
                // try to convert to yyyy-MM-dd format.
                try
                {
                    DateTime dateCode = System.DateTime.ParseExact(strDateCode, "yyyy-MM-dd", provider);
                    DateCodeEdit.Text = dateCode.ToString(WtPpcUtility.ClientDateCodeFormat);
                    m_validDateCode = true;
                }
                catch (System.Exception)
                {
                    m_validDateCode = false;
                }
                if (!m_validDateCode)
                {
                    // try to convert to ClientFormat format
                    try
                    {
                        System.DateTime.ParseExact(strDateCode, WtPpcUtility.ClientDateCodeFormat, provider);
                        m_validDateCode = true;
                    }
                    catch (System.Exception)
                    {
                        m_validDateCode = false;
                    }
                }
                if (!m_validDateCode)
                {
                    MessageBox.Show(
                    WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE,
                    WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
            }

            // An empty field skips the checks above and drops the date code from
            // m_TrackbyValueList.
            if (this.DateCodeEdit.Text.Length == 0)
            {
                m_TrackbyValueList.Remove((int)WtTrackbyTypeId.DateCode);
            }
        }

        /// <summary>
        /// With a scanner, the lot text goes through ProcessRules as a lot. The item is then
        /// refreshed, and the primary location is set up if the refresh allows leaving.
        /// OnItemRefresh does nothing while ItemEdit is empty.
        /// </summary>
        protected void LotEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Ciphering barcode if required
            if (scan != null)
            {
                string cipherSerialNum = LotEdit.Text;
                scan.ProcessRules(cipherSerialNum, ControlList, InputFields.Lot);

                if (OnItemRefresh(e))
                    SetupPrimaryLocation();
            }

            // An empty lot is dropped from m_TrackbyValueList, so later track-by searches no
            // longer receive it.
            if (this.LotEdit.Text.Length == 0)
            {
                m_TrackbyValueList.Remove((int)WtTrackbyTypeId.Lot);
            }

        }

        /// <summary>
        /// Follows the same path as the lot handler, with the text passed to ProcessRules as a
        /// serial number, and an empty serial dropped from m_TrackbyValueList.
        /// </summary>
        protected void SerialNumberEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Ciphering barcode if required
            if (scan != null)
            {
                string cipherSerialNum = SerialNumberEdit.Text;
                scan.ProcessRules(cipherSerialNum, ControlList, InputFields.SerialNumber);
                if (OnItemRefresh(e))
                    SetupPrimaryLocation();
            }
            if (this.SerialNumberEdit.Text.Length == 0)
            {
                m_TrackbyValueList.Remove((int)WtTrackbyTypeId.SerialNumber);
            }
        }

        /// <summary>
        /// Does nothing while the site search dialog is open. A name that SiteExists resolves is
        /// kept in m_Site, and the item's primary location in that site is looked up. An unknown
        /// site, or any error, cancels and shows the message. An empty field resets m_Site.
        /// </summary>
        protected void SiteEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (SiteEdit.Text.Length > 0 && !bSiteInfoClicked)
                {
                    m_Site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), true);
                    if (m_Site != null && m_Site.SiteId != 0)
                    {
                        string sLocCode = string.Empty;
                        // Query the default location of this item
                        int nSiteId = m_Site.SiteId;
                        // nSiteId is passed by ref and may come back changed; only a returned 0
                        // cancels. A non-empty location code is filled in and validated at once
                        // with the same event arguments, and an empty code leaves LocationEdit
                        // untouched.
                        WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref nSiteId, ref sLocCode);
                        // If cannnot Primary Location in another one
                        if (nSiteId == 0)
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            LocationEdit.Focus();
                            // add
                            if (sLocCode != "")
                            {
                                LocationEdit.Text = sLocCode;
                                LocationEdit_Validating(LocationEdit, e);
                            }
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        SiteEdit.SelectAll();
                        throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                    }
                }
                if (SiteEdit.Text.Length == 0)
                {
                    m_Site = new WtSite();
                }
            }
            catch (System.Exception ex)
            {
                e.Cancel = true;
                OnDisplayError(ex);
            }
        }

        /// <summary>
        /// Needs m_Site to be resolved first, since the lookup uses its SiteId. An unknown code
        /// cancels, selects the text and shows the message. An empty field resets m_Location, which
        /// ClickOKButton then rejects.
        /// </summary>
        protected void LocationEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                WtTrackby trackLcDummy = null;
                if (LocationEdit.Text.Length > 0 && !bLocInfoClicked)
                {
                    m_Location = WtLocationRules.LocationExists(m_Site.SiteId, LocationEdit.Text.Trim(), ref trackLcDummy);
                    if (m_Location != null && m_Location.LocationId != 0)
                    {
                        // A found location becomes m_Location and m_Trans.OtherLocationId, and its
                        // stored code replaces the typed text before focus moves on.
                        this.m_Trans.OtherLocationId = m_Location.LocationId;
                        LocationEdit.Text = m_Location.LocationCode;
                        SetFocusAfter(this.LocationEdit);
                    }
                    else
                    {
                        e.Cancel = true;
                        LocationEdit.SelectAll();
                        throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                    }
                }
                if (LocationEdit.Text.Length == 0)
                {
                    m_Location = new WtLocation();
                }
            }
            catch (System.Exception ex)
            {
                OnDisplayError(ex);
            }
        }

        /// <summary>
        /// Looks up the text as a customer or a supplier according to nAssignee. An unknown name
        /// refocuses the field, selects its text and shows the error, but does not cancel. An empty
        /// field clears both kinds. e is never read, so callers can pass null.
        /// </summary>
        private void AssigneeEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (AssigneeEdit.Text.Length > 0 && !bAssigneeInfoClicked)
                {
                    if (nAssignee == WtAssignee.Customer)
                    {
                        m_Customer = WtCustomerRules.CustomerExists(AssigneeEdit.Text.Trim());
                        // The kind not looked up is reset to a new object, so a stale assignee of
                        // the other kind cannot reach the check-out.
                        m_Supplier = new WtSupplier();
                    }
                    else if (nAssignee == WtAssignee.Vendor)
                    {
                        m_Customer = new WtCustomer();
                        m_Supplier = WtSupplierRules.SupplierExists(AssigneeEdit.Text.Trim());
                    }
                    if (null == m_Customer || m_Customer.CustomerId == 0)
                    {
                        if (null == m_Supplier || m_Supplier.SupplierId == 0)
                        {
                            this.AssigneeEdit.Focus();
                            this.AssigneeEdit.SelectAll();
                            if (nAssignee == WtAssignee.Customer)
                            {
                                throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_NOTVALID);
                            }
                            else if (nAssignee == WtAssignee.Vendor)
                            {
                                throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_NOTVALID);
                            }
                        }
                    }
                }
                if (AssigneeEdit.Text.Length == 0)
                {
                    m_Customer = new WtCustomer();
                    m_Supplier = new WtSupplier();
                }
            }
            catch (System.Exception ex)
            {
                OnDisplayError(ex);
            }
        }

        /// <summary>
        /// The flag stops ItemEdit's Validating, fired as focus moves to the dialog, from resolving
        /// the old text. After a pick, the selected search model goes to
        /// WtItemRules.InsertTempItemInfo, and then ItemEdit_Validating runs on the chosen number
        /// with fresh arguments. A serial number carried by the pick is copied in last, so it
        /// replaces anything the validation filled in.
        /// </summary>
        protected void ItemInfoLabel_Click(object sender, EventArgs e)
        {
            bItemInfoClicked = true;
            SearchForm searchForm = new SearchForm(
                ItemEdit.Text.Trim(), WtObjectType.Item, WtFormType.CheckOut);
            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                var itemObj = (ItemMobileSearchModel)searchForm.SelectedTag;
                WtItemRules.InsertTempItemInfo(itemObj);
                ItemEdit.Text = searchForm.SelectedValue;
                ItemEdit.Focus();
                bItemInfoClicked = false;
                ItemEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
                if (!string.IsNullOrEmpty(itemObj.SerialNumber))
                {
                    this.SerialNumberEdit.Text = itemObj.SerialNumber;
                }
            }
            else
            {
                ItemEdit.Focus();
                ItemEdit.SelectAll();
                bItemInfoClicked = false;
            }
        }

        /// <summary>
        /// Searches customers or suppliers according to nAssignee. A pick is validated directly
        /// with null arguments, which AssigneeEdit_Validating does not read.
        /// </summary>
        protected void AssigneeInfoLabel_Click(object sender, EventArgs e)
        {
            bAssigneeInfoClicked = true;
            SearchForm searchForm;
            if (nAssignee == WtAssignee.Customer)
            {
                searchForm = new SearchForm(AssigneeEdit.Text.Trim(), WtObjectType.Customer);
            }
            else
            {
                searchForm = new SearchForm(AssigneeEdit.Text.Trim(), WtObjectType.Supplier);
            }

            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                AssigneeEdit.Text = searchForm.SelectedValue;
                bAssigneeInfoClicked = false;
                AssigneeEdit_Validating(null, null);
            }
            AssigneeEdit.Focus();
            bAssigneeInfoClicked = false;
        }

        /// <summary>
        /// The pick is validated with fresh arguments, so a cancel requested there does not stop
        /// focus from returning to SiteEdit.
        /// </summary>
        protected void SiteInfoLabel_Click(object sender, EventArgs e)
        {
            bSiteInfoClicked = true;
            SearchForm searchForm = new SearchForm(
                SiteEdit.Text.Trim(), WtObjectType.Site);
            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                SiteEdit.Text = searchForm.SelectedValue;
                bSiteInfoClicked = false;
                SiteEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
            }
            SiteEdit.Focus();
            bSiteInfoClicked = false;
        }

        /// <summary>
        /// Builds the location search filter from the item and from the lot, date code and serial
        /// fields that are visible and not empty, keyed by the track-by type id as text. The date
        /// code is sent as yyyy-MM-dd when it parses, and as typed otherwise.
        /// </summary>
        protected void LocationInfoLabel_Click(object sender, EventArgs e)
        {
            bLocInfoClicked = true;
            InventorySearch invObj = new InventorySearch();
            invObj.Trackby = new System.Collections.Generic.Dictionary<string, string>();
            if (m_Item != null)
            {
                invObj.ItemId = m_Item.ItemId;
                if ((this.LotEdit.Text.Trim().Length > 0) && (this.LotEdit.Visible))
                {
                    invObj.Trackby.Add(((int)WtTrackbyTypeId.Lot).ToString(), this.LotEdit.Text.Trim());
                }
                if ((this.DateCodeEdit.Text.Trim().Length > 0) && (this.DateCodeEdit.Visible))
                {
                    string dateCode = "";
                    try
                    {
                        DateTime val = System.DateTime.Parse(this.DateCodeEdit.Text.Trim());
                        dateCode = val.ToString("yyyy-MM-dd");
                    }
                    catch (System.Exception)
                    {
                        dateCode = this.DateCodeEdit.Text.Trim();
                    }
                    invObj.Trackby.Add(((int)WtTrackbyTypeId.DateCode).ToString(), dateCode);
                }
                if ((this.SerialNumberEdit.Text.Trim().Length > 0) && (this.SerialNumberEdit.Visible))
                {
                    invObj.Trackby.Add(((int)WtTrackbyTypeId.SerialNumber).ToString(), this.SerialNumberEdit.Text.Trim());
                }
            }

            // A resolved item searches the locations that hold it; otherwise the search covers the
            // locations of m_Site. When SiteEdit is empty, the picked entry's tag is taken as the
            // site.
            SearchForm searchForm = new SearchForm(
                this.m_Site.SiteId, LocationEdit.Text.Trim(),
                (null != m_Item && m_Item.ItemId > 0) ? WtObjectType.LocationInventory : WtObjectType.Location,
                invObj, false);
            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                if (SiteEdit.Text.Length == 0)
                {
                    m_Site = (WtSite)searchForm.SelectedTag;
                    SiteEdit.Text = ((WtSite)searchForm.SelectedTag).SiteName;
                }

                LocationEdit.Text = searchForm.SelectedValue;
                bLocInfoClicked = false;
                LocationEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
            }
            LocationEdit.Focus();
            bLocInfoClicked = false;
        }

        /// <summary>
        /// Lists the available serial numbers for the item at the current location and passes
        /// m_TrackbyValueList to the search. A pick is stored in the field and in the list under
        /// the serial-number type id, replacing any earlier value.
        /// </summary>
        protected void SerialNumberInfoLabel_Click(object sender, EventArgs e)
        {
            bSerialNumberInfoClicked = true;
            SearchForm searchForm = new SearchForm(
                SerialNumberEdit.Text.Trim(), WtObjectType.Trackby,
                SearchForm.TrackbySearchType.Available,
                m_Item.ItemId, m_Location.LocationId, 0, 0, 0,
                WtTrackbyTypeId.SerialNumber, m_TrackbyValueList);
            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                SerialNumberEdit.Text = searchForm.SelectedValue;
                if (m_TrackbyValueList.ContainsKey(((int)WtTrackbyTypeId.SerialNumber)))
                {
                    m_TrackbyValueList[((int)WtTrackbyTypeId.SerialNumber)] = searchForm.SelectedValue;
                }
                else
                {
                    m_TrackbyValueList.Add(((int)WtTrackbyTypeId.SerialNumber), searchForm.SelectedValue);
                }
            }
            SerialNumberEdit.Focus();
            bSerialNumberInfoClicked = false;
        }

        /// <summary>
        /// Works like the serial search, but the value kept in m_TrackbyValueList is the pick
        /// reformatted in ServerDateCodeFormat when it parses, or the raw pick otherwise. The field
        /// shows the raw pick, and its own Validating handler checks it when focus later leaves
        /// DateCodeEdit.
        /// </summary>
        protected void DateCodeInfoLabel_Click(object sender, EventArgs e)
        {
            bDateCodeInfoClicked = true;
            SearchForm searchForm = new SearchForm(
                DateCodeEdit.Text.Trim(), WtObjectType.Trackby,
                SearchForm.TrackbySearchType.Available,
                m_Item.ItemId, m_Location.LocationId, 0, 0, 0,
                WtTrackbyTypeId.DateCode, m_TrackbyValueList);
            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                DateCodeEdit.Text = searchForm.SelectedValue;
                string datecode = "";
                try
                {
                    DateTime val = System.DateTime.Parse(searchForm.SelectedValue);
                    var date = val.ToString(WtPpcUtility.ServerDateCodeFormat);
                    datecode = date;
                }
                catch (Exception)
                {
                    datecode = searchForm.SelectedValue;
                }


                if (m_TrackbyValueList.ContainsKey(((int)WtTrackbyTypeId.DateCode)))
                {
                    m_TrackbyValueList[((int)WtTrackbyTypeId.DateCode)] = datecode;
                }
                else
                {
                    m_TrackbyValueList.Add(((int)WtTrackbyTypeId.DateCode), datecode);
                }
            }
            DateCodeEdit.Focus();
            bDateCodeInfoClicked = false;
        }

        /// <summary>
        /// Works like the serial search for lots, storing the pick as it is.
        /// </summary>
        protected void LotInfoLabel_Click(object sender, EventArgs e)
        {
            bLotInfoClicked = true;
            SearchForm searchForm = new SearchForm(
                LotEdit.Text.Trim(), WtObjectType.Trackby,
                SearchForm.TrackbySearchType.Available,
                m_Item.ItemId, m_Location.LocationId, 0, 0, 0,
                WtTrackbyTypeId.Lot, m_TrackbyValueList);
            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                LotEdit.Text = searchForm.SelectedValue;
                if (m_TrackbyValueList.ContainsKey(((int)WtTrackbyTypeId.Lot)))
                {
                    m_TrackbyValueList[((int)WtTrackbyTypeId.Lot)] = searchForm.SelectedValue;
                }
                else
                {
                    m_TrackbyValueList.Add(((int)WtTrackbyTypeId.Lot), searchForm.SelectedValue);
                }
            }
            LotEdit.Focus();
            bLotInfoClicked = false;
        }
        /// <summary>
        /// Spreads the combo over the due-date label while it has focus; DueDateTypeCombo_LostFocus
        /// shrinks it again.
        /// </summary>
        private void DueDateTypeCombo_GotFocus(object sender, EventArgs e)
        {
            this.MakeComboBoxNormal(sender as System.Windows.Forms.ComboBox, this.DueDateOptionLabel);
        }

        /// <summary>
        /// Index 0 is the assignee entry, the first one InitializeControlArray adds.
        /// </summary>
        protected void AssigneeEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(0);
        }

        /// <summary>
        /// Index 1 is the item entry.
        /// </summary>
        protected void ItemEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(1);
        }

        /// <summary>
        /// Index 2 is the site entry.
        /// </summary>
        protected void SiteEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(2);
        }

        /// <summary>
        /// Index 3 is the location entry.
        /// </summary>
        protected void LocationEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(3);
        }

        /// <summary>
        /// Index 4 is the serial number entry.
        /// </summary>
        protected void SerialNumberEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(4);
        }

        /// <summary>
        /// Index 5 is the lot entry.
        /// </summary>
        protected void LotEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(5);
        }

        /// <summary>
        /// Index 6 is the date code entry.
        /// </summary>
        protected void DateCodeEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(6);
        }

        /// <summary>
        /// Index 7 is the quantity entry.
        /// </summary>
        protected void QuantityEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(7);
        }

        protected void NumOfReceipt_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(8);
        }

        /// <summary>
        /// Locks the assignee once the first check-out is queued. Its label is toggled through
        /// LabelClick only while the label is still enabled, and the label is disabled right after,
        /// so later calls do not toggle it back. The assignee entry, selector, search button and
        /// edit are then disabled, the search button is hidden, and Commit becomes available.
        /// </summary>
        private void AdvancedStart()
        {
            bStartedSession = true;
            if (this.AssigneeLabel.Enabled == true)
                LabelClick(AssigneeLabel, null);
            // ControlList[0] is the assignee entry added first in InitializeControlArray.
            WtControl ctrol = ControlList[0];
            ctrol.CtlEnabled = false;
            LabelSelectionCombo.Enabled = false;
            SelectorButton.Enabled = false;
            AssigneeInfoLabel.Enabled = false;
            AssigneeInfoLabel.Visible = false;
            AssigneeEdit.Enabled = false;
            AssigneeLabel.Enabled = false;
            CommitButton.Enabled = true;
            CommitButton.Refresh();
        }

        /// <summary>
        /// Undoes AdvancedStart after a successful batch commit. The assignee entry and its
        /// controls are enabled again, the label is toggled back through LabelClick, and Commit is
        /// disabled.
        /// </summary>
        private void AdvancedEnd()
        {
            bStartedSession = false;
            WtControl ctrol = ControlList[0];
            ctrol.CtlEnabled = true;
            LabelSelectionCombo.Enabled = true;
            SelectorButton.Enabled = true;
            AssigneeInfoLabel.Enabled = true;
            AssigneeInfoLabel.Visible = true;
            AssigneeEdit.Enabled = true;
            AssigneeLabel.Enabled = true;
            CommitButton.Enabled = false;
            CommitButton.Refresh();
            LabelClick(AssigneeLabel, null);
            m_dtStartPoint = DateTime.Now;
            // The next ClickOKButton starts a fresh queue and transaction.
            PendingTrans = new ArrayList();
            m_Trans = new WtTran();

        }

        /// <summary>
        /// DateCodeEdit, 90 pixels wide, sits at the same origin as the 104-pixel DateCodePicker.
        /// On focus, the picker is seeded from the edit text, parsed with the current culture, or
        /// from today when that parse fails.
        /// </summary>
        protected void DateCodePicker_GotFocus(object sender, EventArgs e)
        {
            try
            {
                DateTime _val = System.DateTime.Parse(DateCodeEdit.Text);
                this.DateCodePicker.Value = _val;
            }
            catch (System.Exception)
            {
                DateCodePicker.Value = System.DateTime.Today;
            }
        }

        /// <summary>
        /// Writes the picked day back to the edit in ClientDateCodeFormat and marks it valid, so
        /// ClickOKButton accepts it even if DateCodeEdit_Validating never ran.
        /// </summary>
        protected void DateCodePicker_ValueChanged(object sender, EventArgs e)
        {
            this.DateCodeEdit.Text = DateCodePicker.Value.Date.ToString(WtPpcUtility.ClientDateCodeFormat);
            m_validDateCode = true;
        }

        private void dtpDueTime_GotFocus(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
