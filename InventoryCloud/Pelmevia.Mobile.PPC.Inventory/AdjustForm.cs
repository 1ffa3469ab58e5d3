/*
 * Runs a single screen for adjusting the stock quantity of one item at a site and location on a
 * Windows CE device, recorded through the local SQL Server CE connection. The constructor builds
 * the controls, registers nine entries in ControlList in a fixed order that the GotFocus handlers
 * rely on by index, and fills the computation-method combo with three adjust types. Each
 * Validating handler looks up what was typed or scanned and caches the result in m_Item, m_Site,
 * m_Location or m_reason, copying ids into m_Tran; track-by values collect in m_TrackbyValueList.
 * ClickOKButton opens a transaction, rechecks those cached records, runs the track-by,
 * other-field, adjust-option and quantity rules in that order, and commits through WtAdjustRules.
 * The info buttons open SearchForm dialogs and set bInfoLabelClicked so validation lookups are
 * skipped while a dialog is up.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Microsoft.WindowsCE.Forms;
using System.Collections.Generic;

using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Generated;
using Pelmevia.Utility;
using IO.Swagger.Api;
using IO.Swagger.Model;
using IO.Swagger.Client;

namespace Pelmevia.Mobile.PPC.Inventory
{
	/// <summary>
	/// AdjustForm class is the actual Adjust screen for this software
	/// </summary>
	public class AdjustForm : ScannableBaseForm
	{
		#region Fields

		/// <summary>
		/// Only the controls created in InitializeComponent hold instances on this form; the rest,
		/// such as the kit, PO, supplier, customer, from/to and due-date controls, are never
		/// assigned in this class and stay null, which is why LabelClick can compare against them
		/// without matching.
		/// </summary>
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
		protected ImageButton SerialNumberInfoLabel;
		protected ImageButton LotInfoLabel;
		protected ImageButton DateCodeInfoLabel;
		/// <summary>
		/// Sits at the same position as DateCodeEdit and is registered as the date code entry's
		/// associated control; choosing a date writes it back into DateCodeEdit in the client date
		/// code format.
		/// </summary>
		private System.Windows.Forms.DateTimePicker DateCodePicker;
		protected TextBox NumOfReceipt;

		#endregion

		
		#region Properties

		/// <summary>
		/// Transaction record that the handlers fill as fields validate (LocationId, ReasonId); it
		/// is passed by ref to the quantity rules and then handed to WtAdjustRules for the commit.
		/// </summary>
		private WtTran m_Tran;
		/// <summary>
		/// Current Tran that user was editing
		/// </summary>
		public WtTran CurrentTran
		{
			get
			{
				return m_Tran;
			}
			set
			{
				m_Tran = value;
			}
		}

		/// <summary>
		/// Set true when DateCodeEdit text parses in either accepted format or when a date is
		/// picked; ClickOKButton refuses to commit a date-code-tracked item while it is false.
		/// </summary>
		private bool m_validDateCode = false;
		#endregion
		
		/// <summary>
		/// When set, the item, lot and serial number validators pass the raw text, ControlList and
		/// the field kind to ProcessRules before doing their own lookup.
		/// </summary>
		public PelmeviaReader scan;
		//Backup records of current loaded item, site, and location
		protected WtItem m_Item = new WtItem();

		/// <summary>
		/// Starting with empty records instead of null lets the id checks in ClickOKButton and the
		/// m_Site.SiteId read in LocationEdit_Validating run before any lookup has happened.
		/// </summary>
		protected WtSite m_Site = new WtSite();
		protected WtLocation m_Location = new WtLocation();
		protected WtSite m_ToSite = new WtSite();

		//Member to cache last scanned reason
		protected WtReasonAdjust m_reason = new WtReasonAdjust();

		protected WtFormType m_InventoryFormType;

		//For Button Customization/Proper Error Handling
		protected bool m_bCanNew = false;

		protected bool m_bRefreshed = false;

		/// <summary>
		/// Guards ItemEdit_Validating against re-entry, since the item lookup can open SearchForm
		/// or message boxes whose focus changes fire Validating on ItemEdit again.
		/// </summary>
		private bool bItemValidating = false;

		//Associated track bys of the item
		protected Dictionary<int, string> m_TrackbyValueList = new Dictionary<int, string>();

		//Whether we should setup primary location when setting up item information
		protected bool m_bSetUpPrimaryLocation = true;


		#region Override Methods


		/// <summary>
		/// Constructor
		/// </summary>
		public AdjustForm()
		{
			// All setup lives in Constructor so the order of its steps is kept in one place.
			Constructor();
		}


		/// <summary>
		/// Order matters here: InitializeComponent creates the controls, LoadLanguageStrings adds
		/// the three adjust types read just below, and InitializeControlArray builds ControlList
		/// before OnReset and the combo event handler walk it.
		/// </summary>
		private void Constructor()
		{
			//Initialize transaction
			m_Tran = new WtTran();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must run before Items[0] is read below, because this call is what adds the adjust
			// types to the combo.
			LoadLanguageStrings();
			// Must precede setting SelectedIndex and OnReset; the SelectedIndexChanged handler
			// indexes ControlList and OnReset passes it to ResetPinning and
			// SetTrackByFieldVisAndLoc.
			InitializeControlArray();
			//Set default value of computation method
			ReasonLabel.Text = GetComputationMethodString(
				((WtAdjustType)ComputationInfoLabel.Items[0]).displayText.Trim());
			// Setting the index fires ComputationInfoLabel_SelectionIndexChanged, which fills
			// ReasonEdit with the first code for the selected type if it is empty or invalid.
			ComputationInfoLabel.SelectedIndex = 0;
			// OnReset clears ReasonEdit among other fields, so the default reason is filled in
			// again right after it.
			OnReset();
			// Type id 0 is the By Count entry added first in LoadLanguageStrings.
			ReasonEdit.Text = WtAdjustRules.GetFirstAdjustCode(0);
			// Called directly with null arguments to load m_reason and m_Tran.ReasonId for the
			// default code; the success path reads neither argument, while an unknown code reaches
			// the catch block and is shown through OnDisplayError.
			ReasonEdit_Validating(null, null);
		}

		/// <summary>
		/// Wired to the form's Load event; it hides the base member of the same name rather than
		/// overriding it.
		/// </summary>
		new private void AdjustForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				//Set default cursor as wait cursor
				Cursor.Current = Cursors.WaitCursor;

				//Initialize other controls on form.

                WtMobileUtility.InitializeForm(this);
				

				// Only refreshes when ItemEdit already holds text at load time; a blank form skips
				// the lookup entirely.
				if(ItemEdit.Text.Trim() != "")
				{
					OnItemRefresh(null);
				}
			}
			catch(Exception ex)
			{
				// Any failure while preparing the form shows the message and closes the screen
				// instead of leaving it half set up.
				WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
				Close();
			}
			finally
			{
				//Set default cursor back
				Cursor.Current = Cursors.Default;
			}

			//Size to Full Screen
			if (SystemSettings.Platform == WinCEPlatform.Unknown)
				this.WindowState = FormWindowState.Maximized; 
		}

		/// <summary>
		/// Initialize control array of a form
		/// </summary>
		private void InitializeControlArray()
		{
			// The Add order below fixes each entry's index: item 0, site 1, location 2, serial
			// number 3, lot 4, date code 5, tran code 6, reason 7, quantity 8; the GotFocus
			// handlers and the combo handler depend on these positions.
			ControlList.Clear();

			// Each WtControl ties an input box to its label and info button so LabelClick and the
			// track-by layout code can treat them as one field.
			WtControl ctl = new WtControl();
			ctl.ControlObj = ItemEdit;
			ctl.ControlObj.Name = "ItemEdit";
			ctl.LabelControlObj = ItemNumberLabel;
			ctl.InfoControlObj = ItemInfoLabel;
			ItemNumberLabel.Click += new System.EventHandler(LabelClick);
			// WhiteSmoke is the unpinned colour; PinLabel treats Silver as pinned, so every label
			// starts unpinned.
			ItemNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "ItemEdit";
			ControlList.Add(ctl);

			ctl = new WtControl();
			ctl.ControlObj = SiteEdit;
			ctl.ControlObj.Name = "SiteEdit";
			ctl.LabelControlObj = SiteLabel;
			ctl.InfoControlObj = SiteInfoLabel;
			SiteLabel.Click += new System.EventHandler(LabelClick);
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
			LocationLabel.Click += new System.EventHandler(LabelClick);
			LocationLabel.BackColor = System.Drawing.Color.WhiteSmoke;			
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "LocationEdit";
			ControlList.Add(ctl);
			
			ctl = new WtControl();
			ctl.ControlObj = SerialNumberEdit;
			ctl.ControlObj.Name = "SerialNunmberEdit";
			ctl.LabelControlObj = SerialNumberLabel;
			ctl.InfoControlObj = SerialNumberInfoLabel;
			SerialNumberLabel.Click += new System.EventHandler(LabelClick);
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
			LotLabel.Click += new System.EventHandler(LabelClick);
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
			// The picker is linked to the date code entry so it is handled together with
			// DateCodeEdit as one field.
			ctl.AssociatedControlObj = DateCodePicker;
			DateCodeLabel.Click += new System.EventHandler(LabelClick);
			DateCodeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "DateCodeEdit";
			ControlList.Add(ctl);

			ctl = new WtControl();
			ctl.ControlObj = TranCodeEdit;
			ctl.ControlObj.Name = "TranCodeEdit";
			ctl.LabelControlObj = TranCodeLabel;
			TranCodeLabel.Click += new System.EventHandler(LabelClick);
			TranCodeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			// The entry stays in ControlList even when the metadata hides it, so the indices after
			// it keep their values; only CtlEnabled and the visibility change.
			ctl.CtlEnabled = IsMetaDataVisible(WtFormType.Adjust, "trans_code");
			ctl.CtlPinned = false;
			ctl.CtlName = "TranCodeEdit";
			ControlList.Add(ctl);
			// Both the box and its label are hidden together when the metadata does not show the
			// transaction code field.
			if (!IsMetaDataVisible(WtFormType.Adjust, "trans_code"))
			{
				TranCodeEdit.Visible = false;
				TranCodeLabel.Visible = false;
			}

			ctl = new WtControl();
			ctl.ControlObj = ReasonEdit;
			ctl.ControlObj.Name = "ReasonEdit";
			ctl.LabelControlObj = ReasonLabel;
			ctl.InfoControlObj = ReasonInfoLabel;
			// The computation combo is tied to the reason field, so toggling the reason label also
			// toggles the combo.
			ctl.AssociatedControlObj = ComputationInfoLabel;
			ReasonLabel.Click += new System.EventHandler(LabelClick);
			ReasonLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "ReasonEdit";
			ControlList.Add(ctl);			

			ctl = new WtControl();
			ctl.ControlObj = QuantityEdit;
			ctl.ControlObj.Name = "QuantityEdit";
			ctl.LabelControlObj = QuantityLabel;
			QuantityLabel.Click += new System.EventHandler(LabelClick);
			QuantityLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "QuantityEdit";
			ControlList.Add(ctl);

			// The combo overlaps ReasonLabel; matching its height to a label keeps the two the
			// same size where they stack.
			ComputationInfoLabel.Visible = true;
			ComputationInfoLabel.Height = QuantityLabel.Height;
		}

		/// <summary>
		/// Procedure to load language strings depending upon if metadata exists or not
		/// </summary>
		private void LoadLanguageStrings()
		{
			// Title comes from the "adjust" metadata label, falling back to the built-in string.
			Text = WtPpcUtility.GetLabel("adjust",WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_ADJUST_INVENTORY);
			
			// Each call pairs a metadata field key with a label and a fallback string, so labels
			// follow metadata where it exists.
			SetLabelText(WtFormType.Adjust,"asset_tag",ref ItemNumberLabel,WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
			SetLabelText(WtFormType.Adjust,"site_name",ref SiteLabel,WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
			SetLabelText(WtFormType.Adjust,"location",ref LocationLabel,WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
			SetLabelText(WtFormType.Adjust,"track_lots",ref LotLabel,WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
			SetLabelText(WtFormType.Adjust,"track_date_codes",ref DateCodeLabel,WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
			SetLabelText(WtFormType.Adjust,"track_serial_numbers",ref SerialNumberLabel,WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
			SetLabelText(WtFormType.Adjust,"trans_code",ref TranCodeLabel,WtLanguageStrings.MOBILEINVENTORY_PPC_TRANCODE_LABEL);
			SetLabelText(WtFormType.Adjust,"reason",ref ReasonLabel,WtLanguageStrings.MOBILEINVENTORY_PPC_REASON_LABEL);			
			SetLabelText(WtFormType.Adjust,"quantity",ref QuantityLabel,WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);			


			// The ids 0, 1 and 2 are what the rules and SearchForm receive; because By Count can
			// be removed and reinserted at index 0, code must read the id from the selected item
			// rather than use SelectedIndex.
			WtAdjustType ByCount = new WtAdjustType();
			ByCount.displayText = WtLanguageStrings.MOBILEINVENTORY_PPC_BY_COUNT;
			ByCount.id = 0;

			WtAdjustType ByDown = new WtAdjustType();
			ByDown.displayText = WtLanguageStrings.MOBILEINVENTORY_PPC_ADJUST_DOWN;
			ByDown.id = 1;

			WtAdjustType ByUp = new WtAdjustType();
			ByUp.displayText = WtLanguageStrings.MOBILEINVENTORY_PPC_ADJUST_UP;
			ByUp.id = 2;

			// Adding By Count first makes it index 0, the default selected by the constructor and
			// by OnItemRefresh.
			ComputationInfoLabel.Items.Add(ByCount);
			ComputationInfoLabel.Items.Add(ByDown);
			ComputationInfoLabel.Items.Add(ByUp);

			// Tooltips use the shared language strings rather than the designer's placeholder
			// text.
			this.CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
			this.OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
			this.ResetButton.ToolTip = WtLanguageStrings.RESET_BUTTON;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// No resources of its own are released here; disposal is left to the base form.
			base.Dispose(disposing);
		}

	
		#endregion


		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdjustForm));
			this.ItemNumberLabel = new ClickableLabel();
			this.LocationLabel = new ClickableLabel();
			this.TranCodeLabel = new ClickableLabel();
			this.LotLabel = new ClickableLabel();
			this.DateCodeLabel = new ClickableLabel();
			this.SerialNumberLabel = new ClickableLabel();
			this.QuantityLabel = new ClickableLabel();
			this.SiteLabel = new ClickableLabel();
			this.ReasonLabel = new ClickableLabel();
			this.ItemEdit = new System.Windows.Forms.TextBox();
			this.LocationEdit = new System.Windows.Forms.TextBox();
			this.TranCodeEdit = new System.Windows.Forms.TextBox();
			this.LotEdit = new System.Windows.Forms.TextBox();
			this.DateCodeEdit = new System.Windows.Forms.TextBox();
			this.SerialNumberEdit = new System.Windows.Forms.TextBox();
			this.QuantityEdit = new System.Windows.Forms.TextBox();
			this.OKButton = new ImageButton();
			this.CloseButton = new ImageButton();
			this.ResetButton = new ImageButton();
			this.SiteEdit = new System.Windows.Forms.TextBox();
			this.ReasonEdit = new System.Windows.Forms.TextBox();
			this.ItemInfoLabel = new ImageButton();
			this.SiteInfoLabel = new ImageButton();
			this.LocationInfoLabel = new ImageButton();
			this.ReasonInfoLabel = new ImageButton();
			this.ComputationInfoLabel = new System.Windows.Forms.ComboBox();
			this.SerialNumberInfoLabel = new ImageButton();
			this.LotInfoLabel = new ImageButton();
			this.DateCodeInfoLabel = new ImageButton();
			this.DateCodePicker = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// ItemNumberLabel
			// 
			this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ItemNumberLabel.FontName = "Tahoma";
			this.ItemNumberLabel.FontSize = 9;
			this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Bold;
			this.ItemNumberLabel.Location = new System.Drawing.Point(8, 0);
			this.ItemNumberLabel.Name = "ItemNumberLabel";
			this.ItemNumberLabel.Size = new System.Drawing.Size(86, 22);
			this.ItemNumberLabel.TabIndex = 7;
			this.ItemNumberLabel.Text = "* Item #:";
			this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// LocationLabel
			// 
			this.LocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LocationLabel.FontName = "Tahoma";
			this.LocationLabel.FontSize = 9;
			this.LocationLabel.FontStyle = System.Drawing.FontStyle.Bold;
			this.LocationLabel.Location = new System.Drawing.Point(8, 44);
			this.LocationLabel.Name = "LocationLabel";
			this.LocationLabel.Size = new System.Drawing.Size(86, 22);
			this.LocationLabel.TabIndex = 8;
			this.LocationLabel.Text = "*Location:";
			this.LocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// TranCodeLabel
			// 
			this.TranCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TranCodeLabel.FontName = "Tahoma";
			this.TranCodeLabel.FontSize = 9;
			this.TranCodeLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.TranCodeLabel.Location = new System.Drawing.Point(8, 66);
			this.TranCodeLabel.Name = "TranCodeLabel";
			this.TranCodeLabel.Size = new System.Drawing.Size(86, 22);
			this.TranCodeLabel.TabIndex = 9;
			this.TranCodeLabel.Text = "*TranCode:";
			this.TranCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// LotLabel
			// 
			this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LotLabel.FontName = "Tahoma";
			this.LotLabel.FontSize = 9;
			this.LotLabel.FontStyle = System.Drawing.FontStyle.Bold;
			this.LotLabel.Location = new System.Drawing.Point(8, 110);
			this.LotLabel.Name = "LotLabel";
			this.LotLabel.Size = new System.Drawing.Size(86, 22);
			this.LotLabel.TabIndex = 11;
			this.LotLabel.Text = "*Lot:";
			this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// DateCodeLabel
			// 
			this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.DateCodeLabel.FontName = "Tahoma";
			this.DateCodeLabel.FontSize = 9;
			this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Bold;
			this.DateCodeLabel.Location = new System.Drawing.Point(8, 132);
			this.DateCodeLabel.Name = "DateCodeLabel";
			this.DateCodeLabel.Size = new System.Drawing.Size(86, 22);
			this.DateCodeLabel.TabIndex = 12;
			this.DateCodeLabel.Text = "*Date Code:";
			this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// SerialNumberLabel
			// 
			this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SerialNumberLabel.FontName = "Tahoma";
			this.SerialNumberLabel.FontSize = 9;
			this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Bold;
			this.SerialNumberLabel.Location = new System.Drawing.Point(8, 88);
			this.SerialNumberLabel.Name = "SerialNumberLabel";
			this.SerialNumberLabel.Size = new System.Drawing.Size(86, 22);
			this.SerialNumberLabel.TabIndex = 13;
			this.SerialNumberLabel.Text = "*Serial#:";
			this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// QuantityLabel
			// 
			this.QuantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.QuantityLabel.FontName = "Tahoma";
			this.QuantityLabel.FontSize = 9;
			this.QuantityLabel.FontStyle = System.Drawing.FontStyle.Bold;
			this.QuantityLabel.Location = new System.Drawing.Point(8, 176);
			this.QuantityLabel.Name = "QuantityLabel";
			this.QuantityLabel.Size = new System.Drawing.Size(86, 22);
			this.QuantityLabel.TabIndex = 14;
			this.QuantityLabel.Text = "*Quantity:";
			this.QuantityLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// SiteLabel
			// 
			this.SiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SiteLabel.FontName = "Tahoma";
			this.SiteLabel.FontSize = 9;
			this.SiteLabel.FontStyle = System.Drawing.FontStyle.Bold;
			this.SiteLabel.Location = new System.Drawing.Point(8, 22);
			this.SiteLabel.Name = "SiteLabel";
			this.SiteLabel.Size = new System.Drawing.Size(86, 22);
			this.SiteLabel.TabIndex = 23;
			this.SiteLabel.Text = "*Site:";
			this.SiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// ReasonLabel
			// 
			this.ReasonLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ReasonLabel.FontName = "Tahoma";
			this.ReasonLabel.FontSize = 9;
			this.ReasonLabel.FontStyle = System.Drawing.FontStyle.Bold;
			this.ReasonLabel.Location = new System.Drawing.Point(8, 154);
			this.ReasonLabel.Name = "ReasonLabel";
			this.ReasonLabel.Size = new System.Drawing.Size(72, 22);
			this.ReasonLabel.TabIndex = 25;
			this.ReasonLabel.Text = "*Reason:";
			this.ReasonLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// ItemEdit
			// 
			this.ItemEdit.Location = new System.Drawing.Point(96, 0);
			this.ItemEdit.Name = "ItemEdit";
			this.ItemEdit.Size = new System.Drawing.Size(104, 23);
			this.ItemEdit.TabIndex = 6;
			this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
			this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.ItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ItemEdit_Validating);
			// 
			// LocationEdit
			// 
			this.LocationEdit.Location = new System.Drawing.Point(96, 44);
			this.LocationEdit.Name = "LocationEdit";
			this.LocationEdit.Size = new System.Drawing.Size(104, 23);
			this.LocationEdit.TabIndex = 15;
			this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
			this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.LocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LocationEdit_Validating);
			// 
			// TranCodeEdit
			// 
			this.TranCodeEdit.Location = new System.Drawing.Point(96, 66);
			this.TranCodeEdit.Name = "TranCodeEdit";
			this.TranCodeEdit.Size = new System.Drawing.Size(104, 23);
			this.TranCodeEdit.TabIndex = 10;
			this.TranCodeEdit.GotFocus += new System.EventHandler(this.TranCodeEdit_GotFocus);
			this.TranCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// LotEdit
			// 
			this.LotEdit.Location = new System.Drawing.Point(96, 110);
			this.LotEdit.Name = "LotEdit";
			this.LotEdit.Size = new System.Drawing.Size(104, 23);
			this.LotEdit.TabIndex = 16;
			this.LotEdit.GotFocus += new System.EventHandler(this.LotEdit_GotFocus);
			this.LotEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.LotEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LotEdit_Validating);
			// 
			// DateCodeEdit
			// 
			this.DateCodeEdit.Location = new System.Drawing.Point(96, 132);
			this.DateCodeEdit.Name = "DateCodeEdit";
			this.DateCodeEdit.Size = new System.Drawing.Size(90, 23);
			this.DateCodeEdit.TabIndex = 17;
			this.DateCodeEdit.GotFocus += new System.EventHandler(this.DateCodeEdit_GotFocus);
			this.DateCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.DateCodeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DateCodeEdit_Validating);
			// 
			// SerialNumberEdit
			// 
			this.SerialNumberEdit.Location = new System.Drawing.Point(96, 88);
			this.SerialNumberEdit.Name = "SerialNumberEdit";
			this.SerialNumberEdit.Size = new System.Drawing.Size(104, 23);
			this.SerialNumberEdit.TabIndex = 18;
			this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
			this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.SerialNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SerialNumberEdit_Validating);
			// 
			// QuantityEdit
			// 
			this.QuantityEdit.Location = new System.Drawing.Point(96, 176);
			this.QuantityEdit.Name = "QuantityEdit";
			this.QuantityEdit.Size = new System.Drawing.Size(104, 23);
			this.QuantityEdit.TabIndex = 19;
			this.QuantityEdit.GotFocus += new System.EventHandler(this.QuantityEdit_GotFocus);
			this.QuantityEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.QuantityEdit.Validating += new System.ComponentModel.CancelEventHandler(this.QuantityEdit_Validating);
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
			this.OKButton.Location = new System.Drawing.Point(163, 257);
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
			this.CloseButton.Location = new System.Drawing.Point(197, 257);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.NotificationNumber = 0;
			this.CloseButton.Size = new System.Drawing.Size(28, 28);
			this.CloseButton.TabIndex = 20;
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
			this.ResetButton.TabIndex = 21;
			this.ResetButton.Text = "*Reset";
			this.ResetButton.ToolTip = "";
			this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
			// 
			// SiteEdit
			// 
			this.SiteEdit.Location = new System.Drawing.Point(96, 22);
			this.SiteEdit.Name = "SiteEdit";
			this.SiteEdit.Size = new System.Drawing.Size(104, 23);
			this.SiteEdit.TabIndex = 22;
			this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
			this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
			// 
			// ReasonEdit
			// 
			this.ReasonEdit.Location = new System.Drawing.Point(96, 154);
			this.ReasonEdit.Name = "ReasonEdit";
			this.ReasonEdit.Size = new System.Drawing.Size(104, 23);
			this.ReasonEdit.TabIndex = 24;
			this.ReasonEdit.GotFocus += new System.EventHandler(this.ReasonEdit_GotFocus);
			this.ReasonEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.ReasonEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ReasonEdit_Validating);
			// 
			// ItemInfoLabel
			// 
			this.ItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ItemInfoLabel.Image")));
			this.ItemInfoLabel.Location = new System.Drawing.Point(201, 0);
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
			this.SiteInfoLabel.Location = new System.Drawing.Point(201, 22);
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
			this.LocationInfoLabel.Location = new System.Drawing.Point(201, 44);
			this.LocationInfoLabel.Name = "LocationInfoLabel";
			this.LocationInfoLabel.NotificationNumber = 0;
			this.LocationInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.LocationInfoLabel.TabIndex = 2;
			this.LocationInfoLabel.Text = "i";
			this.LocationInfoLabel.ToolTip = "";
			this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
			// 
			// ReasonInfoLabel
			// 
			this.ReasonInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ReasonInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ReasonInfoLabel.Image")));
			this.ReasonInfoLabel.Location = new System.Drawing.Point(201, 154);
			this.ReasonInfoLabel.Name = "ReasonInfoLabel";
			this.ReasonInfoLabel.NotificationNumber = 0;
			this.ReasonInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.ReasonInfoLabel.TabIndex = 3;
			this.ReasonInfoLabel.Text = "i";
			this.ReasonInfoLabel.ToolTip = "";
			this.ReasonInfoLabel.Click += new System.EventHandler(this.ReasonInfoLabel_Click);
			// 
			// ComputationInfoLabel
			// 
			this.ComputationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ComputationInfoLabel.Location = new System.Drawing.Point(8, 155);
			this.ComputationInfoLabel.Name = "ComputationInfoLabel";
			this.ComputationInfoLabel.Size = new System.Drawing.Size(86, 23);
			this.ComputationInfoLabel.TabIndex = 4;
			this.ComputationInfoLabel.LostFocus += new System.EventHandler(this.ComputationInfoLabel_LostFocus);
			this.ComputationInfoLabel.SelectedIndexChanged += new System.EventHandler(this.ComputationInfoLabel_SelectionIndexChanged);
			this.ComputationInfoLabel.GotFocus += new System.EventHandler(this.ComputationInfoLabel_GotFocus);
			this.ComputationInfoLabel.DisplayMember = "displayText";
			// 
			// SerialNumberInfoLabel
			// 
			this.SerialNumberInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.SerialNumberInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SerialNumberInfoLabel.Image")));
			this.SerialNumberInfoLabel.Location = new System.Drawing.Point(201, 88);
			this.SerialNumberInfoLabel.Name = "SerialNumberInfoLabel";
			this.SerialNumberInfoLabel.NotificationNumber = 0;
			this.SerialNumberInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.SerialNumberInfoLabel.TabIndex = 26;
			this.SerialNumberInfoLabel.Text = "i";
			this.SerialNumberInfoLabel.ToolTip = "";
			this.SerialNumberInfoLabel.Click += new System.EventHandler(this.SerialNumberInfoLabel_Click);
			// 
			// LotInfoLabel
			// 
			this.LotInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.LotInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LotInfoLabel.Image")));
			this.LotInfoLabel.Location = new System.Drawing.Point(201, 110);
			this.LotInfoLabel.Name = "LotInfoLabel";
			this.LotInfoLabel.NotificationNumber = 0;
			this.LotInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.LotInfoLabel.TabIndex = 27;
			this.LotInfoLabel.Text = "i";
			this.LotInfoLabel.ToolTip = "";
			this.LotInfoLabel.Click += new System.EventHandler(this.LotInfoLabel_Click);
			// 
			// DateCodeInfoLabel
			// 
			this.DateCodeInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.DateCodeInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("DateCodeInfoLabel.Image")));
			this.DateCodeInfoLabel.Location = new System.Drawing.Point(201, 132);
			this.DateCodeInfoLabel.Name = "DateCodeInfoLabel";
			this.DateCodeInfoLabel.NotificationNumber = 0;
			this.DateCodeInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.DateCodeInfoLabel.TabIndex = 28;
			this.DateCodeInfoLabel.Text = "i";
			this.DateCodeInfoLabel.ToolTip = "";
			this.DateCodeInfoLabel.Click += new System.EventHandler(this.DateCodeInfoLabel_Click);
			// 
			// DateCodePicker
			// 
			this.DateCodePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DateCodePicker.Location = new System.Drawing.Point(96, 132);
			this.DateCodePicker.Name = "DateCodePicker";
			this.DateCodePicker.Size = new System.Drawing.Size(104, 24);
			this.DateCodePicker.TabIndex = 29;
			this.DateCodePicker.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.DateCodePicker.ValueChanged += new System.EventHandler(this.DateCodePicker_ValueChanged);
			this.DateCodePicker.GotFocus += new System.EventHandler(this.DateCodePicker_GotFocus);
			// 
			// AdjustForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(228, 288);
			this.Controls.Add(this.DateCodeInfoLabel);
			this.Controls.Add(this.LotInfoLabel);
			this.Controls.Add(this.SerialNumberInfoLabel);
			this.Controls.Add(this.ItemInfoLabel);
			this.Controls.Add(this.SiteInfoLabel);
			this.Controls.Add(this.LocationInfoLabel);
			this.Controls.Add(this.ReasonInfoLabel);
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
			this.Controls.Add(this.ReasonEdit);
			this.Controls.Add(this.ReasonLabel);
			this.Controls.Add(this.ComputationInfoLabel);
			this.Controls.Add(this.DateCodePicker);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AdjustForm";
			this.Text = "* Adjust";
			this.Load += new System.EventHandler(this.AdjustForm_Load);
			this.ResumeLayout(false);
		}

		#endregion




		#region Procedures to click Button


		/// <summary>
		/// Procedure to validate the entered values and commit the adjustment
		/// </summary>
		protected override void ClickOKButton()
		{
			// Declared outside the try so each catch block can roll back the same transaction.
			SqlCeTransaction tran = null;
			try
			{
				//Ensure that keyboard will be closed if input panel shows
				//by shifting focus to OK button
				OKButton.Focus();

                //Start new transaction
				tran = WtPpcUtility.cn.BeginTransaction();

				//Check if necessary information can be retrieved
				if(m_Item == null || m_Item.ItemId == 0 || ItemEdit.Text.Length==0)
				{
					// The cached record must have a nonzero id and the box must not be empty;
					// clearing ItemEdit after a lookup therefore blocks the commit even though
					// m_Item may still hold an earlier item.
					throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
				}
				// Because && binds tighter than ||, this reads as null, or (no id and no name), or
				// empty box; a site carrying only a name, as set by the serial number lookup,
				// passes.
				if(m_Site == null || (m_Site.SiteId == 0 && string.IsNullOrEmpty(m_Site.SiteName) || SiteEdit.Text.Length==0))
				{
					throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
				}
				// The location needs a nonzero id, which only LocationEdit_Validating or the
				// serial lookup supplies.
				if(m_Location == null || m_Location.LocationId == 0 || LocationEdit.Text.Length==0)
				{
					throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
				}
				// Date-code-tracked items need the flag set by the date code validator or the
				// picker; text that failed to parse keeps the flag false.
				if(WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode) && !m_validDateCode)
				{
					throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE);
				}

				//Check if track by fields are valid
				WtTrackByRules rules = new WtTrackByRules();
				// Starts at zero and is set by ref by ProcessTrackBys to the field that failed,
				// which drives the focus switch below.
				WtTrackByRules.ValidationException validateStatus = 0;
				try
				{
                    // Fields that do not apply to an adjustment are passed as null; the track-by
                    // dictionary is passed by ref so the rules can update it.
                    rules.ProcessTrackBys(WtFormType.Adjust, m_Item, null, DateCodeEdit.Text.Trim(), 
						SerialNumberEdit.Text.Trim(), LotEdit.Text.Trim(), null, null,	null, ref m_TrackbyValueList, m_Tran, ref validateStatus);
				}
				catch(Exception ex)
				{
                    
					// A track-by failure shows the error, rolls back and moves focus to the
					// failing field instead of falling through to the general catch.
					OnDisplayError(ex);

					tran.Rollback();

                    // Zero or any value not listed below leaves focus where it is.
                    WtTrackByRules.ValidationException control = (WtTrackByRules.ValidationException)validateStatus;
					switch(control)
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
						default:
							break;
					}
					// Returns with the transaction already rolled back, keeping every entered
					// value on screen for correction.
					return;
				}

				//Process other fields
				string trancode = TranCodeEdit.Text.Trim();
				// The trimmed transaction code is kept in a local because the same value is later
				// handed to WtAdjustRules.
				rules.ProcessOtherFields(WtFormType.Adjust, m_Item, trancode, ReasonEdit.Text.Trim(), null);

				//Process adjust option
				AdjustTypeFlags adjustType = rules.ProcessAdjustOptions(((WtAdjustType)ComputationInfoLabel.SelectedItem).id,
					ReasonEdit.Text.Trim());

				//Process quantity
				WtQuantityRules qtyRules = new WtQuantityRules();
				// The quantity rules receive the adjust type computed above and write the result
				// into m_Tran by ref.
				qtyRules.ProcessQuantity(WtFormType.Adjust, m_Item, adjustType, QuantityEdit.Text.Trim(), ref m_Tran);

				//Commit
				WtAdjustRules commitRule = new WtAdjustRules(adjustType,m_Item.ItemId, m_TrackbyValueList, trancode, m_Tran);
                // CommitAdjust decides between commit and rollback; OnSubmit below is reached with
                // either result, and only an exception skips it.
                var res = commitRule.CommitAdjust(tran);
				if(res)
					tran.Commit();
				else
					tran.Rollback();

				//Submit
				OnSubmit();
			}
			//Handle API exception
			catch(Pelmevia.Mobile.PPC.Utility.ApiException apiexp)
			{
				// The cursor is reset before the API error is shown.
				Cursor.Current = Cursors.Default;
				OnDisplayError(apiexp);

                //rollback
                tran.Rollback();
            }
            //Handle other exception. 
            //Including SQL exception
            catch (Exception exp)
			{
				// Also catches the exceptions thrown by the field checks at the top of this
				// method, so their messages reach the user through the same path.
				OnDisplayError(exp);
				//rollback
				tran.Rollback();
			}
		}

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// The click handler only forwards to the overridable method.
			ClickOKButton();
		}

		/// <summary>
		/// procedure to click cancel button
		/// </summary>
		protected override void ClickCancelButton()
		{
			//close current screen
			Close();
		}
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			// The close button only forwards to ClickCancelButton, which closes the form.
			ClickCancelButton();
		}

		/// <summary>
		/// Procedure to reset property on current the form
		/// </summary>
		protected void OnReset()
		{
			//Reset values
			ItemEdit.Text = "";
			// Only the boxes are cleared here; the cached item, location and reason records keep
			// their values, and the empty-text checks in ClickOKButton are what reject them.
			SiteEdit.Text = "";
			LocationEdit.Text = "";
			TranCodeEdit.Text = "";
			LotEdit.Text = "";
			// Returned to the same starting value InitializeComponent gives the picker.
			DateCodePicker.Value = new DateTime(1900, 1, 1);
			DateCodeEdit.Text = "";
			SerialNumberEdit.Text = "";
			QuantityEdit.Text = "";
			ReasonEdit.Text = "";

			//Reset
			SetupDefaultSiteInfo();
			// Unpins every pinned label so no value is carried into the next entry.
			ResetPinning();

			//Reset TrackBy fields visibility and locations
			WtItem recItem = new WtItem();
			// A blank WtItem lays out the track-by fields as for an item with no track-bys.
			WtPpcUtility.SetTrackByFieldVisAndLoc(this.ItemEdit.Location, ControlList, (int)WtFormType.Adjust, recItem);

			// Focus and the current-control pointer both return to the item field, ControlList
			// index 0.
			ItemEdit.Focus();
			Set_gnCurrentControl(0);

			//Reset Computation Method & ranking number
			if (ComputationInfoLabel.Items.Count == 2)
			{
				// A count of two means an earlier serial-numbered item removed By Count; it is put
				// back at index 0 and selected, for example [Down, Up] becomes [By Count, Down,
				// Up].
				WtAdjustType ByCount = new WtAdjustType();
				ByCount.displayText = WtLanguageStrings.MOBILEINVENTORY_PPC_BY_COUNT;
				ByCount.id = 0;
				ComputationInfoLabel.Items.Insert(0, ByCount);
				ComputationInfoLabel.SelectedIndex = 0;
			}
		}

		private void ResetButton_Click(object sender, System.EventArgs e)
		{
			OnReset();
		}

		#endregion




		#region Procedures that deal with UI


		/// <summary>
		/// Format a string to ensure that it appear with a ':' at the end
		/// </summary>
		/// <param name="s">input string</param>
		/// <returns>string</returns>
		protected string GetComputationMethodString(string s)
		{
			// Appends a colon only when none is present anywhere: "By Count" becomes "By Count:",
			// while "Reason:" is returned unchanged.
			string ret = s;
			if (s.IndexOf(':') == -1)
			{
				ret = ret+':';
			}

			return ret;
		}

		
		
		/// <summary>
		/// LabelClick toggles a pin, so calling it once for each pinned entry unpins it; any
		/// exception stops the loop and is ignored.
		/// </summary>
		protected void ResetPinning()
		{
			try
			{
				for(int i=0;i<ControlList.Count;i++)
				{
					// The ControlList element is cast to WtControl before its pin state is read.
					WtControl ctl = (WtControl)ControlList[i];
					if(ctl.CtlPinned)
					{
						// The entry's own label is passed as the sender so LabelClick finds this
						// same entry.
						object sender = ctl.LabelControlObj;
						LabelClick(sender, null);
					}
				}
			}
			catch(Exception)
			{

			}
		}

		/// <summary>
		/// Procedure lists what to do when a label control is clicked. Currently
		/// this event is boudn to FocusEnter event of each label control.
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void LabelClick(object sender, System.EventArgs e)
		{
			// Finds the ControlList entry whose label was clicked and toggles that field's pin
			// together with its companion controls; a sender that is not a ClickableLabel throws
			// and is ignored.
			try
			{
				// A sender matching no entry's label leaves the loop without toggling anything.
				ClickableLabel label = (ClickableLabel) sender;
				for(int ctrindex=0;ctrindex<ControlList.Count;ctrindex++)
				{
					WtControl ctl = (WtControl) ControlList[ctrindex];
					ClickableLabel lbl = (ClickableLabel) ctl.LabelControlObj;
					// Labels are matched by identity, so only the entries registered in
					// InitializeControlArray can react.
					if(label.Equals(lbl))
					{
                        // Compared against fields that are never assigned on this form, the chain
                        // can only match the item, site, location, reason and quantity labels; the
                        // other registered labels reach the fallback switch.
                        if (label.Equals(ItemNumberLabel))
                        {
                            ToggleLabel(lbl, ItemEdit, ItemInfoLabel);
                        }
                        else if (label.Equals(KitItemNumberLabel))
                        {
                            ToggleLabel(lbl, KitItemEdit, KitItemInfoLabel);
                        }
                        else if (label.Equals(POLabel))
                        {
                            ToggleLabel(lbl, POEdit, POInfoLabel);
                        }
                        else if (label.Equals(OrderLabel))
                        {
                            ToggleLabel(lbl, OrderEdit, OrderInfoLabel);
                        }
                        else if (label.Equals(SiteLabel))
                        {
                            ToggleLabel(lbl, SiteEdit, SiteInfoLabel);
                        }
                        else if (label.Equals(LocationLabel))
                        {
                            ToggleLabel(lbl, LocationEdit, LocationInfoLabel);
                        }
                        else if (label.Equals(SupplierLabel))
                        {
                            ToggleLabel(lbl, SupplierEdit, SupplierInfoLabel);
                        }
                        else if (label.Equals(CustomerLabel))
                        {
                            ToggleLabel(lbl, CustomerEdit, CustomerInfoLabel);
                        }
                        else if (label.Equals(FromSiteLabel))
                        {
                            ToggleLabel(lbl, FromSiteEdit, FromSiteInfoLabel);
                        }
                        else if (label.Equals(ToSiteLabel))
                        {
                            ToggleLabel(lbl, ToSiteEdit, ToSiteInfoLabel);
                        }
                        else if (label.Equals(FromLocationLabel))
                        {
                            ToggleLabel(lbl, FromLocationEdit, FromLocationInfoLabel);
                        }
                        else if (label.Equals(ToLocationLabel))
                        {
                            ToggleLabel(lbl, ToLocationEdit, ToLocationInfoLabel);
                        }
                        else if (label.Equals(ReasonLabel))
                        {
                            // The reason field toggles together with both the computation combo
                            // and the reason info button.
                            ToggleLabel(lbl, ReasonEdit, ComputationInfoLabel, ReasonInfoLabel);
                        }
                        else if (label.Equals(DateOptionLabel))
                        {
                            ToggleLabel(lbl, DueDatePicker);
                        }
                        else if (label.Equals(DueDateOptionLabel))
                        {
                            ToggleLabel(lbl, DueDatePicker, DueDateTypeCombo);
                        }
                        else if (label.Equals(QuantityLabel))
                        {
                            // The quantity field is toggled with a false flag and no info button.
                            ToggleLabel(lbl, QuantityEdit, false);
                        }
                        else
                        {
                            // Fallback dispatch by runtime type name; "DateTimePicker" is cast to
                            // the custom picker type.
                            Type ctlType = ctl.ControlObj.GetType();
                            switch (ctlType.Name)
                            {
                                case "ComboBox":
                                    ComboBox cbo = (ComboBox)ctl.ControlObj;
                                    ToggleLabel(lbl, cbo);
                                    break;
                                case "NumericUpDown":
                                    ToggleLabel(lbl, (NumericUpDown)ctl.ControlObj);
                                    break;
                                case "CheckBox":
                                    ToggleLabel(lbl, (CheckBox)ctl.ControlObj);
                                    break;
                                case "DateTimePicker":
                                    ToggleLabel(lbl, (Pelmevia.Mobile.CustomControl.DateTimePicker)ctl.ControlObj);
                                    break;
                                case "TextBox":
                                    TextBox producttext = (TextBox)ctl.ControlObj;
                                    ImageButton productinfobut = (ImageButton)ctl.InfoControlObj;
                                    ToggleLabel(lbl, producttext, productinfobut);
                                    break;
                                default:
                                    break;
                            }
                            // After a fallback toggle the loop moves on; since no two entries
                            // share a label, no second toggle follows.
                            continue;
                        }
						// A named branch ends the whole method after toggling once.
						return;
					}
				}


			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Procedure to pin or unpin a label
		/// </summary>
		/// <param name="lbl">label to set</param>
		/// <param name="bPinned">whether the label should be pinned</param>
		protected void PinLabel(ClickableLabel lbl, bool bPinned)
		{
			// Silver marks a pinned label; LabelClick is called only when the current state
			// differs, so repeating a call with the same flag changes nothing.
			bool isPinned = lbl.BackColor == System.Drawing.Color.Silver;
			if (isPinned != bPinned)
			{
				LabelClick(lbl, null);
			}
		}
		#endregion




		#region Procedures to handle Item populating information

		/// <summary>
		/// Procedure gets the Qty from inventory and populate as many
		/// textbox and labels as possible with returned info.
		/// </summary>
		/// <param name="e">CancelEventArgs</param> 
		protected bool OnItemRefresh(System.ComponentModel.CancelEventArgs e)
		{
			// Returns false when the item type is not allowed, the search is cancelled, the item
			// is unknown or the lookup throws.
			bool ret = true;
			// Defaults to true, so the combo is reset unless the quantity field is found pinned.
			bool bStateQuantityEdit = true;

			//Check if Quantity Field is Pinned
			foreach(WtControl ctl in ControlList)
			{
				// Only the quantity entry's pin state matters; the loop stops at the first match.
				if(ctl.ControlObj == QuantityEdit)
				{
					if (ctl.CtlPinned)
					{
						bStateQuantityEdit = false;
					}
					else
					{
						bStateQuantityEdit = true;
					}
					break;
				}
			}

			// Resetting the index to By Count fires the selection handler, which can replace the
			// reason code to fit that type.
			if(bStateQuantityEdit)
			{
				ComputationInfoLabel.Visible = true;
				ComputationInfoLabel.SelectedIndex = 0;
			}

            #region find item by Item Number
            // No lookup runs while a search dialog is open or when the box holds only spaces.
            if (!bInfoLabelClicked && ItemEdit.Text.Trim().Length > 0)
            {
				try
				{
					WtItemRules rules = new WtItemRules();
					bool suggestable = false;
					WtTrackby tTrackby = new WtTrackby();
					WtTrackby tSerialNum = new WtTrackby();
					LocationQtyModel locationQty = new LocationQtyModel();
					//Quering the database
					m_Item = rules.SearchForItemSimple(ItemEdit.Text.Trim(), true, true, out suggestable, out tTrackby, out tSerialNum, out locationQty);

					if (m_Item != null)
					{
						//Validate item
						ItemEdit.Text = m_Item.ItemNumber;
						// PreCheckItemType shows its own message and reselects ItemEdit when the
						// type cannot be adjusted.
						if (PreCheckItemType(WtFormType.Adjust))
						{
							// Saved so focus can return to the same ControlList entry after the
							// track-by fields are laid out again.
							int oldControl = gnCurrentControl;

							// Lays out the track-by fields for this item's track-bys, starting
							// from the item box position.
							WtPpcUtility.SetTrackByFieldVisAndLoc(this.ItemEdit.Location, ControlList, (int)WtFormType.Adjust, m_Item);

							//Populate Serial Number Field
							if (!String.IsNullOrEmpty(tTrackby.TrackbyValue) && SerialNumberEdit.Visible)
							{
								// Only when the lookup returned a track-by value and the serial
								// field is shown for this item.
								PopulateItemTrackBys(m_Item, tTrackby);
								// Makes the next SetupPrimaryLocation call skip once, so the
								// location found here is not replaced by the item's primary
								// location.
								m_bSetUpPrimaryLocation = false;
								SiteEdit.Text = locationQty.SiteName;
								LocationEdit.Text = locationQty.LocationCode;

								m_Location.LocationCode = locationQty.LocationCode;
								// A null location id from the lookup becomes 0, which the OK
								// checks reject.
								m_Location.LocationId = locationQty.LocationId ?? 0;

								// Only the site name is set; the OK site check accepts a name
								// without an id.
								m_Site.SiteName = locationQty.SiteName;

								m_Tran.LocationId = locationQty.LocationId ?? 0;
							}

							// Serial or license-plate items get a quantity of 1 here.
							PopulateItemQtyField(m_Item, QuantityEdit);
							SetFocusOnControl(oldControl);

							//Set up default reason code value
							if (ComputationInfoLabel.Items.Count == 3 &&
								WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber))
							{
								// A serial-numbered item loses By Count; [By Count, Down, Up]
								// becomes [Down, Up] and index 0 then selects Adjust Down.
								ComputationInfoLabel.Items.RemoveAt(0);
								ComputationInfoLabel.SelectedIndex = 0;
							}
							else if (ComputationInfoLabel.Items.Count == 2 &&
								!WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber))
							{
								// A non-serialized item after a serialized one gets By Count back
								// at index 0 and selected.
								WtAdjustType ByCount = new WtAdjustType();
								ByCount.displayText = WtLanguageStrings.MOBILEINVENTORY_PPC_BY_COUNT;
								ByCount.id = 0;
								ComputationInfoLabel.Items.Insert(0, ByCount);
								ComputationInfoLabel.SelectedIndex = 0;
							}
						}
						else
						{
							// The lookup found the item but its type cannot be adjusted here.
							ret = false;
						}
					}
					else if (suggestable)
					{
						//If the textbox value is not a valid part number, bring up the search form with
						//the textbox value as the search text
						SearchForm form = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item);
						// The search form opens preset to search everything, seeded with the typed
						// text.
						form.PresetSearchToAll = true;
						if (form.ShowDialog() == DialogResult.OK)
						{
							ItemEdit.Text = form.SelectedValue;
                            // Runs the whole refresh again with the chosen value, which now
                            // resolves directly.
                            return OnItemRefresh(e);
						}
						else
						{
							// Cancelling keeps focus in ItemEdit with the text selected for
							// correction.
							e.Cancel = true;
							ItemEdit.SelectAll();
							ret = false;
						}
					}
					else
					{
						//Part number is not in the file and not valid. Show error message, then select the text for the Edit box.
						WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
						// An unknown item that offers no search also cancels the focus change.
						e.Cancel = true;
						ItemEdit.SelectAll();
						ret = false;
					}
				}
				catch (Exception exp)
				{
					// Lookup failures are reported with the database error prefix before the
					// exception message.
					WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + exp.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
					ret = false;
				}
            }
			// An emptied box resets the cached item to a blank record with id 0.
			if (ItemEdit.Text.Length == 0)
			{
				m_Item = new WtItem();
			}
            #endregion

			return ret;
		}

		/// <summary>
		/// Procedure to populate the quantity field
		/// </summary>
		/// <param name="recItem">WtItem record to query information with</param>
		/// <param name="ctrQty">control containing quantity</param>
		protected void PopulateItemQtyField(WtItem recItem, Control ctrQty)
		{
			// Runs for serial-numbered or license-plate items; other items keep whatever quantity
			// is typed, and any exception leaves the box unchanged.
			try
			{
				if(WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.SerialNumber)
					|| WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.LicensePlateNumber))
				{
					// One serial or license plate is one unit, so the quantity becomes 1.
					ctrQty.Text = "1";
				}
			}
			catch(Exception)
			{

			}
		}


		/// <summary>
		/// Procedure to populate track by, either Serial Number, text value
		/// </summary>
		/// <param name="item"> (out)WtItem </param>
        /// <param name="tSerialNum"> Tracby object for the serialnumber </param>
		protected void PopulateItemTrackBys(WtItem item, WtTrackby tSerialNum)
		{
			// Copies the track-by value into the serial box; a failure is only logged at debug
			// level.
			try
			{
                SerialNumberEdit.Text = tSerialNum.TrackbyValue;
			}
			catch(Exception exp)
			{
				PelmeviaLogger.Log(WtLogLevel.Debug, "PopulateItemTrackBys: " + exp.Message);    
			}
		}


		/// <summary>
		/// Procedure to setup the Site information
		/// </summary>
		protected void SetupDefaultSiteInfo()
		{
			// Reloads m_Site from the default site id; a null result leaves SiteEdit blank, and
			// any exception leaves both as they were.
			try
			{
				//Get site guid knowing site id
				m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
				SiteEdit.Text = (m_Site==null)?"":m_Site.SiteName;
			}
			catch(Exception)
			{
			}
		}
		

		/// <summary>
		/// Procedure to setup the primary location information for the given item
		/// </summary>
		protected void SetupPrimaryLocation()		{
					
			// One-shot skip set by the serial lookup; the flag is re-armed and nothing else
			// changes.
			if(!m_bSetUpPrimaryLocation)
			{
				m_bSetUpPrimaryLocation = true;
				return;
			}

			// Zero and an empty code are the starting values GetItemPrimaryLoc may replace by ref.
			int siteId = 0;
			string locationCode = "";
			try
			{
				WtItemRules rules = new WtItemRules();

				// Nothing is looked up until an item with a real id is cached.
				if(m_Item==null || m_Item.ItemId == 0)
				{
					return;
				}

				
				//Get address of default site
				siteId = (m_Site == null || m_Site.SiteId==0)?WtPpcUtility.DefaultSite:m_Site.SiteId;

				// Updates siteId and locationCode by ref with the item's primary location,
				// starting from the current or default site.
				WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref siteId, ref locationCode);

				//If current site is not initialized then do it here
				if(m_Site == null || m_Site.SiteId == 0)
				{
					// The site record is only loaded when none is cached and the lookup returned a
					// positive id.
					if(siteId > 0)
					{
						m_Site = WtSiteRules.GetSite(siteId);
					}
				}

				//Set site text
				if(m_Site!=null && m_Site.SiteId > 0)
				{
					// A read-only site box keeps its text and the location box is left untouched
					// too.
					if(!SiteEdit.ReadOnly)
					{
						SiteEdit.Text = m_Site.SiteName;
						//Ensure focus is on Item to avoid being reenter
						SetFocusAfter(ItemEdit);
						
						// The location text is set without calling LocationEdit_Validating, so
						// m_Location keeps its old value until that box is validated.
						LocationEdit.Text = locationCode;
						SetFocusAfter(SiteEdit);
					}
				}
				else
				{
					// With no usable site the site box is cleared and focus moves on from the item
					// box.
					if(!SiteEdit.ReadOnly)
					{
						SiteEdit.Text = string.Empty;
						SetFocusAfter(ItemEdit);
					}
				}

				//If Location and Site field is not shown, focus will be on qty field
				if(!SiteEdit.Visible && !LocationEdit.Visible)
				{
					// With both site and location hidden, focus moves on to the next available
					// field.
					SetFocusOnNextAvailControl(false);
				}
				
			}
			catch(Exception)
			{
				// Any failure leaves the fields as they were.
				return;
			}
		}

		#endregion



		protected void ItemEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Re-entrant calls during dialogs raised by the lookup return at once.
			if (bItemValidating == true) return;

			bItemValidating = true;

			// No lookup runs when the form's DialogResult is Cancel.
			if (this.DialogResult != DialogResult.Cancel)
			{
				if (scan != null)
				{
					string s = ItemEdit.Text;
					// The reader processes the raw text first; ItemEdit.Text is read again
					// afterwards for the lookup.
					scan.ProcessRules(s, ControlList, InputFields.ItemNumber);
				}

				// The primary location is applied only after a successful refresh, so an item
				// rejected by type or not found leaves site and location alone.
				if (ItemEdit.Text.Trim().Length > 0 && OnItemRefresh(e))
				{
					SetupPrimaryLocation();
				}
			}

			// Cleared after the lookup so the next focus change validates again.
			bItemValidating = false;
		}

		/// <summary>
		/// Procedure to validate the date code and bring it into the client date code format
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">CancelEventArgs</param>
		protected void DateCodeEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Tries two formats in turn: year-month-day with dashes, rewritten into the client
			// format, then text already in the client format, kept as typed.
			if(DateCodeEdit.Text.Length>0)
			{
				String inputText = DateCodeEdit.Text;
				
				
				System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
				try
				{
					// Parsed with the invariant culture so the dashed form is read the same on
					// every device locale.
					DateTime myDT = DateTime.ParseExact(inputText, "yyyy-MM-dd", provider);
					DateCodeEdit.Text = myDT.ToString(WtPpcUtility.ClientDateCodeFormat);
					m_validDateCode = true;
				}
				catch (Exception)
				{
					m_validDateCode = false;
				}

				if (m_validDateCode == false)
				{
					try
					{
						// Only reached when the dashed form failed; success just marks the text
						// valid without changing it.
						DateTime myDT = DateTime.ParseExact(inputText, WtPpcUtility.ClientDateCodeFormat, provider);
						m_validDateCode = true;
					}
					catch (Exception)
					{
						m_validDateCode = false;
					}
				}

				if (m_validDateCode == false)
				{
					// Only a message is shown; focus may still leave, and ClickOKButton blocks the
					// commit through the flag.
					MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
				}

			}

			if(DateCodeEdit.Text.Length == 0)
			{
				// An emptied box drops any date code chosen earlier from the track-by list.
				m_TrackbyValueList.Remove((int)WtTrackbyTypeId.DateCode);
			}
		}

		/// <summary>
		/// Procedure to setup location information when lot number or date code
		/// is changed and in focus
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">CancelEventArgs</param>
		protected void LotEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// With a reader attached, the lot text goes through ProcessRules, the item is looked
			// up again from ItemEdit, and the primary location is applied when that succeeds.
			if(scan!=null){
				string s = LotEdit.Text;
				scan.ProcessRules(s, ControlList, InputFields.Lot); 
				if(OnItemRefresh(e))
				{
					SetupPrimaryLocation();
				}
			}

			if(LotEdit.Text.Length == 0)
			{
				// An emptied box drops any lot chosen earlier from the track-by list.
				m_TrackbyValueList.Remove((int)WtTrackbyTypeId.Lot);
			}
		}

		/// <summary>
		/// Procedure to setup location information when lot number or serial
		/// is changed and in focus
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">CancelEventArgs</param>
		protected void SerialNumberEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same reader path as the lot field, tagged as a serial number.
			if(scan!=null){
				string s = SerialNumberEdit.Text;
				scan.ProcessRules(s, ControlList, InputFields.SerialNumber); 
				if(OnItemRefresh(e))
				{
					SetupPrimaryLocation();
				}
			}

			if(SerialNumberEdit.Text.Length == 0)
			{
				// An emptied box drops any serial number chosen earlier from the track-by list.
				m_TrackbyValueList.Remove((int)WtTrackbyTypeId.SerialNumber);
			}
		}
	 
		

		/// <summary>
		/// Procedure to get location information according to site id
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">CancelEventArgs</param>
		protected void SiteEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Errors raised below, including the invalid-site exception, end in OnDisplayError.
			try
			{
				if(SiteEdit.Text.Length>0 && !bInfoLabelClicked)
				{
					// The site lookup runs only when text is present and no info dialog is open.
					m_Site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), true);					
					if(m_Site != null && m_Site.SiteId != 0)
					{
						string locationCode = String.Empty;
						// Starts from the validated site; GetItemPrimaryLoc may replace it and the
						// location code by ref, using the cached item id, 0 when none is loaded.
						int siteId = m_Site.SiteId;

						//Select default site if default is not set
						WtItemRules.GetItemPrimaryLoc(this.m_Item.ItemId, ref siteId, ref locationCode);

						//Id siteId is not returned then input is invalid 
						if (siteId == 0)
						{
							// A site id of 0 after the lookup counts as invalid input; focus stays
							// with the text selected.
							e.Cancel = true;
							SiteEdit.SelectAll();                            
						}
						else
						{
							//Set the first default location found or clear location field
							//Setup default Location information
							//if available
							if(locationCode != "")
							{
								// A primary location in this site is filled in and validated at
								// once with the same event args, so its failure also cancels this
								// focus change.
								LocationEdit.Text = locationCode;
								LocationEdit_Validating(LocationEdit, e);
							}
							else
							{
								// With no primary location in this site, the user is sent to the
								// location box.
								LocationEdit.Focus();
							}
						}
					}
					else
					{
						e.Cancel = true;
						SiteEdit.SelectAll();
                        // Thrown so the catch below shows the invalid-site message after focus is
                        // held.
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
					}
				}

				if(SiteEdit.Text.Length==0)
				{
					// An emptied box resets the cached site to a blank record.
					m_Site = new WtSite();
				}
			}
			catch(Exception exp)
			{
				OnDisplayError(exp);
			}
		}
		
		
		/// <summary>
		/// Procedure to get location information by given location code
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">CancelEventArgs</param>
		protected void LocationEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{

            try
            {
                // Passed by ref to the lookup; its value is not used afterwards.
                WtTrackby tTrackby = null;
                if (LocationEdit.Text.Length > 0 && !bInfoLabelClicked)
                {
                    // Location codes are looked up within the cached site's id.
                    m_Location = WtLocationRules.LocationExists(m_Site.SiteId, LocationEdit.Text.Trim(), ref tTrackby);
                    if (m_Location != null && m_Location.LocationId != 0)
                    {
                        //Set report tran
                        m_Tran.LocationId = m_Location.LocationId;

                        // The box is rewritten with the stored code, which may differ from what
                        // was typed.
                        LocationEdit.Text = m_Location.LocationCode;
                        SetFocusAfter(LocationEdit);
                    }
                    else
                    {
                        // An unknown location keeps focus in the box and the thrown message is
                        // shown by the catch.
                        e.Cancel = true;
                        LocationEdit.SelectAll();
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                    }
                }

                if (LocationEdit.Text.Length == 0)
                {
                    // An emptied box resets the cached location to a blank record.
                    m_Location = new WtLocation();
                }
            }
            catch (Exception exp)
            {
                OnDisplayError(exp);
            }
        }

		/// <summary>
		/// Procedure that is triggered when the computation method changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void ComputationInfoLabel_SelectionIndexChanged(object sender, System.EventArgs e)
		{
			// SetObjText takes its target by ref as an object, hence the local copy of the label.
			object labelref = ReasonLabel;
			string labelString = "";

			// With no selection the label shows the first item's text.
			if (ComputationInfoLabel.SelectedIndex < 0)
			{
				labelString = GetComputationMethodString(((WtAdjustType)ComputationInfoLabel.Items[0]).displayText.Trim());
			}
			else
			{
				labelString = GetComputationMethodString(((WtAdjustType)ComputationInfoLabel.SelectedItem).displayText.Trim());
			}
			// The reason label shows the chosen method, e.g. "Adjust Down:".
			ScannableBaseForm.SetObjText(labelString.Trim(), ref labelref, false);
			
			WtControl ctl = (WtControl)ControlList[7];

			// The reason code is replaced by the first code of the new type when empty or not
			// valid for that type id; a code valid for both types is kept.
			if (String.IsNullOrEmpty(ReasonEdit.Text) || !WtAdjustRules.ValidReason(ReasonEdit.Text, ((WtAdjustType)ComputationInfoLabel.SelectedItem).id))
			{
				ReasonEdit.Text = WtAdjustRules.GetFirstAdjustCode(((WtAdjustType)ComputationInfoLabel.SelectedItem).id);
			}			
			
			ReasonLabel.Refresh();
			// Moves focus to the reason box so the user can confirm or change the code.
			ReasonEdit.Focus();			
		}

		
		/// <summary>
		/// Procedure to display associated computation method options.
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">CancelEventArgs</param>
		protected void ComputationInfoLabel_LostFocus(object sender, System.EventArgs e)
		{
			// Leaving the combo reapplies the selection and sends it back behind the reason label
			// it overlaps; GotFocus brings it to the front.
			ComputationInfoLabel_SelectionIndexChanged(sender, e);
			ComputationInfoLabel.SendToBack();
		}

		#region quantity

		/// <summary>
		/// Procedure to keep the quantity at 1 or 0 for serialized or license plate items.
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">CancelEventArgs</param>
		protected void QuantityEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//Check if quantity numeric field has to be populated
			try
			{
				// Only serial or license-plate items are limited: "5" or "-2" becomes "1", "0" and
				// "1" stay, and non-numeric text makes Convert throw and is left as typed.
				if(m_Item != null)
				{
					if(WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber)
						|| WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.LicensePlateNumber))
					{
						decimal qty = Convert.ToDecimal(QuantityEdit.Text.Trim());
						if((qty != 1) && (qty != 0))
						{
							QuantityEdit.Text = "1";
						}
					}
				}
			}
			catch(Exception)
			{

			}

		}
		#endregion


		#region reason code

		/// <summary>
		/// Procedure to get reason id if the reason string is valid
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">CancelEventArgs</param>
		private void ReasonEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Skipped while the combo has focus so the code is not checked against a type that
				// is about to change.
				if(ReasonEdit.Text.Length>0 && !bInfoLabelClicked && !ComputationInfoLabel.Focused)
				{
					// Codes are matched against the selected adjust type's id, so the same code
					// can fail under another type.
					m_reason = WtAdjustRules.ReasonExists(ReasonEdit.Text, ((WtAdjustType)ComputationInfoLabel.SelectedItem).id);
					if(m_reason != null && m_reason.ReasonId != 0)
					{
						//Set report tran
						m_Tran.ReasonId = m_reason.ReasonId;
						// The stored code replaces the typed one.
						ReasonEdit.Text = m_reason.AdjustCode;
						SetFocusAfter(ReasonEdit); 
					}
					else
					{
						// An unknown code keeps focus in the box and the thrown message is shown
						// by the catch.
						e.Cancel = true;
						ReasonEdit.SelectAll();
						throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_REASON_NOTVALID);
					}
				}

				if(ReasonEdit.Text.Length==0)
				{
					// An emptied box resets the cached reason to a blank record.
					m_reason = new WtReasonAdjust();
				}
			}
			catch(Exception exp)
			{
				OnDisplayError(exp);
			}
		}

		#endregion

		#region popup forms

		/// <summary>
		/// Procedure to open item search form
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void ItemInfoLabel_Click(object sender, System.EventArgs e)
		{
			// Set for the whole dialog so focus changes it causes do not trigger validation
			// lookups.
			bInfoLabelClicked = true;
			SearchForm frmSearch = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item, WtFormType.Adjust);
            if (frmSearch.ShowDialog() == DialogResult.OK)
			{
				// The chosen search row is passed to InsertTempItemInfo before the item is
				// validated.
				ItemMobileSearchModel selectedItem = (ItemMobileSearchModel)frmSearch.SelectedTag;
				WtItemRules.InsertTempItemInfo(selectedItem);

				//Set selection back to item
				ItemEdit.Text = frmSearch.SelectedValue;
				ItemEdit.Focus();

				// Cleared before the explicit validation call so its lookup actually runs.
				bInfoLabelClicked = false;
				ItemEdit_Validating(null, new System.ComponentModel.CancelEventArgs()); 

				// A serial number from the search row overrides the serial field after validation.
				if (!string.IsNullOrEmpty(selectedItem.SerialNumber))
				{
					SerialNumberEdit.Text = selectedItem.SerialNumber;
				}
			}
			else
			{
				ItemEdit.Focus();
				ItemEdit.SelectAll();
				bInfoLabelClicked = false;
			}
		}

		/// <summary>
		/// Procedure to open site search form
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void SiteInfoLabel_Click(object sender, System.EventArgs e)
		{
			// The site search is seeded with the current site text.
			bInfoLabelClicked = true;
			SearchForm frmSearch = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.Site);
			if(frmSearch.ShowDialog() == DialogResult.OK)
			{
				//Set selection back to site
				SiteEdit.Text = frmSearch.SelectedValue;
				bInfoLabelClicked = false;
				// Fresh event args are passed, so a cancel raised by the validator does not hold
				// focus here.
				SiteEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
			}

			SiteEdit.Focus();
			// Cleared on every path, including a cancelled search.
			bInfoLabelClicked = false;
		}

		/// <summary>
		/// Procedure to open location search form
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void LocationInfoLabel_Click(object sender, System.EventArgs e)
		{
			bInfoLabelClicked = true;
			// The location search is limited to the cached site's id.
			SearchForm frmSearch = new SearchForm(m_Site.SiteId, LocationEdit.Text.Trim(), WtObjectType.Location);
			if(frmSearch.ShowDialog() == DialogResult.OK)
			{
				//Set selection back to location
				LocationEdit.Text = frmSearch.SelectedValue;
				bInfoLabelClicked = false;
				// The chosen location is validated immediately, which updates m_Location and
				// m_Tran.
				LocationEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
			}

			LocationEdit.Focus();
			bInfoLabelClicked = false;

		}

		/// <summary>
		/// Procedure to open reason code search form
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void ReasonInfoLabel_Click(object sender, System.EventArgs e)
		{
			bInfoLabelClicked = true;
			// Reason codes are searched for the selected adjust type id; the chosen code is
			// validated only when focus later leaves ReasonEdit.
			SearchForm frmSearch = new SearchForm(((WtAdjustType)ComputationInfoLabel.SelectedItem).id, ReasonEdit.Text.Trim(), WtObjectType.Adjust_Reason);
			if(frmSearch.ShowDialog() == DialogResult.OK)
			{
				//Set selection back to reason
				ReasonEdit.Text = frmSearch.SelectedValue;
			}
			ReasonEdit.Focus();
			bInfoLabelClicked = false;
		}



		/// <summary>
		/// Procedure to open serial number search form
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void SerialNumberInfoLabel_Click(object sender, System.EventArgs e)
		{
			bInfoLabelClicked = true;
			// Searches available serial numbers for the cached item and location, passing the
			// values already chosen.
			SearchForm frmSearch = new SearchForm(
				SerialNumberEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.Available,
				m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.SerialNumber, m_TrackbyValueList);
			if(frmSearch.ShowDialog() == DialogResult.OK)
			{
				//Set selection back to serial number
				SerialNumberEdit.Text = frmSearch.SelectedValue;
				// Updates or adds the entry so the list holds one serial number.
				if(m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.SerialNumber))
				{
					m_TrackbyValueList[(int)WtTrackbyTypeId.SerialNumber] = frmSearch.SelectedValue;
				}
				else
				{
					m_TrackbyValueList.Add((int)WtTrackbyTypeId.SerialNumber, frmSearch.SelectedValue);
				}
			}
			SerialNumberEdit.Focus();
			bInfoLabelClicked = false;
		}
		/// <summary>
		/// Procedure to open expiration date search form
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void DateCodeInfoLabel_Click(object sender, System.EventArgs e)
		{
			bInfoLabelClicked = true;
			// Same available-value search as the serial field, for date codes.
			SearchForm frmSearch = new SearchForm(
				DateCodeEdit.Text.Trim(), WtObjectType.Trackby,
				SearchForm.TrackbySearchType.Available, 
				m_Item.ItemId, m_Location.LocationId, 0, 0, 0,                    
				WtTrackbyTypeId.DateCode, m_TrackbyValueList);
			if(frmSearch.ShowDialog() == DialogResult.OK)
			{
				//Set selection back to date code
				DateCodeEdit.Text = frmSearch.SelectedValue;

				//For a date value that is returned from Search Window,
				//Convert it into Date Code Format
				string strDateCode="";
				//Check if this is a valid date
				try
				{
					// A parsable result is stored in the server date code format while the box
					// shows the value as returned; unparsable text is stored unchanged.
					DateTime myDT = DateTime.Parse(frmSearch.SelectedValue);
					string testString = myDT.ToString(WtPpcUtility.ServerDateCodeFormat);
					strDateCode = testString;
				}
				catch(Exception)
				{
					//No need to handle this exception
					//just place the selected value in here
					strDateCode = frmSearch.SelectedValue;
				}

				// Updates or adds the entry so the list holds one date code.
				if(m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.DateCode))
				{
					m_TrackbyValueList[(int)WtTrackbyTypeId.DateCode] = strDateCode;
				}
				else
				{
					m_TrackbyValueList.Add((int)WtTrackbyTypeId.DateCode, strDateCode);
				}
			}
			DateCodeEdit.Focus();
			bInfoLabelClicked = false;
		}
		/// <summary>
		/// Procedure to open lot search form
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void LotInfoLabel_Click(object sender, System.EventArgs e)
		{
			bInfoLabelClicked = true;
			// Same available-value search as the serial field, for lots.
			SearchForm frmSearch = new SearchForm(
				LotEdit.Text.Trim(), WtObjectType.Trackby,
				SearchForm.TrackbySearchType.Available, 
				m_Item.ItemId, m_Location.LocationId,
				0, 0, 0,
				WtTrackbyTypeId.Lot, m_TrackbyValueList);
			if(frmSearch.ShowDialog() == DialogResult.OK)
			{
				//Set selection back to lot
				LotEdit.Text = frmSearch.SelectedValue;
				// Updates or adds the entry so the list holds one lot.
				if(m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.Lot))
				{
					m_TrackbyValueList[(int)WtTrackbyTypeId.Lot] = frmSearch.SelectedValue;
				}
				else
				{
					m_TrackbyValueList.Add((int)WtTrackbyTypeId.Lot, frmSearch.SelectedValue);
				}
			}
			LotEdit.Focus();
			bInfoLabelClicked = false;
		}

		#endregion

		#region UI Logic
		/// <summary>
		/// Procedure to set Control Pointer when Item Edit box has got the focus
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void ItemEdit_GotFocus(object sender, System.EventArgs e)
		{
			// The number passed is this field's index in ControlList, set by the Add order in
			// InitializeControlArray.
			Set_gnCurrentControl(0);
		}

		/// <summary>
		/// Procedure to set Control Pointer when Site Edit box has got the focus
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void SiteEdit_GotFocus(object sender, System.EventArgs e)
		{
			// Site is entry 1.
			Set_gnCurrentControl(1);
		}

		/// <summary>
		/// Procedure to set Control Pointer when Location Edit box has got the focus
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void LocationEdit_GotFocus(object sender, System.EventArgs e)
		{
			// Location is entry 2.
			Set_gnCurrentControl(2);
		}


		/// <summary>
		/// Procedure to set Control Pointer when Serial Number Edit box has got the focus
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void SerialNumberEdit_GotFocus(object sender, System.EventArgs e)
		{
			// Serial number is entry 3, registered before lot and date code.
			Set_gnCurrentControl(3);
		}

		/// <summary>
		/// Procedure to set Control Pointer when Lot Edit box has got the focus
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void LotEdit_GotFocus(object sender, System.EventArgs e)
		{
			// Lot is entry 4.
			Set_gnCurrentControl(4);
		}

		/// <summary>
		/// Procedure to set Control Pointer when Date Code Edit box has got the focus
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void DateCodeEdit_GotFocus(object sender, System.EventArgs e)
		{
			// Date code is entry 5.
			Set_gnCurrentControl(5);
		}

		/// <summary>
		/// Procedure to set Control Pointer when Tran. Code Edit box has got the focus
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void TranCodeEdit_GotFocus(object sender, System.EventArgs e)
		{
			// Transaction code is entry 6, even when hidden.
			Set_gnCurrentControl(6);
		}


		/// <summary>
		/// Procedure to set Control Pointer when Reason Edit box has got the focus
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void ReasonEdit_GotFocus(object sender, System.EventArgs e)
		{
			// Reason is entry 7, the same index the combo handler reads.
			Set_gnCurrentControl(7);
		}

		/// <summary>
		/// Procedure to set Control Pointer when Quantity Edit box has got the focus
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void QuantityEdit_GotFocus(object sender, System.EventArgs e)
		{
			// Quantity is entry 8, the last one registered.
			Set_gnCurrentControl(8);
		}


		/// <summary>
		/// Procedure to set Computation Method Box on top of other controls
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void ComputationInfoLabel_GotFocus(object sender, System.EventArgs e)
		{
			// Raised above the reason label while in use; LostFocus sends it back.
			ComputationInfoLabel.BringToFront();
		}

		/// <summary>
		/// Procedure to check if the type of the item can be transacted to
		/// </summary>
		/// <param name="form">Which form</param>
		/// <returns>true if matches</returns>
		protected bool PreCheckItemType(WtFormType form)
		{
			// Kits pass only for Ship and Remove, service and non-inventory items only for Receive
			// and Ship, other types by their Inventoried flag; for Adjust only inventoried items
			// of other types pass.
			bool ret = false;
			try
			{
				if(m_Item != null)
				{
					//Condition for each type
					if(m_Item.ItemTypeId == (int)WtItemType.Kit)
					{
						switch(form)
						{
							case WtFormType.Ship:
							case WtFormType.Remove:
								ret = true;
								break;
							default:
								ret = false;
								break;
						}
					}
					else if ((m_Item.ItemTypeId == (int)WtItemType.Service) || (m_Item.ItemTypeId == (int)WtItemType.NonInventory))
					{
						switch (form)
						{
							case WtFormType.Receive:
							case WtFormType.Ship:
								ret = true;
								break;
							default:
								ret = false;
								break;
						}
					}
					else
					{
						ret = m_Item.Inventoried;
					}
					if(ret == false)
					{
						// The message names the rejected item type.
						string prompt = String.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW, 
							WtPpcUtility.GetItemTypeName(m_Item.ItemTypeId));
						WtMobileUtility.ShowMessageBox(prompt, this.Text);

						//Select all
						if(ItemEdit!=null)
						{
							ItemEdit.Focus();
							ItemEdit.SelectAll();
						}
					}					
				}
			}
			catch(Exception)
			{
				// Any failure counts as not allowed.
				ret = false;
			}

			return ret;
		}

		protected void DateCodePicker_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				// Seeds the picker from the box text; text DateTime.Parse cannot read opens the
				// picker on today.
				DateTime dt = DateTime.Parse(DateCodeEdit.Text);
				DateCodePicker.Value = dt;
			}
			catch(Exception)
			{
				DateCodePicker.Value = DateTime.Today;
			}
		}

		protected void DateCodePicker_ValueChanged(object sender, System.EventArgs e)
		{
            // Only the date part is kept and written in the client format, and the date code is
            // marked valid.
            DateTime tempTime = DateCodePicker.Value.Date;
            String newDate = tempTime.ToString(WtPpcUtility.ClientDateCodeFormat);
            DateCodeEdit.Text = newDate;
			m_validDateCode = true;
		}
		#endregion
	}
}
