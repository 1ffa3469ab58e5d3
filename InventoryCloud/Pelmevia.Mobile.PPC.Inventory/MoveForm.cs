/*
 * Runs the handheld screen that moves a quantity of one item from a source site and location to a
 * destination site and location, inside a local SQL Server CE transaction. Each box's Validating
 * handler turns typed or scanned text into shared form state: m_Item, m_Site, m_Location,
 * m_ToSite, m_ToLocation, m_Trans and the track-by dictionary m_TrackbyValueList. Info buttons
 * open search dialogs, fill a box, then call that same handler by hand. A found item sets track-by
 * field layout, may prefill serial, site and location, and seeds the from-site from the item's
 * primary location. ClickOKButton rechecks that state, runs the track-by, quantity and move rules,
 * then commits or rolls back.
 */
using IO.Swagger.Model;
using Pelmevia.Generated;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;
using Microsoft.WindowsCE.Forms;
using System;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Pelmevia.Mobile.PPC.Inventory
{
	/// <summary>
	/// ControlList, gnCurrentControl and bInfoLabelClicked, used throughout, come from
	/// ScannableBaseForm, since this class declares none of them.
	/// </summary>
	public class MoveForm : ScannableBaseForm
	{
		/// <summary>
		/// Set by DateCodeEdit_Validating and DateCodePicker_ValueChanged. ClickOKButton refuses a
		/// date-code-tracked item while it is false. OnReset does not touch it, so it keeps its
		/// last value into the next transaction.
		/// </summary>
		private bool m_validDateCode;
		/// <summary>
		/// Transaction record built up as fields validate: LocationId comes from the from-location
		/// and OtherLocationId from the to-location. It goes to the track-by, quantity and move
		/// rules, and OnReset replaces it.
		/// </summary>
		private WtTran m_Trans;
		public static SqlCeConnection cn;
		/// <summary>
		/// When non-null, the item, lot and serial Validating handlers pass the box text and
		/// ControlList to its ProcessRules before refreshing the item.
		/// </summary>
		public PelmeviaReader scan;
		protected WtFormType m_InventoryFormType;
		protected bool m_bCanNew;
		protected bool m_bRefreshed;
		/// <summary>
		/// Reentrancy guard for ItemEdit_Validating. OnItemRefresh can recurse, open dialogs and
		/// move focus, and each of these can raise Validating on the item box again.
		/// </summary>
		private bool bItemValidating = false;
		protected ClickableLabel KitItemNumberLabel;
		protected ClickableLabel ItemNumberLabel;
		protected ClickableLabel POLabel;
		protected ClickableLabel SupplierLabel;
		protected ClickableLabel CustomerLabel;
		protected ClickableLabel LotLabel;
		protected ClickableLabel DateCodeLabel;
		protected ClickableLabel SerialNumberLabel;
		protected ClickableLabel QuantityLabel;
		protected ClickableLabel FromSiteLabel;
		protected ClickableLabel ToSiteLabel;
		protected ClickableLabel FromLocationLabel;
		protected ClickableLabel ToLocationLabel;
		protected ImageButton ItemInfoLabel;
		protected ImageButton KitItemInfoLabel;
		protected ImageButton SupplierInfoLabel;
		protected ImageButton CustomerInfoLabel;
		protected ImageButton FromSiteInfoLabel;
		protected ImageButton ToSiteInfoLabel;
		protected ImageButton FromLocationInfoLabel;
		protected ImageButton ToLocationInfoLabel;
		protected ImageButton POInfoLabel;
		protected ClickableLabel OrderLabel;
		protected ImageButton OrderInfoLabel;
		protected System.Windows.Forms.TextBox OrderEdit;
		protected System.Windows.Forms.TextBox ItemEdit;
		protected System.Windows.Forms.TextBox KitItemEdit;
		protected System.Windows.Forms.TextBox POEdit;
		protected System.Windows.Forms.TextBox SupplierEdit;
		protected System.Windows.Forms.TextBox LotEdit;
		protected System.Windows.Forms.TextBox DateCodeEdit;
		protected System.Windows.Forms.TextBox SerialNumberEdit;
		protected System.Windows.Forms.TextBox QuantityEdit;
		protected ImageButton OKButton;
		protected ImageButton CloseButton;
		protected ImageButton ResetButton;
		protected System.Windows.Forms.TextBox CustomerEdit;
		protected System.Windows.Forms.TextBox FromSiteEdit;
		protected System.Windows.Forms.TextBox ToSiteEdit;
		protected System.Windows.Forms.TextBox FromLocationEdit;
		protected System.Windows.Forms.TextBox ToLocationEdit;
		protected System.Windows.Forms.TextBox TranCodeEdit;
		protected ClickableLabel TranCodeLabel;
		protected System.Windows.Forms.TextBox ReasonEdit;
		protected ClickableLabel ReasonLabel;
		protected ImageButton ReasonInfoLabel;
		protected System.Windows.Forms.ComboBox ComputationInfoLabel;
		protected ClickableLabel RequestNumberLabel;
		protected System.Windows.Forms.TextBox RequestNumberEdit;
		protected ClickableLabel DueDateOptionLabel;
		protected ClickableLabel DateOptionLabel;
		protected System.Windows.Forms.ComboBox DueDateTypeCombo;
		protected Pelmevia.Mobile.CustomControl.DateTimePicker DueDatePicker;
		protected ClickableLabel ItemDescLabel;
		protected System.Windows.Forms.TextBox ItemDesc;
		protected ClickableLabel ItemAltNumberLabel;
		protected System.Windows.Forms.TextBox ItemAltNumber;
		protected ClickableLabel ItemCostLabel;
		protected System.Windows.Forms.TextBox ItemCost;
		protected System.Windows.Forms.Label ItemFillOutLabel;
		protected CheckBox RefNumber;
		protected ClickableLabel ItemRefNumberLabel;
		protected CheckBox ItemSupplier;
		protected ClickableLabel ItemSupplierLabel;
		protected CheckBox ItemCustomer;
		protected ClickableLabel ItemCustomerLabel;
		protected System.Windows.Forms.Label ItemTrackByLabel;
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
		/// Placed at the same spot as DateCodeEdit and registered as its AssociatedControlObj. A
		/// picked date is written back into DateCodeEdit in client format.
		/// </summary>
		private System.Windows.Forms.DateTimePicker DateCodePicker;
	   protected System.Windows.Forms.TextBox NumOfReceipt;
		/// <summary>
		/// Entities resolved by validation. An Id of 0 means not chosen yet, and ClickOKButton
		/// rejects that for each of the five.
		/// </summary>
		protected WtItem m_Item = new WtItem();
		protected WtSite m_Site = new WtSite();
		protected WtLocation m_Location = new WtLocation();
		protected WtSite m_ToSite = new WtSite();
		protected WtLocation m_ToLocation = new WtLocation();
		/// <summary>
		/// Track-by values keyed by the int of WtTrackbyTypeId, plus key -1 for a value that the
		/// item search itself matched. Info dialogs add or overwrite entries, emptying a box
		/// removes its key, and the move rules read the result. OnItemRefresh replaces it with an
		/// empty dictionary on each successful lookup.
		/// </summary>
		protected Dictionary<int, string> m_TrackbyValueList = new Dictionary<int, string>();
		/// <summary>
		/// One-shot skip flag. OnItemRefresh clears it after copying site and location from a
		/// matched serial. The next SetupPrimaryLocation call then leaves those fields alone and
		/// sets the flag back to true.
		/// </summary>
		protected bool m_bSetUpPrimaryLocation = true;

        #region class properties region
        /// <summary>
        /// Returns the live m_Trans that the rules mutate. OnReset replaces it, so a reference
        /// taken earlier no longer tracks the form.
        /// </summary>
        public WtTran CurrentTran
		{
			get { return m_Trans; }
			set { m_Trans = value; }
		}
		#endregion class properties region

		#region constructor and destructors
		/// <summary>
		/// All set-up goes through Constructor so the order holds. Components exist before labels
		/// are localized, ControlList is built from those components, and OnReset runs last because
		/// it walks ControlList and writes the boxes.
		/// </summary>
		public MoveForm() : base()
		{
			Constructor();
		}

		private void Constructor()
		{
			m_Trans = new WtTran();
			InitializeComponent();
			LoadLanguageStrings(); // Set the language strings on the children form
			// Must come before OnReset, because ResetPinning and SetTrackByFieldVisAndLoc iterate
			// ControlList.
			InitializeControlArray();
			OnReset();
		}
		/// <summary>
		/// Registers nine fields in this order: item, from site, from location, to site, to
		/// location, serial, lot, date code, quantity. Positions 0 to 8 are the same indices the
		/// GotFocus handlers pass to Set_gnCurrentControl. Each entry pairs the input with its
		/// label and info button, hooks the label's Click to LabelClick, and starts enabled and
		/// unpinned with a WhiteSmoke label.
		/// </summary>
		private void InitializeControlArray()
		{
			ControlList.Clear();
			WtControl ctl = new WtControl();
			ctl.ControlObj = this.ItemEdit;
			ctl.ControlObj.Name = "ItemEdit";
			ctl.LabelControlObj = this.ItemNumberLabel;
			ctl.InfoControlObj = this.ItemInfoLabel;
			this.ItemNumberLabel.Click += new EventHandler(this.LabelClick);
			this.ItemNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "ItemEdit";
			ControlList.Add(ctl);

			ctl = new WtControl();
			ctl.ControlObj = this.FromSiteEdit;
			ctl.ControlObj.Name = "FromSiteEdit";
			ctl.LabelControlObj = this.FromSiteLabel;
			ctl.InfoControlObj = this.FromSiteInfoLabel;
			this.FromSiteLabel.Click += new EventHandler(this.LabelClick);
			this.FromSiteLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "FromSiteEdit";
			ControlList.Add(ctl);

			ctl = new WtControl();
			ctl.ControlObj = this.FromLocationEdit;
			ctl.ControlObj.Name = "FromLocationEdit";
			ctl.LabelControlObj = this.FromLocationLabel;
			ctl.InfoControlObj = this.FromLocationInfoLabel;
			this.FromLocationLabel.Click += new EventHandler(this.LabelClick);
			this.FromLocationLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "FromLocationEdit";
			ControlList.Add(ctl);

			ctl = new WtControl();
			ctl.ControlObj = this.ToSiteEdit;
			ctl.ControlObj.Name = "ToSiteEdit";
			ctl.LabelControlObj = this.ToSiteLabel;
			ctl.InfoControlObj = this.ToSiteInfoLabel;
			this.ToSiteLabel.Click += new EventHandler(this.LabelClick);
			this.ToSiteLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "ToSiteEdit";
			ControlList.Add(ctl);

			ctl = new WtControl();
			ctl.ControlObj = this.ToLocationEdit;
			ctl.ControlObj.Name = "ToLocationEdit";
			ctl.LabelControlObj = this.ToLocationLabel;
			ctl.InfoControlObj = this.ToLocationInfoLabel;
			this.ToLocationLabel.Click += new EventHandler(this.LabelClick);
			this.ToLocationLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "ToLocationEdit";
			ControlList.Add(ctl);

			ctl = new WtControl();
			ctl.ControlObj = this.SerialNumberEdit;
			ctl.ControlObj.Name = "SerialNumberEdit";
			ctl.LabelControlObj = this.SerialNumberLabel;
			ctl.InfoControlObj = this.SerialNumberInfoLabel;
			this.SerialNumberLabel.Click += new EventHandler(this.LabelClick);
			this.SerialNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "SerialNumberEdit";
			ControlList.Add(ctl);

			ctl = new WtControl();
			ctl.ControlObj = this.LotEdit;
			ctl.ControlObj.Name = "LotEdit";
			ctl.LabelControlObj = this.LotLabel;
			ctl.InfoControlObj = this.LotInfoLabel;
			this.LotLabel.Click += new EventHandler(this.LabelClick);
			this.LotLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "LotEdit";
			ControlList.Add(ctl);

			ctl = new WtControl();
			ctl.ControlObj = this.DateCodeEdit;
			ctl.ControlObj.Name = "DateCodeEdit";
			ctl.LabelControlObj = this.DateCodeLabel;
			ctl.InfoControlObj = this.DateCodeInfoLabel;
			// Only the date code entry carries an associated control: the picker that shares its
			// position.
			ctl.AssociatedControlObj = this.DateCodePicker;
			this.DateCodeLabel.Click += new EventHandler(this.LabelClick);
			this.DateCodeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "DateCodeEdit";
			ControlList.Add(ctl);

			// Quantity has no info button, so InfoControlObj stays unset. LabelClick routes this
			// label through its own named branch instead of the TextBox case.
			ctl = new WtControl();
			ctl.ControlObj = this.QuantityEdit;
			ctl.ControlObj.Name = "QuantityEdit";
			ctl.LabelControlObj = this.QuantityLabel;
			this.QuantityLabel.Click += new EventHandler(this.LabelClick);
			this.QuantityLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			ctl.CtlEnabled = true;
			ctl.CtlPinned = false;
			ctl.CtlName = "QuantityEdit";
			ControlList.Add(ctl);
		}
		/// <summary>
		/// Each label is passed by ref to SetLabelText together with the Move form type, a key and
		/// a resource string. This replaces the starred designer texts. Button captions become
		/// tooltips from the resource strings.
		/// </summary>
		private void LoadLanguageStrings()
		{
			this.Text = WtPpcUtility.GetLabel("move", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_MOVE_INVENTORY);
			SetLabelText(WtFormType.Move, "asset_tag", ref this.ItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
			SetLabelText(WtFormType.Move, "from_site", ref this.FromSiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_FROMSITE_LABEL);
			SetLabelText(WtFormType.Move, "from_loc", ref this.FromLocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_FROMLOCATION_LABEL);
			SetLabelText(WtFormType.Move, "to_site", ref this.ToSiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_TOSITE_LABEL);
			SetLabelText(WtFormType.Move, "to_location", ref this.ToLocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_TOLOCATION_LABEL);
			SetLabelText(WtFormType.Move, "track_lots", ref this.LotLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
			SetLabelText(WtFormType.Move, "track_date_codes", ref this.DateCodeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
			SetLabelText(WtFormType.Move, "track_serial_numbers", ref this.SerialNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
			SetLabelText(WtFormType.Move, "quantity", ref this.QuantityLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);
			this.CloseButton.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.CLOSE_BUTTON;
			this.OKButton.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.OK_BUTTON;
			this.ResetButton.ToolTip = Pelmevia.Mobile.Resources.WtLanguageStrings.RESET_BUTTON;
		}
		#endregion

		#region events
		/// <summary>
		/// If the form opens with an item number already typed in, the item is refreshed at once
		/// with null event args. Any exception shows an error and closes the form, and the wait
		/// cursor is restored in finally. On a platform reported as Unknown the window is
		/// maximized.
		/// </summary>
		private void MoveForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				WtMobileUtility.InitializeForm(this);

				if (ItemEdit.Text.Trim() != "")
				{
					OnItemRefresh(null);
				}
			}
			catch (Exception _exception)
			{
				WtMobileUtility.HandleException(_exception.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
				this.Close();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			if (SystemSettings.Platform == WinCEPlatform.Unknown)
			{
				this.WindowState = FormWindowState.Maximized;
			}
		}
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Designer layout puts labels at x=8, boxes at x=96 and info buttons at x=201, with rows
		/// 22 pixels apart. DateCodeEdit is narrowed to 90 and sits on the same point as
		/// DateCodePicker. QuantityEdit is the only box with no Validating handler, so its text is
		/// read only when OK is pressed.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveForm));
			this.ItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.FromLocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.ToLocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.FromSiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.ToSiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.LotLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.DateCodeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.SerialNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.QuantityLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.ItemEdit = new System.Windows.Forms.TextBox();
			this.FromSiteEdit = new System.Windows.Forms.TextBox();
			this.ToSiteEdit = new System.Windows.Forms.TextBox();
			this.FromLocationEdit = new System.Windows.Forms.TextBox();
			this.ToLocationEdit = new System.Windows.Forms.TextBox();
			this.LotEdit = new System.Windows.Forms.TextBox();
			this.DateCodeEdit = new System.Windows.Forms.TextBox();
			this.SerialNumberEdit = new System.Windows.Forms.TextBox();
			this.QuantityEdit = new System.Windows.Forms.TextBox();
			this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.ResetButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.ItemInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.FromSiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.ToSiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.FromLocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.ToLocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.SerialNumberInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.LotInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.DateCodeInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.DateCodePicker = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// ItemNumberLabel
			// 
			this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ItemNumberLabel.FontName = "Tahoma";
			this.ItemNumberLabel.FontSize = 9F;
			this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.ItemNumberLabel.Location = new System.Drawing.Point(8, 0);
			this.ItemNumberLabel.Name = "ItemNumberLabel";
			this.ItemNumberLabel.Size = new System.Drawing.Size(86, 22);
			this.ItemNumberLabel.TabIndex = 7;
			this.ItemNumberLabel.Text = "* Item #:";
			this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			// 
			// FromLocationLabel
			// 
			this.FromLocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.FromLocationLabel.FontName = "Tahoma";
			this.FromLocationLabel.FontSize = 9F;
			this.FromLocationLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.FromLocationLabel.Location = new System.Drawing.Point(8, 44);
			this.FromLocationLabel.Name = "FromLocationLabel";
			this.FromLocationLabel.Size = new System.Drawing.Size(86, 22);
			this.FromLocationLabel.TabIndex = 8;
			this.FromLocationLabel.Text = "*From Loc:";
			this.FromLocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			// 
			// ToLocationLabel
			// 
			this.ToLocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ToLocationLabel.FontName = "Tahoma";
			this.ToLocationLabel.FontSize = 9F;
			this.ToLocationLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.ToLocationLabel.Location = new System.Drawing.Point(8, 88);
			this.ToLocationLabel.Name = "ToLocationLabel";
			this.ToLocationLabel.Size = new System.Drawing.Size(86, 22);
			this.ToLocationLabel.TabIndex = 9;
			this.ToLocationLabel.Text = "*To Loc:";
			this.ToLocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			// 
			// FromSiteLabel
			// 
			this.FromSiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.FromSiteLabel.FontName = "Tahoma";
			this.FromSiteLabel.FontSize = 9F;
			this.FromSiteLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.FromSiteLabel.Location = new System.Drawing.Point(8, 22);
			this.FromSiteLabel.Name = "FromSiteLabel";
			this.FromSiteLabel.Size = new System.Drawing.Size(86, 22);
			this.FromSiteLabel.TabIndex = 22;
			this.FromSiteLabel.Text = "*From Site:";
			this.FromSiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			// 
			// ToSiteLabel
			// 
			this.ToSiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ToSiteLabel.FontName = "Tahoma";
			this.ToSiteLabel.FontSize = 9F;
			this.ToSiteLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.ToSiteLabel.Location = new System.Drawing.Point(8, 66);
			this.ToSiteLabel.Name = "ToSiteLabel";
			this.ToSiteLabel.Size = new System.Drawing.Size(86, 22);
			this.ToSiteLabel.TabIndex = 23;
			this.ToSiteLabel.Text = "*To Site:";
			this.ToSiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			// 
			// LotLabel
			// 
			this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LotLabel.FontName = "Tahoma";
			this.LotLabel.FontSize = 9F;
			this.LotLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.LotLabel.Location = new System.Drawing.Point(8, 110);
			this.LotLabel.Name = "LotLabel";
			this.LotLabel.Size = new System.Drawing.Size(86, 22);
			this.LotLabel.TabIndex = 10;
			this.LotLabel.Text = "*Lot:";
			this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			// 
			// DateCodeLabel
			// 
			this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.DateCodeLabel.FontName = "Tahoma";
			this.DateCodeLabel.FontSize = 9F;
			this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.DateCodeLabel.Location = new System.Drawing.Point(8, 132);
			this.DateCodeLabel.Name = "DateCodeLabel";
			this.DateCodeLabel.Size = new System.Drawing.Size(86, 22);
			this.DateCodeLabel.TabIndex = 11;
			this.DateCodeLabel.Text = "*Date Code:";
			this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			// 
			// SerialNumberLabel
			// 
			this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SerialNumberLabel.FontName = "Tahoma";
			this.SerialNumberLabel.FontSize = 9F;
			this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.SerialNumberLabel.Location = new System.Drawing.Point(8, 154);
			this.SerialNumberLabel.Name = "SerialNumberLabel";
			this.SerialNumberLabel.Size = new System.Drawing.Size(86, 22);
			this.SerialNumberLabel.TabIndex = 12;
			this.SerialNumberLabel.Text = "*Serial#:";
			this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
			// 
			// QuantityLabel
			// 
			this.QuantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.QuantityLabel.FontName = "Tahoma";
			this.QuantityLabel.FontSize = 9F;
			this.QuantityLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.QuantityLabel.Location = new System.Drawing.Point(8, 198);
			this.QuantityLabel.Name = "QuantityLabel";
			this.QuantityLabel.Size = new System.Drawing.Size(86, 22);
			this.QuantityLabel.TabIndex = 13;
			this.QuantityLabel.Text = "*Quantity:";
			this.QuantityLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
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
			// FromSiteEdit
			// 
			this.FromSiteEdit.Location = new System.Drawing.Point(96, 22);
			this.FromSiteEdit.Name = "FromSiteEdit";
			this.FromSiteEdit.Size = new System.Drawing.Size(104, 23);
			this.FromSiteEdit.TabIndex = 24;
			this.FromSiteEdit.GotFocus += new System.EventHandler(this.FromSiteEdit_GotFocus);
			this.FromSiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.FromSiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.FromSiteEdit_Validating);
			// 
			// ToSiteEdit
			// 
			this.ToSiteEdit.Location = new System.Drawing.Point(96, 66);
			this.ToSiteEdit.Name = "ToSiteEdit";
			this.ToSiteEdit.Size = new System.Drawing.Size(104, 23);
			this.ToSiteEdit.TabIndex = 25;
			this.ToSiteEdit.GotFocus += new System.EventHandler(this.ToSiteEdit_GotFocus);
			this.ToSiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.ToSiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ToSiteEdit_Validating);
			// 
			// FromLocationEdit
			// 
			this.FromLocationEdit.Location = new System.Drawing.Point(96, 44);
			this.FromLocationEdit.Name = "FromLocationEdit";
			this.FromLocationEdit.Size = new System.Drawing.Size(104, 23);
			this.FromLocationEdit.TabIndex = 14;
			this.FromLocationEdit.GotFocus += new System.EventHandler(this.FromLocationEdit_GotFocus);
			this.FromLocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.FromLocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.FromLocationEdit_Validating);
			// 
			// ToLocationEdit
			// 
			this.ToLocationEdit.Location = new System.Drawing.Point(96, 88);
			this.ToLocationEdit.Name = "ToLocationEdit";
			this.ToLocationEdit.Size = new System.Drawing.Size(104, 23);
			this.ToLocationEdit.TabIndex = 15;
			this.ToLocationEdit.GotFocus += new System.EventHandler(this.ToLocationEdit_GotFocus);
			this.ToLocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.ToLocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ToLocationEdit_Validating);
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
			this.SerialNumberEdit.Location = new System.Drawing.Point(96, 154);
			this.SerialNumberEdit.Name = "SerialNumberEdit";
			this.SerialNumberEdit.Size = new System.Drawing.Size(104, 23);
			this.SerialNumberEdit.TabIndex = 18;
			this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
			this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.SerialNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SerialNumberEdit_Validating);
			// 
			// QuantityEdit
			// 
			this.QuantityEdit.Location = new System.Drawing.Point(96, 198);
			this.QuantityEdit.Name = "QuantityEdit";
			this.QuantityEdit.Size = new System.Drawing.Size(104, 23);
			this.QuantityEdit.TabIndex = 19;
			this.QuantityEdit.GotFocus += new System.EventHandler(this.QuantityEdit_GotFocus);
			this.QuantityEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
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
			// FromSiteInfoLabel
			// 
			this.FromSiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.FromSiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("FromSiteInfoLabel.Image")));
			this.FromSiteInfoLabel.Location = new System.Drawing.Point(201, 23);
			this.FromSiteInfoLabel.Name = "FromSiteInfoLabel";
			this.FromSiteInfoLabel.NotificationNumber = 0;
			this.FromSiteInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.FromSiteInfoLabel.TabIndex = 1;
			this.FromSiteInfoLabel.Text = "i";
			this.FromSiteInfoLabel.ToolTip = "";
			this.FromSiteInfoLabel.Click += new System.EventHandler(this.FromSiteInfoLabel_Click);
			// 
			// ToSiteInfoLabel
			// 
			this.ToSiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ToSiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ToSiteInfoLabel.Image")));
			this.ToSiteInfoLabel.Location = new System.Drawing.Point(201, 66);
			this.ToSiteInfoLabel.Name = "ToSiteInfoLabel";
			this.ToSiteInfoLabel.NotificationNumber = 0;
			this.ToSiteInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.ToSiteInfoLabel.TabIndex = 2;
			this.ToSiteInfoLabel.Text = "i";
			this.ToSiteInfoLabel.ToolTip = "";
			this.ToSiteInfoLabel.Click += new System.EventHandler(this.ToSiteInfoLabel_Click);
			// 
			// FromLocationInfoLabel
			// 
			this.FromLocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.FromLocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("FromLocationInfoLabel.Image")));
			this.FromLocationInfoLabel.Location = new System.Drawing.Point(201, 44);
			this.FromLocationInfoLabel.Name = "FromLocationInfoLabel";
			this.FromLocationInfoLabel.NotificationNumber = 0;
			this.FromLocationInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.FromLocationInfoLabel.TabIndex = 3;
			this.FromLocationInfoLabel.Text = "i";
			this.FromLocationInfoLabel.ToolTip = "";
			this.FromLocationInfoLabel.Click += new System.EventHandler(this.FromLocationInfoLabel_Click);
			// 
			// ToLocationInfoLabel
			// 
			this.ToLocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ToLocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ToLocationInfoLabel.Image")));
			this.ToLocationInfoLabel.Location = new System.Drawing.Point(201, 88);
			this.ToLocationInfoLabel.Name = "ToLocationInfoLabel";
			this.ToLocationInfoLabel.NotificationNumber = 0;
			this.ToLocationInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.ToLocationInfoLabel.TabIndex = 4;
			this.ToLocationInfoLabel.Text = "i";
			this.ToLocationInfoLabel.ToolTip = "";
			this.ToLocationInfoLabel.Click += new System.EventHandler(this.ToLocationInfoLabel_Click);
			// 
			// SerialNumberInfoLabel
			// 
			this.SerialNumberInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.SerialNumberInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SerialNumberInfoLabel.Image")));
			this.SerialNumberInfoLabel.Location = new System.Drawing.Point(201, 154);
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
			this.DateCodePicker.Size = new System.Drawing.Size(104, 20);
			this.DateCodePicker.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.DateCodePicker.TabIndex = 32;
			this.DateCodePicker.ValueChanged += new System.EventHandler(this.DateCodePicker_ValueChanged);
			this.DateCodePicker.GotFocus += new System.EventHandler(this.DateCodePicker_GotFocus);
			// 
			// MoveForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(228, 288);
			this.Controls.Add(this.DateCodeInfoLabel);
			this.Controls.Add(this.LotInfoLabel);
			this.Controls.Add(this.SerialNumberInfoLabel);
			this.Controls.Add(this.ItemInfoLabel);
			this.Controls.Add(this.FromSiteInfoLabel);
			this.Controls.Add(this.ToSiteInfoLabel);
			this.Controls.Add(this.FromLocationInfoLabel);
			this.Controls.Add(this.ToLocationInfoLabel);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.ItemEdit);
			this.Controls.Add(this.ItemNumberLabel);
			this.Controls.Add(this.FromLocationLabel);
			this.Controls.Add(this.ToLocationLabel);
			this.Controls.Add(this.LotLabel);
			this.Controls.Add(this.DateCodeLabel);
			this.Controls.Add(this.SerialNumberLabel);
			this.Controls.Add(this.QuantityLabel);
			this.Controls.Add(this.FromLocationEdit);
			this.Controls.Add(this.ToLocationEdit);
			this.Controls.Add(this.LotEdit);
			this.Controls.Add(this.DateCodeEdit);
			this.Controls.Add(this.SerialNumberEdit);
			this.Controls.Add(this.QuantityEdit);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.ResetButton);
			this.Controls.Add(this.FromSiteLabel);
			this.Controls.Add(this.ToSiteLabel);
			this.Controls.Add(this.FromSiteEdit);
			this.Controls.Add(this.ToSiteEdit);
			this.Controls.Add(this.DateCodePicker);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoveForm";
			this.Text = "* Move";
			this.Load += new System.EventHandler(this.MoveForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Posts the move. Resolved entities are checked in this order: item, from site, to site,
		/// from location, to location. The first one that is null or has Id 0 is thrown with its
		/// own message. The track-by rules, quantity rules and move rules then run, all inside one
		/// SqlCe transaction opened on WtPpcUtility.cn. Every exception path shows the message and
		/// rolls back.
		/// </summary>
		protected override void ClickOKButton()
		{
			#region Validation

			SqlCeTransaction _trans = null;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				Cursor.Show();
				// Begun before validation so that every throw below reaches a catch that holds a
				// transaction to roll back.
				_trans = WtPpcUtility.cn.BeginTransaction();

				if (m_Item == null || m_Item.ItemId == 0)
				{
					throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
				}

				if (m_Site == null || m_Site.SiteId == 0)
				{
					throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
				}
				if (m_ToSite == null || m_ToSite.SiteId == 0)
				{
					throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_TO_SITE_NOTVALID);
				}

				if (m_Location == null || m_Location.LocationId == 0)
				{
					throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
				}
				if (m_ToLocation == null || m_ToLocation.LocationId == 0)
				{
					throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_TO_LOCATION_NOTVALID);
				}

				// Only LocationIds are compared, not sites. For example, from location 12 and to
				// location 12 are refused whatever sites were chosen.
				if (m_Location.LocationId == m_ToLocation.LocationId)
				{
					throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_FROM_AND_TO_THE_SAME);
				}
				// A date code that was never validated, or was rejected by
				// DateCodeEdit_Validating, blocks the move only for items tracked by date code.
				if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode) && !m_validDateCode)
				{
					throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE);
				}
				#endregion

				// process TrackBys
				WtTrackByRules _trRules = new WtTrackByRules();
				// ProcessTrackBys sets _ve by ref to say which track-by failed, so the catch can
				// focus that box. A value outside the four handled cases leaves focus where it is.
				WtTrackByRules.ValidationException _ve = 0;
				try
				{
					// Date code, serial and lot are passed as trimmed box text. m_TrackbyValueList
					// goes by ref, so the rules can fill or replace it before WtMoveRules reads
					// it.
					_trRules.ProcessTrackBys(WtFormType.Move, m_Item, null, DateCodeEdit.Text.Trim(), SerialNumberEdit.Text.Trim(),
						LotEdit.Text.Trim(), null, null, null, ref m_TrackbyValueList, m_Trans, ref _ve);
				}
				catch (System.Exception e)
				{
					Cursor.Current = Cursors.Default;
					OnDisplayError(e);
					// Rolled back here, then returned from directly, so the outer catches do not
					// run for this failure.
					_trans.Rollback();

					switch (_ve)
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

				// quantity
				WtQuantityRules _quRules = new WtQuantityRules();
				// m_Trans goes by ref, so the quantity rules can update or replace it from the
				// trimmed quantity text. Any exception lands in the catches below and rolls back.
				_quRules.ProcessQuantity(WtFormType.Move, m_Item, 0, this.QuantityEdit.Text.Trim(), ref m_Trans);

				// quantity to move
				WtMoveRules _mvRules = new WtMoveRules(m_Item.ItemId, m_TrackbyValueList, m_Trans);
				// The move rules get the item Id, the track-by values and the transaction built
				// above. CommitMove runs against _trans, and its result picks commit or rollback.
				if (_mvRules.CommitMove(_trans))
				{
					_trans.Commit();
				}
				else
				{
					_trans.Rollback();
				}

				// Runs after either commit or rollback. Both site boxes are then refilled from the
				// default site.
				OnSubmit();
				SetupDefaultSiteInfo();

				Cursor.Current = Cursors.Default;
			}
			catch (ApiException apiex)
			{
				// ApiException gets the same handling as any other exception: cursor reset, error
				// display, rollback.
				Cursor.Current = Cursors.Default;
				OnDisplayError(apiex);
				_trans.Rollback();
			}
			catch (System.Exception e)
			{
				Cursor.Current = Cursors.Default;
				OnDisplayError(e);
				_trans.Rollback();            
			}
			
		}
		private void OKButton_Click(object sender, EventArgs e)
		{
			this.ClickOKButton();
		}
		protected override void ClickCancelButton()
		{
			this.Close();
		}
		private void CloseButton_Click(object sender, EventArgs e)
		{
			this.ClickCancelButton();
		}
		/// <summary>
		/// Clears every box and replaces the transaction and entity objects with fresh ones.
		/// SetupDefaultSiteInfo then reloads m_Site and both site names, pinned labels are
		/// unpinned, and track-by fields are laid out for a blank item. Focus returns to the item
		/// box. m_TrackbyValueList and m_validDateCode are left as they are.
		/// </summary>
		protected void OnReset()
		{
			this.ItemEdit.Text = "";
			this.FromSiteEdit.Text = "";
			this.ToSiteEdit.Text = "";
			this.FromLocationEdit.Text = "";
			this.ToLocationEdit.Text = "";
			this.LotEdit.Text = "";
			// Picker goes back to its designer default of 1900-01-01. Its ValueChanged can write
			// that date into DateCodeEdit and set m_validDateCode, which is why the box is cleared
			// on the next step.
			this.DateCodePicker.Value = new DateTime(1900, 1, 1);
			this.DateCodeEdit.Text = "";
			this.SerialNumberEdit.Text = "";
			this.QuantityEdit.Text = "";
			
			m_Trans = new WtTran();
			m_Item = new WtItem();
			m_Site = new WtSite();
			m_Location = new WtLocation();
			m_ToSite = new WtSite();
			m_ToLocation = new WtLocation();

			SetupDefaultSiteInfo();
			ResetPinning();

			WtItem tmpItem = new WtItem();
			// Laid out from ItemEdit's position with a new WtItem, the state before any item is
			// chosen.
			WtPpcUtility.SetTrackByFieldVisAndLoc(this.ItemEdit.Location, ControlList, (int)WtFormType.Move, tmpItem);

			// reset focus on location
			this.ItemEdit.Focus();
			// Index 0 is the item entry in ControlList, matching ItemEdit_GotFocus.
			this.Set_gnCurrentControl(0);
		}
		private void ResetButton_Click(object sender, EventArgs e)
		{
			this.OnReset();
		}
		/// <summary>
		/// Unpins by replaying a label click on each pinned entry, because LabelClick toggles. Any
		/// exception is swallowed, so the reset goes on regardless.
		/// </summary>
		protected void ResetPinning()
		{
			try
			{
				for (int i = 0; i < ControlList.Count; i++)
				{
					WtControl ctl = (WtControl)ControlList[i];
					if (ctl.CtlPinned)
					{
						object sender = ctl.LabelControlObj;
						LabelClick(sender, null);
					}
				}
			}
			catch(System.Exception e)
			{
			}
		}
		/// <summary>
		/// Pin state is read from the label colour, with Silver meaning pinned. The label is
		/// clicked only when that state differs from bPinned, so calling it twice with true still
		/// leaves the label pinned.
		/// </summary>
		protected void PinLabel(ClickableLabel lbl, bool bPinned)
		{
			bool pinned = lbl.BackColor == System.Drawing.Color.Silver ? true : false;
			if (pinned != bPinned)
			{
				LabelClick(lbl, null);
			}
		}
		/// <summary>
		/// Finds the ControlList entry whose label is the sender and passes label, input and info
		/// control to the matching ToggleLabel overload. Known labels are matched by identity and
		/// return after toggling. Other entries are matched by the input's runtime type name, and
		/// the loop continues after them. An unknown type name does nothing, and any exception,
		/// such as a sender that is not a ClickableLabel, is swallowed.
		/// </summary>
		protected void LabelClick(object sender, EventArgs e)
		{
			try
			{
				ClickableLabel lbl = (ClickableLabel)sender;
				for (int i = 0; i < ControlList.Count; i++)
				{
					WtControl ctl = (WtControl)ControlList[i];

					ClickableLabel ctlLabel = (ClickableLabel)ctl.LabelControlObj;
					if(lbl.Equals(ctlLabel))
					{
						if(lbl.Equals(this.ItemNumberLabel))
						{
							ToggleLabel(ctlLabel, this.ItemEdit, this.ItemInfoLabel);
							return;
						}
						else if(lbl.Equals(this.KitItemNumberLabel))
						{
							ToggleLabel(ctlLabel, this.KitItemEdit, this.KitItemInfoLabel);
							return;
						}
						else if(lbl.Equals(this.POLabel))
						{
							ToggleLabel(ctlLabel, this.POEdit, this.POInfoLabel);
							return;
						}
						else if(lbl.Equals(this.OrderLabel))
						{
							ToggleLabel(ctlLabel, this.OrderEdit, this.OrderInfoLabel);
							return;
						}
						else if (lbl.Equals(this.SupplierLabel))
						{
							ToggleLabel(ctlLabel, this.SupplierEdit, this.SupplierInfoLabel);
							return;
						}
						else if (lbl.Equals(this.CustomerLabel))
						{
							ToggleLabel(ctlLabel, this.CustomerEdit, this.CustomerInfoLabel);
							return;
						}
						else if (lbl.Equals(this.FromSiteLabel))
						{
							ToggleLabel(ctlLabel, this.FromSiteEdit, this.FromSiteInfoLabel);
							return;
						}
						else if (lbl.Equals(this.ToSiteLabel))
						{
							ToggleLabel(ctlLabel, this.ToSiteEdit, this.ToSiteInfoLabel);
							return;
						}
						else if (lbl.Equals(this.FromLocationLabel))
						{
							ToggleLabel(ctlLabel, this.FromLocationEdit, this.FromLocationInfoLabel);
							return;
						}
						else if (lbl.Equals(this.ToLocationLabel))
						{
							ToggleLabel(ctlLabel, this.ToLocationEdit, this.ToLocationInfoLabel);
							return;
						}
						else if (lbl.Equals(this.ReasonLabel))
						{
							ToggleLabel(ctlLabel, this.ReasonEdit, this.ReasonInfoLabel);
							return;
						}
						else if (lbl.Equals(this.DateOptionLabel))
						{
							ToggleLabel(ctlLabel, this.DueDatePicker);
							return;
						}
						else if (lbl.Equals(this.DueDateOptionLabel))
						{
							ToggleLabel(ctlLabel, this.DueDatePicker, this.DueDateTypeCombo);
							return;
						}
						else if (lbl.Equals(this.QuantityLabel))
						{
							ToggleLabel(ctlLabel, this.QuantityEdit, this.ComputationInfoLabel, false);
							return;
						}
						else
						{
							// Dispatch uses the short type name only. The DateTimePicker case
							// casts to the Pelmevia custom picker type.
							Type t = ctl.ControlObj.GetType();
							switch (t.Name)
							{
								case "ComboBox":
									ComboBox cb = (ComboBox)ctl.ControlObj;
									ToggleLabel(ctlLabel, cb);
									break;
								case "NumericUpDown":
									NumericUpDown nb = (NumericUpDown)ctl.ControlObj;
									ToggleLabel(ctlLabel, nb);
									break;
								case "CheckBox":
									CheckBox chk = (CheckBox)ctl.ControlObj;
									ToggleLabel(ctlLabel, chk);
									break;
								case "DateTimePicker":
									Pelmevia.Mobile.CustomControl.DateTimePicker dt = (Pelmevia.Mobile.CustomControl.DateTimePicker)ctl.ControlObj;
									ToggleLabel(ctlLabel, dt);
									break;
								case "TextBox":
									System.Windows.Forms.TextBox txt = (System.Windows.Forms.TextBox)ctl.ControlObj;
									ImageButton lb = (ImageButton)ctl.InfoControlObj;
									ToggleLabel(ctlLabel, txt, lb);
									break;
								default:
									break;
							}
						}
					}

				}
			}
			catch(System.Exception ex)
			{
			}
		}
		/// <summary>
		/// Decides whether the loaded item's type may be used on the given form. One type code is
		/// allowed only on Ship and Remove, and two others only on Receive and Ship; any other type
		/// is allowed only when the item is inventoried. On Move, all three listed codes are
		/// refused. A refusal shows the type name and refocuses ItemEdit. No item, or Id 0, returns
		/// false with no message, and so does any exception.
		/// </summary>
		protected bool PreCheckItemType(WtFormType form)
		{
			bool _bValid = false;

			try
			{
				if (m_Item != null && m_Item.ItemId != 0)
				{
					if (m_Item.ItemTypeId == 2147483637)
					{
						switch (form)
						{
							case WtFormType.Ship:
							case WtFormType.Remove:
								_bValid = true;
								break;
							default:
								_bValid = false;
								break;
						}
					}
					else if (m_Item.ItemTypeId == 2147483636 || m_Item.ItemTypeId == 2147483639)
					{
						switch (form)
						{
							case WtFormType.Receive:
							case WtFormType.Ship:
								_bValid = true;
								break;
							default:
								_bValid = false;
								break;
						}
					}
					else
					{
						_bValid = m_Item.Inventoried;
					}
					if (!_bValid)
					{
						string s = String.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW, WtPpcUtility.GetItemTypeName(m_Item.ItemTypeId));
						WtMobileUtility.ShowMessageBox(s, this.Text);
						if (this.ItemEdit != null)
						{
							this.ItemEdit.Focus();
							this.ItemEdit.SelectAll();
						}
					}
				}
			}
			catch (System.Exception)
			{
				_bValid = false;
			}
			return _bValid;
		}
		/// <summary>
		/// Looks up ItemEdit's text. A single match loads m_Item, resets the track-by dictionary
		/// and, if PreCheckItemType accepts it, lays out track-by fields, prefills from a matched
		/// serial and sets a fixed quantity where one applies. Several matches open a search and
		/// recurse with the choice, and no match shows an error. It returns true when skipped
		/// (dialog open or empty text) or when the item is accepted. When MoveForm_Load calls it, e
		/// is null.
		/// </summary>
		protected bool OnItemRefresh(System.ComponentModel.CancelEventArgs e)
		{
			bool _bValid = true;
			// Skipped while an info-button dialog is driving the fields. Those handlers clear the
			// flag and call validation themselves afterwards.
			if (!bInfoLabelClicked && this.ItemEdit.Text.Trim().Length > 0)
			{
				try
				{
					WtItemRules _iRules = new WtItemRules();
					bool bMultipleItems = false;
					WtTrackby vTrackbyType = new WtTrackby();
					WtTrackby vTrackbyValue = new WtTrackby();
					LocationQtyModel lqm = new LocationQtyModel();

					// Besides the item, the search returns a possible track-by match in
					// vTrackbyType and vTrackbyValue. lqm supplies the site and location that are
					// copied in when the serial branch below runs.
					if ((m_Item = _iRules.SearchForItemSimple(this.ItemEdit.Text.Trim(), true, true, out bMultipleItems, out vTrackbyType, out vTrackbyValue, out lqm)) != null)
					{
						this.m_TrackbyValueList = new Dictionary<int, string>();
						// TrackbyId 0 means the text matched the item itself, so the box is set to
						// the item number. Otherwise the scanned text stays in the box and its
						// track-by value is stored under key -1.
						if (vTrackbyValue.TrackbyId == 0)
						{
							this.ItemEdit.Text = m_Item.ItemNumber;
						}
						else
						{
							this.m_TrackbyValueList.Add(-1, vTrackbyValue.TrackbyValue);
						}

						// if item is valid, check item type
						if (PreCheckItemType(WtFormType.Move))
						{
							// The focused index is captured before the track-by fields are laid
							// out and restored afterwards.
							int _focus = gnCurrentControl;

							// validate trackby
							WtPpcUtility.SetTrackByFieldVisAndLoc(this.ItemEdit.Location, ControlList, (int)WtFormType.Move, m_Item);
							// Prefill runs only when a type value came back and the serial box is
							// visible. vTrackbyType.TrackbyValue is passed as the serial and
							// vTrackbyValue.TrackbyValue as the second value. Clearing
							// m_bSetUpPrimaryLocation stops the following SetupPrimaryLocation
							// from overwriting the site and location copied from lqm.
							if (!string.IsNullOrEmpty(vTrackbyType.TrackbyValue) && this.SerialNumberEdit.Visible)
							{
								PopulateItemTrackBys(m_Item, vTrackbyType.TrackbyValue, vTrackbyValue.TrackbyValue);
								m_bSetUpPrimaryLocation = false;
								this.FromSiteEdit.Text = lqm.SiteName;
								this.FromLocationEdit.Text = lqm.LocationCode;
								this.m_Location.LocationCode = lqm.LocationCode;
								// A null LocationId becomes 0, which ClickOKButton then treats as
								// no from-location.
								this.m_Location.LocationId = lqm.LocationId ?? default(int);
								this.m_Site.SiteName = lqm.SiteName;
								this.m_Trans.LocationId = lqm.LocationId ?? default(int);
							}

							PopulateItemQtyField(m_Item, this.QuantityEdit);

							SetFocusOnControl(_focus);
						}
						else
						{
							_bValid = false;
						}
					}
					else if (bMultipleItems)
					{
						// After OK, the chosen value replaces the text and the whole refresh runs
						// again, returning that call's result.
						SearchForm _sf = new SearchForm(this.ItemEdit.Text.Trim(), WtObjectType.Item);
						_sf.PresetSearchToAll = true;
						if (_sf.ShowDialog() == DialogResult.OK)
						{
							// Search for item again
							this.ItemEdit.Text = _sf.SelectedValue;
							return OnItemRefresh(e);
						}
						else
						{
							// keep from moving focus off
							e.Cancel = true;
							this.ItemEdit.SelectAll();

							_bValid = false;
						}
					}
					else
					{
						WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS,
							WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);

						// keep from moving focus off
						e.Cancel = true;
						this.ItemEdit.SelectAll();

						_bValid = false;
					}
				}
				catch (System.Exception ex)
				{
					WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + ex.Message,
						WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
					_bValid = false;
				}
			}
			// An empty box drops the item even when the lookup above was skipped.
			if(this.ItemEdit.Text.Length == 0)
			{
				m_Item = new WtItem();
			}
			return _bValid;
		}
		/********
		 * Set from/to sites to default site info
		 */
		protected void SetupDefaultSiteInfo()
		{
			// Loads m_Site from WtPpcUtility.DefaultSite and writes its name into each site box
			// that is not read-only. A null result blanks those boxes. Only m_Site is loaded here;
			// m_ToSite is set when ToSiteEdit validates. Errors are ignored.
			try
			{
				m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
				if (!this.FromSiteEdit.ReadOnly)
				{
					this.FromSiteEdit.Text = m_Site == null ? "" : m_Site.SiteName;
				}
				if (!this.ToSiteEdit.ReadOnly)
				{
					this.ToSiteEdit.Text = m_Site == null ? "" : m_Site.SiteName;
				}
			}
			catch (System.Exception ex)
			{
			}
		}
		/// <summary>
		/// For serial-tracked items, and for one further item type code, quantity is fixed at 1 and
		/// the quantity label is pinned. Other items leave the box as it is. Exceptions are
		/// swallowed.
		/// </summary>
		protected void PopulateItemQtyField(WtItem recItem, Control ctrQty)
		{
			try
			{
				if (WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.SerialNumber) || 
					recItem.ItemTypeId == 2147483640)
				{
					ctrQty.Text = "1";
					PinLabel(this.QuantityLabel, true);
				}
			}
			catch (System.Exception ex)
			{
			}
		}
		/// <summary>
		/// When the serial exists for the item, fills the serial box. If exactly one detail row
		/// comes back, it also fills the from-site and from-location names. That row's
		/// trackby_value goes into the date code or lot box, but only for a box that is visible,
		/// editable and tracked for the item. Only box texts change here; the caller sets m_Site
		/// and m_Location. Errors are logged, not shown.
		/// </summary>
		protected void PopulateItemTrackBys(WtItem item, string sSerialNum, string sLicensePlateNumber)
		{
			try
			{
				int vTrackbyId = 0;

				if (!string.IsNullOrEmpty(sSerialNum) && WtTrackByRules.SerialNumberExists(item.ItemId, sSerialNum, ref vTrackbyId))
				{
					this.SerialNumberEdit.Text = sSerialNum;

					Pelmevia.DataAccess.SqlCe.WtSqlResults res = WtTrackByRules.GetTrackByDetails(item.ItemId, vTrackbyId);
					if (res.GetRowCount() == 1)
					{
						this.FromSiteEdit.Text = res.GetValueAsString("site_name", 0);
						this.FromLocationEdit.Text = res.GetValueAsString("location_code", 0);
						if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.DateCode) &&
							this.DateCodeEdit != null && this.DateCodeEdit.Visible && !this.DateCodeEdit.ReadOnly)
						{
							this.DateCodeEdit.Text = res.GetValueAsString("trackby_value", 0);
						}
						if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.Lot) &&
							this.LotEdit != null && this.LotEdit.Visible && !this.LotEdit.ReadOnly)
						{
							this.LotEdit.Text = res.GetValueAsString("trackby_value", 0);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "PopulateItemTrackBys: " + ex.Message);
			}
		}
		/// <summary>
		/// Runs after an accepted item. If the previous refresh already filled site and location,
		/// it only rearms the flag. Otherwise it asks for the item's primary location, starting
		/// from m_Site's Id, or the default site when m_Site is null. For example, m_Site with Id 0
		/// sends 0; if the call returns 5, site 5 is loaded and its name shown. Focus then moves
		/// past ItemEdit, and errors are swallowed.
		/// </summary>
		protected void SetupPrimaryLocation()
		{
			if (!m_bSetUpPrimaryLocation)
			{
				m_bSetUpPrimaryLocation = true;
				return;
			}

			int vSiteId = 0;
			string sLoc = "";
			try
			{
				WtItemRules _iRules = new WtItemRules();

				if (m_Item == null || m_Item.ItemId == 0)
				{
					return;
				}
				vSiteId = m_Site == null ? WtPpcUtility.DefaultSite : m_Site.SiteId;
				WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref vSiteId, ref sLoc);

				// if there is a primary location, but site hasn't been set yet, call to get the site
				if (m_Site == null || m_Site.SiteId == 0)
				{
					if (vSiteId > 0)
					{
						m_Site = WtSiteRules.GetSite(vSiteId);
					}
				}

				if (m_Site != null && m_Site.SiteId != 0 && !this.FromSiteEdit.ReadOnly)
				{
					this.FromSiteEdit.Text = m_Site.SiteName;
				}

				SetFocusAfter(this.ItemEdit);
			}
			catch (System.Exception ex)
			{
			}
		}
		/// <summary>
		/// bInfoLabelClicked stops the dialog's focus changes from validating the item early. On OK
		/// the selection is passed to InsertTempItemInfo and its number written. The flag is
		/// cleared and ItemEdit_Validating is run by hand with fresh args. A serial carried by the
		/// selection is written afterwards, so it overrides whatever validation put in the serial
		/// box.
		/// </summary>
		protected void ItemInfoLabel_Click(object sender, EventArgs e)
		{
			bInfoLabelClicked = true;
			SearchForm _sf = new SearchForm(this.ItemEdit.Text.Trim(), WtObjectType.Item, WtFormType.Move);
			if (_sf.ShowDialog() == DialogResult.OK)
			{
				ItemMobileSearchModel tmp = (ItemMobileSearchModel)_sf.SelectedTag;
				WtItemRules.InsertTempItemInfo(tmp);
				this.ItemEdit.Text = _sf.SelectedValue;
				this.ItemEdit.Focus();
				bInfoLabelClicked = false;
				ItemEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
				if (!String.IsNullOrEmpty(tmp.SerialNumber))
				{
					this.SerialNumberEdit.Text = tmp.SerialNumber;
				}
			}
			else
			{
				this.ItemEdit.Focus();
				this.ItemEdit.SelectAll();
				bInfoLabelClicked = false;
			}
		}
		// don't use parent, since need trackby
		protected void FromSiteInfoLabel_Click(object sender, EventArgs e)
		{
			// Builds an InventorySearch filter from the item Id and each visible, non-empty lot,
			// date code and serial box, keyed by the int of WtTrackbyTypeId. A date code that
			// parses under the device culture is sent as yyyy-MM-dd; otherwise the raw text is
			// sent.
			bInfoLabelClicked = true;
			InventorySearch _search = new InventorySearch();
			_search.Trackby = new Dictionary<string, string>();
			if (this.m_Item != null)
			{
				_search.ItemId = this.m_Item.ItemId;
				if (this.LotEdit.Text.Trim().Length > 0 && this.LotEdit.Visible)
				{
					_search.Trackby.Add(((int)WtTrackbyTypeId.Lot).ToString(), this.LotEdit.Text.Trim());
				}
				if (this.DateCodeEdit.Text.Trim().Length > 0 && this.DateCodeEdit.Visible)
				{
					string dateCode = "";
					try
					{
						DateTime d = DateTime.Parse(this.DateCodeEdit.Text.Trim());
						dateCode = d.ToString("yyyy-MM-dd");
					}
					catch (System.Exception er)
					{
						dateCode = this.DateCodeEdit.Text.Trim();
					}
					_search.Trackby.Add(((int)WtTrackbyTypeId.DateCode).ToString(), dateCode);
				}
				if (this.SerialNumberEdit.Text.Trim().Length > 0 && this.SerialNumberEdit.Visible)
				{
					_search.Trackby.Add(((int)WtTrackbyTypeId.SerialNumber).ToString(), this.SerialNumberEdit.Text.Trim());
				}
			}

			// With an item whose Id is above 0 the dialog searches site inventory; otherwise it
			// searches plain sites.
			SearchForm _sf = new SearchForm(this.FromSiteEdit.Text.Trim(), (this.m_Item != null && this.m_Item.ItemId > 0 ?
				WtObjectType.SiteInventory : WtObjectType.Site), _search);
			if (_sf.ShowDialog() == DialogResult.OK)
			{
				this.FromSiteEdit.Text = _sf.SelectedValue;
				bInfoLabelClicked = false;
				// Validation runs only after OK. On cancel, focus simply returns to the box.
				FromSiteEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
			}

			this.FromSiteEdit.Focus();
			bInfoLabelClicked = false;
		}
		protected void ToSiteInfoLabel_Click(object sender, EventArgs e)
		{
			bInfoLabelClicked = true;
			SearchForm _sf = new SearchForm(this.ToSiteEdit.Text.Trim(), WtObjectType.Site);
			if (_sf.ShowDialog() == DialogResult.OK)
			{
				this.ToSiteEdit.Text = _sf.SelectedValue;
				bInfoLabelClicked = false;
				ToSiteEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
			}

			this.ToSiteEdit.Focus();
			bInfoLabelClicked = false;
		}
		protected void FromLocationInfoLabel_Click(object sender, EventArgs e)
		{
			bInfoLabelClicked = true;
			// Builds the same track-by filter as FromSiteInfoLabel_Click.
			InventorySearch _search = new InventorySearch();
			_search.Trackby = new Dictionary<string, string>();
			if (this.m_Item != null)
			{
				_search.ItemId = this.m_Item.ItemId;
				if (this.LotEdit.Text.Trim().Length > 0 && this.LotEdit.Visible)
				{
					_search.Trackby.Add(((int)WtTrackbyTypeId.Lot).ToString(), this.LotEdit.Text.Trim());
				}
				if (this.DateCodeEdit.Text.Trim().Length > 0 && this.DateCodeEdit.Visible)
				{
					string dateCode = "";
					try
					{
						DateTime d = DateTime.Parse(this.DateCodeEdit.Text.Trim());
						dateCode = d.ToString("yyyy-MM-dd");
					}
					catch (System.Exception er)
					{
						dateCode = this.DateCodeEdit.Text.Trim();
					}
					_search.Trackby.Add(((int)WtTrackbyTypeId.DateCode).ToString(), dateCode);
				}
				if (this.SerialNumberEdit.Text.Trim().Length > 0 && this.SerialNumberEdit.Visible)
				{
					_search.Trackby.Add(((int)WtTrackbyTypeId.SerialNumber).ToString(), this.SerialNumberEdit.Text.Trim());
				}
			}

			// Searches within m_Site and passes false where the to-location search passes true. If
			// no site was typed, the selection's tag is taken as the site and sets both m_Site and
			// the box.
			SearchForm _sf = new SearchForm(this.m_Site.SiteId, this.FromLocationEdit.Text.Trim(), (this.m_Item != null && this.m_Item.ItemId > 0 ?
				WtObjectType.LocationInventory : WtObjectType.Location), _search, false);
			if (_sf.ShowDialog() == DialogResult.OK)
			{
				// if no site entered yet
				if (this.FromSiteEdit.Text.Length == 0)
				{
					this.m_Site = (WtSite)_sf.SelectedTag;
					this.FromSiteEdit.Text = ((WtSite)_sf.SelectedTag).SiteName;
				}
				this.FromLocationEdit.Text = _sf.SelectedValue;
				bInfoLabelClicked = false;
				FromLocationEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
			}

			this.FromLocationEdit.Focus();
			bInfoLabelClicked = false;
		}
		protected void ToLocationInfoLabel_Click(object sender, EventArgs e)
		{
			bInfoLabelClicked = true;
			// Builds the same track-by filter as FromSiteInfoLabel_Click.
			InventorySearch _search = new InventorySearch();
			_search.Trackby = new Dictionary<string, string>();
			if (this.m_Item != null)
			{
				_search.ItemId = this.m_Item.ItemId;
				if (this.LotEdit.Text.Trim().Length > 0 && this.LotEdit.Visible)
				{
					_search.Trackby.Add(((int)WtTrackbyTypeId.Lot).ToString(), this.LotEdit.Text.Trim());
				}
				if (this.DateCodeEdit.Text.Trim().Length > 0 && this.DateCodeEdit.Visible)
				{
					string dateCode = "";
					try
					{
						DateTime d = DateTime.Parse(this.DateCodeEdit.Text.Trim());
						dateCode = d.ToString("yyyy-MM-dd");
					}
					catch (System.Exception er)
					{
						dateCode = this.DateCodeEdit.Text.Trim();
					}
					_search.Trackby.Add(((int)WtTrackbyTypeId.DateCode).ToString(), dateCode);
				}
				if (this.SerialNumberEdit.Text.Trim().Length > 0 && this.SerialNumberEdit.Visible)
				{
					_search.Trackby.Add(((int)WtTrackbyTypeId.SerialNumber).ToString(), this.SerialNumberEdit.Text.Trim());
				}
			}

			// Searches within m_ToSite. If no to-site was typed, the selection's tag sets both
			// m_ToSite and the box.
			SearchForm _sf = new SearchForm(this.m_ToSite.SiteId, this.ToLocationEdit.Text.Trim(), (this.m_Item != null && this.m_Item.ItemId > 0 ?
				WtObjectType.LocationInventory : WtObjectType.Location), _search, true);
			if (_sf.ShowDialog() == DialogResult.OK)
			{
				// if no site entered yet
				if (this.ToSiteEdit.Text.Length == 0)
				{
					this.m_ToSite = (WtSite)_sf.SelectedTag;
					this.ToSiteEdit.Text = ((WtSite)_sf.SelectedTag).SiteName;
				}
				this.ToLocationEdit.Text = _sf.SelectedValue;
				bInfoLabelClicked = false;
				ToLocationEdit_Validating(null, new System.ComponentModel.CancelEventArgs());
			}
			this.ToLocationEdit.Focus();
			bInfoLabelClicked = false;
		}
		/// <summary>
		/// Lists available serials for the item at the from-location and passes the current
		/// track-by values to the dialog. The pick goes into the box and under the serial key,
		/// replacing any earlier value.
		/// </summary>
		protected void SerialNumberInfoLabel_Click(object sender, EventArgs e)
		{
			bInfoLabelClicked = true;
			SearchForm _sf = new SearchForm(this.SerialNumberEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.Available, m_Item.ItemId,
				m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.SerialNumber, m_TrackbyValueList);
			if (_sf.ShowDialog() == DialogResult.OK)
			{
				this.SerialNumberEdit.Text = _sf.SelectedValue;
				if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.SerialNumber))
					m_TrackbyValueList[(int)WtTrackbyTypeId.SerialNumber] = _sf.SelectedValue;
				else
					m_TrackbyValueList.Add((int)WtTrackbyTypeId.SerialNumber, _sf.SelectedValue);
			}
			this.SerialNumberEdit.Focus();
			bInfoLabelClicked = false;
		}
		/// <summary>
		/// The box shows the picked text unchanged. The dictionary stores it in
		/// WtPpcUtility.ServerDateCodeFormat when it parses as a date, else as raw text.
		/// m_validDateCode is not set here; it changes when DateCodeEdit next validates.
		/// </summary>
		protected void DateCodeInfoLabel_Click(object sender, EventArgs e)
		{
			bInfoLabelClicked = true;
			SearchForm _sf = new SearchForm(this.DateCodeEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.Available, m_Item.ItemId,
				m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.DateCode, m_TrackbyValueList);
			if (_sf.ShowDialog() == DialogResult.OK)
			{
				this.DateCodeEdit.Text = _sf.SelectedValue;
				// store to server format
				string sTrackbyValue = "";
				try
				{
					DateTime d = DateTime.Parse(_sf.SelectedValue);
					string value = d.ToString(WtPpcUtility.ServerDateCodeFormat);
					sTrackbyValue = value;
				}
				catch (System.Exception)
				{
					sTrackbyValue = _sf.SelectedValue;
				}
				if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.DateCode))
					m_TrackbyValueList[(int)WtTrackbyTypeId.DateCode] = sTrackbyValue;
				else
					m_TrackbyValueList.Add((int)WtTrackbyTypeId.DateCode, sTrackbyValue);
			}
			this.DateCodeEdit.Focus();
			bInfoLabelClicked = false;
		}
		/// <summary>
		/// Same pattern as the serial search, stored under the lot key.
		/// </summary>
		protected void LotInfoLabel_Click(object sender, EventArgs e)
		{
			bInfoLabelClicked = true;
			SearchForm _sf = new SearchForm(this.LotEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.Available, m_Item.ItemId,
				m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.Lot, m_TrackbyValueList);
			if (_sf.ShowDialog() == DialogResult.OK)
			{
				this.LotEdit.Text = _sf.SelectedValue;
				if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.Lot))
					m_TrackbyValueList[(int)WtTrackbyTypeId.Lot] = _sf.SelectedValue;
				else
					m_TrackbyValueList.Add((int)WtTrackbyTypeId.Lot, _sf.SelectedValue);
			}
			this.LotEdit.Focus();
			bInfoLabelClicked = false;
		}
		#endregion events

		#region validation
		/// <summary>
		/// Runs when the box loses focus, or by hand from ItemInfoLabel_Click. Scanner rules see
		/// the raw text first, then the item is refreshed, and only an accepted item gets its
		/// primary site set up.
		/// </summary>
		protected void ItemEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (bItemValidating)
			{
				return;
			}
			bItemValidating = true;
			if (scan != null)
			{
				string s = this.ItemEdit.Text;
				scan.ProcessRules(s, this.ControlList, InputFields.ItemNumber);
			}
			if(OnItemRefresh(e))
			{
				SetupPrimaryLocation();
			}
			bItemValidating = false;
		}
		// DateCode
		protected void DateCodeEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Text in yyyy-MM-dd form is parsed under the invariant culture and rewritten in
			// WtPpcUtility.ClientDateCodeFormat. Text already in the client format is left as
			// typed. Anything else sets m_validDateCode false and shows a message, without
			// clearing the box or cancelling focus. An empty box removes the date code key and
			// leaves m_validDateCode unchanged.
			if (this.DateCodeEdit.Text.Length > 0)
			{
				string dtValue = this.DateCodeEdit.Text;
				// If the date format is correct in either the DateTimePicker format or the correct format, keep the string value as is
				CultureInfo ci = CultureInfo.InvariantCulture;
				try
				{
					DateTime v = DateTime.ParseExact(dtValue, "yyyy-MM-dd", ci);
					DateCodeEdit.Text = v.ToString(WtPpcUtility.ClientDateCodeFormat);
					m_validDateCode = true;
				}
				catch (System.Exception)
				{
					m_validDateCode = false;
				}
				if (!m_validDateCode)
				{
					// Donot erase on invalid. avoid scan into here.
					try
					{
						DateTime.ParseExact(dtValue, WtPpcUtility.ClientDateCodeFormat, ci);
						m_validDateCode = true;
					}
					catch (System.Exception)
					{
						m_validDateCode = false;
					}
				}

				if (!m_validDateCode)
				{
					MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
				}
			}
			if (this.DateCodeEdit.Text.Length == 0)
			{
				this.m_TrackbyValueList.Remove((int)WtTrackbyTypeId.DateCode);
			}
		}
		// Lot
		protected void LotEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// With no scanner attached, this only drops the lot key when the box is empty. With
			// one, the lot text goes through the scanner rules and the item is refreshed from
			// ItemEdit's current text. The typed lot is not stored in the dictionary here, because
			// ProcessTrackBys reads LotEdit directly at OK.
			if (scan != null)
			{
				string s = this.LotEdit.Text;
				scan.ProcessRules(s, this.ControlList, InputFields.Lot);
				if (OnItemRefresh(e))
				{
					SetupPrimaryLocation();
				}
			}
			if (this.LotEdit.Text.Length == 0)
			{
				this.m_TrackbyValueList.Remove((int)WtTrackbyTypeId.Lot);
			}
		}
		// Serial Number
		protected void SerialNumberEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same flow as LotEdit_Validating, but for the serial field and its key.
			if (scan != null)
			{
				string s = this.SerialNumberEdit.Text;
				scan.ProcessRules(s, this.ControlList, InputFields.SerialNumber);
				if (OnItemRefresh(e))
				{
					SetupPrimaryLocation();
				}
			}
			if (this.SerialNumberEdit.Text.Length == 0)
			{
				this.m_TrackbyValueList.Remove((int)WtTrackbyTypeId.SerialNumber);
			}
		}
		// From Site
		protected void FromSiteEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Resolves the site name, then asks for the item's primary location at that site. When
			// _siteId comes back 0, focus is held with no message. Otherwise a returned location
			// code is written into FromLocationEdit and validated with the same args, so its
			// cancel carries over; an empty code just moves focus there. An unknown site cancels
			// and reports through the catch, and a blank box resets m_Site.
			try
			{
				if (this.FromSiteEdit.Text.Length > 0 && !bInfoLabelClicked)
				{
					m_Site = WtSiteRules.SiteExists(this.FromSiteEdit.Text.Trim(), true);
					if (m_Site != null && m_Site.SiteId != 0)
					{
						string _sLoc = string.Empty;
						int _siteId = m_Site.SiteId;
						// For example, site 7 goes in; if 7 and a code come back, the location is
						// filled, and if 0 comes back, the box is held.
						WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref _siteId, ref _sLoc);

						// if site has not this item, stay
						if (_siteId == 0)
						{
							e.Cancel = true;
							this.FromSiteEdit.SelectAll();
						}
						else
						{
							// KEY: if _sLoc is not empty, populate location,
							if (_sLoc != "")
							{
								this.FromLocationEdit.Text = _sLoc;
								// and validating it
								FromLocationEdit_Validating(this.FromLocationEdit, e);
							}
							// otherwise, automatically go to the location field
							else
							{
								this.FromLocationEdit.Focus();
							}
						}
					}
					else
					{
						e.Cancel = true;
						this.FromSiteEdit.SelectAll();

						throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
					}
				}

				if (this.FromSiteEdit.Text.Length == 0)
				{
					this.m_Site = new WtSite();
				}
			}
			catch (System.Exception ex)
			{
				OnDisplayError(ex);
			}
		}

		// From Location
		protected void FromLocationEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Looks the code up within m_Site. On success it records the Id on m_Trans.LocationId,
			// rewrites the box to the stored code and moves focus to the next field. An unknown
			// code cancels, selects the text and reports through the catch. A blank box resets
			// m_Location.
			try
			{
				WtTrackby _trackby = null;
				if (this.FromLocationEdit.Text.Length > 0 && !bInfoLabelClicked)
				{
					m_Location = WtLocationRules.LocationExists(m_Site.SiteId, this.FromLocationEdit.Text.Trim(), ref _trackby);
					if (m_Location != null && m_Location.LocationId != 0)
					{
						m_Trans.LocationId = m_Location.LocationId;
						this.FromLocationEdit.Text = m_Location.LocationCode;
						SetFocusAfter(this.FromLocationEdit);
					}
					else
					{
						e.Cancel = true;
						this.FromLocationEdit.SelectAll();
						
						throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
					}
				}

				if (this.FromLocationEdit.Text.Length == 0)
				{
					this.m_Location = new WtLocation();
				}
			}
			catch (System.Exception ex)
			{
				OnDisplayError(ex);
			}
		}

		// To Site
		protected void ToSiteEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same as FromSiteEdit_Validating, but for m_ToSite, so the destination defaults to
			// the item's primary location at that site. The location is only filled or focused
			// when ToLocationEdit is enabled.
			try
			{
				if (this.ToSiteEdit.Text.Length > 0 && !bInfoLabelClicked)
				{
					m_ToSite = WtSiteRules.SiteExists(this.ToSiteEdit.Text.Trim(), true);
					if (m_ToSite != null && m_ToSite.SiteId != 0)
					{
						string _sLoc = string.Empty;
						int _siteId = m_ToSite.SiteId;
						WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref _siteId, ref _sLoc);

						// if site has not this item, stay
						if (_siteId == 0)
						{
							e.Cancel = true;
							this.ToSiteEdit.SelectAll();
						}
						else
						{
							// KEY: if _sLoc is not empty, populate location
							// if hasn't location editor, do nothing.
							if (this.ToLocationEdit.Enabled)
							{
								if (_sLoc != "")
								{
									this.ToLocationEdit.Text = _sLoc;
									// and validating it
									ToLocationEdit_Validating(this.ToLocationEdit, e);
								}
								// otherwise, automatically go to the location field
								else
								{
									this.ToLocationEdit.Focus();
								}
							}
						}
					}
					else
					{
						e.Cancel = true;
						this.ToSiteEdit.SelectAll();
						throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
					}
				}

				if (this.ToSiteEdit.Text.Length == 0)
				{
					this.m_ToSite = new WtSite();
				}
			}
			catch (System.Exception ex)
			{
				OnDisplayError(ex);
			}
		}

		// To Location
		protected void ToLocationEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same as FromLocationEdit_Validating, but against m_ToSite, and the Id is stored as
			// m_Trans.OtherLocationId.
			try
			{
				WtTrackby _trackby = null;
				if (this.ToLocationEdit.Text.Length > 0 && !bInfoLabelClicked)
				{
					m_ToLocation = WtLocationRules.LocationExists(m_ToSite.SiteId, this.ToLocationEdit.Text.Trim(), ref _trackby);
					if (m_ToLocation != null && m_ToLocation.LocationId != 0)
					{
						m_Trans.OtherLocationId = m_ToLocation.LocationId;
						this.ToLocationEdit.Text = m_ToLocation.LocationCode;
						SetFocusAfter(this.ToLocationEdit);
					}
					else
					{
						e.Cancel = true;
						this.ToLocationEdit.SelectAll();
						
						throw new System.Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
					}
				}

				if (this.ToLocationEdit.Text.Length == 0)
				{
					this.m_ToLocation = new WtLocation();
				}
			}
			catch (System.Exception ex)
			{
				OnDisplayError(ex);
			}
		}

		#endregion validation
		#region focus events
		/// <summary>
		/// Indices follow ControlList order from InitializeControlArray. The value becomes
		/// gnCurrentControl, which OnItemRefresh saves and restores around its field layout.
		/// </summary>
		protected void ItemEdit_GotFocus(object sender, System.EventArgs e)
		{
			Set_gnCurrentControl(0);
		}
		protected void FromSiteEdit_GotFocus(object sender, System.EventArgs e)
		{
			Set_gnCurrentControl(1);
		}
		protected void FromLocationEdit_GotFocus(object sender, System.EventArgs e)
		{
			Set_gnCurrentControl(2);
		}
		protected void ToSiteEdit_GotFocus(object sender, System.EventArgs e)
		{
			Set_gnCurrentControl(3);
		}
		protected void ToLocationEdit_GotFocus(object sender, System.EventArgs e)
		{
			Set_gnCurrentControl(4);
		}
		protected void SerialNumberEdit_GotFocus(object sender, System.EventArgs e)
		{
			Set_gnCurrentControl(5);
		}
		protected void LotEdit_GotFocus(object sender, System.EventArgs e)
		{
			Set_gnCurrentControl(6);
		}
		protected void DateCodeEdit_GotFocus(object sender, System.EventArgs e)
		{
			Set_gnCurrentControl(7);
		}
		protected void QuantityEdit_GotFocus(object sender, System.EventArgs e)
		{
			Set_gnCurrentControl(8);
		}

		/// <summary>
		/// Seeds the picker from the box text parsed under the device culture, falling back to
		/// today. A ValueChanged raised by this assignment writes the date back into the box and
		/// marks it valid.
		/// </summary>
		protected void DateCodePicker_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				DateTime v = DateTime.Parse(this.DateCodeEdit.Text);
				this.DateCodePicker.Value = v;
			}
			catch (System.Exception)
			{
				this.DateCodePicker.Value = DateTime.Today;
			}
		}
		/// <summary>
		/// Any picker change, including ones made in code, rewrites the box in client format and
		/// marks the date code valid with no further check.
		/// </summary>
		protected void DateCodePicker_ValueChanged(object sender, System.EventArgs e)
		{
			this.DateCodeEdit.Text = this.DateCodePicker.Value.Date.ToString(WtPpcUtility.ClientDateCodeFormat);
			m_validDateCode = true;
		}
		#endregion
	}
}
