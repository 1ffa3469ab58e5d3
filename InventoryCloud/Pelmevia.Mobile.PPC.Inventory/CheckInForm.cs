/*
 * Runs a handheld check-in screen that returns inventory from a customer or supplier into a site
 * and location. It works either one transaction at a time (quick mode) or as a queued batch
 * committed together (advanced mode). Validating handlers turn typed or scanned text into the
 * m_Item, m_Site, m_Location, m_Customer and m_Supplier records, and info buttons open search
 * dialogs and then rerun the same validation. ClickOKButton checks those records and applies the
 * trackby and quantity rules inside a local SQL CE transaction; ClickCommitButton sends the queued
 * batch, with an optional signature, in one call.
 */
namespace Pelmevia.Mobile.PPC.Inventory
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using Pelmevia.Generated;
    using Pelmevia.Mobile.CustomControl;
    using Pelmevia.Mobile.ImageCapture;
    using Pelmevia.Mobile.PPC.Inventory.Rules;
    using Pelmevia.Mobile.PPC.Utility;
    using Pelmevia.Mobile.Resources;
    using Pelmevia.Mobile.Utility;
    using Pelmevia.Utility;
    using Microsoft.WindowsCE.Forms;

    using IO.Swagger.Model;
    using System.Threading;

    /// <summary>
    /// Members used here but not declared in this class, such as ControlList, gnCurrentControl,
    /// Set_gnCurrentControl, ToggleLabel, SetFocusAfter, OnSubmit and OnDisplayError, come from
    /// ScannableBaseForm or its bases, because the class is not partial.
    /// </summary>
    public class CheckInForm : ScannableBaseForm
    {
        /// <summary>
        /// Set by DateCodeEdit_Validating and DateCodePicker_ValueChanged; ClickOKButton refuses to
        /// check in a date-code tracked item while this is false.
        /// </summary>
        private bool m_validDateCode = false;
        /// <summary>
        /// Set while the assignee search dialog is open so that AssigneeEdit_Validating, which
        /// fires when focus leaves the edit, does not try to resolve half-typed text; cleared
        /// before validation runs on the selected value.
        /// </summary>
        private bool bAssigneeInfoClicked = false;
        /// <summary>
        /// Same role for the item search: OnItemRefresh returns without a lookup while this is
        /// true.
        /// </summary>
        private bool bItemInfoClicked = false;
        /// <summary>
        /// Suppresses SiteEdit_Validating while the site search dialog is open.
        /// </summary>
        private bool bSiteInfoClicked = false;
        /// <summary>
        /// Suppresses LocationEdit_Validating while the location search dialog is open.
        /// </summary>
        private bool bLocInfoClicked = false;
        /// <summary>
        /// Raised for the duration of LotInfoLabel_Click; no validator in this class reads it.
        /// </summary>
        private bool bLotInfoClicked = false;
        /// <summary>
        /// Raised for the duration of DateCodeInfoLabel_Click; no validator in this class reads it.
        /// </summary>
        private bool bDateCodeInfoClicked = false;
        /// <summary>
        /// Raised for the duration of SerialNumberInfoLabel_Click; no validator in this class reads
        /// it.
        /// </summary>
        private bool bSerialNumberInfoClicked = false;

        /// <summary>
        /// Receives quantity from WtQuantityRules and OtherLocationId from LocationEdit_Validating;
        /// each queued check-in gets m_Tran.Clone() rather than this instance, and AdvancedEnd
        /// replaces it with a fresh WtTran after a batch commits.
        /// </summary>
        private WtTran m_Tran; // holds tran to be updated and committed to DB upon server handshake
        /// <summary>
        /// When not null, the Item, Lot and SerialNumber validators pass the raw field text to
        /// scan.ProcessRules together with ControlList before the item is looked up again.
        /// </summary>
        public PelmeviaReader scan;
        /// <summary>
        /// Holds WtCheckinRules objects in the order OK was pressed; PopulateListView drops entries
        /// whose rows were unchecked, and ClickCommitButton indexes it by the 1-based position
        /// reported in server errors.
        /// </summary>
        private ArrayList PendingTrans = null; // Holds list of Checkin's to be processed
        protected WtFormType m_InventoryFormType; // used for advanced CheckIn vs. CheckOut
        /// <summary>
        /// Created in CheckInForm_Load from the saved layout; SignatureClick shows it and
        /// SaveSignature reads its bitmap.
        /// </summary>
        private SignatureCapture sigCap; // class containing methods for capturing and displaying a signature from the worker

        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        protected bool m_bCanNew; // if user can call a new item from the form, then set to true, else false

        private TabControl tabControl;
        private TabPage tpCheckIn;
        private TabPage tpSummary;
        private ClickableLabel ListHeaderLabel;
        private CheckBox cbPrint;
        private CheckBox cbSelectAll;
        private CheckBox cbSignature;
        private ListView ItemListView;
        private ColumnHeader chItemNo;
        private ColumnHeader chDescription;
        private ImageButton CommitButton;

        // advanced form specific
        private bool bUpdating = false; // workaround to handle event cascading to counter event recursion
        /// <summary>
        /// True from the first queued check-in until a successful batch commit; gates
        /// SignatureClick and the select-all handler.
        /// </summary>
        private bool bStartedSession = false;
        /// <summary>
        /// Set to true by ClickOKButton only on the advanced path after an entry is queued;
        /// ClickCommitButton does nothing while it is false.
        /// </summary>
        private bool m_bSuccess = false;
        /// <summary>
        /// Chooses quick mode; CheckInForm_Load reads it, so callers must set Quick before the form
        /// is shown.
        /// </summary>
        private bool m_bQuick = false;
        /// <summary>
        /// Prevents ItemEdit_Validating from running again while a previous call is still inside
        /// its lookup or dialogs.
        /// </summary>
        private bool bItemValidating = false;
        private ColumnHeader chQuantity;

        #region Accessors 
        /// <summary>
        /// Exposes the transaction under construction; replacing it changes what the next OK press
        /// clones into the queue.
        /// </summary>
        public WtTran CurrentTran
        {
            get { return m_Tran; }
            set { m_Tran = value; }
        }
        /// <summary>
        /// Read once in CheckInForm_Load to hide the advanced controls, and on every OK and Commit
        /// press to pick the commit path.
        /// </summary>
        public bool Quick
        {
            get { return m_bQuick; }
            set { m_bQuick = value; }
        }
        #endregion // Accessors

        protected ImageButton DateCodeInfoLabel;
        protected ImageButton LotInfoLabel;
        protected ImageButton SerialNumberInfoLabel;
        protected WtItem m_Item = new WtItem(); // derived item record
        protected WtSite m_Site = new WtSite(); // derived site record
        protected WtLocation m_Location = new WtLocation(); // derived loc record
        protected WtCustomer m_Customer = new WtCustomer(); // derived customer record
        protected WtSupplier m_Supplier = new WtSupplier(); // derived customer record
        private System.Windows.Forms.DateTimePicker DateCodePicker;
        /// <summary>
        /// One-shot switch: OnItemRefresh clears it after filling site and location from a
        /// serial-number hit, so the next SetupPrimaryLocation call keeps those values and sets it
        /// back to true.
        /// </summary>
        protected bool m_bSetUpPrimaryLocation = true;
        /// <summary>
        /// Recorded at construction and again in AdvancedEnd; nothing else in this class reads it.
        /// </summary>
        private DateTime m_dtStartPoint = DateTime.MinValue;
        protected ClickableLabel KitItemNumberLabel;
        protected ClickableLabel ItemNumberLabel;
        protected ClickableLabel LocationLabel;
        protected ClickableLabel POLabel;
        protected ClickableLabel SupplierLabel;
        protected ClickableLabel CustomerLabel;
        protected ClickableLabel AssigneeLabel;
        private ImageButton SelectorButton;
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
        protected ImageButton AssigneeInfoLabel;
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
        protected TextBox AssigneeEdit;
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
        private ComboBox LabelSelectionCombo;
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
        protected CheckBox ItemSupplier;
        protected ClickableLabel ItemSupplierLabel;
        protected CheckBox ItemCustomer;
        protected ClickableLabel ItemCustomerLabel;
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
        protected TextBox NumOfReceipt;

        /// <summary>
        /// // hidden by display control - for software label data parsing
        /// </summary>
        protected Dictionary<int, string> m_TrackbyValueList = new Dictionary<int, string>();
        /// <summary>
        /// Base64 text of the captured signature image, filled by SaveSignature and passed to
        /// CommitCheckInPlural; it stays empty when no signature was captured.
        /// </summary>
        private string signature = "";
        /// <summary>
        /// Which lookup AssigneeEdit resolves against and which error message is shown; changed
        /// only through LabelSelectionCombo, whose index 0 means customer.
        /// </summary>
        private WtAssignee nAssignee = WtAssignee.Customer;
        #region Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public CheckInForm()
        {
            // The work lives in a separate method so that it can be shared with other
            // constructors.
            Constructor();
        }

        /// <summary>
        /// The order of steps matters: controls must exist before labels are loaded, ControlList
        /// must be filled before OnReset pins and lays out fields through it, and PendingTrans is
        /// created last.
        /// </summary>
        private void Constructor()
        {
            // create a new transaction
            m_Tran = new WtTran();
            // Creates and places every control and wires the GotFocus, KeyPress and Validating
            // handlers.
            InitializeComponent();
            // if allow mobile printing then we hide the field no of receipt
            if (WtPrinterCommand.AllowMobilePrinting)
            {
                // Hides and disables the receipt-count label and box together so that neither can
                // take focus.
                NumOfReceiptLabel.Visible = false;
                NumOfReceiptLabel.Enabled = false;
                NumOfReceipt.Visible = false;
                NumOfReceipt.Enabled = false;
            }
            // Replaces the designer's placeholder captions with database or language-resource text
            // and builds the list-view columns.
            LoadLanguageStrings();
            // Fills ControlList; its entry order fixes the indices used by the GotFocus handlers
            // and by AdvancedStart.
            InitializeControlArray();
            // Clears all fields, applies the default site and sets initial field visibility before
            // the form is shown.
            OnReset();
            // Marks the start of the first batch.
            m_dtStartPoint = DateTime.Now;
            // For advanced form
            PendingTrans = new ArrayList();
        }

        /// <summary>
        /// Initially, load things.
        /// </summary>
        /// <param name="sender">some object.</param>
        /// <param name="e">some event.</param>
        private void CheckInForm_Load(object sender, EventArgs e)
        {
            // Any failure during loading is reported and closes the form rather than leaving it
            // half set up.
            try
            {
                // Shows the busy cursor while the database is reopened; the finally block restores
                // it on every path.
                Cursor.Current = Cursors.WaitCursor;
                // Applies the shared mobile form settings before this form's own adjustments.
                WtMobileUtility.InitializeForm(this);

                MobileApi.ReplaceDb(); // it will also update the cn used by rules

                // Starts with an empty summary list regardless of any earlier state.
                ItemListView.Items.Clear();
                // Reopens the signature pad in the orientation saved by the last signature.
                sigCap = new SignatureCapture(WtPpcUtility.SignatureLayout);

                // Quick mode hides the summary tab; advanced mode keeps it and configures the
                // signature checkbox.
                if (m_bQuick)
                {
                    // initially hide widgets
                    DisableAdvancedControls();
                }
                else
                {
                    // Commit stays disabled until AdvancedStart runs after the first queued entry.
                    CommitButton.Enabled = false;
                    //Customer signature
                    if (WtPpcUtility.RequireSignature.Equals("yes"))
                    {
                        // Setting "yes" forces a signature and locks the checkbox.
                        cbSignature.Checked = true;
                        cbSignature.Enabled = false;
                    }
                    else if (WtPpcUtility.RequireSignature.Equals("no"))
                    {
                        // Setting "no" forbids a signature and locks the checkbox.
                        cbSignature.Checked = false;
                        cbSignature.Enabled = false;
                    }
                    else
                    {
                        // Any other setting, including "ask", leaves the choice to the user;
                        // ClickCommitButton asks again for "ask".
                        cbSignature.Enabled = true;
                    }
                }

                // A caller may preset ItemEdit before showing the form; in that case the item is
                // resolved immediately.
                if (ItemEdit.Text.Trim() != "")
                {
                    // Passes no event arguments because no Validating event is in progress here.
                    OnItemRefresh(null);
                }
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(exc.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                // A form that failed to load is closed rather than used.
                Close();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // maximize on a generic Windows CE device
            if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
            {
                // Only generic Windows CE builds are maximized; other platforms keep the designer
                // size.
                WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The form has no resources of its own to release; the base class disposes the child
            // controls.
            base.Dispose(disposing);
        }

        #region HELPER FUNCTIONS

        /// <summary>
        /// Boxes the label as object so that the shared overload can handle labels and column
        /// headers alike; o refers to the same control instance.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ClickableLabel ctrl, string sDefCaption)
        {
            object o = ctrl;
            SetLabelText(fType, sFieldCode, ref o, sDefCaption);
        }

        /// <summary>
        /// Looks up the caption in WtLabel by form id and field code. A stored row supplies the
        /// caption and its required flag; a missing row or any database error falls back to
        /// sDefCaption marked not required.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
        {
            // Both key fields must be registered before Retrieve so that the lookup matches on
            // form_id and field together.
            WtLabel rec = new WtLabel();
            rec.AddKeyField("form_id");
            rec.FormId = (int)fType;
            rec.AddKeyField("field");
            try
            {
                rec.Field = sFieldCode;
                // Reads through the shared SQL CE connection held by WtPpcUtility.
                if (rec.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null))
                {
                    SetObjText(rec.Label, ref ctrl, rec.Required);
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
        /// Column headers use the same lookup as labels through the object overload.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ColumnHeader ctrl, string sDefCaption)
        {
            object o = ctrl;
            SetLabelText(fType, sFieldCode, ref o, sDefCaption);
        }

        #endregion // HELPER FUNCTIONS

        /// <summary>
        /// Validates the receipt-count box only when mobile printing is allowed and the box is not
        /// blank. A non-integer throws, which ClickOKButton's outer catch displays before rolling
        /// back the transaction.
        /// </summary>
        private void ProcessNumOfReceipt()
        {
            if (Pelmevia.Mobile.PPC.WtPrinterCommand.AllowMobilePrinting && NumOfReceipt.Text.Trim() != "")
            {
                if (!IsInteger(NumOfReceipt.Text.Trim()))
                {
                    throw new Exception(WtLanguageStrings.NUM_OF_RECEIPT_NOTVALID);
                }
            }
        }

        /// <summary>
        /// Builds one ZPL label and sends it nCopy times. Each line is a field origin (^FO x,y), a
        /// font selection (^ADN), data (^FD) and a field separator (^FS), framed by ^XA and ^XZ.
        /// </summary>
        private void PrintReceipt(int nCopy)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Nothing is built unless the connection call returns a positive value; otherwise
                // a connection error is shown.
                if (WtPrinterCommand.ConnectPrinter() > 0)
                {
                    StringBuilder strBuilder = new StringBuilder();

                    string strPrint = "^XA";
                    strBuilder.Append(strPrint);

                    // Layout is fixed at x=50 with one 20-dot step per line. The title sits at
                    // y=50, then date at 70, assignee 90, item 110, site 130, location 150.
                    // Quantity lands at 170 when no trackby fields are visible, or at 230 when
                    // lot, date code and serial are all shown.
                    int xPos = 50;
                    int yPos = 50;
                    int yIncrease = 20;
                    int fontHeight = 18;
                    int fontWidth = 10;
                    strPrint = string.Format("^FO{0},{1}^ADN,{2},{3}^FD", xPos, yPos, fontHeight, fontWidth);
                    strBuilder.Append(strPrint);

                    string strTitle = WtLanguageStrings.CHECK_IN_RECEIPT_TITLE;
                    strBuilder.Append(strTitle);

                    strPrint = "^FS";
                    strBuilder.Append(strPrint);

                    string strDate = WtLanguageStrings.RECEIPT_DATE;
                    // Date and time are formatted with the device's current culture patterns, so
                    // receipts from different locales differ.
                    string strPrintDate = strDate + DateTime.Now.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern) + " " + DateTime.Now.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern);

                    yPos += yIncrease;
                    strPrint = string.Format("^FO{0},{1}^ADN,{2},{3}^FD", xPos, yPos, fontHeight, fontWidth);
                    strBuilder.Append(strPrint);
                    strBuilder.Append(strPrintDate);
                    strPrint = "^FS";
                    strBuilder.Append(strPrint);

                    // Each printed line pairs the on-screen caption with the current field text,
                    // so renamed captions appear on the receipt.
                    string strAssignee = AssigneeLabel.Text + " " + AssigneeEdit.Text.Trim();
                    yPos += yIncrease;
                    strPrint = string.Format("^FO{0},{1}^ADN,{2},{3}^FD", xPos, yPos, fontHeight, fontWidth);
                    strBuilder.Append(strPrint);
                    strBuilder.Append(strAssignee);
                    strPrint = "^FS";
                    strBuilder.Append(strPrint);

                    string strItemNo = ItemNumberLabel.Text + " " + ItemEdit.Text;
                    yPos += yIncrease;
                    strPrint = string.Format("^FO{0},{1}^ADN,{2},{3}^FD", xPos, yPos, fontHeight, fontWidth);
                    strBuilder.Append(strPrint);
                    strBuilder.Append(strItemNo);
                    strPrint = "^FS";
                    strBuilder.Append(strPrint);

                    string strSite = SiteLabel.Text + " " + SiteEdit.Text;
                    yPos += yIncrease;
                    strPrint = string.Format("^FO{0},{1}^ADN,{2},{3}^FD", xPos, yPos, fontHeight, fontWidth);
                    strBuilder.Append(strPrint);
                    strBuilder.Append(strSite);
                    strPrint = "^FS";
                    strBuilder.Append(strPrint);

                    string strLoc = LocationLabel.Text + " " + LocationEdit.Text;
                    yPos += yIncrease;
                    strPrint = string.Format("^FO{0},{1}^ADN,{2},{3}^FD", xPos, yPos, fontHeight, fontWidth);
                    strBuilder.Append(strPrint);
                    strBuilder.Append(strLoc);
                    strPrint = "^FS";
                    strBuilder.Append(strPrint);

                    // Trackby lines are printed only for fields that the current item made
                    // visible, which shifts every later line down 20 dots.
                    if (LotEdit.Visible)
                    {
                        string strLot = LotLabel.Text + " " + LotEdit.Text;
                        yPos += yIncrease;
                        strPrint = string.Format("^FO{0},{1}^ADN,{2},{3}^FD", xPos, yPos, fontHeight, fontWidth);
                        strBuilder.Append(strPrint);
                        strBuilder.Append(strLot);
                        strPrint = "^FS";
                        strBuilder.Append(strPrint);
                    }
                    if (DateCodeEdit.Visible)
                    {
                        string strDateCode = DateCodeLabel.Text + " " + DateCodeEdit.Text;
                        yPos += yIncrease;
                        strPrint = string.Format("^FO{0},{1}^ADN,{2},{3}^FD", xPos, yPos, fontHeight, fontWidth);
                        strBuilder.Append(strPrint);
                        strBuilder.Append(strDateCode);
                        strPrint = "^FS";
                        strBuilder.Append(strPrint);
                    }
                    if (SerialNumberEdit.Visible)
                    {
                        string strSN = SerialNumberLabel.Text + " " + SerialNumberEdit.Text;
                        yPos += yIncrease;
                        strPrint = string.Format("^FO{0},{1}^ADN,{2},{3}^FD", xPos, yPos, fontHeight, fontWidth);
                        strBuilder.Append(strPrint);
                        strBuilder.Append(strSN);
                        strPrint = "^FS";
                        strBuilder.Append(strPrint);
                    }
                    string strQty = QuantityLabel.Text + " " + QuantityEdit.Text;
                    yPos += yIncrease;
                    strPrint = string.Format("^FO{0},{1}^ADN,{2},{3}^FD", xPos, yPos, fontHeight, fontWidth);
                    strBuilder.Append(strPrint);
                    strBuilder.Append(strQty);
                    strPrint = "^FS";
                    strBuilder.Append(strPrint);

                    strPrint = "^XZ";
                    strBuilder.Append(strPrint);

                    // For nCopy=3 the label is sent three times with two 3-second pauses between
                    // sends; nCopy of 0 or less sends nothing but still connects and disconnects.
                    for (int i = 0; i < nCopy; i++)
                    {
                        WtPrinterCommand.PrintWString(strBuilder.ToString(), strBuilder.Length);
                        if (i < nCopy - 1)
                        {
                            Thread.Sleep(3000);
                        }
                    }
                    // Disconnect is reached only when every send succeeded; an exception skips to
                    // the catch, which reports the failure.
                    WtPrinterCommand.DisconnectPrinter();

                }
                else
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.CONNECT_PRINTER_FAILED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(string.Format(WtLanguageStrings.PRINT_RECEIPT_FAILED, exc.Message),
                    WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Designer-built layout for the check-in and summary tabs. Every edit box routes KeyPress
        /// to ProcessKeyPress and GotFocus to its index setter; all but QuantityEdit and
        /// NumOfReceipt also get a Validating handler. DateCodePicker sits at the same position as
        /// DateCodeEdit, starts at 1900-01-01 and writes back through ValueChanged. cbSelectAll is
        /// three-state and drives the list checkboxes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckInForm));
            this.ItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.AssigneeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SupplierLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.CustomerLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LotLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.DateCodeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SerialNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.QuantityLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.NumOfReceiptLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemEdit = new System.Windows.Forms.TextBox();
            this.SiteEdit = new System.Windows.Forms.TextBox();
            this.LocationEdit = new System.Windows.Forms.TextBox();
            this.AssigneeEdit = new System.Windows.Forms.TextBox();
            this.LotEdit = new System.Windows.Forms.TextBox();
            this.DateCodeEdit = new System.Windows.Forms.TextBox();
            this.SerialNumberEdit = new System.Windows.Forms.TextBox();
            this.QuantityEdit = new System.Windows.Forms.TextBox();
            this.NumOfReceipt = new System.Windows.Forms.TextBox();
            this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ResetButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ItemInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.AssigneeInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.LocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpCheckIn = new System.Windows.Forms.TabPage();
            this.DateCodeInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.LotInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SerialNumberInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.LabelSelectionCombo = new System.Windows.Forms.ComboBox();
            this.SelectorButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.DateCodePicker = new System.Windows.Forms.DateTimePicker();
            this.tpSummary = new System.Windows.Forms.TabPage();
            this.cbPrint = new System.Windows.Forms.CheckBox();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.cbSignature = new System.Windows.Forms.CheckBox();
            this.ItemListView = new System.Windows.Forms.ListView();
            this.chItemNo = new System.Windows.Forms.ColumnHeader();
            this.chDescription = new System.Windows.Forms.ColumnHeader();
            this.chQuantity = new System.Windows.Forms.ColumnHeader();
            this.ListHeaderLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.CommitButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.tabControl.SuspendLayout();
            this.tpCheckIn.SuspendLayout();
            this.tpSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // ItemNumberLabel
            // 
            this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemNumberLabel.FontName = "Tahoma";
            this.ItemNumberLabel.FontSize = 9;
            this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.ItemNumberLabel.Location = new System.Drawing.Point(0, 22);
            this.ItemNumberLabel.Name = "ItemNumberLabel";
            this.ItemNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.ItemNumberLabel.TabIndex = 4;
            this.ItemNumberLabel.Text = "* Item #:";
            this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // SiteLabel
            // 
            this.SiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SiteLabel.FontName = "Tahoma";
            this.SiteLabel.FontSize = 9;
            this.SiteLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.SiteLabel.Location = new System.Drawing.Point(0, 44);
            this.SiteLabel.Name = "SiteLabel";
            this.SiteLabel.Size = new System.Drawing.Size(86, 22);
            this.SiteLabel.TabIndex = 7;
            this.SiteLabel.Text = "*Site:";
            this.SiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // LocationLabel
            // 
            this.LocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LocationLabel.FontName = "Tahoma";
            this.LocationLabel.FontSize = 9;
            this.LocationLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.LocationLabel.Location = new System.Drawing.Point(0, 66);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(86, 22);
            this.LocationLabel.TabIndex = 8;
            this.LocationLabel.Text = "*Location:";
            this.LocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // AssigneeLabel
            // 
            this.AssigneeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AssigneeLabel.FontName = "Tahoma";
            this.AssigneeLabel.FontSize = 9;
            this.AssigneeLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.AssigneeLabel.Location = new System.Drawing.Point(0, 0);
            this.AssigneeLabel.Name = "AssigneeLabel";
            this.AssigneeLabel.Size = new System.Drawing.Size(86, 22);
            this.AssigneeLabel.TabIndex = 10;
            this.AssigneeLabel.Text = "*Supplier:";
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
            // LotLabel
            // 
            this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LotLabel.FontName = "Tahoma";
            this.LotLabel.FontSize = 9;
            this.LotLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.LotLabel.Location = new System.Drawing.Point(0, 88);
            this.LotLabel.Name = "LotLabel";
            this.LotLabel.Size = new System.Drawing.Size(86, 22);
            this.LotLabel.TabIndex = 12;
            this.LotLabel.Text = "*Lot:";
            this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // DateCodeLabel
            // 
            this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DateCodeLabel.FontName = "Tahoma";
            this.DateCodeLabel.FontSize = 9;
            this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.DateCodeLabel.Location = new System.Drawing.Point(0, 110);
            this.DateCodeLabel.Name = "DateCodeLabel";
            this.DateCodeLabel.Size = new System.Drawing.Size(86, 22);
            this.DateCodeLabel.TabIndex = 14;
            this.DateCodeLabel.Text = "*Date Code:";
            this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // SerialNumberLabel
            // 
            this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SerialNumberLabel.FontName = "Tahoma";
            this.SerialNumberLabel.FontSize = 9;
            this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.SerialNumberLabel.Location = new System.Drawing.Point(0, 132);
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.SerialNumberLabel.TabIndex = 16;
            this.SerialNumberLabel.Text = "*Serial#:";
            this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // QuantityLabel
            // 
            this.QuantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.QuantityLabel.FontName = "Tahoma";
            this.QuantityLabel.FontSize = 9;
            this.QuantityLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.QuantityLabel.Location = new System.Drawing.Point(0, 176);
            this.QuantityLabel.Name = "QuantityLabel";
            this.QuantityLabel.Size = new System.Drawing.Size(86, 22);
            this.QuantityLabel.TabIndex = 18;
            this.QuantityLabel.Text = "*Quantity:";
            this.QuantityLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // NumOfReceiptLabel
            // 
            this.NumOfReceiptLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NumOfReceiptLabel.FontName = "Tahoma";
            this.NumOfReceiptLabel.FontSize = 9;
            this.NumOfReceiptLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.NumOfReceiptLabel.Location = new System.Drawing.Point(8, 184);
            this.NumOfReceiptLabel.Name = "NumOfReceiptLabel";
            this.NumOfReceiptLabel.Size = new System.Drawing.Size(86, 21);
            this.NumOfReceiptLabel.TabIndex = 23;
            this.NumOfReceiptLabel.Text = "*No. Of Receipt:";
            this.NumOfReceiptLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ItemEdit
            // 
            this.ItemEdit.Location = new System.Drawing.Point(88, 22);
            this.ItemEdit.Name = "ItemEdit";
            this.ItemEdit.Size = new System.Drawing.Size(104, 23);
            this.ItemEdit.TabIndex = 5;
            this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
            this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            this.ItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ItemEdit_Validating);
            // 
            // SiteEdit
            // 
            this.SiteEdit.Location = new System.Drawing.Point(88, 44);
            this.SiteEdit.Name = "SiteEdit";
            this.SiteEdit.Size = new System.Drawing.Size(104, 23);
            this.SiteEdit.TabIndex = 6;
            this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
            this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
            // 
            // LocationEdit
            // 
            this.LocationEdit.Location = new System.Drawing.Point(88, 66);
            this.LocationEdit.Name = "LocationEdit";
            this.LocationEdit.Size = new System.Drawing.Size(104, 23);
            this.LocationEdit.TabIndex = 9;
            this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
            this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            this.LocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LocationEdit_Validating);
            // 
            // AssigneeEdit
            // 
            this.AssigneeEdit.Location = new System.Drawing.Point(88, 0);
            this.AssigneeEdit.Name = "AssigneeEdit";
            this.AssigneeEdit.Size = new System.Drawing.Size(104, 23);
            this.AssigneeEdit.TabIndex = 11;
            this.AssigneeEdit.GotFocus += new System.EventHandler(this.AssigneeEdit_GotFocus);
            this.AssigneeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            this.AssigneeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.AssigneeEdit_Validating);
            // 
            // LotEdit
            // 
            this.LotEdit.Location = new System.Drawing.Point(88, 88);
            this.LotEdit.Name = "LotEdit";
            this.LotEdit.Size = new System.Drawing.Size(104, 23);
            this.LotEdit.TabIndex = 13;
            this.LotEdit.GotFocus += new System.EventHandler(this.LotEdit_GotFocus);
            this.LotEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            this.LotEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LotEdit_Validating);
            // 
            // DateCodeEdit
            // 
            this.DateCodeEdit.Location = new System.Drawing.Point(88, 110);
            this.DateCodeEdit.Name = "DateCodeEdit";
            this.DateCodeEdit.Size = new System.Drawing.Size(90, 23);
            this.DateCodeEdit.TabIndex = 15;
            this.DateCodeEdit.GotFocus += new System.EventHandler(this.DateCodeEdit_GotFocus);
            this.DateCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            this.DateCodeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DateCodeEdit_Validating);
            // 
            // SerialNumberEdit
            // 
            this.SerialNumberEdit.Location = new System.Drawing.Point(88, 132);
            this.SerialNumberEdit.Name = "SerialNumberEdit";
            this.SerialNumberEdit.Size = new System.Drawing.Size(104, 23);
            this.SerialNumberEdit.TabIndex = 17;
            this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
            this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            this.SerialNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SerialNumberEdit_Validating);
            // 
            // QuantityEdit
            // 
            this.QuantityEdit.Location = new System.Drawing.Point(88, 176);
            this.QuantityEdit.Name = "QuantityEdit";
            this.QuantityEdit.Size = new System.Drawing.Size(104, 23);
            this.QuantityEdit.TabIndex = 19;
            this.QuantityEdit.GotFocus += new System.EventHandler(this.QuantityEdit_GotFocus);
            this.QuantityEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // NumOfReceipt
            // 
            this.NumOfReceipt.Location = new System.Drawing.Point(96, 184);
            this.NumOfReceipt.Name = "NumOfReceipt";
            this.NumOfReceipt.Size = new System.Drawing.Size(104, 23);
            this.NumOfReceipt.TabIndex = 24;
            this.NumOfReceipt.GotFocus += new System.EventHandler(this.NumOfReceipt_GotFocus);
            this.NumOfReceipt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
            this.OKButton.Location = new System.Drawing.Point(129, 257);
            this.OKButton.Name = "OKButton";
            this.OKButton.NotificationNumber = 0;
            this.OKButton.Size = new System.Drawing.Size(28, 28);
            this.OKButton.TabIndex = 20;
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
            this.CloseButton.TabIndex = 21;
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
            this.ResetButton.TabIndex = 22;
            this.ResetButton.Text = "*Reset";
            this.ResetButton.ToolTip = "";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // ItemInfoLabel
            // 
            this.ItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ItemInfoLabel.Image")));
            this.ItemInfoLabel.Location = new System.Drawing.Point(193, 22);
            this.ItemInfoLabel.Name = "ItemInfoLabel";
            this.ItemInfoLabel.NotificationNumber = 0;
            this.ItemInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.ItemInfoLabel.TabIndex = 0;
            this.ItemInfoLabel.Text = "i";
            this.ItemInfoLabel.ToolTip = "";
            this.ItemInfoLabel.Click += new System.EventHandler(this.ItemInfoLabel_Click);
            // 
            // AssigneeInfoLabel
            // 
            this.AssigneeInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.AssigneeInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("AssigneeInfoLabel.Image")));
            this.AssigneeInfoLabel.Location = new System.Drawing.Point(193, 0);
            this.AssigneeInfoLabel.Name = "AssigneeInfoLabel";
            this.AssigneeInfoLabel.NotificationNumber = 0;
            this.AssigneeInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.AssigneeInfoLabel.TabIndex = 1;
            this.AssigneeInfoLabel.Text = "i";
            this.AssigneeInfoLabel.ToolTip = "";
            this.AssigneeInfoLabel.Click += new System.EventHandler(this.AssigneeInfoLabel_Click);
            // 
            // SiteInfoLabel
            // 
            this.SiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SiteInfoLabel.Image")));
            this.SiteInfoLabel.Location = new System.Drawing.Point(193, 44);
            this.SiteInfoLabel.Name = "SiteInfoLabel";
            this.SiteInfoLabel.NotificationNumber = 0;
            this.SiteInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.SiteInfoLabel.TabIndex = 2;
            this.SiteInfoLabel.Text = "i";
            this.SiteInfoLabel.ToolTip = "";
            this.SiteInfoLabel.Click += new System.EventHandler(this.SiteInfoLabel_Click);
            // 
            // LocationInfoLabel
            // 
            this.LocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LocationInfoLabel.Image")));
            this.LocationInfoLabel.Location = new System.Drawing.Point(193, 66);
            this.LocationInfoLabel.Name = "LocationInfoLabel";
            this.LocationInfoLabel.NotificationNumber = 0;
            this.LocationInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.LocationInfoLabel.TabIndex = 3;
            this.LocationInfoLabel.Text = "i";
            this.LocationInfoLabel.ToolTip = "";
            this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tpCheckIn);
            this.tabControl.Controls.Add(this.tpSummary);
            this.tabControl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(228, 251);
            this.tabControl.TabIndex = 25;
            // 
            // tpCheckIn
            // 
            this.tpCheckIn.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tpCheckIn.Controls.Add(this.DateCodeInfoLabel);
            this.tpCheckIn.Controls.Add(this.LotInfoLabel);
            this.tpCheckIn.Controls.Add(this.SerialNumberInfoLabel);
            this.tpCheckIn.Controls.Add(this.LabelSelectionCombo);
            this.tpCheckIn.Controls.Add(this.ItemInfoLabel);
            this.tpCheckIn.Controls.Add(this.AssigneeInfoLabel);
            this.tpCheckIn.Controls.Add(this.SiteInfoLabel);
            this.tpCheckIn.Controls.Add(this.LocationInfoLabel);
            this.tpCheckIn.Controls.Add(this.ItemNumberLabel);
            this.tpCheckIn.Controls.Add(this.ItemEdit);
            this.tpCheckIn.Controls.Add(this.SiteEdit);
            this.tpCheckIn.Controls.Add(this.SiteLabel);
            this.tpCheckIn.Controls.Add(this.LocationLabel);
            this.tpCheckIn.Controls.Add(this.LocationEdit);
            this.tpCheckIn.Controls.Add(this.AssigneeEdit);
            this.tpCheckIn.Controls.Add(this.LotLabel);
            this.tpCheckIn.Controls.Add(this.LotEdit);
            this.tpCheckIn.Controls.Add(this.DateCodeLabel);
            this.tpCheckIn.Controls.Add(this.DateCodeEdit);
            this.tpCheckIn.Controls.Add(this.SerialNumberLabel);
            this.tpCheckIn.Controls.Add(this.SerialNumberEdit);
            this.tpCheckIn.Controls.Add(this.QuantityLabel);
            this.tpCheckIn.Controls.Add(this.QuantityEdit);
            this.tpCheckIn.Controls.Add(this.SelectorButton);
            this.tpCheckIn.Controls.Add(this.AssigneeLabel);
            this.tpCheckIn.Controls.Add(this.DateCodePicker);
            this.tpCheckIn.Location = new System.Drawing.Point(4, 25);
            this.tpCheckIn.Name = "tpCheckIn";
            this.tpCheckIn.Size = new System.Drawing.Size(220, 222);
            this.tpCheckIn.Text = "* CheckIn";
            // 
            // DateCodeInfoLabel
            // 
            this.DateCodeInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.DateCodeInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("DateCodeInfoLabel.Image")));
            this.DateCodeInfoLabel.Location = new System.Drawing.Point(193, 110);
            this.DateCodeInfoLabel.Name = "DateCodeInfoLabel";
            this.DateCodeInfoLabel.NotificationNumber = 0;
            this.DateCodeInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.DateCodeInfoLabel.TabIndex = 22;
            this.DateCodeInfoLabel.Text = "i";
            this.DateCodeInfoLabel.ToolTip = "";
            this.DateCodeInfoLabel.Click += new System.EventHandler(this.DateCodeInfoLabel_Click);
            // 
            // LotInfoLabel
            // 
            this.LotInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LotInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LotInfoLabel.Image")));
            this.LotInfoLabel.Location = new System.Drawing.Point(193, 88);
            this.LotInfoLabel.Name = "LotInfoLabel";
            this.LotInfoLabel.NotificationNumber = 0;
            this.LotInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.LotInfoLabel.TabIndex = 21;
            this.LotInfoLabel.Text = "i";
            this.LotInfoLabel.ToolTip = "";
            this.LotInfoLabel.Click += new System.EventHandler(this.LotInfoLabel_Click);
            // 
            // SerialNumberInfoLabel
            // 
            this.SerialNumberInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SerialNumberInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SerialNumberInfoLabel.Image")));
            this.SerialNumberInfoLabel.Location = new System.Drawing.Point(193, 132);
            this.SerialNumberInfoLabel.Name = "SerialNumberInfoLabel";
            this.SerialNumberInfoLabel.NotificationNumber = 0;
            this.SerialNumberInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.SerialNumberInfoLabel.TabIndex = 20;
            this.SerialNumberInfoLabel.Text = "i";
            this.SerialNumberInfoLabel.ToolTip = "";
            this.SerialNumberInfoLabel.Click += new System.EventHandler(this.SerialNumberInfoLabel_Click);
            // 
            // LabelSelectionCombo
            // 
            this.LabelSelectionCombo.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.LabelSelectionCombo.Location = new System.Drawing.Point(0, 0);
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
            this.SelectorButton.Location = new System.Drawing.Point(73, 1);
            this.SelectorButton.Name = "SelectorButton";
            this.SelectorButton.NotificationNumber = 0;
            this.SelectorButton.Size = new System.Drawing.Size(12, 20);
            this.SelectorButton.TabIndex = 8;
            this.SelectorButton.ToolTip = "";
            this.SelectorButton.Click += new System.EventHandler(this.SelectorButton_Click);
            // 
            // DateCodePicker
            // 
            this.DateCodePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateCodePicker.Location = new System.Drawing.Point(88, 110);
            this.DateCodePicker.Name = "DateCodePicker";
            this.DateCodePicker.Size = new System.Drawing.Size(104, 24);
            this.DateCodePicker.TabIndex = 26;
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
            this.cbPrint.Location = new System.Drawing.Point(157, 195);
            this.cbPrint.Name = "cbPrint";
            this.cbPrint.Size = new System.Drawing.Size(60, 24);
            this.cbPrint.TabIndex = 12;
            this.cbPrint.Text = "* Print";
            this.cbPrint.Visible = false;
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.ThreeState = true;
            this.cbSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cbSelectAll.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.cbSelectAll.Location = new System.Drawing.Point(3, 195);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(75, 24);
            this.cbSelectAll.TabIndex = 13;
            this.cbSelectAll.Text = "* SelectAll";
            this.cbSelectAll.CheckStateChanged += new System.EventHandler(this.cbSelectAll_CheckStateChanged);
            // 
            // cbSignature
            // 
            this.cbSignature.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cbSignature.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.cbSignature.Location = new System.Drawing.Point(81, 195);
            this.cbSignature.Name = "cbSignature";
            this.cbSignature.Size = new System.Drawing.Size(80, 24);
            this.cbSignature.TabIndex = 14;
            this.cbSignature.Text = "* Signature";
            // 
            // ItemListView
            // 
            this.ItemListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ItemListView.CheckBoxes = true;
            this.ItemListView.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.ItemListView.FullRowSelect = true;
            this.ItemListView.Location = new System.Drawing.Point(0, 25);
            this.ItemListView.Name = "ItemListView";
            this.ItemListView.Size = new System.Drawing.Size(225, 169);
            this.ItemListView.TabIndex = 3;
            this.ItemListView.View = System.Windows.Forms.View.Details;
            this.ItemListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ItemListView_ItemCheck);
            // 
            // chItemNo
            // 
            this.chItemNo.Text = "* Item No";
            this.chItemNo.Width = 68;
            // 
            // chDescription
            // 
            this.chDescription.Text = "* Description";
            this.chDescription.Width = 86;
            // 
            // chQuantity
            // 
            this.chQuantity.Text = "* Quantity";
            this.chQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            this.ListHeaderLabel.Location = new System.Drawing.Point(3, 4);
            this.ListHeaderLabel.Name = "ListHeaderLabel";
            this.ListHeaderLabel.Size = new System.Drawing.Size(216, 16);
            this.ListHeaderLabel.TabIndex = 2;
            this.ListHeaderLabel.Text = "* Items checked in:";
            this.ListHeaderLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // CommitButton
            // 
            this.CommitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CommitButton.Image = ((System.Drawing.Image)(resources.GetObject("CommitButton.Image")));
            this.CommitButton.Location = new System.Drawing.Point(163, 257);
            this.CommitButton.Name = "CommitButton";
            this.CommitButton.NotificationNumber = 0;
            this.CommitButton.Size = new System.Drawing.Size(28, 28);
            this.CommitButton.TabIndex = 26;
            this.CommitButton.Text = "* Commit";
            this.CommitButton.ToolTip = "";
            this.CommitButton.Click += new System.EventHandler(this.CommitButton_Click);
            // 
            // CheckInForm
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
            this.Name = "CheckInForm";
            this.Text = "* Check-In";
            this.Load += new System.EventHandler(this.CheckInForm_Load);
            this.tabControl.ResumeLayout(false);
            this.tpCheckIn.ResumeLayout(false);
            this.tpSummary.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #region HELPER FUNCTIONS

        /// <summary>
        /// Registers each field with its caption label and info button in ControlList and hooks
        /// every caption's Click to LabelClick for pinning. The entry order is Assignee 0, Item 1,
        /// Site 2, Location 3, Serial 4, Lot 5, DateCode 6, Quantity 7 and, when printing is
        /// allowed, receipt count 8; the GotFocus handlers report the same numbers.
        /// </summary>
        private void InitializeControlArray()
        {
            // Starts from an empty list so that a second call does not leave duplicate entries.
            ControlList.Clear();
            
            WtControl n1 = new WtControl();
            n1.ControlObj = AssigneeEdit;
            // Forces Name to the same text as CtlName so that lookups by either value agree.
            n1.ControlObj.Name = "AssigneeEdit";
            n1.LabelControlObj = AssigneeLabel;
            n1.InfoControlObj = AssigneeInfoLabel;
            AssigneeLabel.Click += new EventHandler(LabelClick);
            // WhiteSmoke is the unpinned background; PinLabel treats Silver as pinned, so each
            // label must start at WhiteSmoke.
            AssigneeLabel.BackColor = Color.WhiteSmoke;
            n1.CtlEnabled = true;
            n1.CtlPinned = false;
            n1.CtlName = "AssigneeEdit";
            ControlList.Add(n1);
            
            WtControl n2 = new WtControl();
            n2.ControlObj = ItemEdit;
            n2.ControlObj.Name = "ItemEdit";
            n2.LabelControlObj = ItemNumberLabel;
            n2.InfoControlObj = ItemInfoLabel;
            ItemNumberLabel.Click += new EventHandler(LabelClick);
            ItemNumberLabel.BackColor = Color.WhiteSmoke;
            n2.CtlEnabled = true;
            n2.CtlPinned = false;
            n2.CtlName = "ItemEdit";
            ControlList.Add(n2);
            
            WtControl n3 = new WtControl();
            n3.ControlObj = SiteEdit;
            n3.ControlObj.Name = "SiteEdit";
            n3.LabelControlObj = SiteLabel;
            n3.InfoControlObj = SiteInfoLabel;
            SiteLabel.Click += new EventHandler(LabelClick);
            SiteLabel.BackColor = Color.WhiteSmoke;
            n3.CtlEnabled = true;
            n3.CtlPinned = false;
            n3.CtlName = "SiteEdit";
            ControlList.Add(n3);
            
            WtControl n5 = new WtControl();
            n5.ControlObj = LocationEdit;
            n5.ControlObj.Name = "LocationEdit";
            n5.LabelControlObj = LocationLabel;
            n5.InfoControlObj = LocationInfoLabel;
            LocationLabel.Click += new EventHandler(LabelClick);
            LocationLabel.BackColor = Color.WhiteSmoke;
            n5.CtlEnabled = true;
            n5.CtlPinned = false;
            n5.CtlName = "LocationEdit";
            ControlList.Add(n5);
            
            WtControl n7 = new WtControl();
            n7.ControlObj = SerialNumberEdit;
            n7.ControlObj.Name = "SerialNumberEdit";
            n7.LabelControlObj = SerialNumberLabel;
            n7.InfoControlObj = SerialNumberInfoLabel;
            SerialNumberLabel.Click += new EventHandler(LabelClick);
            SerialNumberLabel.BackColor = Color.WhiteSmoke;
            n7.CtlEnabled = true;
            n7.CtlPinned = false;
            n7.CtlName = "SerialNumberEdit";
            ControlList.Add(n7);

            WtControl n8 = new WtControl();
            n8.ControlObj = LotEdit;
            n8.ControlObj.Name = "LotEdit";
            n8.LabelControlObj = LotLabel;
            n8.InfoControlObj = LotInfoLabel;
            LotLabel.Click += new EventHandler(LabelClick);
            LotLabel.BackColor = Color.WhiteSmoke;
            n8.CtlEnabled = true;
            n8.CtlPinned = false;
            n8.CtlName = "LotEdit";
            ControlList.Add(n8);

            WtControl n9 = new WtControl();
            n9.ControlObj = DateCodeEdit;
            n9.ControlObj.Name = "DateCodeEdit";
            n9.LabelControlObj = DateCodeLabel;
            n9.InfoControlObj = DateCodeInfoLabel;
            // The picker is registered as the date code's associated control so that the shared
            // layout code can move it with the text box.
            n9.AssociatedControlObj = DateCodePicker;
            DateCodeLabel.Click += new EventHandler(LabelClick);
            DateCodeLabel.BackColor = Color.WhiteSmoke;
            n9.CtlEnabled = true;
            n9.CtlPinned = false;
            n9.CtlName = "DateCodeEdit";
            ControlList.Add(n9);

            WtControl n10 = new WtControl();
            n10.ControlObj = QuantityEdit;
            n10.ControlObj.Name = "QuantityEdit";
            n10.LabelControlObj = QuantityLabel;
            // Quantity has no info button, so InfoControlObj stays unset for this entry.
            QuantityLabel.Click += new EventHandler(LabelClick);
            QuantityLabel.BackColor = Color.WhiteSmoke;
            n10.CtlEnabled = true;
            n10.CtlPinned = false;
            n10.CtlName = "QuantityEdit";
            ControlList.Add(n10);

            // if allow mobile printing then we add the num of receipt in the control list
            if (Pelmevia.Mobile.PPC.WtPrinterCommand.AllowMobilePrinting)
            {
                // The receipt-count entry exists only when printing is allowed, so ControlList has
                // 9 entries in that case and 8 otherwise.
                WtControl numOfReceipt = new WtControl();
                numOfReceipt.ControlObj = NumOfReceipt;
                numOfReceipt.ControlObj.Name = "NumOfReceipt";
                numOfReceipt.LabelControlObj = NumOfReceiptLabel;
                NumOfReceiptLabel.Click += new EventHandler(LabelClick);
                NumOfReceiptLabel.BackColor = Color.WhiteSmoke;
                numOfReceipt.CtlEnabled = true;
                numOfReceipt.CtlPinned = false;
                numOfReceipt.CtlName = "NumOfReceipt";
                ControlList.Add(numOfReceipt);

            }
           

        }

        /// <summary>
        /// Fills captions from the database label table with language-resource defaults and builds
        /// the summary columns.
        /// </summary>
        private void LoadLanguageStrings()
        {
            // Labels
            Text = PPC.Utility.WtPpcUtility.GetLabel("main_checkin", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_CHECKIN_INVENTORY);

            // Field codes such as "asset_tag" and "site_name" are WtLabel keys for the CheckIn
            // form; an unknown code falls back to the resource string.
            SetLabelText(WtFormType.CheckIn, "asset_tag", ref ItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
            SetLabelText(WtFormType.CheckIn, "site_name", ref SiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
            SetLabelText(WtFormType.CheckIn, "location", ref LocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
            SetLabelText(WtFormType.CheckIn, "customer", ref AssigneeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_LABEL);
            SetLabelText(WtFormType.CheckIn, "track_lots", ref LotLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
            SetLabelText(WtFormType.CheckIn, "track_date_codes", ref DateCodeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
            SetLabelText(WtFormType.CheckIn, "track_serial_numbers", ref SerialNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
            SetLabelText(WtFormType.CheckIn, "quantity", ref QuantityLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);

            // Columns are added in code, not by the designer, so the description column can be
            // left out.
            ItemListView.Columns.Add(chItemNo);
            SetLabelText(WtFormType.CheckIn, "asset_tag", ref chItemNo, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
            // The description column appears only when the NewItem form's metadata marks
            // asset_description as visible.
            if (IsMetaDataVisible(WtFormType.NewItem, "asset_description"))
            {
                ItemListView.Columns.Add(chDescription);
                SetLabelText(WtFormType.NewItem, "asset_description", ref chDescription, WtLanguageStrings.MOBILEINVENTORY_PPC_DESCRIPTION_LABEL);
            }
            ItemListView.Columns.Add(chQuantity);
            SetLabelText(WtFormType.CheckIn, "quantity", ref chQuantity, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);

            // The tab uses the same main_checkin caption as the window title.
            tpCheckIn.Text = PPC.Utility.WtPpcUtility.GetLabel("main_checkin", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_CHECKIN_INVENTORY);
            tpSummary.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_SUMMARY_LABEL;

            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
            CommitButton.ToolTip = WtLanguageStrings.COMMIT_BUTTON;
            ResetButton.ToolTip = WtLanguageStrings.RESET_BUTTON;

            cbPrint.Text = WtLanguageStrings.PRINT_BUTTON;
            cbSignature.Text = WtLanguageStrings.SIGNATURE_BUTTON;
            cbSelectAll.Text = WtLanguageStrings.SELECT_ALL_BUTTON;
            ListHeaderLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_CHECKIN_SUMMARY;

            // label popup values

            SetLabelText(WtFormType.CheckOut, "customer", ref CustomerLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_LABEL);
            // These two captions are taken from the CheckOut form's labels and become the two
            // choices of the assignee selector.
            SetLabelText(WtFormType.CheckOut, "vendor", ref SupplierLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_LABEL);

            // Order matters: index 0 must be the customer entry and index 1 the supplier entry,
            // because LabelSelectorCombo_SelectedIndexChanged maps index 0 to customer and
            // anything else to vendor.
            LabelSelectionCombo.Items.Clear();
            LabelSelectionCombo.Items.Add(CustomerLabel.Text);
            LabelSelectionCombo.Items.Add(SupplierLabel.Text);

            // Shows the customer caption by default, matching the initial nAssignee value.
            LabelSelectionCombo.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_LABEL;

        }

        #endregion // HELPER FUNCTIONS

        #region BUTTON PROCESSING

        /// <summary>
        /// Validates the current fields and builds a WtCheckinRules for them inside one local
        /// transaction. Advanced mode queues the result; quick mode commits it at once. Any thrown
        /// validation message is shown by the outer catch, which rolls back the transaction.
        /// </summary>
        protected override void ClickOKButton()
        {
            System.Data.SqlServerCe.SqlCeTransaction trans = null;
            // Cleared first so that a failed attempt leaves Commit inactive until the next
            // successful queue.
            m_bSuccess = false;
            try
            {
                // Opened before validation so that the rules below run inside it.
                trans = PPC.Utility.WtPpcUtility.cn.BeginTransaction();
                // load up and verify all trackby values
                Dictionary<int, string> trackbyValues = new Dictionary<int, string>();
                // A missing item record or one with id 0 means the item was never resolved.
                if (m_Item == null || m_Item.ItemId == 0)
                {
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
                }
                // && binds tighter than ||, so a site passes when it exists and has either a
                // non-zero id or a name; for example SiteId 0 with SiteName "Main" is accepted.
                if (m_Site == null || m_Site.SiteId == 0 && string.IsNullOrEmpty(m_Site.SiteName))
                {
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                }
                if (m_Location == null || m_Location.LocationId == 0)
                {
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                }
                // Both assignee records are checked; the message follows the selector, but either
                // a valid customer or a valid supplier satisfies the test.
                if (m_Customer == null || m_Customer.CustomerId == 0)
                {
                    if (m_Supplier == null || m_Supplier.SupplierId == 0)
                    {
                        if (nAssignee == WtAssignee.Customer)
                        {
                            throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_NOTVALID);
                        }
                        else if (nAssignee == WtAssignee.Vendor)
                        {
                            throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_NOTVALID);
                        }
                    }

                }

                // if user checkin a DateCode items but not input valid datecode value, throw exception and return.
                if (Rules.WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode) && !m_validDateCode)
                {
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE);
                }

                // do trackby rules processing
                WtTrackByRules rulesTrackby = new WtTrackByRules();
                // Passed by ref so that ProcessTrackBys can report which field failed, even when
                // it throws.
                WtTrackByRules.ValidationException exceptionType = 0;
                try
                {
                    // Fills trackbyValues with the validated lot, date code and serial values; the
                    // empty strings are inputs this form does not collect.
                    rulesTrackby.ProcessTrackBys(WtFormType.CheckIn, m_Item, "", DateCodeEdit.Text.Trim(), 
                        SerialNumberEdit.Text.Trim(), LotEdit.Text.Trim(), "", "", "", ref trackbyValues, CurrentTran, ref exceptionType);
                }
                catch (Exception exc)
                {
                    OnDisplayError(exc);
                    // Rolls back here because the early return below skips the outer catch.
                    trans.Rollback();

                    // Moves the cursor to the field that failed and selects its text so that a
                    // rescan replaces it.
                    switch (exceptionType)
                    {
                        case WtTrackByRules.ValidationException.SerialNumber:
                            {
                                SerialNumberEdit.Focus();
                                SerialNumberEdit.SelectAll();
                                break;
                            }
                        case WtTrackByRules.ValidationException.DateCode:
                            {
                                DateCodeEdit.Focus();
                                DateCodeEdit.SelectAll();
                                break;
                            }
                        case WtTrackByRules.ValidationException.Lot:
                            {
                                LotEdit.Focus();
                                LotEdit.SelectAll();
                                break;
                            }
                        case WtTrackByRules.ValidationException.PO:
                            {
                                // POEdit is never created in this class, so this case relies on a
                                // derived form or is caught by the outer handler.
                                POEdit.Focus();
                                POEdit.SelectAll();
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }

                    // Returns without queueing; the user corrects the field and presses OK again.
                    return;
                }

                // do quantity rules processing
                WtQuantityRules rulesQty = new WtQuantityRules();
                // Parses the quantity text and writes it into m_Tran by ref; a bad quantity throws
                // to the outer catch.
                rulesQty.ProcessCheckInQuantity(m_Item, QuantityEdit.Text.Trim(), ref m_Tran);
                
                // do numOfReceipt rules processing
                ProcessNumOfReceipt();

                // do checkin processing
                WtCheckinRules rulesCheckIn = new WtCheckinRules(m_Item, 
                                                                trackbyValues, 
                                                                m_Customer.CustomerId, 
                                                                m_Supplier.SupplierId,
                                                                0, 
                                                                m_Tran.Clone()); 

                // create new checkin object consisting of tran and trackbys

                if (!m_bQuick)
                {
                    // advanced mode
                    m_bSuccess = true;
                    // Queued entries are not sent until Commit; the list view is then rebuilt from
                    // PendingTrans.
                    PendingTrans.Add(rulesCheckIn);
                    // Populate the List view
                    PopulateListView();
                    // Locks the assignee after the first queued entry so that the whole batch
                    // shares one customer or supplier.
                    AdvancedStart();
                    OnSubmit();
                }
                else
                {
                    // quick mode - process single tran commitCheckInSingle
                    try
                    {
                        // The rules object decides the outcome and the form commits or rolls back
                        // the local transaction to match.
                        if (rulesCheckIn.CommitCheckInSingle(trans))
                        {
                            trans.Commit();
                        }
                        else
                        {
                            trans.Rollback();
                        }
                        OnSubmit();
                    }
                    catch (ApiException ae)
                    {
                        trans.Rollback();
                        Cursor.Current = Cursors.Default;
                        // check if we got error 'TO location is required'
                        if ((int)ae.errorType == -46020)
                        {
                            FromLocationForm fromLoc = new FromLocationForm();
                            fromLoc.CurrentTrans = m_Tran;
                            if (fromLoc.ShowDialog() == DialogResult.OK)
                            {
                                m_Tran = fromLoc.CurrentTrans;
                                ClickOKButton();
                            }
                        }
                        else
                        {
                            OnDisplayError(ae);
                        }
                    }

                    // Reopens the local database after the server exchange, whatever the outcome.
                    MobileApi.ReplaceDb();
                }
            }
            catch (Exception exc)
            {
                OnDisplayError(exc);
                trans.Rollback();
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            ClickOKButton();
        }

        /// <summary>
        /// In advanced mode with queued rows and a successful last OK, sends every pending check-in
        /// in one call with the optional signature. In quick mode, or with an empty list, it
        /// behaves as the OK button.
        /// </summary>
        protected void ClickCommitButton()
        {
            if (!m_bQuick && ItemListView.Items.Count > 0)
            {
                if (m_bSuccess)
                {
                    System.Data.SqlServerCe.SqlCeTransaction trans = null;
                    bool bCommitted = false;
                    try
                    {
                        // For "ask", the question is posed on every commit and the answer
                        // overrides the checkbox; the default button is No.
                        if (WtPpcUtility.RequireSignature.Equals("ask"))
                        {
                            DialogResult yesNo = 
                            MessageBox.Show(WtLanguageStrings.ASK_SIGNATURE, WtLanguageStrings.WARNING, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (yesNo == DialogResult.Yes)
                            {
                                cbSignature.Checked = true;
                            }
                            else
                            {
                                cbSignature.Checked = false;
                            }
                        }
                        trans = WtPpcUtility.cn.BeginTransaction();
                        // Captures the signature before the commit call so that the signature
                        // field holds the new image.
                        if (cbSignature.Checked)
                        {
                            SignatureClick();
                        }
                        // The batch is sent with a null transaction argument; the local
                        // transaction opened above is committed or rolled back to match the
                        // result.
                        if (WtCheckinRules.CommitCheckInPlural(null, PendingTrans, signature))
                        {
                            bCommitted = true;
                        }
                        else
                        {
                            bCommitted = false;
                            trans.Rollback();
                        }
                        // After a successful commit the list is cleared, the session ends and
                        // AdvancedEnd starts a fresh queue and transaction.
                        if (bCommitted)
                        {
                            trans.Commit();
                            ItemListView.Items.Clear();
                            bStartedSession = false;
                            AdvancedEnd();
                            MobileApi.ReplaceDb();
                        }
                        OnSubmit();
                    }
                    catch (ApiException ae)
                    {
                        trans.Rollback();

                        Cursor.Current = Cursors.Default;
                        bool bUpdated = false;
                        // Each error may name one queued entry. For the two handled codes,
                        // FieldName holds its 1-based position, so FieldName "2" edits
                        // PendingTrans[1] in FromLocationForm. Other errors are only shown.
                        foreach (WtResult error in ae.errors)
                        {
                            //check if we got error 'TO location is required'
                            if ((int)error.ResultCode == -46020 || (int)error.ResultCode == -46029)
                            {
                                FromLocationForm fromLoc = new FromLocationForm();
                                fromLoc.CurrentCheckIn = (WtCheckinRules)PendingTrans[Convert.ToInt32(error.FieldName) - 1];
                                if (fromLoc.ShowDialog() == DialogResult.OK)
                                {
                                    PendingTrans[Convert.ToInt32(error.FieldName) - 1] = fromLoc.CurrentCheckIn;
                                    bUpdated = true;
                                }
                            }
                            else
                            {
                                OnDisplayError(new Exception(error.Message));
                            }
                        }
                        // If at least one entry was corrected, the whole batch is retried by
                        // calling this method again.
                        if (bUpdated)
                        {
                            ClickCommitButton(); // redo itself
                        }
                    }
                    catch (Exception exc)
                    {
                        OnDisplayError(exc);
                        trans.Rollback();
                    }
                }
            }
            else
            {
                ClickOKButton();
            }
        }
        private void CommitButton_Click(object sender, EventArgs e)
        {
            ClickCommitButton();
        }

        /// <summary>
        /// Shows the signature pad only during an advanced session. It saves the pad orientation
        /// for next time and converts the drawing to Base64 in the signature field when something
        /// was drawn.
        /// </summary>
        public void SignatureClick()
        {
            // Resets the form's current-control index to -1 while the modal signature dialog is
            // up.
            gnCurrentControl = -1;
            if (bStartedSession)
            {
                sigCap.ShowDialog();
                // Stores the orientation chosen on the pad so that the next form opens the pad the
                // same way.
                WtPpcUtility.SignatureLayout = sigCap.SigLayout.ToString();
                bool bSigned = sigCap.IsSignatureDrawn;
                if (bSigned)
                {
                    if (!SaveSignature())
                    {

                        MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_SIGNATURE_ERROR, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                    }
                }
            }
        }
        /// <summary>
        /// Reopens the local database before closing so that the next form starts on a fresh
        /// connection.
        /// </summary>
        protected override void ClickCancelButton()
        {
            MobileApi.ReplaceDb();
            Close();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            ClickCancelButton();
        }

        /// <summary>
        /// Returns the form to an empty entry state while keeping any queued batch. The date picker
        /// is reset before the text box is cleared: if the picker's value changes, its ValueChanged
        /// handler writes a formatted date into DateCodeEdit, and clearing the text box afterwards
        /// leaves it empty.
        /// </summary>
        protected void OnReset()
        {
            ItemEdit.Text = "";
            SiteEdit.Text = "";
            LocationEdit.Text = "";
            AssigneeEdit.Text = "";
            LotEdit.Text = "";
            DateCodePicker.Value = new DateTime(1900, 1, 1);
            DateCodeEdit.Text = "";
            SerialNumberEdit.Text = "";
            QuantityEdit.Text = "";
            NumOfReceipt.Text = "";

            // Fills the site from the device's default-site setting after the fields are cleared,
            // so a reset never leaves the site blank when a default exists.
            SetupDefaultSiteInfo();

            // Unpins every pinned field before visibility is recalculated.
            ResetPinning();
            // determine which controls to be initially displayed
            Pelmevia.Generated.WtItem trackbyRecord = new Pelmevia.Generated.WtItem();
            // An empty WtItem has no trackby flags, so this call shows the layout for an item not
            // yet chosen.
            WtPpcUtility.SetTrackByFieldVisAndLoc(ItemEdit.Location, ControlList, (int)WtFormType.CheckIn, trackbyRecord);

            // Re-enables the assignee selector, which AdvancedStart disables during a session.
            SelectorButton.Enabled = true;
            LabelSelectionCombo.Enabled = true;
            AssigneeEdit.Focus();
            // Focus starts on the assignee field, which is index 0 in ControlList.
            Set_gnCurrentControl(0);
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            OnReset();
        }

        #endregion // BUTTON PROCESSING

        #region ADVANCED FORM METHODS

        // view methods
        public void cbSelectAll_CheckStateChanged(object sender, EventArgs e)
        {
            // Runs only for user changes during a session; bUpdating blocks changes this form
            // makes itself, and before the first OK there is nothing to select.
            if (!bUpdating && bStartedSession)
            {
                bUpdating = true;
                // if users checks the box, then select all
                if (cbSelectAll.CheckState == CheckState.Checked)
                {
                    foreach (ListViewItem lvItem in ItemListView.Items)
                    {
                        lvItem.Checked = true;
                    }
                    // Commit is enabled exactly when at least one row is checked.
                    CommitButton.Enabled = true;
                    CommitButton.Refresh();
                }
                // uncheck was pressed, maintain all unchecked
                else if (cbSelectAll.CheckState == CheckState.Unchecked)
                {
                    foreach (ListViewItem lvItem in ItemListView.Items)
                    {
                        lvItem.Checked = false;
                    }
                    CommitButton.Enabled = false;
                    CommitButton.Refresh();
                }
                else
                {
                    // Workaround: if check is tripple stated, then revert to previous value
                    bUpdating = false;
                    cbSelectAll.Checked = !cbSelectAll.Checked;
                }
                bUpdating = false;
            }
        }

        /// <summary>
        /// Recomputes the select-all state before the clicked row changes, using e.NewValue for
        /// that row and the current state for the others. bChecked becomes true if any row will be
        /// checked; bAllChecked becomes true if any row will be unchecked.
        /// </summary>
        public void ItemListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!bUpdating)
            {
                bool bChecked = false;
                bool bAllChecked = false;
                // ItemCheck fires prior to item getting (un)checked, so i must account for that in my cbSelectAll
                bUpdating = true;
                for (int i = 0; i < ItemListView.Items.Count; i++)
                {
                    if (i == e.Index && e.NewValue == CheckState.Checked)
                        bChecked = true;
                    else if (i == e.Index && e.NewValue != CheckState.Checked)
                        bAllChecked = true;
                    else if (!ItemListView.Items[i].Checked)
                        bAllChecked = true;
                    else if (ItemListView.Items[i].Checked)
                        bChecked = true;
                }
                // Example with three checked rows when the user unchecks row 1: rows 0 and 2 set
                // bChecked and row 1 sets bAllChecked, so the box turns Indeterminate and Commit
                // stays enabled. Unchecking the only row gives Unchecked and disables Commit.
                if (bChecked && !bAllChecked)
                {
                    cbSelectAll.CheckState = CheckState.Checked;
                    CommitButton.Enabled = true;
                    CommitButton.Refresh();
                }
                else if (bAllChecked && !bChecked)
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
        /// Replaces the assignee caption with the customer/supplier selector in the same spot;
        /// LabelSelectionCombo_LostFocus puts the caption back if nothing is picked.
        /// </summary>
        private void SelectorButton_Click(object sender, EventArgs e)
        {
            AssigneeLabel.Visible = false;
            LabelSelectionCombo.Visible = true;
            // Seeds the selector's text with the current caption when it is blank.
            if (LabelSelectionCombo.Text.Trim() == "")
            {
                LabelSelectionCombo.Text = AssigneeLabel.Text;
            }
            LabelSelectionCombo.Focus();
        }

        /// <summary>
        /// Index 0 selects customer and any other index selects vendor, matching the item order set
        /// in LoadLanguageStrings.
        /// </summary>
        private void LabelSelectorCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LabelSelectionCombo.SelectedIndex == 0)
            {
                nAssignee = WtAssignee.Customer;
            }
            else
            {
                nAssignee = WtAssignee.Vendor;
            }
            // The chosen caption becomes the assignee label, which the printed receipt and later
            // label clicks use.
            AssigneeLabel.Text = LabelSelectionCombo.SelectedItem.ToString();
            LabelSelectionCombo.Visible = false;
            AssigneeLabel.Visible = true;
            AssigneeEdit.Focus();
        }

        #endregion // ADVANCED FORM METHODS

        #region CONTROL PROCESSING

        /// <summary>
        /// Resolves ItemEdit into m_Item and adjusts the form for that item. It returns false when
        /// the item is rejected, missing or ambiguous and not resolved; e may be null when called
        /// from Load. A single hit may also fill serial, site and location from its stock record.
        /// </summary>
        protected bool OnItemRefresh(CancelEventArgs e)
        {
            bool bReturn = true;
            // Skips the lookup while the item search dialog is open or the box is empty; the reset
            // of m_Item at the end still applies.
            if (!bItemInfoClicked && ItemEdit.Text.Trim().Length > 0)
            {
                try
                {
                    WtItemRules rulesItem = new WtItemRules();
                    bool bMoreThanOne = false;
                    WtTrackby trackbyRec = new WtTrackby();
                    WtTrackby skuRec = new WtTrackby();
                    IO.Swagger.Model.LocationQtyModel locModel = new IO.Swagger.Model.LocationQtyModel();

                    // Returns one item or null; bMoreThanOne distinguishes an ambiguous match from
                    // no match, and the out records carry any trackby, SKU and location found for
                    // the entered text.
                    if ((m_Item = rulesItem.SearchForItemSimple(ItemEdit.Text.Trim(), true, true, out bMoreThanOne, out trackbyRec, out skuRec, out locModel)) != null)
                    {
                        // Replaces the entered text, which may be a scanned code, with the
                        // canonical item number.
                        ItemEdit.Text = m_Item.ItemNumber;
                        if (PreCheckItemType(e))
                        {
                            // Saves the current field index because SetTrackByFieldVisAndLoc may
                            // show, hide or move fields and shift focus.
                            int activeCtrl = gnCurrentControl;
                            WtPpcUtility.SetTrackByFieldVisAndLoc(ItemEdit.Location, ControlList, (int)WtFormType.CheckIn, m_Item);
                            // A serial-number hit with a visible serial field means one specific
                            // unit was scanned, so its site and location are filled in and
                            // SetupPrimaryLocation is told to skip its next run.
                            if (!string.IsNullOrEmpty(trackbyRec.TrackbyValue) && SerialNumberEdit.Visible)
                            {
                                // populate rest of the info
                                PopulateItemTrackBys(m_Item, trackbyRec.TrackbyValue, skuRec.TrackbyValue);
                                // force location
                                m_bSetUpPrimaryLocation = false;
                                SiteEdit.Text = locModel.SiteName;
                                LocationEdit.Text = locModel.LocationCode;
                                m_Location.LocationCode = locModel.LocationCode;
                                // A missing location id becomes 0, which ClickOKButton rejects as
                                // an invalid location.
                                m_Location.LocationId = locModel.LocationId ?? 0;
                                m_Site.SiteName = locModel.SiteName;
                                m_Tran.LocationId = locModel.LocationId ?? 0;
                            }
                            // Serial and license-plate items get quantity 1.
                            PopulateItemQtyField(m_Item, QuantityEdit);
                            gnCurrentControl = activeCtrl;
                            SetFocusOnControl(activeCtrl);
                        }
                        else
                        {
                            bReturn = false;
                        }
                    }
                    else if (bMoreThanOne)
                    {
                        // Several items matched, so the user picks one in the item search form and
                        // the method runs again on the selected value.
                        SearchForm search = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item);
                        search.PresetSearchToAll = true;
                        if (search.ShowDialog() == DialogResult.OK)
                        {
                            ItemEdit.Text = search.SelectedValue;
                            return OnItemRefresh(e);
                        }
                        else
                        {
                            // The dialog was cancelled: validation is cancelled and the text is
                            // selected for re-entry.
                            e.Cancel = true;
                            ItemEdit.SelectAll();
                            bReturn = false;
                        }
                    }
                    else
                    {
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        bReturn = false;
                    }
                }
                catch (Exception exc)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + exc.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                    bReturn = false;
                }
            }
            // cleanse m_Item
            if (ItemEdit.Text.Length == 0)
            {
                m_Item = new WtItem();
            }
            return bReturn;
        }

        // Populates a site for a specified item if the locations file has a primary location set to 1
        protected void SetupDefaultSiteInfo()
        {
            // Lookup errors are ignored, which leaves the site field as it was.
            try
            {
                m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
                // A null site from the default-site setting leaves the field blank.
                SiteEdit.Text = (m_Site == null) ? "" : m_Site.SiteName;
            }
            catch (Exception)
            {
            }
        }

        // populates the trackby values from the server for an existing item
        protected void PopulateItemTrackBys(Pelmevia.Generated.WtItem item, string sSerialNum, string sLicensePlateNumber)
        {
            // populate rest of the info
            try
            {
                // Receives the matching trackby row id from SerialNumberExists; it stays 0 when
                // the serial is unknown.
                int trackbyId = 0;
                if (!string.IsNullOrEmpty(sSerialNum) && WtTrackByRules.SerialNumberExists(item.ItemId, sSerialNum, ref trackbyId))
                {
                    SerialNumberEdit.Text = sSerialNum;
                    DataAccess.SqlCe.WtSqlResults rst = WtTrackByRules.GetTrackByDetails(item.ItemId, trackbyId);
                    // The details are applied only when exactly one row comes back; zero or
                    // several rows leave site and location unchanged.
                    if (rst.GetRowCount() == 1)
                    {
                        SiteEdit.Text = rst.GetValueAsString("site_name", 0);
                        LocationEdit.Text = rst.GetValueAsString("location_code", 0);
                        // The row's trackby_value goes into the date-code or lot field only when
                        // the item tracks that kind and the field is visible and editable.
                        if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.DateCode) && DateCodeEdit != null && DateCodeEdit.Visible && !DateCodeEdit.ReadOnly)
                        {
                            DateCodeEdit.Text = rst.GetValueAsString("trackby_value", 0);
                        }
                        if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.Lot) && LotEdit != null && LotEdit.Visible && !LotEdit.ReadOnly)
                        {
                            LotEdit.Text = rst.GetValueAsString("trackby_value", 0);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Failures are only logged, so the fields keep whatever was set before the error.
                PelmeviaLogger.Log(WtLogLevel.error, "PopulateItemTrackBys: " + exc.Message);
            }
        }

        // setup a field with the primary location upon entry of an item
        protected void SetupPrimaryLocation()
        {
            // Consumes the one-shot flag set by OnItemRefresh: this call is skipped and the next
            // call runs normally.
            if (!m_bSetUpPrimaryLocation)
            {
                m_bSetUpPrimaryLocation = true;
                return;
            }
            int siteId = 0;
            string locCode = "";
            try
            {
                WtItemRules rulesItem = new WtItemRules();
                // Without a resolved item there is no primary location to look up.
                if (m_Item == null || m_Item.ItemId == 0)
                {
                    return;
                }
                // now get primary location
                siteId = (m_Site == null || m_Site.SiteId == 0) ? WtPpcUtility.DefaultSite : m_Site.SiteId;
                WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref siteId, ref locCode);
                // if site wasnt set, then we will populate it
                if (m_Site == null || m_Site.SiteId == 0)
                {
                    // A site id of 0 after the lookup leaves m_Site unchanged.
                    if (siteId > 0) // don't know why it'd ever be 0, but...
                    {
                        m_Site = WtSiteRules.GetSite(siteId);
                    }
                }
                if (m_Site != null && m_Site.SiteId > 0)
                {
                    // A read-only site field belongs to a fixed layout and is never overwritten
                    // here.
                    if (!SiteEdit.ReadOnly)
                    {
                        SiteEdit.Text = m_Site.SiteName;
                        // Focus is moved past the item, then past the site after the location is
                        // filled, so it lands on the field after those the lookup completed.
                        SetFocusAfter(ItemEdit);
                        LocationEdit.Text = locCode;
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
                // When both site and location are hidden, focus moves to the next available field
                // instead.
                if (!SiteEdit.Visible && !LocationEdit.Visible)
                {
                    SetFocusOnNextAvailControl(false);
                }
            }
            catch (Exception)
            {
            }
        }

        // populate qty if item is only trackby or pallet - in that case, set to 1
        protected void PopulateItemQtyField(Pelmevia.Generated.WtItem recItem, Control ctrQty)
        {
            try
            {
                // Serial-numbered and license-plate items always count as one unit, so the
                // quantity is fixed at 1 and pinned.
                if (WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.SerialNumber)
                    || WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.LicensePlateNumber))
                {
                    ctrQty.Text = "1";
                    // Pins the quantity label so the value stays fixed; PinLabel only clicks when
                    // the label is not already pinned.
                    PinLabel(QuantityLabel, true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closing the selector without a choice restores the caption unchanged.
        /// </summary>
        private void LabelSelectionCombo_LostFocus(object sender, EventArgs e)
        {
            LabelSelectionCombo.Visible = false;
            AssigneeLabel.Visible = true;
        }

        #region CONTROL EVENTS

        /// <summary>
        /// The numbers passed by these focus handlers match the positions in ControlList: 0
        /// assignee through 8 receipt count.
        /// </summary>
        protected void AssigneeEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(0);
        }

        protected void ItemEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(1);
        }

        protected void SiteEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(2);
        }

        protected void LocationEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(3);
        }

        protected void SerialNumberEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(4);
        }

        protected void LotEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(5);
        }

        protected void DateCodeEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(6);
        }

        protected void QuantityEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(7);
        }

        protected void NumOfReceipt_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(8);
        }

        /// <summary>
        /// Resolves the assignee text against customers or suppliers according to nAssignee. An
        /// empty box clears both records; an unknown value keeps focus in the box and shows an
        /// error. The handler never reads its arguments, so calling it with nulls is allowed.
        /// </summary>
        private void AssigneeEdit_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (AssigneeEdit.Text.Length > 0 && !bAssigneeInfoClicked)
                {
                    if (nAssignee == WtAssignee.Customer)
                    {
                        m_Customer = WtCustomerRules.CustomerExists(AssigneeEdit.Text.Trim());
                    }
                    else if (nAssignee == WtAssignee.Vendor)
                    {
                        m_Supplier = WtSupplierRules.SupplierExists(AssigneeEdit.Text.Trim());
                    }

                    // Either record being valid is enough, so a customer resolved before the
                    // selector was switched still satisfies this test.
                    if (m_Customer == null || m_Customer.CustomerId == 0)
                    {
                        if (m_Supplier == null || m_Supplier.SupplierId == 0)
                        {
                            AssigneeEdit.Focus();
                            AssigneeEdit.SelectAll();
                            if (nAssignee == WtAssignee.Customer)
                            {
                                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_CUSTOMER_NOTVALID);
                            }
                            else if (nAssignee == WtAssignee.Vendor)
                            {
                                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_NOTVALID);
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
            catch (Exception exc)
            {
                OnDisplayError(exc);
            }
        }

        /// <summary>
        /// Hands scanned text to the scan rules, then resolves the item and, on success, fills in
        /// its primary site and location.
        /// </summary>
        protected void ItemEdit_Validating(object sender, CancelEventArgs e)
        {
            if (bItemValidating)
            {
                return;
            }
            bItemValidating = true;
            try
            {
                if (scan != null)
                {
                    string itemNo = ItemEdit.Text;
                    // The box is emptied before the raw text is handed over, so after the call it
                    // holds only what the scan processing put back, if anything.
                    ItemEdit.Text = "";
                    scan.ProcessRules(itemNo, ControlList, InputFields.ItemNumber);
                }
                if (OnItemRefresh(e))
                {
                    // Runs only after a successful item refresh, so the primary location belongs
                    // to the accepted item.
                    SetupPrimaryLocation();
                }
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + exc.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
            // Cleared outside the try so that a thrown error does not leave validation blocked for
            // good.
            bItemValidating = false;
        }

        /// <summary>
        /// Accepts a date code either as yyyy-MM-dd or in the client display format. A bad value
        /// shows a message but does not cancel focus; m_validDateCode then blocks OK for date-code
        /// items.
        /// </summary>
        protected void DateCodeEdit_Validating(object sender, CancelEventArgs e)
        {
            if (DateCodeEdit.Text.Length > 0)
            {
                // accept the date code as yyyy-MM-dd (e.g. 2014-09-01), which is how it comes from a barcode scan
                string dateCode = DateCodeEdit.Text;
                System.Globalization.CultureInfo culinfo = System.Globalization.CultureInfo.InvariantCulture;
                try
                {
                    // Example: "2014-09-01" parses here and is rewritten in ClientDateCodeFormat,
                    // so the box shows the client format from then on.
                    DateTime date = DateTime.ParseExact(dateCode, @"yyyy-MM-dd", culinfo);
                    DateCodeEdit.Text = date.ToString(WtPpcUtility.ClientDateCodeFormat);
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
                        // Text already in ClientDateCodeFormat is accepted unchanged at this
                        // second try.
                        DateTime.ParseExact(dateCode, WtPpcUtility.ClientDateCodeFormat, culinfo);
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

            // An empty box removes any date code chosen earlier through the search dialog.
            if (DateCodeEdit.Text.Length == 0)
            {
                m_TrackbyValueList.Remove((int)WtTrackbyTypeId.DateCode); // WtTrackbyTypeId.DateCode
            }
        }

        /// <summary>
        /// With a scanner, a lot scan may carry item data too, so the item is refreshed and the
        /// primary location is set again after the rules run.
        /// </summary>
        protected void LotEdit_Validating(object sender, CancelEventArgs e)
        {
            if (scan != null)
            {
                string lotNo = LotEdit.Text;
                scan.ProcessRules(lotNo, ControlList, InputFields.Lot);
                if (OnItemRefresh(e))
                {
                    SetupPrimaryLocation();
                }
            }
            // An empty box removes the lot chosen earlier in the search dialog.
            if (LotEdit.Text.Length == 0)
            {
                m_TrackbyValueList.Remove((int)WtTrackbyTypeId.Lot); // WtTrackbyTypeId.Lot
            }
        }

        /// <summary>
        /// Follows the same pattern as the lot field for scanned serial numbers.
        /// </summary>
        protected void SerialNumberEdit_Validating(object sender, CancelEventArgs e)
        {
            if (scan != null)
            {
                string serialNum = SerialNumberEdit.Text;
                scan.ProcessRules(serialNum, ControlList, InputFields.SerialNumber);
                if (OnItemRefresh(e))
                {
                    SetupPrimaryLocation();
                }
            }
            if (SerialNumberEdit.Text.Length == 0)
            {
                m_TrackbyValueList.Remove((int)WtTrackbyTypeId.SerialNumber); // WtTrackbyTypeId.SerialNumber
            }
        }

        /// <summary>
        /// Resolves the site, then uses the item's primary location in that site to fill or focus
        /// the location field. Errors cancel the focus change so the user stays on the site field;
        /// an empty box resets m_Site.
        /// </summary>
        protected void SiteEdit_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (SiteEdit.Text.Length > 0 && !bSiteInfoClicked)
                {
                    // SiteExists may return null or a record with id 0; both count as an unknown
                    // site.
                    if ((m_Site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), true)) != null && m_Site.SiteId != 0)
                    {
                        string locCode = string.Empty;
                        int siteId = m_Site.SiteId;

                        // for auto setting first location payback feature
                        WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref siteId, ref locCode);

                        // if no location is returned, then cancel our focus of the site field and site edit
                        if (siteId == 0)
                        {
                            e.Cancel = true;
                        }
                        // auto-populate previous location
                        else if (locCode != "")
                        {
                            LocationEdit.Text = locCode;
                            // The location is validated at once with the same event arguments, so
                            // a bad primary location also cancels this site's validation.
                            LocationEdit_Validating(LocationEdit, e);
                        }
                        else
                        {
                            LocationEdit.Focus();
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        SiteEdit.SelectAll();
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                    }
                }
                if (SiteEdit.Text.Length == 0)
                {
                    m_Site = new WtSite();
                }
            }
            catch (Exception exc)
            {
                e.Cancel = true;
                OnDisplayError(exc);
            }
        }

        /// <summary>
        /// Resolves the location within the current site and records its id on the transaction. An
        /// unknown code cancels the focus change and shows an error; an empty box resets
        /// m_Location.
        /// </summary>
        protected void LocationEdit_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                WtTrackby trackbyRec = null;
                if (LocationEdit.Text.Length > 0 && !bLocInfoClicked)
                {
                    // Locations are looked up by code within m_Site.SiteId, so the same code in
                    // another site is not found.
                    if ((m_Location = WtLocationRules.LocationExists(m_Site.SiteId, LocationEdit.Text.Trim(), ref trackbyRec)) != null
                        && m_Location.LocationId != 0)
                    {
                        // we use this as the assignee (for to loc)
                        m_Tran.OtherLocationId = m_Location.LocationId;
                        // Replaces the typed text with the stored code so that the field shows the
                        // canonical value.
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
                {
                    m_Location = new WtLocation();
                }
            }
            catch (Exception exc)
            {
                OnDisplayError(exc);
            }
        }

        #region INFO ROUTINES

        /// <summary>
        /// Opens the customer or supplier search according to the selector. On OK the chosen value
        /// is validated directly. The flag stops the Validating event raised when focus leaves for
        /// the dialog; it is cleared on both the OK and cancel paths.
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
        /// Follows the same pattern as the assignee search; validation gets real CancelEventArgs
        /// because SiteEdit_Validating sets e.Cancel.
        /// </summary>
        protected void SiteInfoLabel_Click(object sender, EventArgs e)
        {
            bSiteInfoClicked = true;
            SearchForm searchForm = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.Site);
            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                SiteEdit.Text = searchForm.SelectedValue;
                bSiteInfoClicked = false;
                SiteEdit_Validating(null, new CancelEventArgs());
            }
            SiteEdit.Focus();
            bSiteInfoClicked = false;
        }

        /// <summary>
        /// Searches locations, narrowed to those holding the current item and any trackby values
        /// typed so far. When the site is blank, the site of the chosen location is taken from the
        /// result.
        /// </summary>
        protected void LocationInfoLabel_Click(object sender, EventArgs e)
        {
            bLocInfoClicked = true;
            IO.Swagger.Model.InventorySearch search = new IO.Swagger.Model.InventorySearch();
            search.Trackby = new Dictionary<string, string>();
            if (m_Item != null)
            {
                search.ItemId = m_Item.ItemId;
                if (LotEdit.Text.Trim().Length > 0 && LotEdit.Visible)
                {
                    // Trackby filters are keyed by the numeric trackby type as a string and taken
                    // only from visible, non-empty fields.
                    search.Trackby.Add(((int)WtTrackbyTypeId.Lot).ToString(), LotEdit.Text.Trim());
                }
                if (DateCodeEdit.Text.Trim().Length > 0 && DateCodeEdit.Visible)
                {
                    string sDateCode = "";
                    try
                    {
                        DateTime dt = DateTime.Parse(DateCodeEdit.Text.Trim());
                        sDateCode = dt.ToString("yyyy-MM-dd");
                    }
                    catch (Exception)
                    {
                        sDateCode = DateCodeEdit.Text.Trim();
                    }
                    search.Trackby.Add(((int)WtTrackbyTypeId.DateCode).ToString(), sDateCode);
                }
                if (SerialNumberEdit.Text.Trim().Length > 0 && SerialNumberEdit.Visible)
                {
                    search.Trackby.Add(((int)WtTrackbyTypeId.SerialNumber).ToString(), SerialNumberEdit.Text.Trim());
                }
            }
            // Without a resolved item the search is a plain location list; with one it lists
            // locations holding that item.
            SearchForm searchForm = new SearchForm(m_Site.SiteId, LocationEdit.Text.Trim(), (m_Item == null || m_Item.ItemId <= 0) ? WtObjectType.Location : WtObjectType.LocationInventory, search, true);
            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                if (SiteEdit.Text.Length == 0)
                {
                    // SelectedTag carries the site of the chosen location; it is applied only when
                    // no site was entered, so a site already chosen is kept.
                    m_Site = (WtSite)searchForm.SelectedTag;
                    SiteEdit.Text = ((WtSite)searchForm.SelectedTag).SiteName;
                }
                LocationEdit.Text = searchForm.SelectedValue;
                bLocInfoClicked = false;
                LocationEdit_Validating(null, new CancelEventArgs());
            }
            LocationEdit.Focus();
            bLocInfoClicked = false;
        }

        /// <summary>
        /// Picks an item from the CheckIn-scoped search. The selected model is stored through
        /// InsertTempItemInfo before ItemEdit_Validating runs, and any serial from the result is
        /// copied in afterwards.
        /// </summary>
        protected void ItemInfoLabel_Click(object sender, EventArgs e)
        {
            bItemInfoClicked = true;
            SearchForm searchForm = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item, WtFormType.CheckIn);
            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                ItemMobileSearchModel model = (ItemMobileSearchModel)searchForm.SelectedTag;
                WtItemRules.InsertTempItemInfo(model);
                ItemEdit.Text = searchForm.SelectedValue;
                ItemEdit.Focus();
                bItemInfoClicked = false;
                ItemEdit_Validating(null, new CancelEventArgs());
                if (!string.IsNullOrEmpty(model.SerialNumber))
                {
                    // Filled after validation, so it is not overwritten by the field layout the
                    // validation applies.
                    SerialNumberEdit.Text = model.SerialNumber; // we have trackby info, place placeholder to force correct form logic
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
        /// Searches serial numbers for the current item and location, limited to the assignee when
        /// one is resolved, with the customer taking precedence over the supplier. The pick is
        /// stored in m_TrackbyValueList, which is also passed to the search form.
        /// </summary>
        protected void SerialNumberInfoLabel_Click(object sender, EventArgs e)
        {
            bSerialNumberInfoClicked = true;

            int nObjectId = 0;
            int nObjectTypeId = 0;

            // With no resolved assignee, id and type stay 0 and the search is not limited to an
            // owner.
            if (m_Customer != null && m_Customer.CustomerId > 0)
            {
                nObjectId = m_Customer.CustomerId;
                nObjectTypeId = (int)WtObjectType.Customer;
            }
            else if (m_Supplier != null && m_Supplier.SupplierId > 0)
            {
                nObjectId = m_Supplier.SupplierId;
                nObjectTypeId = (int)WtObjectType.Supplier;
            }

            SearchForm searchForm = new SearchForm(
                                                    SerialNumberEdit.Text.Trim(),
                                                    WtObjectType.Trackby,
                                                    SearchForm.TrackbySearchType.Checkout,
                                                    m_Item.ItemId,
                                                    m_Location.LocationId,
                                                    0,
                                                    nObjectId,
                                                    nObjectTypeId,
                                                    WtTrackbyTypeId.SerialNumber,
                                                    m_TrackbyValueList);

            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                SerialNumberEdit.Text = searchForm.SelectedValue;
                // Updates the existing entry or adds one, so the list keeps at most one value per
                // trackby type.
                if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.SerialNumber)) // WtTrackbyTypeId.SerialNumber
                {
                    m_TrackbyValueList[(int)WtTrackbyTypeId.SerialNumber] = searchForm.SelectedValue; // WtTrackbyTypeId.SerialNumber
                }
                else
                {
                    m_TrackbyValueList.Add((int)WtTrackbyTypeId.SerialNumber, searchForm.SelectedValue); // WtTrackbyTypeId.SerialNumber
                }
            }
            SerialNumberEdit.Focus();
            bSerialNumberInfoClicked = false;
        }

        /// <summary>
        /// Follows the serial-number search pattern, but the value stored in the list is converted
        /// to the server date format.
        /// </summary>
        protected void DateCodeInfoLabel_Click(object sender, EventArgs e)
        {
            bDateCodeInfoClicked = true;

            int nObjectId = 0;
            int nObjectTypeId = 0;

            if (m_Customer != null && m_Customer.CustomerId > 0)
            {
                nObjectId = m_Customer.CustomerId;
                nObjectTypeId = (int)WtObjectType.Customer;
            }
            else if (m_Supplier != null && m_Supplier.SupplierId > 0)
            {
                nObjectId = m_Supplier.SupplierId;
                nObjectTypeId = (int)WtObjectType.Supplier;
            }

            SearchForm searchForm = new SearchForm(
                                                    DateCodeEdit.Text.Trim(),
                                                    WtObjectType.Trackby,
                                                    SearchForm.TrackbySearchType.Checkout,
                                                    m_Item.ItemId,
                                                    m_Location.LocationId,
                                                    0,
                                                    nObjectId,
                                                    nObjectTypeId,
                                                    WtTrackbyTypeId.DateCode,
                                                    m_TrackbyValueList);

            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                DateCodeEdit.Text = searchForm.SelectedValue;
                string sDateCode = "";
                try
                {
                    // Example: a pick that parses with the device culture is stored in
                    // ServerDateCodeFormat, while the text box keeps the value as shown in the
                    // search; a value that does not parse is stored as is.
                    DateTime dt = DateTime.Parse(searchForm.SelectedValue);
                    string s = dt.ToString(WtPpcUtility.ServerDateCodeFormat);
                    sDateCode = s;
                }
                catch (Exception)
                {
                    sDateCode = searchForm.SelectedValue;
                }
                if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.DateCode)) // WtTrackbyTypeId.DateCode
                {
                    m_TrackbyValueList[(int)WtTrackbyTypeId.DateCode] = sDateCode; // WtTrackbyTypeId.DateCode
                }
                else
                {
                    m_TrackbyValueList.Add((int)WtTrackbyTypeId.DateCode, sDateCode); // WtTrackbyTypeId.DateCode
                }
            }
            DateCodeEdit.Focus();
            bDateCodeInfoClicked = false;
        }

        /// <summary>
        /// Follows the serial-number search pattern for lots; the chosen lot is stored in the list
        /// as is.
        /// </summary>
        protected void LotInfoLabel_Click(object sender, EventArgs e)
        {
            bLotInfoClicked = true;

            int nObjectId = 0;
            int nObjectTypeId = 0;

            if (m_Customer != null && m_Customer.CustomerId > 0)
            {
                nObjectId = m_Customer.CustomerId;
                nObjectTypeId = (int)WtObjectType.Customer;
            }
            else if (m_Supplier != null && m_Supplier.SupplierId > 0)
            {
                nObjectId = m_Supplier.SupplierId;
                nObjectTypeId = (int)WtObjectType.Supplier;
            }

            SearchForm searchForm = new SearchForm(
                                                    LotEdit.Text.Trim(),
                                                    WtObjectType.Trackby,
                                                    SearchForm.TrackbySearchType.Checkout,
                                                    m_Item.ItemId,
                                                    m_Location.LocationId,
                                                    0,
                                                    nObjectId,
                                                    nObjectTypeId,
                                                    WtTrackbyTypeId.Lot,
                                                    m_TrackbyValueList);

            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                LotEdit.Text = searchForm.SelectedValue;
                if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.Lot)) // WtTrackbyTypeId.Lot
                {
                    m_TrackbyValueList[(int)WtTrackbyTypeId.Lot] = searchForm.SelectedValue; // WtTrackbyTypeId.Lot
                }
                else
                {
                    m_TrackbyValueList.Add((int)WtTrackbyTypeId.Lot, searchForm.SelectedValue); // WtTrackbyTypeId.Lot
                }
            }
            LotEdit.Focus();
            bLotInfoClicked = false;
        }

        #endregion // INFO ROUTINES

        #region MISC ROUTINES

        /// <summary>
        /// Each LabelClick on a pinned label toggles it back to unpinned; errors are ignored so
        /// that a reset always finishes.
        /// </summary>
        protected void ResetPinning()
        {
            try
            {
                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl controlInfo = (WtControl)ControlList[i];
                    if (controlInfo.CtlPinned)
                    {
                        object lbl = controlInfo.LabelControlObj;
                        LabelClick(lbl, null);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Toggles the pin state of the field whose caption was clicked. Named captions toggle
        /// their edit together with its info button; any other entry is toggled by its control's
        /// runtime type name. Fields never created in this class are null and never match the
        /// sender. Exceptions are ignored.
        /// </summary>
        protected void LabelClick(object sender, EventArgs e)
        {
            try
            {
                // first find associated control in collection
                ClickableLabel labelControl_Clicked = (ClickableLabel)sender;
                // Scans ControlList for the entry whose caption is the sender; a caption not in
                // the list does nothing.
                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl controlInfo = (WtControl)ControlList[i];
                    ClickableLabel labelControl_Current = (ClickableLabel)controlInfo.LabelControlObj;
                    // ok, we found our match
                    if (labelControl_Clicked.Equals(labelControl_Current))
                    {
                        // look for controls with i-info buttons: item, kit item, PO
                        if (labelControl_Clicked.Equals(ItemNumberLabel))
                        {
                            ToggleLabel(labelControl_Current, ItemEdit, ItemInfoLabel);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(KitItemNumberLabel))
                        {
                            ToggleLabel(labelControl_Current, KitItemEdit, KitItemInfoLabel);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(POLabel))
                        {
                            ToggleLabel(labelControl_Current, POEdit, POInfoLabel);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(OrderLabel))
                        {
                            ToggleLabel(labelControl_Current, OrderEdit, OrderInfoLabel);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(SiteLabel))
                        {
                            ToggleLabel(labelControl_Current, SiteEdit, SiteInfoLabel);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(LocationLabel))
                        {
                            ToggleLabel(labelControl_Current, LocationEdit, LocationInfoLabel);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(SupplierLabel))
                        {
                            ToggleLabel(labelControl_Current, SupplierEdit, SupplierInfoLabel);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(AssigneeLabel))
                        {
                            ToggleLabel(labelControl_Current, AssigneeEdit, AssigneeInfoLabel);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(FromSiteLabel))
                        {
                            ToggleLabel(labelControl_Current, FromSiteEdit, FromSiteInfoLabel);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(ToSiteLabel))
                        {
                            ToggleLabel(labelControl_Current, ToSiteEdit, ToSiteInfoLabel);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(FromLocationLabel))
                        {
                            ToggleLabel(labelControl_Current, FromLocationEdit, FromLocationInfoLabel);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(ToLocationLabel))
                        {
                            ToggleLabel(labelControl_Current, ToLocationEdit, ToLocationInfoLabel);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(ReasonLabel))
                        {
                            ToggleLabel(labelControl_Current, ReasonEdit, ReasonInfoLabel);
                            break;
                        }
                        // force nearly any control to pin/unpin appropriately - controls grabbed based on associated build fields
                        // additional case: date picker set for dates
                        else if (labelControl_Clicked.Equals(DateOptionLabel))
                        {
                            ToggleLabel(labelControl_Current, DueDatePicker);
                            break;
                        }
                        else if (labelControl_Clicked.Equals(DueDateOptionLabel))
                        {
                            ToggleLabel(labelControl_Current, DueDatePicker, DueDateTypeCombo);
                            break;
                        }
                        // additional case of qty edit box only - since we sometimes hide the info button, we want to only label click and not auto-generate all kit items
                        else if (labelControl_Clicked.Equals(QuantityLabel))
                        {
                            // Quantity is toggled with the computation selector and a false final
                            // argument so that the label click stays a plain pin.
                            ToggleLabel(labelControl_Current, QuantityEdit, ComputationInfoLabel, false);
                            break;
                        }
                        else if (controlInfo.ControlObj.GetType().Name == "ComboBox")
                        {
                            ComboBox cb = (ComboBox)controlInfo.ControlObj;
                            ToggleLabel(labelControl_Current, cb);
                        }
                        else if (controlInfo.ControlObj.GetType().Name == "NumericUpDown")
                        {
                            NumericUpDown txt = (NumericUpDown)controlInfo.ControlObj;
                            ToggleLabel(labelControl_Current, txt);
                        }
                        else if (controlInfo.ControlObj.GetType().Name == "CheckBox")
                        {
                            CheckBox txt = (CheckBox)controlInfo.ControlObj;
                            ToggleLabel(labelControl_Current, txt);
                        }
                        else if (controlInfo.ControlObj.GetType().Name == "DateTimePicker")
                        {
                            Pelmevia.Mobile.CustomControl.DateTimePicker dtp = (Pelmevia.Mobile.CustomControl.DateTimePicker)controlInfo.ControlObj;
                            ToggleLabel(labelControl_Current, dtp);
                        }
                        else if (controlInfo.ControlObj.GetType().Name == "TextBox")
                        {
                            TextBox txt = (TextBox)controlInfo.ControlObj;
                            ImageButton ctl = (ImageButton)controlInfo.InfoControlObj;
                            ToggleLabel(labelControl_Current, txt, ctl);
                        }
                        
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pinned state is read from the caption background: Silver means pinned. LabelClick is
        /// called only when the current state differs. Example: asking to pin a WhiteSmoke label
        /// clicks it once; asking to pin a Silver label does nothing.
        /// </summary>
        protected void PinLabel(ClickableLabel lbl, bool bPinned)
        {
            bool bIsPinned = (lbl.BackColor == Color.Silver);
            if (bIsPinned != bPinned)
            {
                LabelClick(lbl, null);
            }
        }

        /// <summary>
        /// Decides whether the resolved item may be checked in here. Three specific item type ids
        /// are always refused; other types are allowed only when the item is inventoried. A refusal
        /// shows a message and cancels the Validating event.
        /// </summary>
        protected bool PreCheckItemType(CancelEventArgs e)
        {
            // create trackby records for validation
            bool bAllowItemTypeForm = false;
            // Check if we are allowed to show the form, based ptem type and flags (some items have to go thru a diff form)
            try
            {
                if (m_Item != null)
                {
                    if (m_Item.ItemTypeId == 2147483637 
                        || m_Item.ItemTypeId == 2147483636
                        || m_Item.ItemTypeId == 2147483639)
                    {
                        bAllowItemTypeForm = false;
                    }
                    else
                    {
                        // if nonkit fields - lookup if fields exist in DB - if yes, then show the form, else show alternative
                        bAllowItemTypeForm = m_Item.Inventoried;
                    }

                    if (!bAllowItemTypeForm)
                    {
                        // The message names the item type so that the user knows why the item was
                        // refused.
                        string strLanguage = string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW,
                            WtPpcUtility.GetItemTypeName(m_Item.ItemTypeId));
                        WtMobileUtility.ShowMessageBox(strLanguage, this.Text);
                        if (ItemEdit != null)
                        {
                            e.Cancel = true;
                            ItemEdit.SelectAll();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any error during the check counts as a refusal.
                bAllowItemTypeForm = false;
            }
            return bAllowItemTypeForm;
        }

        /// <summary>
        /// Converts the drawn signature to a rotated JPEG, or a BMP when no JPEG encoder is
        /// installed, and stores it as Base64 in the signature field. Returns true only when some
        /// bytes were produced; the pad is cleared afterwards on success.
        /// </summary>
        public bool SaveSignature()
        {
            bool bReturn = false;
            // save out signature
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                Size size = new Size(sigCap.SigWidth, sigCap.SigHeight);
                Bitmap bmp = new Bitmap(size.Width, size.Height);

                Graphics g = null;
                // The bitmap allocated above is replaced by the pad's captured image, and the
                // baseline is then removed from it.
                bmp = sigCap.TempSignature; // now just transfer information to the proper size of the bitmap
                bmp = sigCap.RemoveBaseLineFromCapture(bmp);

                OpenNETCF.Drawing.RotationAngle angle;
                // The rotation depends on the pad layout: portrait 270°, reverse landscape 90°,
                // landscape 180°, any other layout none.
                if (sigCap.SigLayout == SignatureCapture.SignatureLayout.portrait)
                {
                    angle = OpenNETCF.Drawing.RotationAngle.Clockwise270;
                }
                else if (sigCap.SigLayout == SignatureCapture.SignatureLayout.reverselandscape)
                {
                    angle = OpenNETCF.Drawing.RotationAngle.Clockwise90;
                }
                else if (sigCap.SigLayout == SignatureCapture.SignatureLayout.landscape)
                {
                    angle = OpenNETCF.Drawing.RotationAngle.Clockwise180;
                }
                else
                {
                    angle = OpenNETCF.Drawing.RotationAngle.Zero;
                }

                Bitmap bmp2 = OpenNETCF.Drawing.Imaging.ImageUtils.Rotate(bmp, angle);

                // use a JPEG image encoder instead of bmp when one is installed, helps manage size of image 
                byte[] byteImg = new byte[0];
                using (MemoryStream ms = new MemoryStream())
                {
                    OpenNETCF.Drawing.Imaging.ImageCodecInfo[] encoders = OpenNETCF.Drawing.Imaging.ImageUtils.GetInstalledEncoders();
                    // Looks up an installed encoder whose description is "JPEG"; when none is
                    // installed the image is saved as BMP, which is larger.
                    var myEncoders = encoders.Where(e => e.FormatDescription == "JPEG");
                    if (myEncoders != null && myEncoders.Count<OpenNETCF.Drawing.Imaging.ImageCodecInfo>() > 0)
                        bmp2.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                    else
                        bmp2.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                    byteImg = ms.ToArray();
                }

                if (byteImg != null && byteImg.Length > 0)
                {
                    // The Base64 text replaces any earlier signature, so only the latest capture
                    // is committed.
                    signature = Convert.ToBase64String(byteImg);
                    bReturn = true;
                }

                bmp.Dispose();
                sigCap.ClearSignature(); // releases readiness
                if (g != null)
                {
                    g.Dispose();
                }
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }
            catch (Exception exc)
            {
                // On failure the full exception is logged and a message shown; the signature field
                // keeps its earlier value.
                PelmeviaLogger.Log(WtLogLevel.error, "CheckIn.SaveSignature(): " + exc.ToString());
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_SIGNATURE_ERROR + " " + exc.Message,
                    WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                bReturn = false;
            }
            return bReturn;
        }

        #endregion // MISC ROUTINES

        /// <summary>
        /// Quick mode drops the summary tab and the OK button; commits then go through Commit,
        /// which calls ClickOKButton when m_bQuick is set.
        /// </summary>
        private void DisableAdvancedControls()
        {
            ListHeaderLabel.Visible = false;
            ItemListView.Visible = false;
            cbSelectAll.Visible = false;
            cbSignature.Visible = false;
            cbPrint.Visible = false;

            OKButton.Enabled = false;
            OKButton.Visible = false;

            // The summary tab is removed, not just hidden, so it cannot be selected.
            tabControl.Controls.Remove(tpSummary);
            tabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the summary from PendingTrans. Entries whose rows were unchecked are dropped
        /// from the queue first, then every remaining entry is shown checked. Inserting at index 0
        /// puts the most recently queued check-in at the top.
        /// </summary>
        private void PopulateListView()
        {
            try
            {
                foreach (ListViewItem lvItem in ItemListView.Items)
                {
                    // Rows are matched to the queue through Tag, which holds the WtCheckinRules
                    // instance, so each unchecked row removes exactly its own entry.
                    if (!lvItem.Checked)
                    {
                        PendingTrans.Remove(lvItem.Tag);
                    }
                }
                ItemListView.Items.Clear();
                foreach (WtCheckinRules n in PendingTrans)
                {
                    // Blocks ItemListView_ItemCheck while rows are checked programmatically.
                    bUpdating = true;
                    ListViewItem lvItem = new ListViewItem();
                    lvItem.Text = n.Item.ItemNumber;
                    lvItem.SubItems.Add(n.Item.ItemDescription);
                    lvItem.SubItems.Add(n.Transaction.Quantity.ToString());
                    lvItem.Tag = n;
                    lvItem.Checked = true;
                    ItemListView.Items.Insert(0, lvItem);
                    bUpdating = false;
                }
                // On the first entry no session is active yet, so the select-all handler ignores
                // this; on later entries it runs and rechecks every row.
                cbSelectAll.CheckState = CheckState.Checked;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts a batch: the assignee caption is toggled through LabelClick and every assignee
        /// control is disabled. All queued check-ins therefore go to the same customer or supplier
        /// until the batch is committed.
        /// </summary>
        private void AdvancedStart()
        {
            bStartedSession = true;
            LabelClick(AssigneeLabel, null);
            // Entry 0 of ControlList is the assignee field, per InitializeControlArray's order.
            WtControl lbl = (WtControl)ControlList[0];
            lbl.CtlEnabled = false;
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
        /// Undoes AdvancedStart after a successful batch commit and starts a new queue and
        /// transaction. LabelClick toggles the assignee caption back to its earlier pin state.
        /// </summary>
        private void AdvancedEnd()
        {
            bStartedSession = false;
            WtControl lbl = (WtControl)ControlList[0];
            lbl.CtlEnabled = true;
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
            PendingTrans = new ArrayList();
            m_Tran = new WtTran();
        }



        /// <summary>
        /// Updates the date picker with the date typed in the text box. 
        /// Falls back to today when the text is not a date. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DateCodePicker_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // Parses with the device culture; text that is not a date makes the picker show
                // today.
                DateTime dtDt = DateTime.Parse(DateCodeEdit.Text);
                DateCodePicker.Value = dtDt;
            }
            catch (Exception)
            {
                DateCodePicker.Value = DateTime.Today;
            }
        }

        /// <summary>
        /// A date picked in the calendar is always valid, so the flag is set without parsing; the
        /// text is written in the client display format.
        /// </summary>
        protected void DateCodePicker_ValueChanged(object sender, EventArgs e)
        {
            DateCodeEdit.Text = DateCodePicker.Value.Date.ToString(WtPpcUtility.ClientDateCodeFormat);
            m_validDateCode = true;
        }
        #endregion // CONTROL EVENTS

        #endregion // CONTROL PROCESSING

        #endregion // Methods
    }
}
