/*
 * Runs a handheld inventory audit screen where the user picks an audit window, site, location and
 * item, fills in any serial number, lot or date code the item tracks, and enters a counted
 * quantity. OK then writes that count through the audit rules inside one SQL CE transaction. Each
 * entry box validates when it loses focus and stores what it resolved in shared fields
 * (m_AuditWindow, m_Site, m_Location, m_Item, m_Tran, m_TrackbyValueList). Later steps read those
 * fields rather than the text, so the site must be resolved before the location, and the item
 * before any track-by search. Info buttons open a SearchForm, copy the choice into the box and
 * call the same Validating handler by hand, with bInfoClicked holding validation off while the
 * dialog is open. Clicking a label toggles pinning of its field through ControlList, whose order
 * the GotFocus handlers index by position.
 */
using System;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Globalization;
using System.Collections.Generic;

using Pelmevia.Mobile.PPC.Utility;

using PelmeviaLogger = Pelmevia.Utility.PelmeviaLogger;
using MobileUtility = Pelmevia.Mobile.Utility.WtMobileUtility;
using WtControl = Pelmevia.Mobile.Utility.WtControl;
using PelmeviaReader = Pelmevia.Mobile.Utility.PelmeviaReader;
using InputFields = Pelmevia.Mobile.Utility.InputFields;
using ClickableLabel = Pelmevia.Mobile.CustomControl.ClickableLabel;
using ImageButton = Pelmevia.Mobile.CustomControl.ImageButton;
using LanguageStrings = Pelmevia.Mobile.Resources.WtLanguageStrings;
using PpcUtility = Pelmevia.Mobile.PPC.Utility.WtPpcUtility;
using WtTrackby = Pelmevia.Generated.WtTrackby;
using WtLocation = Pelmevia.Generated.WtLocation;
using WtItem = Pelmevia.Generated.WtItem;
using WtSite = Pelmevia.Generated.WtSite;
using WtLabel = Pelmevia.Generated.WtLabel;
using TrackByRules = Pelmevia.Mobile.PPC.Inventory.Rules.WtTrackByRules;
using ItemRules = Pelmevia.Mobile.PPC.Inventory.Rules.WtItemRules;
using SiteRules = Pelmevia.Mobile.PPC.Inventory.Rules.WtSiteRules;
using LocationRules = Pelmevia.Mobile.PPC.Inventory.Rules.WtLocationRules;
using QuantityRules = Pelmevia.Mobile.PPC.Inventory.Rules.WtQuantityRules;
using WtSqlResults = Pelmevia.DataAccess.SqlCe.WtSqlResults;
using WtTran = Pelmevia.Generated.WtTran;
using WtAuditWindow = Pelmevia.Generated.WtAuditWindow;
using AuditRules = Pelmevia.Mobile.PPC.Inventory.Rules.WtAuditRules;

namespace Pelmevia.Mobile.PPC.Inventory
{
  /// <summary>
  /// Audit entry form; ControlList, Set_gnCurrentControl, SetFocusAfter, SetObjText, ToggleLabel,
  /// OnDisplayError and OnSubmit are used here but not declared here, and come through
  /// ScannableBaseForm.
  /// </summary>
  public class AuditForm : ScannableBaseForm
  {
    /// <summary>
    /// Set true only when the date code text parses in one of the two accepted forms or the picker
    /// changes value. ClickOKButton refuses a non-zero quantity for a date-code-tracked item while
    /// this is false.
    /// </summary>
    private bool m_validDateCode = false;
    /// <summary>
    /// An AuditWindowId of 0 means no window is chosen, and SiteEdit_Validating then accepts any
    /// existing site.
    /// </summary>
    protected WtAuditWindow m_AuditWindow = new WtAuditWindow();
    /// <summary>
    /// An ItemId of 0 means no item; ClickOKButton, QuantityEdit_Validating and
    /// SetupPrimaryLocation all treat that as nothing selected.
    /// </summary>
    protected WtItem m_Item = new WtItem();
    /// <summary>
    /// Collects the track-by id, location id and quantity as the fields validate; ClickOKButton
    /// passes it by ref to ProcessQuantity and then to AuditRules.
    /// </summary>
    private WtTran m_Tran;
    /// <summary>
    /// Holds either the default site, the site found by SiteEdit_Validating, or, after a serial
    /// number scan, only a SiteName with SiteId left as it was; its SiteId scopes location lookups
    /// and searches.
    /// </summary>
    protected WtSite m_Site = new WtSite();
    /// <summary>
    /// Its LocationId is copied into m_Tran on a successful location check and is passed to the
    /// track-by search dialogs as the location filter.
    /// </summary>
    protected WtLocation m_Location = new WtLocation();
    protected WtSite m_ToSite = new WtSite();
    /// <summary>
    /// Keyed by the integer value of WtTrackbyTypeId. The info buttons add or replace entries, and
    /// the Validating handlers remove an entry when its box is emptied. ClickOKButton hands it by
    /// ref to ProcessTrackBys and then to AuditRules, so entries chosen earlier reach the commit.
    /// </summary>
    protected Dictionary<int, String> m_TrackbyValueList = new Dictionary<int, String>();    

    /// <summary>
    /// Returns the live m_Tran object; Constructor and OnReset replace that object, so a reference
    /// read before a reset no longer matches the form's transaction.
    /// </summary>
    public WtTran CurrentTran
    {
      get { return m_Tran; }
      set { m_Tran = value; }
    }

    /// <summary>
    /// When non-null, the item, lot and serial number validators pass the box's raw text and
    /// ControlList to its ProcessRules before refreshing the item.
    /// </summary>
    public PelmeviaReader scan;
    protected WtFormType m_InventoryFormType;
    protected bool bToContainerSelected;
    protected bool m_bCanNew;
    //Variables to hold and manage user selections (or no select)
    protected bool m_bSetUpPrimaryLocation = true;
    /// <summary>
    /// Only assigned in this class, never read here.
    /// </summary>
    protected bool m_bRefreshed = false;
    /// <summary>
    /// True while an info button's SearchForm is open. OnItemRefresh and the site, location and
    /// audit window validators do nothing while it is set, so focus moves caused by the dialog do
    /// not trigger lookups on half-entered text.
    /// </summary>
    protected bool bInfoClicked = false;
    /// <summary>
    /// Re-entry guard for ItemEdit_Validating, because ProcessRules, the dialogs and focus changes
    /// inside OnItemRefresh may raise Validating again while the first call is still running.
    /// </summary>
    private bool bItemValidating = false;

    /// <summary>
    /// InitializeComponent creates only the audit window, site, location, item, serial number, lot,
    /// date code, tran code and quantity controls with their labels and info buttons. The kit item,
    /// PO, supplier, customer, from/to, reason, order and due date controls declared here are never
    /// assigned in this class, so LabelClick's comparisons against them do not match.
    /// </summary>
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
    protected System.Windows.Forms.TextBox FromSiteEdit;
    protected System.Windows.Forms.TextBox ToSiteEdit;
    protected System.Windows.Forms.TextBox FromLocationEdit;
    protected System.Windows.Forms.TextBox ToLocationEdit;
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
    protected Pelmevia.Mobile.CustomControl.DateTimePicker DueDatePicker;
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
    protected Pelmevia.Mobile.CustomControl.ClickableLabel NumOfReceiptLabel;
    protected Pelmevia.Mobile.CustomControl.ImageButton SerialNumberInfoLabel;
    protected Pelmevia.Mobile.CustomControl.ImageButton LotInfoLabel;
    protected Pelmevia.Mobile.CustomControl.ImageButton DateCodeInfoLabel;
    /// <summary>
    /// Shown only after an item search returns a specific track-by, and shown checked. Visible and
    /// unchecked turns allContent off in ClickOKButton; hidden always counts as all contents.
    /// </summary>
    private System.Windows.Forms.CheckBox cbTransactAsWhole;
    /// <summary>
    /// Sits over the date code box and is registered as the date code entry's associated control;
    /// ValueChanged writes its date back into DateCodeEdit.
    /// </summary>
    private System.Windows.Forms.DateTimePicker DateCodePicker;
    /// <summary>
    /// Hidden on load and on reset. Shown with the expected count only outside blind audit, after
    /// an item, serial, lot or date code is picked from a search dialog.
    /// </summary>
    private System.Windows.Forms.Label ExpectedQtyLabel;
    protected Pelmevia.Mobile.CustomControl.ClickableLabel AuditWindowLabel;
    protected System.Windows.Forms.TextBox AuditWindowEdit;
    protected Pelmevia.Mobile.CustomControl.ImageButton AuditWindowInfoLabel;
    protected System.Windows.Forms.TextBox NumOfReceipt;

    /// <summary>
    /// All set-up runs in Constructor.
    /// </summary>
    public AuditForm()
    {
      Constructor();
    }

    /// <summary>
    /// Order matters here: labels must exist before LoadLanguageStrings and InitializeControlArray
    /// touch them, and OnReset needs the filled ControlList to unpin labels and lay out track-by
    /// fields.
    /// </summary>
    private void Constructor()
    {
      m_Tran = new WtTran();
      InitializeComponent();
      LoadLanguageStrings();
      InitializeControlArray();
      OnReset();
    }

    /// <summary>
    /// Looks up a WtLabel row keyed by form id and field code. If the row is found, its label text
    /// and required flag go to SetObjText; if it is missing or the lookup throws, the default
    /// caption is used with required false. For example, a "trans_code" field with no row shows
    /// sDefCaption, not marked required.
    /// </summary>
    protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
    {
      WtLabel rec = new WtLabel();
      rec.AddKeyField("form_id");
      rec.FormId = (int)fType;
      rec.AddKeyField("field");
      try
      {
        rec.Field = sFieldCode;
        // Retrieve returns false when no row matches the two key fields; that case falls through
        // to the default caption.
        if (rec.Retrieve(PpcUtility.cn, null))
        {
          SetObjText(rec.Label, ref ctrl, rec.Required);
        }
        else
        {
          SetObjText(sDefCaption, ref ctrl, false);
        }
      }
      catch (System.Exception e)
      {
        // Any failure in setting the field or in the database read is reduced to the default
        // caption, so the form still opens when the label table cannot be read.
        SetObjText(sDefCaption, ref ctrl, false);
      }
    }

    //Overload method for passing in ClickableLabel
    protected void SetLabelText(WtFormType fType, string sFieldCode, ref ClickableLabel ctrl, string sDefCaption)
    {
      // A ref argument must match the parameter type exactly, so the label is passed through an
      // object local; any reassignment of obj inside the callee would not reach ctrl.
      Object obj = ctrl;
      SetLabelText(fType, sFieldCode, ref obj, sDefCaption);
    }

    /// <summary>
    /// The error handler closes the form, but the maximize step after the try still runs.
    /// </summary>
    private void AuditForm_Load(object sender, EventArgs e)
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;

        MobileUtility.InitializeForm(this);

        //Hide Expected Qty label
        ExpectedQtyLabel.Visible = false;

        // With an empty item box, OnItemRefresh skips its lookup and only resets m_Item. The null
        // event args are never touched on that path. Text made only of spaces leaves m_Item as it
        // is, because the final check uses the untrimmed length.
        if (ItemEdit.Text.Trim() == "")
          OnItemRefresh(null);
      }
      catch (System.Exception ex)
      {
        // Any load failure is shown with the error title and the form is closed.
        MobileUtility.HandleException(ex.Message, LanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
        this.Close();
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }

      // Generic CE devices get a maximized window; other platforms keep the size set in
      // InitializeComponent.
      if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
        this.WindowState = FormWindowState.Maximized;
    }


    /// <summary>
    /// Fills ControlList in the order audit window, site, location, item, serial, lot, date code,
    /// tran code, quantity. That gives indices 0 through 8, which the GotFocus handlers pass to
    /// Set_gnCurrentControl. Each entry ties an edit box to its label and info button. Every label
    /// click is routed to LabelClick.
    /// </summary>
    private void InitializeControlArray()
    {
      // Cleared first so a second call does not leave duplicate entries for the same controls.
      ControlList.Clear();

      //AuditWindow
      WtControl ctlAuditWindow = new WtControl();
      // The control's Name is reassigned so that CtlName, read from it below, matches the name
      // scan rules and layout code look up.
      ctlAuditWindow.ControlObj = this.AuditWindowEdit;
      ctlAuditWindow.ControlObj.Name = "AuditWindowEdit";
      ctlAuditWindow.LabelControlObj = this.AuditWindowLabel;
      ctlAuditWindow.InfoControlObj = this.AuditWindowInfoLabel;
      AuditWindowLabel.Click += new System.EventHandler(LabelClick);
      // WhiteSmoke is the unpinned colour; PinLabel treats Silver as pinned, so each label starts
      // unpinned.
      AuditWindowLabel.BackColor = System.Drawing.Color.WhiteSmoke;

      // Enabled state comes from field metadata "audit_window_name"; when it is not visible, all
      // three audit window controls are hidden.
      ctlAuditWindow.CtlEnabled = IsMetaDataVisible(WtFormType.Audit, "audit_window_name");
      ctlAuditWindow.CtlPinned = false;
      ctlAuditWindow.CtlName = AuditWindowEdit.Name;
      ControlList.Add(ctlAuditWindow);

      if (!ctlAuditWindow.CtlEnabled)
      {
        AuditWindowEdit.Visible = false;
        AuditWindowLabel.Visible = false;
        AuditWindowInfoLabel.Visible = false;
      }

      //Site
      WtControl ctlSite = new WtControl();
      ctlSite.ControlObj = this.SiteEdit;
      ctlSite.ControlObj.Name = "SiteEdit";
      ctlSite.LabelControlObj = this.SiteLabel;
      ctlSite.InfoControlObj = this.SiteInfoLabel;
      SiteLabel.Click += new System.EventHandler(LabelClick);
      SiteLabel.BackColor = System.Drawing.Color.WhiteSmoke;

      // Site, location, item, serial, lot and date code entries are always enabled here. Later,
      // PpcUtility.SetTrackByFieldVisAndLoc decides which track-by boxes show, in OnReset and in
      // OnItemRefresh.
      ctlSite.CtlEnabled = true;
      ctlSite.CtlPinned = false;
      ctlSite.CtlName = SiteEdit.Name;
      ControlList.Add(ctlSite);
      
      //Location
      WtControl ctlLocation = new WtControl();
      ctlLocation.ControlObj = this.LocationEdit;
      ctlLocation.ControlObj.Name = "LocationEdit";
      ctlLocation.LabelControlObj = this.LocationLabel;
      ctlLocation.InfoControlObj = this.LocationInfoLabel;
      LocationLabel.Click += new System.EventHandler(LabelClick);
      LocationLabel.BackColor = System.Drawing.Color.WhiteSmoke;

      ctlLocation.CtlEnabled = true;
      ctlLocation.CtlPinned = false;
      ctlLocation.CtlName = LocationEdit.Name;
      ControlList.Add(ctlLocation);

      //Item
      WtControl ctlItem = new WtControl();
      ctlItem.ControlObj = this.ItemEdit;
      ctlItem.ControlObj.Name = "ItemEdit";
      ctlItem.LabelControlObj = this.ItemNumberLabel;
      ctlItem.InfoControlObj = this.ItemInfoLabel;
      ItemNumberLabel.Click += new System.EventHandler(LabelClick);
      ItemNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke;

      ctlItem.CtlEnabled = true;
      ctlItem.CtlPinned = false;
      ctlItem.CtlName = ItemEdit.Name;
      ControlList.Add(ctlItem);

      //Serial Number
      WtControl ctlSerialNumber = new WtControl();
      ctlSerialNumber.ControlObj = this.SerialNumberEdit;
      ctlSerialNumber.ControlObj.Name = "SerialNumberEdit";
      ctlSerialNumber.LabelControlObj = this.SerialNumberLabel;
      ctlSerialNumber.InfoControlObj = this.SerialNumberInfoLabel;
      SerialNumberLabel.Click += new System.EventHandler(LabelClick);
      SerialNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke;

      ctlSerialNumber.CtlEnabled = true;
      ctlSerialNumber.CtlPinned = false;
      ctlSerialNumber.CtlName = SerialNumberEdit.Name;
      ControlList.Add(ctlSerialNumber);

      //Lot No
      WtControl ctlLot = new WtControl();
      ctlLot.ControlObj = this.LotEdit;
      ctlLot.ControlObj.Name = "LotEdit";
      ctlLot.LabelControlObj = this.LotLabel;
      ctlLot.InfoControlObj = this.LotInfoLabel;
      LotLabel.Click += new System.EventHandler(LabelClick);
      LotLabel.BackColor = System.Drawing.Color.WhiteSmoke;

      ctlLot.CtlEnabled = true;
      ctlLot.CtlPinned = false;
      ctlLot.CtlName = LotEdit.Name;
      ControlList.Add(ctlLot);

      //Date Code
      WtControl ctlDateCode = new WtControl();
      ctlDateCode.ControlObj = this.DateCodeEdit;
      ctlDateCode.ControlObj.Name = "DateCodeEdit";
      ctlDateCode.LabelControlObj = this.DateCodeLabel;
      ctlDateCode.InfoControlObj = this.DateCodeInfoLabel;
      // The date picker is attached to the date code entry so that code working from ControlList
      // can reach both controls.
      ctlDateCode.AssociatedControlObj = this.DateCodePicker;
      DateCodeLabel.Click += new System.EventHandler(LabelClick);
      DateCodeLabel.BackColor = System.Drawing.Color.WhiteSmoke;

      ctlDateCode.CtlEnabled = true;
      ctlDateCode.CtlPinned = false;
      ctlDateCode.CtlName = DateCodeEdit.Name;
      ControlList.Add(ctlDateCode);

      //TranCode
      WtControl ctlTranCode = new WtControl();
      // Tran code has no info button, so InfoControlObj is left unset; LabelClick's TextBox branch
      // then receives a null info button for it.
      ctlTranCode.ControlObj = this.TranCodeEdit;
      ctlTranCode.ControlObj.Name = "TranCodeEdit";
      ctlTranCode.LabelControlObj = this.TranCodeLabel;
      TranCodeLabel.Click += new System.EventHandler(LabelClick);
      TranCodeLabel.BackColor = System.Drawing.Color.WhiteSmoke;

      // Visible and required both come from "trans_code" metadata; the visibility lookup is
      // repeated below to hide the box and its label.
      ctlTranCode.CtlEnabled = IsMetaDataVisible(WtFormType.Audit, "trans_code");
      ctlTranCode.CtlPinned = false;
      ctlTranCode.CtlName = TranCodeEdit.Name;
      ctlTranCode.CtlRequired = IsMetaDataRequired(WtFormType.Audit, "trans_code");
      ControlList.Add(ctlTranCode);

      if (!IsMetaDataVisible(WtFormType.Audit, "trans_code"))
      {
        TranCodeEdit.Visible = false;
        TranCodeLabel.Visible = false;
      }

      //Quantity
      WtControl ctlQty = new WtControl();
      // Quantity has no info button here; LabelClick gives QuantityLabel its own branch that pairs
      // the box with ComputationInfoLabel.
      ctlQty.ControlObj = this.QuantityEdit;
      ctlQty.ControlObj.Name = "QuantityEdit";
      ctlQty.LabelControlObj = this.QuantityLabel;
      QuantityLabel.Click += new System.EventHandler(LabelClick);
      QuantityLabel.BackColor = System.Drawing.Color.WhiteSmoke;

      ctlQty.CtlEnabled = true;
      ctlQty.CtlPinned = false;
      ctlQty.CtlName = QuantityEdit.Name;
      ControlList.Add(ctlQty);
    }

    /// <summary>
    /// Sets the window title, each field caption with its metadata field code, the initial expected
    /// quantity text ending in zero, and the OK and Close tooltips.
    /// </summary>
    private void LoadLanguageStrings()
    {
      // The title comes from the "audit" label when one is configured, with the audit inventory
      // string as fallback.
      this.Text = PpcUtility.GetLabel("audit", LanguageStrings.MOBILEINVENTORY_PPC_MAIN_AUDIT_INVENTORY);

      SetLabelText(WtFormType.Audit, "audit_window_name", ref AuditWindowLabel, LanguageStrings.MOBILEINVENTORY_PPC_AUDIT_WINDOW_NAME);
      // The item caption is looked up under the field code "asset_tag".
      SetLabelText(WtFormType.Audit, "asset_tag", ref ItemNumberLabel, LanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
      SetLabelText(WtFormType.Audit, "site_name", ref SiteLabel, LanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
      SetLabelText(WtFormType.Audit, "location", ref LocationLabel, LanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
      SetLabelText(WtFormType.Audit, "track_lots", ref LotLabel, LanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
      SetLabelText(WtFormType.Audit, "track_date_codes", ref DateCodeLabel, LanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
      SetLabelText(WtFormType.Audit, "track_serial_numbers", ref SerialNumberLabel, LanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
      SetLabelText(WtFormType.Audit, "trans_code", ref TranCodeLabel, LanguageStrings.MOBILEINVENTORY_PPC_TRANCODE_LABEL);
      SetLabelText(WtFormType.Audit, "quantity", ref QuantityLabel, LanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);

      // Placeholder shown before any expected quantity is known; the info button handlers replace
      // the trailing zero.
      ExpectedQtyLabel.Text = LanguageStrings.MOBILEINVENTORY_PPC_AUDIT_EXPECTED_QTY + " 0";

      CloseButton.ToolTip = LanguageStrings.CLOSE_BUTTON;
      OKButton.ToolTip = LanguageStrings.OK_BUTTON;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Nothing else is released here; disposal is left to the base form.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuditForm));
      this.ItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
      this.LocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
      this.TranCodeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
      this.LotLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
      this.DateCodeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
      this.SerialNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
      this.QuantityLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
      this.SiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
      this.ItemEdit = new System.Windows.Forms.TextBox();
      this.LocationEdit = new System.Windows.Forms.TextBox();
      this.TranCodeEdit = new System.Windows.Forms.TextBox();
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
      this.SerialNumberInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
      this.LotInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
      this.DateCodeInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
      this.cbTransactAsWhole = new System.Windows.Forms.CheckBox();
      this.DateCodePicker = new System.Windows.Forms.DateTimePicker();
      this.ExpectedQtyLabel = new System.Windows.Forms.Label();
      this.AuditWindowLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
      this.AuditWindowEdit = new System.Windows.Forms.TextBox();
      this.AuditWindowInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
      this.SuspendLayout();
      // 
      // ItemNumberLabel
      // 
      this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.ItemNumberLabel.FontName = "Tahoma";
      this.ItemNumberLabel.FontSize = 9;
      this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Bold;
      this.ItemNumberLabel.Location = new System.Drawing.Point(3, 68);
      this.ItemNumberLabel.Name = "ItemNumberLabel";
      this.ItemNumberLabel.Size = new System.Drawing.Size(86, 22);
      this.ItemNumberLabel.TabIndex = 5;
      this.ItemNumberLabel.Text = "* Item #:";
      this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // LocationLabel
      // 
      this.LocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.LocationLabel.FontName = "Tahoma";
      this.LocationLabel.FontSize = 9;
      this.LocationLabel.FontStyle = System.Drawing.FontStyle.Bold;
      this.LocationLabel.Location = new System.Drawing.Point(3, 46);
      this.LocationLabel.Name = "LocationLabel";
      this.LocationLabel.Size = new System.Drawing.Size(86, 22);
      this.LocationLabel.TabIndex = 6;
      this.LocationLabel.Text = "*Location:";
      this.LocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // TranCodeLabel
      // 
      this.TranCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.TranCodeLabel.FontName = "Tahoma";
      this.TranCodeLabel.FontSize = 9;
      this.TranCodeLabel.FontStyle = System.Drawing.FontStyle.Regular;
      this.TranCodeLabel.Location = new System.Drawing.Point(3, 90);
      this.TranCodeLabel.Name = "TranCodeLabel";
      this.TranCodeLabel.Size = new System.Drawing.Size(86, 22);
      this.TranCodeLabel.TabIndex = 7;
      this.TranCodeLabel.Text = "*TranCode:";
      this.TranCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // LotLabel
      // 
      this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.LotLabel.FontName = "Tahoma";
      this.LotLabel.FontSize = 9;
      this.LotLabel.FontStyle = System.Drawing.FontStyle.Bold;
      this.LotLabel.Location = new System.Drawing.Point(3, 112);
      this.LotLabel.Name = "LotLabel";
      this.LotLabel.Size = new System.Drawing.Size(86, 22);
      this.LotLabel.TabIndex = 9;
      this.LotLabel.Text = "*Lot:";
      this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // DateCodeLabel
      // 
      this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.DateCodeLabel.FontName = "Tahoma";
      this.DateCodeLabel.FontSize = 9;
      this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Bold;
      this.DateCodeLabel.Location = new System.Drawing.Point(3, 134);
      this.DateCodeLabel.Name = "DateCodeLabel";
      this.DateCodeLabel.Size = new System.Drawing.Size(86, 22);
      this.DateCodeLabel.TabIndex = 10;
      this.DateCodeLabel.Text = "*Date Code:";
      this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // SerialNumberLabel
      // 
      this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.SerialNumberLabel.FontName = "Tahoma";
      this.SerialNumberLabel.FontSize = 9;
      this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Bold;
      this.SerialNumberLabel.Location = new System.Drawing.Point(3, 156);
      this.SerialNumberLabel.Name = "SerialNumberLabel";
      this.SerialNumberLabel.Size = new System.Drawing.Size(86, 22);
      this.SerialNumberLabel.TabIndex = 11;
      this.SerialNumberLabel.Text = "*Serial#:";
      this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // QuantityLabel
      // 
      this.QuantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.QuantityLabel.FontName = "Tahoma";
      this.QuantityLabel.FontSize = 9;
      this.QuantityLabel.FontStyle = System.Drawing.FontStyle.Bold;
      this.QuantityLabel.Location = new System.Drawing.Point(3, 178);
      this.QuantityLabel.Name = "QuantityLabel";
      this.QuantityLabel.Size = new System.Drawing.Size(86, 22);
      this.QuantityLabel.TabIndex = 12;
      this.QuantityLabel.Text = "*Quantity:";
      this.QuantityLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // SiteLabel
      // 
      this.SiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.SiteLabel.FontName = "Tahoma";
      this.SiteLabel.FontSize = 9;
      this.SiteLabel.FontStyle = System.Drawing.FontStyle.Bold;
      this.SiteLabel.Location = new System.Drawing.Point(3, 24);
      this.SiteLabel.Name = "SiteLabel";
      this.SiteLabel.Size = new System.Drawing.Size(86, 22);
      this.SiteLabel.TabIndex = 21;
      this.SiteLabel.Text = "*Site:";
      this.SiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // ItemEdit
      // 
      this.ItemEdit.Location = new System.Drawing.Point(93, 68);
      this.ItemEdit.Name = "ItemEdit";
      this.ItemEdit.Size = new System.Drawing.Size(104, 23);
      this.ItemEdit.TabIndex = 4;
      this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
      this.ItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ItemEdit_Validating);
      this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
      // 
      // LocationEdit
      // 
      this.LocationEdit.Location = new System.Drawing.Point(93, 46);
      this.LocationEdit.Name = "LocationEdit";
      this.LocationEdit.Size = new System.Drawing.Size(104, 23);
      this.LocationEdit.TabIndex = 13;
      this.LocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LocationEdit_Validating);
      this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
      this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
      // 
      // TranCodeEdit
      // 
      this.TranCodeEdit.Location = new System.Drawing.Point(93, 90);
      this.TranCodeEdit.Name = "TranCodeEdit";
      this.TranCodeEdit.Size = new System.Drawing.Size(104, 23);
      this.TranCodeEdit.TabIndex = 8;
      this.TranCodeEdit.GotFocus += new System.EventHandler(this.TranCodeEdit_GotFocus);
      this.TranCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
      // 
      // LotEdit
      // 
      this.LotEdit.Location = new System.Drawing.Point(93, 112);
      this.LotEdit.Name = "LotEdit";
      this.LotEdit.Size = new System.Drawing.Size(104, 23);
      this.LotEdit.TabIndex = 14;
      this.LotEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LotEdit_Validating);
      this.LotEdit.GotFocus += new System.EventHandler(this.LotEdit_GotFocus);
      this.LotEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
      // 
      // DateCodeEdit
      // 
      this.DateCodeEdit.Location = new System.Drawing.Point(93, 134);
      this.DateCodeEdit.Name = "DateCodeEdit";
      this.DateCodeEdit.Size = new System.Drawing.Size(90, 23);
      this.DateCodeEdit.TabIndex = 15;
      this.DateCodeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DateCodeEdit_Validating);
      this.DateCodeEdit.GotFocus += new System.EventHandler(this.DateCodeEdit_GotFocus);
      this.DateCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
      // 
      // SerialNumberEdit
      // 
      this.SerialNumberEdit.Location = new System.Drawing.Point(93, 156);
      this.SerialNumberEdit.Name = "SerialNumberEdit";
      this.SerialNumberEdit.Size = new System.Drawing.Size(104, 23);
      this.SerialNumberEdit.TabIndex = 16;
      this.SerialNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SerialNumberEdit_Validating);
      this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
      this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
      // 
      // QuantityEdit
      // 
      this.QuantityEdit.Location = new System.Drawing.Point(93, 178);
      this.QuantityEdit.Name = "QuantityEdit";
      this.QuantityEdit.Size = new System.Drawing.Size(104, 23);
      this.QuantityEdit.TabIndex = 17;
      this.QuantityEdit.Validating += new System.ComponentModel.CancelEventHandler(this.QuantityEdit_Validating);
      this.QuantityEdit.GotFocus += new System.EventHandler(this.QuantityEdit_GotFocus);
      this.QuantityEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
      // 
      // OKButton
      // 
      this.OKButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
      this.OKButton.Location = new System.Drawing.Point(163, 257);
      this.OKButton.Name = "OKButton";
      this.OKButton.NotificationNumber = 0;
      this.OKButton.Size = new System.Drawing.Size(28, 28);
      this.OKButton.TabIndex = 3;
      this.OKButton.Text = "*OK";
      this.OKButton.ToolTip = "";
      this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
      // 
      // CloseButton
      // 
      this.CloseButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
      this.CloseButton.Location = new System.Drawing.Point(197, 257);
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.NotificationNumber = 0;
      this.CloseButton.Size = new System.Drawing.Size(28, 28);
      this.CloseButton.TabIndex = 18;
      this.CloseButton.Text = "*Close";
      this.CloseButton.ToolTip = "";
      this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
      // 
      // ResetButton
      // 
      this.ResetButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.ResetButton.Image = ((System.Drawing.Image)(resources.GetObject("ResetButton.Image")));
      this.ResetButton.Location = new System.Drawing.Point(3, 257);
      this.ResetButton.Name = "ResetButton";
      this.ResetButton.NotificationNumber = 0;
      this.ResetButton.Size = new System.Drawing.Size(28, 28);
      this.ResetButton.TabIndex = 19;
      this.ResetButton.Text = "*Reset";
      this.ResetButton.ToolTip = "";
      this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
      // 
      // SiteEdit
      // 
      this.SiteEdit.Location = new System.Drawing.Point(93, 24);
      this.SiteEdit.Name = "SiteEdit";
      this.SiteEdit.Size = new System.Drawing.Size(104, 23);
      this.SiteEdit.TabIndex = 20;
      this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
      this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
      this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
      // 
      // ItemInfoLabel
      // 
      this.ItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.ItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ItemInfoLabel.Image")));
      this.ItemInfoLabel.Location = new System.Drawing.Point(200, 68);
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
      this.SiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.SiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SiteInfoLabel.Image")));
      this.SiteInfoLabel.Location = new System.Drawing.Point(200, 24);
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
      this.LocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.LocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LocationInfoLabel.Image")));
      this.LocationInfoLabel.Location = new System.Drawing.Point(200, 46);
      this.LocationInfoLabel.Name = "LocationInfoLabel";
      this.LocationInfoLabel.NotificationNumber = 0;
      this.LocationInfoLabel.Size = new System.Drawing.Size(24, 20);
      this.LocationInfoLabel.TabIndex = 2;
      this.LocationInfoLabel.Text = "i";
      this.LocationInfoLabel.ToolTip = "";
      this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
      // 
      // SerialNumberInfoLabel
      // 
      this.SerialNumberInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.SerialNumberInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SerialNumberInfoLabel.Image")));
      this.SerialNumberInfoLabel.Location = new System.Drawing.Point(200, 156);
      this.SerialNumberInfoLabel.Name = "SerialNumberInfoLabel";
      this.SerialNumberInfoLabel.NotificationNumber = 0;
      this.SerialNumberInfoLabel.Size = new System.Drawing.Size(24, 20);
      this.SerialNumberInfoLabel.TabIndex = 22;
      this.SerialNumberInfoLabel.Text = "i";
      this.SerialNumberInfoLabel.ToolTip = "";
      this.SerialNumberInfoLabel.Click += new System.EventHandler(this.SerialNumberInfoLabel_Click);
      // 
      // LotInfoLabel
      // 
      this.LotInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.LotInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LotInfoLabel.Image")));
      this.LotInfoLabel.Location = new System.Drawing.Point(200, 112);
      this.LotInfoLabel.Name = "LotInfoLabel";
      this.LotInfoLabel.NotificationNumber = 0;
      this.LotInfoLabel.Size = new System.Drawing.Size(24, 20);
      this.LotInfoLabel.TabIndex = 23;
      this.LotInfoLabel.Text = "i";
      this.LotInfoLabel.ToolTip = "";
      this.LotInfoLabel.Click += new System.EventHandler(this.LotInfoLabel_Click);
      // 
      // DateCodeInfoLabel
      // 
      this.DateCodeInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.DateCodeInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("DateCodeInfoLabel.Image")));
      this.DateCodeInfoLabel.Location = new System.Drawing.Point(200, 134);
      this.DateCodeInfoLabel.Name = "DateCodeInfoLabel";
      this.DateCodeInfoLabel.NotificationNumber = 0;
      this.DateCodeInfoLabel.Size = new System.Drawing.Size(24, 20);
      this.DateCodeInfoLabel.TabIndex = 24;
      this.DateCodeInfoLabel.Text = "i";
      this.DateCodeInfoLabel.ToolTip = "";
      this.DateCodeInfoLabel.Click += new System.EventHandler(this.DateCodeInfoLabel_Click);
      // 
      // cbTransactAsWhole
      // 
      this.cbTransactAsWhole.Location = new System.Drawing.Point(3, 204);
      this.cbTransactAsWhole.Name = "cbTransactAsWhole";
      this.cbTransactAsWhole.Size = new System.Drawing.Size(194, 20);
      this.cbTransactAsWhole.TabIndex = 25;
      this.cbTransactAsWhole.Text = "* Audit all contents.";
      // 
      // DateCodePicker
      // 
      this.DateCodePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.DateCodePicker.Location = new System.Drawing.Point(93, 134);
      this.DateCodePicker.Name = "DateCodePicker";
      this.DateCodePicker.Size = new System.Drawing.Size(104, 24);
      this.DateCodePicker.TabIndex = 29;
      this.DateCodePicker.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      this.DateCodePicker.ValueChanged += new System.EventHandler(this.DateCodePicker_ValueChanged);
      this.DateCodePicker.GotFocus += new System.EventHandler(this.DateCodePicker_GotFocus);
      // 
      // ExpectedQtyLabel
      // 
      this.ExpectedQtyLabel.Location = new System.Drawing.Point(37, 265);
      this.ExpectedQtyLabel.Name = "ExpectedQtyLabel";
      this.ExpectedQtyLabel.Size = new System.Drawing.Size(104, 20);
      this.ExpectedQtyLabel.Text = "** Expected: 0";
      this.ExpectedQtyLabel.Visible = false;
      // 
      // AuditWindowLabel
      // 
      this.AuditWindowLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.AuditWindowLabel.FontName = "Tahoma";
      this.AuditWindowLabel.FontSize = 9;
      this.AuditWindowLabel.FontStyle = System.Drawing.FontStyle.Bold;
      this.AuditWindowLabel.Location = new System.Drawing.Point(3, 3);
      this.AuditWindowLabel.Name = "AuditWindowLabel";
      this.AuditWindowLabel.Size = new System.Drawing.Size(86, 22);
      this.AuditWindowLabel.TabIndex = 30;
      this.AuditWindowLabel.Text = "*Audit Window:";
      this.AuditWindowLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
      // 
      // AuditWindowEdit
      // 
      this.AuditWindowEdit.Location = new System.Drawing.Point(93, 2);
      this.AuditWindowEdit.Name = "AuditWindowEdit";
      this.AuditWindowEdit.Size = new System.Drawing.Size(104, 23);
      this.AuditWindowEdit.TabIndex = 31;
      this.AuditWindowEdit.GotFocus += new System.EventHandler(this.AuditWindowEdit_GotFocus);
      this.AuditWindowEdit.Validating += new System.ComponentModel.CancelEventHandler(this.AuditWindowEdit_Validating);
      this.AuditWindowEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
      // 
      // AuditWindowInfoLabel
      // 
      this.AuditWindowInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.AuditWindowInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("AuditWindowInfoLabel.Image")));
      this.AuditWindowInfoLabel.Location = new System.Drawing.Point(200, 3);
      this.AuditWindowInfoLabel.Name = "AuditWindowInfoLabel";
      this.AuditWindowInfoLabel.NotificationNumber = 0;
      this.AuditWindowInfoLabel.Size = new System.Drawing.Size(24, 20);
      this.AuditWindowInfoLabel.TabIndex = 32;
      this.AuditWindowInfoLabel.Text = "i";
      this.AuditWindowInfoLabel.ToolTip = "";
      this.AuditWindowInfoLabel.Click += new System.EventHandler(this.AuditWindowInfoLabel_Click);
      // 
      // AuditForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.ClientSize = new System.Drawing.Size(228, 288);
      this.Controls.Add(this.AuditWindowInfoLabel);
      this.Controls.Add(this.AuditWindowEdit);
      this.Controls.Add(this.AuditWindowLabel);
      this.Controls.Add(this.ExpectedQtyLabel);
      this.Controls.Add(this.cbTransactAsWhole);
      this.Controls.Add(this.DateCodeInfoLabel);
      this.Controls.Add(this.LotInfoLabel);
      this.Controls.Add(this.SerialNumberInfoLabel);
      this.Controls.Add(this.ItemInfoLabel);
      this.Controls.Add(this.SiteInfoLabel);
      this.Controls.Add(this.LocationInfoLabel);
      this.Controls.Add(this.OKButton);
      this.Controls.Add(this.ItemEdit);
      this.Controls.Add(this.ItemNumberLabel);
      this.Controls.Add(this.LocationLabel);
      this.Controls.Add(this.TranCodeLabel);
      this.Controls.Add(this.TranCodeEdit);
      this.Controls.Add(this.LotLabel);
      this.Controls.Add(this.DateCodeLabel);
      this.Controls.Add(this.SerialNumberLabel);
      this.Controls.Add(this.QuantityLabel);
      this.Controls.Add(this.LocationEdit);
      this.Controls.Add(this.LotEdit);
      this.Controls.Add(this.DateCodeEdit);
      this.Controls.Add(this.SerialNumberEdit);
      this.Controls.Add(this.QuantityEdit);
      this.Controls.Add(this.CloseButton);
      this.Controls.Add(this.ResetButton);
      this.Controls.Add(this.SiteEdit);
      this.Controls.Add(this.SiteLabel);
      this.Controls.Add(this.DateCodePicker);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AuditForm";
      this.Text = "* Audit";
      this.Load += new System.EventHandler(this.AuditForm_Load);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Begins a transaction, checks that item, site and location are resolved, then checks the
    /// track-by values, the tran code and the quantity. It then asks AuditRules to commit the
    /// count. Each check throws on failure. Track-by failures are handled separately so focus can
    /// go back to the failing field.
    /// </summary>
    protected override void ClickOKButton()
    {
      // Kept outside the try so both catch blocks can reach the same transaction.
      SqlCeTransaction trans = null;
      try
      {
        // Opened before any check so that every later failure path can roll it back.
        trans = PpcUtility.cn.BeginTransaction();

        // A missing or zero item id aborts before any rule runs.
        if (m_Item == null || m_Item.ItemId == 0)
          throw new Exception(LanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);

        // A site counts when it has an id or only a name. The serial-number path in OnItemRefresh
        // sets SiteName without SiteId, and that case must pass.
        if (m_Site == null || (m_Site.SiteId == 0 && String.IsNullOrEmpty(m_Site.SiteName)))
          throw new Exception(LanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);

        // Location needs a real id; text alone is not enough.
        if (m_Location == null || m_Location.LocationId == 0)
          throw new Exception(LanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);

        //If date code track by and quantity is not 0, date code must be valid
        if (QuantityEdit.Text.Trim() != "0" && TrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode) && !m_validDateCode)
        {
          // The quantity is compared as text, so only exactly "0" skips this check. "0.0" or an
          // empty box still needs a valid date code on a date-code-tracked item.
          throw new Exception(LanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE);
        }

        // A fresh rules object for this submission; ProcessOtherFields below reuses it.
        TrackByRules twRule = new TrackByRules();
        // Starts at the enum value 0. ProcessTrackBys sets it by ref to the field that failed, and
        // the switch below reads it.
        TrackByRules.ValidationException failure = 0;
        try
        {
          // Date code, serial number and lot go in trimmed from their boxes, with three empty
          // strings for the other track-by slots. The value list is passed by ref, so its entries
          // can change before AuditRules reads it.
          twRule.ProcessTrackBys(WtFormType.Audit, m_Item, null, DateCodeEdit.Text.Trim(), SerialNumberEdit.Text.Trim(), LotEdit.Text.Trim(), "", "", "", ref m_TrackbyValueList, m_Tran, ref failure);
        }
        catch (System.Exception e)
        {
          // The error is shown and the transaction rolled back before focus moves, so the message
          // appears over the field that caused it.
          OnDisplayError(e);
          //Set focuse back to Track by field
          trans.Rollback();
          // Only serial, date code, lot and PO failures move focus; any other value, including 0,
          // leaves focus where it is.
          switch (failure)
          {
            case TrackByRules.ValidationException.SerialNumber:
              SerialNumberEdit.Focus();
              SerialNumberEdit.SelectAll();
              break;
            case TrackByRules.ValidationException.DateCode:
              DateCodeEdit.Focus();
              DateCodeEdit.SelectAll();
              break;
            case TrackByRules.ValidationException.Lot:
              LotEdit.Focus();
              LotEdit.SelectAll();
              break;
            case TrackByRules.ValidationException.PO:
              POEdit.Focus();
              POEdit.SelectAll();
              break;
          }
          // Returns without OnSubmit, so the entered values stay on screen for correction.
          return;
        }

        // May be empty; the tran code rule check decides whether that is allowed.
        String sTranCode = TranCodeEdit.Text.Trim();

        // Checks the tran code for the audit form and item; a failure throws to the general
        // handler, which rolls back.
        twRule.ProcessOtherFields(WtFormType.Audit, m_Item, sTranCode, null, null);

        QuantityRules twOt = new QuantityRules();
        // The quantity text is validated and written into m_Tran, which is passed by ref.
        twOt.ProcessQuantity(WtFormType.Audit, m_Item, 0, QuantityEdit.Text.Trim(), ref m_Tran);

        // Defaults to auditing all contents. It becomes false only when the checkbox is shown,
        // meaning a specific track-by was scanned, and the user has cleared it.
        bool allContent = true;
        if (cbTransactAsWhole.Visible && !cbTransactAsWhole.Checked)
        {
          allContent = false;
        }

        // Everything the commit needs is captured here: item id, track-by values, tran code, the
        // transaction record and the all-contents flag.
        AuditRules auditRule = new AuditRules(m_Item.ItemId, m_TrackbyValueList, sTranCode, m_Tran, allContent);

        // When CommitAudit returns false the work is rolled back without a message here, and
        // OnSubmit still runs afterwards.
        if (auditRule.CommitAudit(trans))
        {
          trans.Commit();
          // After a committed audit of only part of the contents, if location entry is editable:
          // site text is cleared, the item text is copied into the location box, and LabelClick
          // flips the location label's pin state.
          if (cbTransactAsWhole.Visible && !cbTransactAsWhole.Checked && !LocationEdit.ReadOnly && LocationEdit.Enabled)
          {
            SiteEdit.Text = "";
            LocationEdit.Focus();
            LocationEdit.Text = ItemEdit.Text;
            LabelClick(LocationLabel, null);
          }
        }
        else
          trans.Rollback();

        // Reached after either commit or rollback.
        OnSubmit();
      }
      catch (Pelmevia.Mobile.PPC.Utility.ApiException aEx)
      {
        // This handler only restores the cursor and shows the error.
        Cursor.Current = Cursors.Default;
        OnDisplayError(aEx);
      }
      catch (System.Exception ex)
      {
        // Shows the error first, then rolls back the transaction opened above.
        OnDisplayError(ex);
        trans.Rollback();
      }
    }

    /// <summary>
    /// Runs the same path as the base form's OK handling.
    /// </summary>
    private void OKButton_Click(object sender, System.EventArgs e)
    {
      ClickOKButton();
    }

    /// <summary>
    /// Cancel just closes; nothing is written.
    /// </summary>
    protected override void ClickCancelButton()
    {
      this.Close();
    }

    private void CloseButton_Click(object sender, System.EventArgs e)
    {
      ClickCancelButton();
    }

    /// <summary>
    /// Clears entries and record objects, reloads the default site, unpins every label and lays out
    /// track-by fields for a blank item. The audit window entry, m_AuditWindow, m_TrackbyValueList,
    /// m_validDateCode and the expected quantity label are not touched here, so they carry over
    /// from one count to the next.
    /// </summary>
    protected void OnReset()
    {
      // Hidden until the next item search returns a specific track-by.
      cbTransactAsWhole.Visible = false;
      // A new transaction record, so the track-by and location ids from the last count do not leak
      // into the next one.
      m_Tran = new WtTran();
      //*** Clear data entry fields ***
      ItemEdit.Text = "";
      m_Item = new WtItem();
      SiteEdit.Text = "";
      m_Site = new WtSite();
      LocationEdit.Text = "";
      m_Location = new WtLocation();
      TranCodeEdit.Text = "";
      LotEdit.Text = "";
      DateCodeEdit.Text = "";
      DateCodeEdit.Text = "";
      SerialNumberEdit.Text = "";
      QuantityEdit.Text = "";

      //*** Fill site/location with default values first ***
      SetupDefaultSiteInfo();

      //*** Reset pinned labels to be unpinned ***
      ResetPinning();

      //*** Set visibility and location of track by field based on item trackby setting ***
      WtItem rec = new WtItem();
      // A blank WtItem is passed so that track-by fields take the layout used when no item is
      // chosen.
      PpcUtility.SetTrackByFieldVisAndLoc(ItemEdit.Location, ControlList, (int)WtFormType.Audit, rec);

      SiteEdit.Focus();
      Set_gnCurrentControl(0);
    }

    private void ResetButton_Click(object sender, System.EventArgs e)
    {
      OnReset();
    }

    /// <summary>
    /// Fills site and location from the item's primary location when the site box is editable. It
    /// does nothing when no item is chosen. A false m_bSetUpPrimaryLocation skips exactly one call.
    /// All errors are ignored.
    /// </summary>
    protected void SetupPrimaryLocation()
    {
      // One-shot skip: the flag is restored so the next call proceeds.
      if (!m_bSetUpPrimaryLocation)
      {
        m_bSetUpPrimaryLocation = true;
        return;
      }

      int iLocId = 0;
      string sLocValue = "";

      try
      {
        ItemRules irule = new ItemRules();


        if (m_Item == null || m_Item.ItemId == 0)
          return;

        // The site id goes in through iLocId: the chosen site, or the default site when none is
        // chosen.
        iLocId = ((m_Site == null || m_Site.SiteId == 0) ? PpcUtility.DefaultSite : m_Site.SiteId);

        // GetItemPrimaryLoc may rewrite both iLocId and sLocValue through ref. When no site was
        // chosen, the rewritten number is then passed to SiteRules.GetSite.
        ItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref iLocId, ref sLocValue);

        // Only an unresolved site is replaced; a site chosen by the user is kept.
        if (m_Site == null || m_Site.SiteId == 0)
        {
          if (iLocId > 0)
            m_Site = SiteRules.GetSite(iLocId);//Had to do this because the location was being assigned without the site
        }

        if (m_Site != null && m_Site.SiteId > 0)
        {
          // A read-only site box keeps its contents, and the location text is left alone as well.
          if ((!SiteEdit.ReadOnly))//If the control is not locked
          {
            SiteEdit.Text = m_Site.SiteName;
            this.SetFocusAfter(ItemEdit);
            LocationEdit.Text = sLocValue;

            this.SetFocusAfter(SiteEdit);
          }
        }
        else
        {
          if (!SiteEdit.ReadOnly)//If the control is not locked
          {
            SiteEdit.Text = string.Empty;
            this.SetFocusAfter(ItemEdit);
          }
        }

        // When both site and location are hidden, focus moves on to the next available control.
        if (!SiteEdit.Visible && !LocationEdit.Visible)
          SetFocusOnNextAvailControl(false);
      }
      catch (System.Exception e1)
      {
      }

    }

    /// <summary>
    /// Loads PpcUtility.DefaultSite into m_Site and the site box. A failure is ignored, which
    /// leaves m_Site as it was; after OnReset that is a blank WtSite.
    /// </summary>
    protected void SetupDefaultSiteInfo()
    {
      try
      {
        //set when form sets up
        m_Site = SiteRules.GetSite(PpcUtility.DefaultSite);
        // A missing default site leaves the box empty.
        SiteEdit.Text = (m_Site == null) ? "" : m_Site.SiteName;
      }
      catch (System.Exception e1)
      {
      }
    }


    //*** Sets item quantity controls to value 1 if item is SN or LPN and pin qty for sn or lpn track by ***
    protected void PopulateItemQtyField(WtItem recItem, System.Windows.Forms.Control ctrQty)
    {
        // Only ever sets the quantity to 1 and pins it; items tracked any other way keep their
        // quantity and pin state. PinLabel does nothing if the label is already pinned.
        try
        {
            // Serial-numbered and license-plate-tracked items count one unit per scan.
            if (TrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.SerialNumber) || TrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.LicensePlateNumber))
            {
                ctrQty.Text = "1";
                PinLabel(QuantityLabel, true);
            }
        }
        catch (System.Exception e2)
        {
        }

    }

    //*** Populate Track by fields, and site/location on valid SN ***
    protected void PopulateItemTrackBys(WtItem item, String sSerialNum)
    {
        // Fills the serial box only when the serial exists for this item. Site, location and the
        // date code or lot boxes are filled only when exactly one detail row comes back. Only text
        // boxes change here; m_Site and m_Location are not updated. Errors are logged at debug
        // level.
        try
        {
            int trackbyId = 0;
            // Sets trackbyId through ref, and GetTrackByDetails then uses that id.
            if (TrackByRules.SerialNumberExists(item.ItemId, sSerialNum, ref trackbyId))
            {
                SerialNumberEdit.Text = sSerialNum;

                //*** Lookup site and location by serial number ***
                WtSqlResults results = TrackByRules.GetTrackByDetails(item.ItemId, trackbyId);
                // Zero or several rows leave site, location and the other track-by boxes
                // unchanged.
                if (results.GetRowCount() == 1)
                {
                    SiteEdit.Text = results.GetValueAsString("site_name", 0);
                    LocationEdit.Text = results.GetValueAsString("location_code", 0);

                    //*** Take care of other track by fields: date code and lot ***

                    if (TrackByRules.IsTrackBy(item, WtTrackbyTypeId.DateCode))
                    {
                      // Both the date code and lot take the same "trackby_value" column, each only
                      // when that box is visible and editable.
                      if (DateCodeEdit != null && DateCodeEdit.Visible && !DateCodeEdit.ReadOnly)
                      {
                        DateCodeEdit.Text = results.GetValueAsString("trackby_value", 0);
                      }
                    }

                    if (TrackByRules.IsTrackBy(item, WtTrackbyTypeId.Lot))
                    {
                      if (LotEdit != null && LotEdit.Visible && !LotEdit.ReadOnly)
                      {
                        LotEdit.Text = results.GetValueAsString("trackby_value", 0);
                      }
                    }
                }
            }
        }
        catch (Exception e1)
        {
            // Failures are only logged, so a bad serial lookup never blocks the item refresh.
            PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Debug, "PopulateItemTrackBys: " + e1.Message);
        }
    }


    //*** Refresh the selected WtItem object ***
    protected bool OnItemRefresh(System.ComponentModel.CancelEventArgs e)
    {
      // Stays true when the lookup is skipped, either because an info dialog is open or because
      // the item box is empty.
      bool bSuccessful = true;
      // Skipped while an info dialog is open, because the dialog's handler calls validation itself
      // after setting the text.
      if (!this.bInfoClicked && ItemEdit.Text.Trim().Length > 0)
      {
          try
          {
              ItemRules irule = new ItemRules();

              //*** Get matching item ***
              bool bExists;
              WtTrackby itemTrackBy = new WtTrackby();
              WtTrackby selectedTrackby = new WtTrackby();
              IO.Swagger.Model.LocationQtyModel minQtyLocation = new IO.Swagger.Model.LocationQtyModel();

              // One lookup returns the item plus three out values. itemTrackBy holds the serial
              // value, if any. selectedTrackby holds the track-by the text matched, or id 0.
              // minQtyLocation holds a site and location name for that track-by.
              if ((m_Item = irule.SearchForItemSimple(ItemEdit.Text.Trim(), true, true, out bExists, out itemTrackBy, out selectedTrackby, out minQtyLocation)) != null)
              {
                  // Track-by id 0 means the text matched the item itself rather than one of its
                  // track-by values.
                  m_Tran.TrackbyId = selectedTrackby.TrackbyId;
                  // On a plain item match, the box is normalised to the item number and the
                  // all-contents checkbox is hidden.
                  if (selectedTrackby.TrackbyId == 0)
                  {
                      ItemEdit.Text = m_Item.ItemNumber;
                      cbTransactAsWhole.Visible = false;
                  }
                  else
                  {
                      // A specific track-by was matched, so the user gets the choice to audit all
                      // contents, checked by default.
                      cbTransactAsWhole.Visible = true;
                      cbTransactAsWhole.Checked = true;
                  }
                  //*** Check to see if item is reconcilable, if not, ignore scan ***
                  if (this.PreCheckItemType(e))
                  {
                      //*** Set visibility and location of track by field based on item trackby setting ***
                      PpcUtility.SetTrackByFieldVisAndLoc(ItemEdit.Location, ControlList, (int)WtFormType.Audit, m_Item);

                      //*** Check for valid item trackby (SN) ***
                      if (!String.IsNullOrEmpty(itemTrackBy.TrackbyValue) && SerialNumberEdit.Visible)
                      {
                          // Reached only when a serial value came back and the serial box is
                          // visible after the layout step above.
                          PopulateItemTrackBys(m_Item, itemTrackBy.TrackbyValue); //Populate site/location based on SN if valid

                          // Stops SetupPrimaryLocation from overwriting the site and location just
                          // taken from the serial scan.
                          m_bSetUpPrimaryLocation = false; //disable setting up location by itempartner
                          // Text taken from minQtyLocation replaces anything PopulateItemTrackBys
                          // wrote. A missing LocationId becomes 0, which ClickOKButton then
                          // rejects.
                          SiteEdit.Text = minQtyLocation.SiteName;
                          LocationEdit.Text = minQtyLocation.LocationCode;

                          m_Location.LocationCode = minQtyLocation.LocationCode;
                          m_Location.LocationId =  minQtyLocation.LocationId ?? 0;
                          // Only the site name is set; SiteId keeps its earlier value, which is
                          // why ClickOKButton also accepts a site that has only a name.
                          m_Site.SiteName = minQtyLocation.SiteName;
                          m_Tran.LocationId = minQtyLocation.LocationId ?? 0;
                      }

                      // Focus moves past the item box once the item is accepted.
                      SetFocusAfter(ItemEdit);
                  }
                  else
                  {
                    // PreCheckItemType has already shown why the item is refused and kept focus on
                    // the box.
                    bSuccessful = false;
                  }
              }
              else if (bExists)
              {
                // No item came back but bExists is set, so the user picks from a search over all
                // records matching the typed text.
                SearchForm dlg = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item);
                dlg.PresetSearchToAll = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                  //*** If selected doesn't work, artificially refresh ***
                  ItemEdit.Text = dlg.SelectedValue;
                  // Re-runs the lookup on the chosen value and returns that call's result.
                  return OnItemRefresh(e);
                }
                else
                {
                  // e must not be null here. The only null caller, AuditForm_Load, arrives with an
                  // empty box and never reaches this branch.
                  e.Cancel = true;
                  ItemEdit.SelectAll();
                  bSuccessful = false;
                }
              }
              else
              {
                // Unknown item: the message is shown, focus stays and the text is selected for
                // re-entry.
                MobileUtility.HandleException(LanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS, LanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                e.Cancel = true; //*** Retain focus ***
                ItemEdit.SelectAll();
                bSuccessful = false;
              }
          }
          catch (System.Exception e1)
          {
              // Database errors are reported, but e.Cancel is not set, so focus is free to leave
              // the item box.
              MobileUtility.HandleException(LanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + e1.Message, LanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
              bSuccessful = false;
          }
      }

      //*** If no item text, don't use item ***
      if (ItemEdit.Text.Length == 0)
      {
        // An empty box always drops the previous item, so OK rejects the count.
        m_Item = new WtItem();
      }
      // Callers can ignore this; a failed lookup also sets e.Cancel on most paths.
      return bSuccessful;
    }


    /// <summary>
    /// Each GotFocus handler passes the focused box's position in ControlList, as filled by
    /// InitializeControlArray.
    /// </summary>
    private void AuditWindowEdit_GotFocus(object sender, EventArgs e)
    {
      Set_gnCurrentControl(0);
    }
    protected void SiteEdit_GotFocus(object sender, System.EventArgs e)
    {
      Set_gnCurrentControl(1);
    }

    protected void LocationEdit_GotFocus(object sender, System.EventArgs e)
    {
      Set_gnCurrentControl(2);
    }

    protected void ItemEdit_GotFocus(object sender, System.EventArgs e)
    {
      Set_gnCurrentControl(3);
    }

    protected void SerialNumberEdit_GotFocus(object sender, System.EventArgs e)
    {
      Set_gnCurrentControl(4);
    }

    protected void LotEdit_GotFocus(object sender, System.EventArgs e)
    {
      Set_gnCurrentControl(5);
    }

    protected void DateCodeEdit_GotFocus(object sender, System.EventArgs e)
    {
      Set_gnCurrentControl(6);
    }

    protected void TranCodeEdit_GotFocus(object sender, System.EventArgs e)
    {
      Set_gnCurrentControl(7);
    }

    protected void QuantityEdit_GotFocus(object sender, System.EventArgs e)
    {
      Set_gnCurrentControl(8);
    }

    #region Pinning Methods

    //*** This method will reset the pin property for all pining objects ***
    protected void ResetPinning()
    {
      // Each pinned entry is toggled once by LabelClick, and errors are ignored. This assumes the
      // toggle clears CtlPinned.
      try
      {
        // Runs over every ControlList entry, including hidden ones.
        for (int i = 0; i < ControlList.Count; i++)
        {
          WtControl rec = ((WtControl)ControlList[i]);
          if (rec.CtlPinned == true)
          {
            // The entry's own label is passed as the sender, so LabelClick finds the same entry
            // again.
            Object sender = rec.LabelControlObj;
            LabelClick(sender, null);
          }
        }
      }
      catch (Exception e1)
      {
      }

    }

    //*** This method will toggle pinning on and off.  Sender is the ***
    //*** clickable label matching the pin label                     ***
    protected void LabelClick(object sender, System.EventArgs e)
    {
      // Finds the ControlList entry whose label was clicked and calls the ToggleLabel overload
      // that fits that field. A sender that is not a ClickableLabel makes the cast throw, and the
      // empty catch turns that into no action. A label that is not in ControlList also does
      // nothing.
      try
      {
        WtControl ctrl;
        // A sender of another type throws here, and the error is ignored.
        ClickableLabel senders = (ClickableLabel)sender;
        for (int i = 0; i < ControlList.Count; i++)
        {
          ctrl = ((WtControl)ControlList[i]);
          ClickableLabel lbl = (ClickableLabel)ctrl.LabelControlObj;
          // Entries are matched by label instance. Fields with a named branch below use their
          // fixed controls; every other field falls through to a switch on its control's type.
          if (senders.Equals(lbl))
          {
            if (senders.Equals(ItemNumberLabel))//ItemEdit
            {
              ToggleLabel(lbl, ItemEdit, ItemInfoLabel);
            }
            else if (senders.Equals(KitItemNumberLabel))//KitItemEdit
            {
              ToggleLabel(lbl, KitItemEdit, KitItemInfoLabel);
            }
            else if (senders.Equals(POLabel))//POEdit
            {
              ToggleLabel(lbl, POEdit, POInfoLabel);
            }
            else if (senders.Equals(OrderLabel))
            {
              ToggleLabel(lbl, OrderEdit, OrderInfoLabel);
            }
            else if (senders.Equals(SiteLabel))//SiteEdit
            {
              ToggleLabel(lbl, SiteEdit, SiteInfoLabel);
            }
            else if (senders.Equals(LocationLabel))//LocationEdit
            {
              ToggleLabel(lbl, LocationEdit, LocationInfoLabel);
            }
            else if (senders.Equals(SupplierLabel))//SupplierEdit
            {
              ToggleLabel(lbl, SupplierEdit, SupplierInfoLabel);
            }
            else if (senders.Equals(CustomerLabel))//CustomerEdit
            {
              ToggleLabel(lbl, CustomerEdit, CustomerInfoLabel);
            }
            else if (senders.Equals(FromSiteLabel))//FromSiteEdit
            {
              ToggleLabel(lbl, FromSiteEdit, FromSiteInfoLabel);
            }
            else if (senders.Equals(ToSiteLabel))//ToSiteEdit
            {
              ToggleLabel(lbl, ToSiteEdit, ToSiteInfoLabel);
            }
            else if (senders.Equals(FromLocationLabel))//FromLocationEdit
            {
              ToggleLabel(lbl, FromLocationEdit, FromLocationInfoLabel);
            }
            else if (senders.Equals(ToLocationLabel))//ToLocationEdit
            {
              ToggleLabel(lbl, ToLocationEdit, ToLocationInfoLabel);
            }
            else if (senders.Equals(ReasonLabel))//ReasonEdit
            {
              ToggleLabel(lbl, ReasonEdit, ReasonInfoLabel);
            }
            else if (senders.Equals(DateOptionLabel))//DueDatePicker
            {
              ToggleLabel(lbl, DueDatePicker);
            }
            else if (senders.Equals(DueDateOptionLabel))//DueDateTypeCombo & DueDatePicker
            {
              ToggleLabel(lbl, DueDatePicker, DueDateTypeCombo);
            }
            else if (senders.Equals(QuantityLabel))
            {
              // Quantity pairs with ComputationInfoLabel and passes an extra false to ToggleLabel,
              // unlike the text boxes with info buttons.
              ToggleLabel(lbl, QuantityEdit, ComputationInfoLabel, false);
            }
            else
            {
              //*** Check to see if control is a combobox, textbox, or dtm picker ***
              Type contrType = ctrl.ControlObj.GetType();
              // Type.Name matches only the exact class name, so a subclass of TextBox or ComboBox
              // lands in default and is not toggled. For example, TranCodeLabel and
              // AuditWindowLabel reach this switch through the "TextBox" case.
              switch (contrType.Name)
              {
                case "ComboBox":
                  ComboBox ibMulti = (ComboBox)ctrl.ControlObj;
                  ToggleLabel(lbl, ibMulti);
                  break;
                case "NumericUpDown":
                  NumericUpDown nud = (NumericUpDown)ctrl.ControlObj;
                  ToggleLabel(lbl, nud);
                  break;
                case "CheckBox":
                  CheckBox cb = (CheckBox)ctrl.ControlObj;
                  ToggleLabel(lbl, cb);
                  break;
                case "DateTimePicker":
                  Pelmevia.Mobile.CustomControl.DateTimePicker dtpMulti = (Pelmevia.Mobile.CustomControl.DateTimePicker)ctrl.ControlObj;
                  ToggleLabel(lbl, dtpMulti);
                  break;
                // InfoControlObj may be null, as it is for the tran code entry, and that null is
                // passed on as the info button.
                case "TextBox":
                  TextBox tbMulti = (TextBox)ctrl.ControlObj;
                  ImageButton ibInfo = (ImageButton)ctrl.InfoControlObj;
                  ToggleLabel(lbl, tbMulti, ibInfo);
                  break;
                default:
                  break;
              }
            }
          }
        }
      }
      catch (System.Exception e1)
      {
      }
    }

    /// <summary>
    /// Forces a label into the given pin state.
    /// </summary>
    protected void PinLabel(ClickableLabel lbl, bool bPinned)
    {
      // Pinned is read from the colour: Silver means pinned. PinLabel(QuantityLabel, true) on a
      // label that is already Silver therefore does nothing, and otherwise one LabelClick flips
      // it.
      bool bCurrentlyPinned = lbl.BackColor == Color.Silver;
      if (bCurrentlyPinned != bPinned)
        LabelClick(lbl, null);
    }

    #endregion //Pinning Methods

    #region Validation and Refresh

    //Primarily used for validating a scanned item
    protected bool PreCheckItemType(System.ComponentModel.CancelEventArgs e)
    {
      // Defaults to rejection, so a null m_Item returns false without a message.
      bool value = false;
      try
      {
        if (m_Item != null)
        {
            // RIR, RMA and field return items are always refused; any other type is accepted only
            // when the item is marked as inventoried.
            if (m_Item.ItemTypeId == (int)WtItemType.Rir ||
                m_Item.ItemTypeId == (int)WtItemType.Rma ||
                m_Item.ItemTypeId == (int)WtItemType.FieldReturn)
            {
              value = false;
            }
            else
              value = m_Item.Inventoried;

          // A refused item gets a message naming its type, and focus is held on the item box.
          if (!value)
          {
            string sError = String.Format(LanguageStrings.MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW, PpcUtility.GetItemTypeName(m_Item.ItemTypeId));
            MobileUtility.ShowMessageBox(sError, Text);
            if (ItemEdit != null)
            {
              // With null event args this line throws, and the catch below still returns false.
              e.Cancel = true; //*** Retain focus ***
              ItemEdit.SelectAll();
            }
          }
        }
      }
      catch (System.Exception e1)
      {
        // Any failure, including a null e, counts as not allowed.
        value = false;
      }

      return value;
    }



    #endregion //Validation and Refresh

    #region Info Button Methods

    /// <summary>
    /// Opens an item search tied to the audit form. On OK it stores the chosen record, reruns item
    /// validation on the new text and copies any serial number from the choice. Outside blind audit
    /// it also shows the expected quantity.
    /// </summary>
    protected void ItemInfoLabel_Click(object sender, System.EventArgs e)
    {
      bInfoClicked = true;
      SearchForm dlg = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item, WtFormType.Audit);
      // Blind audit sends location 0 to the search, while a normal audit sends the current
      // location id, or 0 when there is none.
      if (PpcUtility.PerformBlindAudit)
        dlg.AuditLocation = 0;
      else
        dlg.AuditLocation = m_Location == null ? 0 : m_Location.LocationId;
      
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        IO.Swagger.Model.ItemMobileSearchModel item = (IO.Swagger.Model.ItemMobileSearchModel)dlg.SelectedTag;
        // The full search record is stored before validation, so the item lookup that follows can
        // use it.
        ItemRules.InsertTempItemInfo(item);

        //*** Set value in edit field and trigger item validation ***
        ItemEdit.Text = dlg.SelectedValue;
        ItemEdit.Focus(); //for validation trigger
        bInfoClicked = false;
        // bInfoClicked is cleared first; otherwise OnItemRefresh would skip. The fresh
        // CancelEventArgs is thrown away, so a rejected item does not undo the text set here.
        ItemEdit_Validating(null, new System.ComponentModel.CancelEventArgs());

        // The serial number is copied after validation so the refresh cannot clear it; no value
        // list entry is added here.
        if (!String.IsNullOrEmpty(item.SerialNumber))            
        {
            SerialNumberEdit.Text = item.SerialNumber;
        }

        //*** We need to update our selections in case an item is selected because we have a rule set up ***
        if (!PpcUtility.PerformBlindAudit)
        {
          // A null AuditLocationQty adds nothing after the prefix, because concatenating a null
          // double? yields an empty string.
          ExpectedQtyLabel.Visible = true;
          double? dQty = ((IO.Swagger.Model.ItemMobileSearchModel)dlg.SelectedTag).AuditLocationQty;
          ExpectedQtyLabel.Text = LanguageStrings.MOBILEINVENTORY_PPC_AUDIT_EXPECTED_QTY + " " + dQty;
        }
      }
      else
      {
        ItemEdit.Focus();
        ItemEdit.SelectAll();
        bInfoClicked = false;
      }
    }

    /// <summary>
    /// Opens a site search filtered by the current audit window id, which is 0 when none is chosen,
    /// with UseSecurity off. A chosen site is validated at once, and focus always returns to the
    /// site box.
    /// </summary>
    protected void SiteInfoLabel_Click(object sender, EventArgs e)
    {
      bInfoClicked = true;
      // The audit window id comes first, so sites offered can be limited to that window.
      SearchForm dlg = new SearchForm(m_AuditWindow.AuditWindowId, SiteEdit.Text.Trim(), WtObjectType.Site);
      dlg.UseSecurity = false;

      if (dlg.ShowDialog() == DialogResult.OK)
      {
        //*** Set value in edit field ***
        SiteEdit.Text = dlg.SelectedValue;
        bInfoClicked = false;
        SiteEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
      }

      SiteEdit.Focus();
      bInfoClicked = false;
    }

    /// <summary>
    /// Location search is scoped by m_Site.SiteId, so an unresolved site (id 0) is passed on as 0.
    /// </summary>
    protected void LocationInfoLabel_Click(object sender, EventArgs e)
    {
      bInfoClicked = true;
      // Validation of the chosen value also writes the location id into m_Tran.
      SearchForm dlg = new SearchForm(m_Site.SiteId, LocationEdit.Text.Trim(), WtObjectType.Location);
      dlg.UseSecurity = false;

      if (dlg.ShowDialog() == DialogResult.OK)
      {
        //*** Set value in edit field ***
        LocationEdit.Text = dlg.SelectedValue;
        bInfoClicked = false;
        LocationEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
      }
      LocationEdit.Focus();
      bInfoClicked = false;
    }

    /// <summary>
    /// Searches serial values for the current item at the current location, passing the values
    /// already chosen. The pick goes into both the box and the value list under the serial key.
    /// </summary>
    protected void SerialNumberInfoLabel_Click(object sender, EventArgs e)
    {
      bInfoClicked = true;
      // Reads m_Item and m_Location directly, so both must be non-null when the button is pressed.
      SearchForm dlg = new SearchForm(SerialNumberEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.All,
        m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.SerialNumber, m_TrackbyValueList);

      if (dlg.ShowDialog() == DialogResult.OK)
      {
        //*** Set value in edit field ***
        SerialNumberEdit.Text = dlg.SelectedValue;
        // Replaces an existing entry or adds a new one, so each track-by type holds at most one
        // value.
        if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.SerialNumber))
          m_TrackbyValueList[(int)WtTrackbyTypeId.SerialNumber] = dlg.SelectedValue;
        else
          m_TrackbyValueList.Add((int)WtTrackbyTypeId.SerialNumber, dlg.SelectedValue);

        //*** We need to update our selections in case an item is selected because we have a rule set up ***
        if (!PpcUtility.PerformBlindAudit)
        {
          ExpectedQtyLabel.Visible = true;
          double? dQty = ((IO.Swagger.Model.ItemTrackbyValue)dlg.SelectedTag).Quantity;
          ExpectedQtyLabel.Text = LanguageStrings.MOBILEINVENTORY_PPC_AUDIT_EXPECTED_QTY + " " + dQty;
        }
      }
      SerialNumberEdit.Focus();
      bInfoClicked = false;
    }

    /// <summary>
    /// Like the serial search, but the box shows the value as selected while the list stores it in
    /// the server date format.
    /// </summary>
    protected void DateCodeInfoLabel_Click(object sender, EventArgs e)
    {
      bInfoClicked = true;
      SearchForm dlg = new SearchForm(DateCodeEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.All,
        m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.DateCode, m_TrackbyValueList);

      if (dlg.ShowDialog() == DialogResult.OK)
      {
        //*** Set value in edit field ***
        DateCodeEdit.Text = dlg.SelectedValue;

        //Format date to the server date code format
        String sFormattedDate = "";
        try
        {
          // DateTime.Parse uses the device culture; a value it cannot read is stored unchanged.
          // m_validDateCode is not changed here.
          DateTime dt = DateTime.Parse(dlg.SelectedValue);
          sFormattedDate = dt.ToString(PpcUtility.ServerDateCodeFormat);
        }
        catch (System.Exception e1)
        {
          sFormattedDate = dlg.SelectedValue;
        }

        // The list holds the server-formatted value, which is what AuditRules will receive.
        if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.DateCode))
          m_TrackbyValueList[(int)WtTrackbyTypeId.DateCode] = sFormattedDate;
        else
          m_TrackbyValueList.Add((int)WtTrackbyTypeId.DateCode, sFormattedDate);

        //*** We need to update our selections in case an item is selected because we have a rule set up ***
        if (!PpcUtility.PerformBlindAudit)
        {
          ExpectedQtyLabel.Visible = true;
          double? dQty = ((IO.Swagger.Model.ItemTrackbyValue)dlg.SelectedTag).Quantity;
          ExpectedQtyLabel.Text = LanguageStrings.MOBILEINVENTORY_PPC_AUDIT_EXPECTED_QTY + " " + dQty;
        }
      }
      DateCodeEdit.Focus();
      bInfoClicked = false;
    }

    /// <summary>
    /// Lot search with the same item and location filters; the chosen lot replaces any lot already
    /// held in the value list.
    /// </summary>
    protected void LotInfoLabel_Click(object sender, EventArgs e)
    {
      bInfoClicked = true;
      SearchForm dlg = new SearchForm(LotEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.All,
          m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.Lot, m_TrackbyValueList);

      if (dlg.ShowDialog() == DialogResult.OK)
      {
        //*** Set value in edit field ***
        LotEdit.Text = dlg.SelectedValue;
        // Replaces or adds the lot entry, keeping one value per track-by type.
        if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.Lot))
          m_TrackbyValueList[(int)WtTrackbyTypeId.Lot] = dlg.SelectedValue;
        else
          m_TrackbyValueList.Add((int)WtTrackbyTypeId.Lot, dlg.SelectedValue);

        //*** We need to update our selections in case an item is selected because we have a rule set up ***
        if (!PpcUtility.PerformBlindAudit)
        {
          ExpectedQtyLabel.Visible = true;
          double? dQty = ((IO.Swagger.Model.ItemTrackbyValue)dlg.SelectedTag).Quantity;
          ExpectedQtyLabel.Text = LanguageStrings.MOBILEINVENTORY_PPC_AUDIT_EXPECTED_QTY + " " + dQty;
        }
      }
      LotEdit.Focus();
      bInfoClicked = false;
    }

    /// <summary>
    /// Lists audit windows with UseSecurity off; a chosen window is validated at once, which loads
    /// m_AuditWindow.
    /// </summary>
    private void AuditWindowInfoLabel_Click(object sender, EventArgs e)
    {
      bInfoClicked = true;
      SearchForm dlg = new SearchForm(AuditWindowEdit.Text.Trim(), WtObjectType.AuditWindow);
      dlg.UseSecurity = false;

      if (dlg.ShowDialog() == DialogResult.OK)
      {
        //*** Set value in edit field ***
        AuditWindowEdit.Text = dlg.SelectedValue;
        bInfoClicked = false;
        AuditWindowEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
      }
      AuditWindowEdit.Focus();
      bInfoClicked = false;
    }
    #endregion //Info Button Methods
    

    #region Edit Validating

    /// <summary>
    /// With a scanner present, the raw barcode is taken out of the box and handed to the scan rules
    /// with the item field as target. OnItemRefresh then reads whatever text the box holds
    /// afterwards.
    /// </summary>
    protected void ItemEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Drops nested calls while one validation is still running.
      if (bItemValidating)
        return;
      else
        bItemValidating = true;

      // The box is emptied before ProcessRules, which receives the barcode text that was in it.
      if (scan != null)
      {
        string barcodeText = this.ItemEdit.Text;
        //*** Clear text to allow for scanning ***
        ItemEdit.Text = "";
        // ControlList is passed so the rules can reach every registered field.
        scan.ProcessRules(barcodeText, ControlList, InputFields.ItemNumber);
      }

      // Runs even without a scanner, and on whatever text the scan rules left in the box.
      OnItemRefresh(e);
      bItemValidating = false;
    }

    /// <summary>
    /// Accepts yyyy-MM-dd, rewritten into the client date code format, or text already in the
    /// client format, both parsed with the invariant culture. Anything else shows a message but
    /// leaves the text and allows focus to leave. An empty box removes the date code from the value
    /// list but leaves m_validDateCode as it was.
    /// </summary>
    protected void DateCodeEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (DateCodeEdit.Text.Length > 0)
      {
        string targetstring = this.DateCodeEdit.Text;
        System.Globalization.CultureInfo invariantInfo = System.Globalization.CultureInfo.InvariantCulture;
        
        try
        {
          // The ISO form is tried first, and the box is rewritten so it always shows the client
          // format.
          DateTime date = DateTime.ParseExact(targetstring, "yyyy-MM-dd", invariantInfo);
          this.DateCodeEdit.Text = date.ToString(PpcUtility.ClientDateCodeFormat);
          m_validDateCode = true;
        }
        catch (System.Exception ex)
        {
          m_validDateCode = false;
        }

        if (!m_validDateCode)
        {
          try
          {
            // The second attempt only checks the client format; the text is left as typed.
            DateTime date = DateTime.ParseExact(targetstring, PpcUtility.ClientDateCodeFormat, invariantInfo);
            m_validDateCode = true;
          }
          catch (System.Exception ex)
          {
            m_validDateCode = false;
          }
        }

        // e.Cancel is not set, so focus still leaves; ClickOKButton later blocks a non-zero
        // quantity.
        if (!m_validDateCode)
        {
          MessageBox.Show(LanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE, LanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
        }
      }
      // Typed date codes are never added to the list here; ProcessTrackBys gets the box text
      // directly.
      if (this.DateCodeEdit.Text.Length == 0)
      {
        if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.DateCode))
          m_TrackbyValueList.Remove((int)WtTrackbyTypeId.DateCode);
      }
    }

    /// <summary>
    /// With a scanner present, the lot text goes through the scan rules and the item is refreshed.
    /// An empty box removes the lot from the value list.
    /// </summary>
    protected void LotEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (scan != null)
      {
        string barcodeText = this.LotEdit.Text;
        // Unlike the item box, the lot box is not cleared before ProcessRules.
        scan.ProcessRules(barcodeText, ControlList, InputFields.Lot);
        OnItemRefresh(e);
      }
      // Only removal happens here; a typed lot reaches ProcessTrackBys from the box itself.
      if (this.LotEdit.Text.Length == 0)
      {
        if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.Lot))
          m_TrackbyValueList.Remove((int)WtTrackbyTypeId.Lot);
      }
    }

    /// <summary>
    /// Same flow as the lot box, using the serial number input field and value list key.
    /// </summary>
    protected void SerialNumberEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (scan != null)
      {
        string barcodeText = this.SerialNumberEdit.Text;
        scan.ProcessRules(barcodeText, ControlList, InputFields.SerialNumber);
        OnItemRefresh(e);
      }

      // An emptied serial box drops the serial picked earlier from the search dialog.
      if (this.SerialNumberEdit.Text.Length == 0)
      {
        if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.SerialNumber))
          m_TrackbyValueList.Remove((int)WtTrackbyTypeId.SerialNumber);
      }

    }

    /// <summary>
    /// Resolves the typed site and checks it belongs to the chosen audit window, if any. It then
    /// looks up the item's primary location there and, when one exists, validates it with the same
    /// event args. Failures set Cancel, select the text and throw, so OnDisplayError shows the
    /// message.
    /// </summary>
    protected void SiteEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        if (this.SiteEdit.Text.Length > 0 && !bInfoClicked)
        {
          // The result replaces m_Site even when the lookup fails, so m_Site may be null
          // afterwards; ClickOKButton checks for that.
          m_Site = SiteRules.SiteExists(SiteEdit.Text.Trim(), false);
          if (m_Site != null && m_Site.SiteId != 0)
          {
            // No audit window (id 0) accepts any existing site.
            if (m_AuditWindow.AuditWindowId == 0 || AuditRules.SiteInAuditWindow(m_AuditWindow.AuditWindowId, m_Site.SiteId))
            {
              //*** Get primary location here ***
              string sLocValue = string.Empty;
              // The site id goes in through the ref parameter; GetItemPrimaryLoc may overwrite it
              // and the location code. m_Item.ItemId is 0 when no item is chosen yet.
              int iLocationId = m_Site.SiteId;
              ItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref iLocationId, ref sLocValue);
              // A result of 0 keeps focus in the site box without a message.
              if (iLocationId == 0)
              {
                e.Cancel = true; //*** Retain focus ***
              }
              else
              {
                // A primary location code fills the box and is validated straight away. Without a
                // code, focus moves to the location box for manual entry.
                if (sLocValue != "")
                {
                  LocationEdit.Text = sLocValue;
                  LocationEdit_Validating(LocationEdit, e);
                }
                else
                  LocationEdit.Focus();
              }
            }
            else
            {
              // A site outside the chosen audit window is rejected like an unknown site.
              e.Cancel = true;
              SiteEdit.SelectAll();
              throw new Exception(LanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
            }
          }
          else
          {
            e.Cancel = true;
            SiteEdit.SelectAll();
            throw new Exception(LanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
          }
        }

        // Clearing the box drops the site entirely, so location lookups then use site id 0.
        if (this.SiteEdit.Text.Length == 0)
        {
          m_Site = new WtSite();
        }
      }
      catch (System.Exception ex)
      {
        OnDisplayError(ex);
      }
    }

    /// <summary>
    /// Looks up the typed location within m_Site.SiteId. On success it records the id in m_Tran,
    /// shows the stored code and moves focus on. Unknown locations set Cancel and report through
    /// OnDisplayError.
    /// </summary>
    protected void LocationEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        if (this.LocationEdit.Text.Length > 0 && !bInfoClicked)
        {
          //*** If specified, overide primary location with one entered ***
          WtTrackby trackby = null;
          // The result replaces m_Location even when it is null; the trackby out value is not used
          // here.
          m_Location = LocationRules.LocationExists(m_Site.SiteId, LocationEdit.Text.Trim(), ref trackby);
          if (m_Location != null && m_Location.LocationId != 0)
          {
            // The transaction gets the location id as soon as it validates, not at submit time.
            m_Tran.LocationId = m_Location.LocationId;
            LocationEdit.Text = m_Location.LocationCode;
            this.SetFocusAfter(LocationEdit);
          }
          else
          {
            e.Cancel = true;
            LocationEdit.SelectAll();
            throw new Exception(LanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
          }
        }

        // An empty box resets m_Location to id 0, which ClickOKButton rejects.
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
    /// Skips checking when no item is chosen or the box is empty. Non-decimal text is rejected with
    /// focus kept. Serial-tracked items have any quantity other than 0 or 1 forced to "1".
    /// </summary>
    protected void QuantityEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      string qty = QuantityEdit.Text.Trim();
      // The rules below depend on the item's tracking, so nothing is checked before an item is
      // known.
      if (m_Item == null || m_Item.ItemId <= 0)
      {
          return;
      }

      // if qty is empty don't need to do anything
      if (String.IsNullOrEmpty(qty))
      {
        return;
      }

      // A failed decimal check keeps focus in the box with the text selected.
      if (!IsDecimal(qty))
      {
        OnDisplayError(new Exception(LanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID));
        e.Cancel = true;
        QuantityEdit.SelectAll();
        return;
      }
      
      // Only serial-number tracking limits the value here; other tracked items keep what was
      // typed.
      if (TrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber))
      {
        decimal fQty = Convert.ToDecimal(qty);
        // The comparison is numeric: "5" becomes "1", "0" stays, and "1.0" equals 1 and so stays
        // as typed.
        if (fQty != 1 && fQty != 0)
          QuantityEdit.Text = "1";
      }
    }

    /// <summary>
    /// Loads the named audit window, rejecting unknown names with Cancel and a message. An empty
    /// box resets m_AuditWindow to id 0, which lifts the site restriction.
    /// </summary>
    private void AuditWindowEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        if (this.AuditWindowEdit.Text.Length > 0 && !bInfoClicked)
        {
          // A failed lookup leaves m_AuditWindow null until the box is emptied or a valid name is
          // entered.
          m_AuditWindow = AuditRules.AuditWindowExists(AuditWindowEdit.Text.Trim());
          if (m_AuditWindow == null || m_AuditWindow.AuditWindowId == 0)
          {
            e.Cancel = true;
            AuditWindowEdit.SelectAll();
            throw new Exception(LanguageStrings.MOBILEINVENTORY_PPC_AUDIT_WINDOW_NOTVALID);
          }
        }

        // Id 0 here makes SiteEdit_Validating accept any existing site again.
        if (this.AuditWindowEdit.Text.Length == 0)
        {
          m_AuditWindow = new WtAuditWindow();
        }
      }
      catch (System.Exception ex)
      {
        OnDisplayError(ex);
      }
    }
    #endregion //Edit Validating

    #region Date Picker

    /// <summary>
    /// Opens the picker on the date in the text box, read with DateTime.Parse in the device
    /// culture, or on today when that fails.
    /// </summary>
    protected void DateCodePicker_GotFocus(object sender, System.EventArgs e)
    {
      try
      {
        // Setting Value raises ValueChanged when the date differs, which rewrites the text box and
        // marks the date code valid. Focusing the picker over unreadable text therefore ends with
        // today's date counted as valid.
        DateTime dt = DateTime.Parse(DateCodeEdit.Text);
        DateCodePicker.Value = dt;
      }
      catch (System.Exception e1)
      {
        DateCodePicker.Value = DateTime.Today;
      }
    }

    /// <summary>
    /// Any picker change, whether by the user or from the GotFocus handler, counts as a valid date
    /// code.
    /// </summary>
    protected void DateCodePicker_ValueChanged(object sender, System.EventArgs e)
    {
      // Only the date part is kept, written in the client date code format that
      // DateCodeEdit_Validating accepts.
      DateCodeEdit.Text = DateCodePicker.Value.Date.ToString(PpcUtility.ClientDateCodeFormat);
      m_validDateCode = true;
    }

    #endregion //Date Picker
  }
}
