/*
 * Records a build of a buildable item into inventory from a Windows CE form. The user enters item,
 * site, location, track-by values, quantity and cost. The Validating handlers turn each entry into
 * a record held in m_Item, m_Site and m_Location. ClickOKButton opens a SQL Server CE transaction,
 * checks those records, runs the track-by and quantity rules into m_Trans, and hands it to
 * WtBuildRules.CommitBuild, committing only when no BOM errors come back. ControlList pairs each
 * edit with its label so pinning and focus indices line up, and OnReset returns every field and
 * record to empty.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using IO.Swagger.Model;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Generated;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Resources;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Inventory;
using System.Linq;

namespace Pelmevia.Mobile.PPC.Inventory
{
	public class BuildForm : ScannableBaseForm
	{
		/// <summary>
		/// When false, the next SetupPrimaryLocation call does no lookup and sets this back to
		/// true, so clearing it suppresses exactly one primary-location setup.
		/// </summary>
		protected bool m_bSetUpPrimaryLocation = true;
        /// <summary>
        /// Set by LoadOptions; when true, BuildForm_Load hides the cost edit and its label.
        /// </summary>
        private bool m_bHideCost;
        /// <summary>
        /// Error results from the last CommitBuild; the BoM dialog shows them, and an empty list
        /// means the last build was committed.
        /// </summary>
        private List<WtResult> m_BomErrors = new List<WtResult>();

		/// <summary>
		/// Re-entrancy guard for ItemEdit_Validating, because OnItemRefresh can open dialogs whose
		/// focus changes raise Validating again.
		/// </summary>
		private bool bItemValidating = false;
		/// <summary>
		/// Set by DateCodeEdit_Validating and DateCodePicker_ValueChanged, but read by
		/// ClickOKButton only when the item tracks by date code.
		/// </summary>
		bool m_validDateCode = false;

		private SqlCeTransaction trans = null;
		/// <summary>
		/// Collects the transaction being built: the location id from LocationEdit_Validating, the
		/// quantity from ProcessQuantity and the cost from CostEdit. OnReset replaces it.
		/// </summary>
		private WtTran m_Trans = null;
		protected Generated.WtItem m_Item = new Generated.WtItem();
		protected Generated.WtSite m_Site = new Generated.WtSite();
		protected Generated.WtLocation m_Location = new Generated.WtLocation();

		/// <summary>
		/// InitializeComponent must run first because every later step touches its controls.
		/// InitializeControlArray must come before OnReset, because ResetPinning and
		/// SetTrackByFieldVisAndLoc walk ControlList.
		/// </summary>
		public BuildForm()
		{
			m_Trans = new WtTran();
			m_Item = new Generated.WtItem();
            InitializeComponent();
			LoadLanguageStrings();
			LoadIcons();
			InitializeControlArray();
			OnReset();
		}
				
		#region Form Events

		/// <summary>
		/// Any exception during setup is reported and closes the form. The cursor is restored in
		/// finally, and maximizing happens after that, so it applies whether or not setup
		/// succeeded.
		/// </summary>
		private void BuildForm_Load(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				WtMobileUtility.InitializeForm(this);
				MobileApi.ReplaceDb();
				LoadOptions();
				// Text can only be present here if it was set after the constructor's OnReset
				// cleared it. Passing null means no Validating event exists to cancel.
				if (ItemEdit.Text.Trim() != "")
					OnItemRefresh(null);
				if (m_bHideCost)
				{
					CostEdit.Visible = false;
					CostLabel.Visible = false;
				}
			}
			catch (Exception Ex)
			{
				WtMobileUtility.HandleException(Ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
				Close();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
            if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
            {
                this.WindowState = FormWindowState.Maximized;
            }
		}

		/// <summary>
		/// Builds ControlList in a fixed order: item 0, site 1, location 2, PO 3, serial 4, lot 5,
		/// date code 6, quantity 7, cost 8. The GotFocus handlers pass these same positions to
		/// Set_gnCurrentControl, so reordering entries means renumbering those handlers.
		/// </summary>
		void InitializeControlArray()
		{
			ControlList.Clear();
			var wtCtl = new WtControl();

			wtCtl.ControlObj = ItemEdit;
			wtCtl.ControlObj.Name = "ItemEdit";
			wtCtl.LabelControlObj = ItemNumberLabel;
			wtCtl.InfoControlObj = ItemInfoLabel;
			ItemNumberLabel.Click += LabelClick;
			ItemNumberLabel.BackColor = Color.WhiteSmoke;
			wtCtl.CtlEnabled = true;
			wtCtl.CtlPinned = false;
			wtCtl.CtlName = "ItemEdit";
			wtCtl.Tag = InputFields.ItemNumber;
			ControlList.Add(wtCtl);

			// site edit
			wtCtl = new WtControl();
			wtCtl.ControlObj = SiteEdit;
			wtCtl.ControlObj.Name = "SiteEdit";
			wtCtl.LabelControlObj = SiteLabel;
			wtCtl.InfoControlObj = SiteInfoLabel;
			SiteLabel.Click += LabelClick;
			SiteLabel.BackColor = Color.WhiteSmoke;
			wtCtl.CtlEnabled = true;
			wtCtl.CtlPinned = false;
			wtCtl.CtlName = "SiteEdit";
			ControlList.Add(wtCtl);

			// location edit
			wtCtl = new WtControl();
			wtCtl.ControlObj = LocationEdit;
			wtCtl.ControlObj.Name = "LocationEdit";
			wtCtl.LabelControlObj = LocationLabel;
			wtCtl.InfoControlObj = LocationInfoLabel;
			LocationLabel.Click += LabelClick;
			LocationLabel.BackColor = Color.WhiteSmoke;
			wtCtl.CtlEnabled = true;
			wtCtl.CtlPinned = false;
			wtCtl.CtlName = "LocationEdit";
			ControlList.Add(wtCtl);

			// purchase order edit
			wtCtl = new WtControl();
			wtCtl.ControlObj = POEdit;
			wtCtl.ControlObj.Name = "POEdit";
			wtCtl.LabelControlObj = POLabel;
			POLabel.Click += LabelClick;
			POLabel.BackColor = Color.WhiteSmoke;
			wtCtl.CtlEnabled = true;
			wtCtl.CtlPinned = false;
			wtCtl.CtlName = "POEdit";
			ControlList.Add(wtCtl);

			// serial number
			wtCtl = new WtControl();
			wtCtl.ControlObj = SerialNumberEdit;
			wtCtl.ControlObj.Name = "SerialNumberEdit";
			wtCtl.LabelControlObj = SerialNumberLabel;
			SerialNumberLabel.BackColor = Color.WhiteSmoke;
			wtCtl.CtlEnabled = true;
			wtCtl.CtlPinned = false;
			wtCtl.CtlName = "SerialNumberEdit";
			wtCtl.Tag = InputFields.SerialNumber;
			ControlList.Add(wtCtl);

			// lot
			wtCtl = new WtControl();
			wtCtl.ControlObj = LotEdit;
			wtCtl.ControlObj.Name = "LotEdit";
			wtCtl.LabelControlObj = LotLabel;
			LotLabel.Click += LabelClick;
			LotLabel.BackColor = Color.WhiteSmoke;
			wtCtl.CtlEnabled = true;
			wtCtl.CtlPinned = false;
			wtCtl.CtlName = "LotEdit";
			wtCtl.Tag = InputFields.Lot;
			ControlList.Add(wtCtl);

			//date code
			wtCtl = new WtControl();
			wtCtl.ControlObj = DateCodeEdit;
			wtCtl.ControlObj.Name = "DateCodeEdit";
			wtCtl.LabelControlObj = DateCodeLabel;
			wtCtl.AssociatedControlObj = DateCodePicker;
			DateCodeLabel.Click += LabelClick;
			DateCodeLabel.BackColor = Color.WhiteSmoke;
			wtCtl.CtlEnabled = true;
			wtCtl.CtlPinned = false;
			wtCtl.CtlName = "DateCodeEdit";
			wtCtl.Tag = InputFields.DateCode;
			ControlList.Add(wtCtl);

			// quantity
			wtCtl = new WtControl();
			wtCtl.ControlObj = QuantityEdit;
			wtCtl.ControlObj.Name = "QuantityEdit";
			wtCtl.LabelControlObj = QuantityLabel;
			QuantityLabel.Click += LabelClick;
			QuantityLabel.BackColor = Color.WhiteSmoke;
			wtCtl.CtlEnabled = true;
			wtCtl.CtlPinned = false;
			wtCtl.CtlName = "QuantityEdit";
			ControlList.Add(wtCtl);

			//cost edit
			wtCtl = new WtControl();
			wtCtl.ControlObj = CostEdit;
			wtCtl.ControlObj.Name = "CostEdit";
			wtCtl.LabelControlObj = CostLabel;
			CostLabel.Click += LabelClick;
			CostLabel.BackColor = Color.WhiteSmoke;
			wtCtl.CtlEnabled = true;
			wtCtl.CtlPinned = false;
			wtCtl.CtlName = "CostEdit";
			ControlList.Add(wtCtl);
		}

		#endregion

		#region private Methods
		/// <summary>
		/// Each caption is looked up by the Build form type and a field code, with the
		/// language-string constant as the fallback.
		/// </summary>
		void LoadLanguageStrings()
		{
			this.Text = WtPpcUtility.GetLabel("build", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_BUILD_INVENTORY);

			SetLabelText(WtFormType.Build, "asset_tag", ref ItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
			SetLabelText(WtFormType.Build, "site_name", ref SiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
			SetLabelText(WtFormType.Build, "location", ref LocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
			SetLabelText(WtFormType.Build, "require_pos", ref POLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_REFNUM_LABEL);
			SetLabelText(WtFormType.Build, "track_lots", ref LotLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
			SetLabelText(WtFormType.Build, "track_date_codes", ref DateCodeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
			SetLabelText(WtFormType.Build, "track_serial_numbers", ref SerialNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
			SetLabelText(WtFormType.Build, "quantity", ref QuantityLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);
			SetLabelText(WtFormType.Build, "item_cost", ref CostLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_COST_LABEL);

			this.CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
			this.OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
			this.ResetButton.ToolTip = WtLanguageStrings.RESET_BUTTON;
		}

		/// <summary>
		/// Boxes the label into an object so it can share the object-based overload below.
		/// </summary>
		protected void SetLabelText(WtFormType fType, string sFieldCode, ref ClickableLabel ctrl, string sDefCaption)
		{
			object obj = ctrl;
			SetLabelText(fType, sFieldCode, ref obj, sDefCaption);
		}

		/// <summary>
		/// Looks up the label row keyed on form_id and field. On a hit, its text and Required flag
		/// are applied. On a miss or any exception, the default caption is applied as not required.
		/// </summary>
		protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
		{
			var label = new WtLabel();
			label.AddKeyField("form_id");
			label.FormId = (int)fType;
			label.AddKeyField("field");
			try
			{
				label.Field = sFieldCode;
				if (label.Retrieve(WtPpcUtility.cn, null))
				{
					SetObjText(label.Label, ref ctrl, label.Required);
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

		protected void LoadIcons()
		{
		}

		/// <summary>
		/// Cost is hidden only when the parameter record asks for it and the user has none of the
		/// edit-item, new-item and add-inventory rights; holding any one of them keeps cost
		/// visible.
		/// </summary>
		void LoadOptions()
		{
			var parms = WtPpcUtility.RetriveParmsRecord();
			m_bHideCost = parms.HideCost && !WtPpcUtility.UserLoggedOn.CanEditItem && !WtPpcUtility.UserLoggedOn.CanNewItem && !WtPpcUtility.UserLoggedOn.CanAddInventory;
		}

		/// <summary>
		/// A missing site or a site id of 0 leaves SiteEdit empty. Exceptions are swallowed, so
		/// m_Site keeps whatever the lookup assigned before failing.
		/// </summary>
		protected void SetupDefaultSiteInfo()
		{
			try
			{
				m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
				SiteEdit.Text = m_Site == null || m_Site.SiteId == 0 ? "" : m_Site.SiteName;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns true with no lookup when an info-button search is in progress or ItemEdit is
		/// blank. A single match is accepted only if it passes PreCheckItemType. Several matches
		/// open a search dialog and recurse with the chosen value. No match reports an error,
		/// cancels e when given and returns false.
		/// </summary>
		protected bool OnItemRefresh(CancelEventArgs e)
		{
			var bResult = true;
			if (!bInfoLabelClicked)
			{
				if (ItemEdit.Text.Trim().Length > 0)
				{
					try
					{
						var lc = new WtItemRules();
						var multipleFound = false;
						var trackby = new WtTrackby();
						var alttrackby = new WtTrackby();
						var locationQtyList = new LocationQtyModel();
						m_Item = lc.SearchForItemSimple(ItemEdit.Text.Trim(), false, false, out multipleFound, out trackby, out alttrackby, out locationQtyList);
						if (m_Item != null)
						{
							ItemEdit.Text = m_Item.ItemNumber;
                            // The "0.####" format keeps up to four decimals and drops trailing
                            // zeros: 12.50 shows as "12.5", and 3.14159 shows as "3.1416".
                            CostEdit.Text = m_Item.ItemCost.ToString("0.####");
							if (PreCheckItemType())
							{
								// Field visibility and layout depend on the item's track-bys, so
								// they are recomputed for each accepted item; the BoM button
								// becomes usable from here on.
								WtPpcUtility.SetTrackByFieldVisAndLoc(LocationEdit.Location, ControlList, (int)WtFormType.Build, m_Item);
								PopulateItemQtyField();
                                BoMInfo.Visible = true;
							}
							else
							{
								m_Item = new Generated.WtItem();
								bResult = false;
							}
						}
						else if (multipleFound)
						{
							var fm = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item);
							fm.PresetSearchToAll = true;
							if (fm.ShowDialog() == DialogResult.OK)
							{
								ItemEdit.Text = fm.SelectedValue;
								// Returns the recursive result directly, so a selection that
								// itself matches several items opens the dialog again.
								return OnItemRefresh(e);
							}
							else
							{
								if (e != null)
									e.Cancel = true;
								ItemEdit.SelectAll();
								bResult = false;
							}
						}
						else
						{
							WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
							if (e != null)
								e.Cancel = true;
							ItemEdit.SelectAll();
							bResult = false;
						}
					}
					catch (Exception Ex)
					{
						// A database error returns false but does not set e.Cancel, so focus can
						// still leave ItemEdit.
						WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + Ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
						bResult = false;
					}
				}
			}
			// Runs even when the lookup was skipped, so a cleared ItemEdit always drops the
			// previous item record.
			if (ItemEdit.Text.Length == 0)
				m_Item = new Generated.WtItem();
			return bResult;
		}

		/// <summary>
		/// Does nothing without a valid item. When no site is chosen, it starts from the default
		/// site (for example, m_Site id 0 with default site 3 passes 3). GetItemPrimaryLoc may then
		/// replace the site id and location through its ref arguments. The returned site is adopted
		/// only when no site was chosen.
		/// </summary>
		protected void SetupPrimaryLocation()
		{
			if (!m_bSetUpPrimaryLocation)
			{
				m_bSetUpPrimaryLocation = true;
				return;
			}

			var siteId = 0;
			var sLocation = "";
			try
			{
				var lc = new WtItemRules();
				if (m_Item == null || m_Item.ItemId == 0)
					return;
				siteId = (m_Site == null || m_Site.SiteId == 0) ? WtPpcUtility.DefaultSite : m_Site.SiteId;
				WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref siteId, ref sLocation);
				if (m_Site == null || m_Site.SiteId == 0)
				{
					if (siteId > 0)
						m_Site = WtSiteRules.GetSite(siteId);
				}
				if (m_Site != null && m_Site.SiteId > 0)
				{
					// Site and location text is written only while SiteEdit is editable, so a
					// read-only site is never overwritten.
					if (!SiteEdit.ReadOnly)
					{
						SiteEdit.Text = m_Site.SiteName;
						SetFocusAfter(ItemEdit);
						LocationEdit.Text = sLocation;
						SetFocusAfter(SiteEdit);
					}
				}
				else
				{
					if (!SiteEdit.ReadOnly)
					{
						SiteEdit.SelectAll();
						SetFocusAfter(ItemEdit);
					}  
				}
				// With both site and location hidden, neither can take focus, so focus moves to
				// the next available control.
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
		/// Only the PartBuildable item type passes. Any other type shows a message naming the type
		/// and puts the user back in ItemEdit. A null item returns false without a message, and
		/// exceptions also return false.
		/// </summary>
		protected bool PreCheckItemType()
		{
			var bResult = false;
			try
			{
				if (m_Item != null)
				{
					//item type cannot be: non-inventory, service, consulting, obsolete
					if (m_Item.ItemTypeId == (int)WtPpcUtility.ListItemType.PartBuildable)
						bResult = true;
					if (!bResult)
					{
						var sMsg = string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW, WtPpcUtility.GetItemTypeName(m_Item.ItemTypeId));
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
				bResult = false;
			}
			return bResult;
		}

		protected void PopulateItemQtyField()
		{
			try
			{
				// Serial-numbered or license-plate items are built one at a time: quantity is
				// forced to 1 and pinned, and the label's click handler is removed so it cannot be
				// unpinned by hand.
				if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber) || 
					WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.LicensePlateNumber))
				{
					QuantityEdit.Text = "1";
					PinLabel(QuantityLabel, true);
					QuantityLabel.Click -= LabelClick;
					// For auto-numbered serial items, one generated serial number is filled in;
					// FirstOrDefault gives null if none comes back.
					if (m_Item.AutoSerialNumber && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber))
						SerialNumberEdit.Text = WtItemRules.GetGeneratedSerialNumber(m_Item.ItemId, 1).FirstOrDefault();
				}
				else
				{
					// Removing before adding leaves exactly one subscription whatever the prior
					// state, since removing an absent handler does nothing.
					QuantityLabel.Click -= LabelClick;
					QuantityLabel.Click += LabelClick;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Pin label if it is not pinned already
		/// </summary>
		protected void PinLabel(ClickableLabel lbl, bool bPinned)
		{
			// The pinned state is read from the label's Silver background, and LabelClick is used
			// to toggle only when that state differs from the one requested.
			var bLblPinned = (lbl.BackColor == Color.Silver);
			if (bLblPinned != bPinned)
				LabelClick(lbl, null);
		}

		/// <summary>
		/// Finds the ControlList entry whose label was clicked. Item, site and location toggle
		/// together with their info buttons, and quantity toggles without one. All other entries
		/// are chosen by the runtime type name of their control; since they are all TextBox, they
		/// take the TextBox case with a null info button. A sender that is not a ClickableLabel
		/// throws, and the exception is swallowed.
		/// </summary>
		protected void LabelClick(object sender, EventArgs e)
		{
			try
			{
				var clkLabel = (ClickableLabel)sender;

				// search for corresponding edit control
				for (var i = 0; i < ControlList.Count; i++)
				{
					var wtCtl = ControlList[i];
					var wtLabel = (ClickableLabel)wtCtl.LabelControlObj;

					if (clkLabel.Equals(wtLabel))
					{
						if (clkLabel.Equals(ItemNumberLabel))
						{
							ToggleLabel(wtLabel, ItemEdit, ItemInfoLabel);
						}
						else if (clkLabel.Equals(SiteLabel))
						{
							ToggleLabel(wtLabel, SiteEdit, SiteInfoLabel);
						}
						else if (clkLabel.Equals(LocationLabel))
						{
							ToggleLabel(wtLabel, LocationEdit, LocationInfoLabel);
						}
						else if (clkLabel.Equals(QuantityLabel))
						{
							ToggleLabel(wtLabel, QuantityEdit, false);
						}
						else
						{
							Type type = wtCtl.ControlObj.GetType();
							switch (type.Name)
							{
								case "ComboBox":
									var cb = (ComboBox)wtCtl.ControlObj;
									ToggleLabel(wtLabel, cb);
									break;
								case "NumericUpDown":
									var nup = (NumericUpDown)wtCtl.ControlObj;
									ToggleLabel(wtLabel, nup);
									break;
								case "CheckBox":
									var chk = (CheckBox)wtCtl.ControlObj;
									ToggleLabel(wtLabel, chk);
									break;
								case "DateTimePicker":
									var dtp = (Pelmevia.Mobile.CustomControl.DateTimePicker)wtCtl.ControlObj;
									ToggleLabel(wtLabel, dtp);
									break;
								case "TextBox":
									var txb = (TextBox)wtCtl.ControlObj;
									var imb = (ImageButton)wtCtl.InfoControlObj;
									ToggleLabel(wtLabel, txb, imb);
									break;
							}
						}
					}
				}

			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Clears every edit and record and starts a new transaction, then restores the default
		/// site, unpins labels and lays out fields for the empty item. Focus goes to the item edit
		/// at index 0.
		/// </summary>
		protected void OnReset()
		{
			m_Trans = new WtTran();

			ItemEdit.Text = "";
			m_Item = new Generated.WtItem();

			SiteEdit.Text = "";
			m_Site = new Generated.WtSite();

			LocationEdit.Text = "";
			m_Location = new Generated.WtLocation();

			POEdit.Text = "";
			DateCodePicker.Value = new DateTime(1900, 1, 1);
			// Cleared after the picker is set, so any text written by DateCodePicker_ValueChanged
			// for the reset date does not remain.
			DateCodeEdit.Text = "";
			LotEdit.Text = "";
			SerialNumberEdit.Text = "";
			QuantityEdit.Text = "";
			SetupDefaultSiteInfo();
			ResetPinning();
            WtPpcUtility.SetTrackByFieldVisAndLoc(LocationEdit.Location, ControlList, (int)WtFormType.Build, m_Item);
			ItemEdit.Focus();
			Set_gnCurrentControl(0);
		}

		/// <summary>
		/// Each entry whose CtlPinned is set is toggled through LabelClick, which is passed the
		/// entry's label as the sender.
		/// </summary>
		protected void ResetPinning()
		{
			// labels should be unpinned if they are pinned
			try
			{
				for (var i = 0; i < ControlList.Count; i++)
				{
					var wtCtl = ControlList[i];
					if (wtCtl.CtlPinned)
					{
						object lbl = wtCtl.LabelControlObj;
						LabelClick(lbl, null);
					}
				}
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region Control Events
		/// <summary>
		/// Execute Build Action
		/// </summary>
		protected override void ClickOKButton()
		{
			// Moving focus to the button lets the Validating handler of the edit being left run
			// before the checks below read the records.
			OKButton.Focus();
			SqlCeTransaction trans = null;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				Cursor.Show();

				// The transaction is opened before any check, so every failing path below ends in
				// a Rollback.
				trans = WtPpcUtility.cn.BeginTransaction();
				var lotAttributes = new Dictionary<int, string>();

				//Item Validation
				if (m_Item == null || m_Item.ItemId == 0 || ItemEdit.Text.Length == 0)
				{
					// Exceptions thrown by these checks reach the general catch at the end, which
					// shows the message and rolls back.
					throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
				}

				//Site Validation
				if (m_Site == null || m_Site.SiteId == 0 || SiteEdit.Text.Length == 0)
				{
					throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
				}

				//Location Validation
				if (m_Location == null || m_Location.LocationId == 0 || LocationEdit.Text.Length == 0)
				{
					throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
				}

				//DateCode Validation
				if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode))
				{
					// The date-code flag matters only for items tracked by date code; other items
					// pass whatever its value.
					if (!m_validDateCode)
					{
						throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE);
					}
				}

				//Cost Validation
				if (CostEdit.Text.Length == 0)
				{ throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_COST_BLANK); }

				//Track By validation
				var rule = new WtTrackByRules();
				// ProcessTrackBys sets this through ref to name the field that failed, and the
				// catch uses it to put focus there. The starting value 0 matches none of the
				// handled cases.
				WtTrackByRules.ValidationException valexp = 0;
				try
				{
					rule.ProcessTrackBys(WtFormType.Build, m_Item, POEdit.Text.Trim(), DateCodeEdit.Text.Trim(), SerialNumberEdit.Text.Trim(),
						LotEdit.Text.Trim(), "", "", "", ref lotAttributes, m_Trans, ref valexp);
				}
				catch (Exception Ex)
				{
					Cursor.Current = Cursors.Default;
					OnDisplayError(Ex);
					trans.Rollback();
					switch (valexp)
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
					// Returns right after its own rollback, so the outer catches do not roll back
					// a second time.
					return;
				}

				//Quantity Validation
				var qtyRule = new WtQuantityRules();
				// The quantity is validated and written into m_Trans through ref; a failure throws
				// to the outer catch.
				qtyRule.ProcessQuantity(WtFormType.Build, m_Item, AdjustTypeFlags.IsCountScan, QuantityEdit.Text.Trim(), ref m_Trans);

				// Converts with the current culture. Text that passed CostEdit_Validating's
				// IsDecimal but fails here throws to the outer catch.
				m_Trans.TransCost = Convert.ToDecimal(CostEdit.Text);

				//send request to backend
				var buildRule = new WtBuildRules(m_Trans, m_Item.ItemId, lotAttributes);
				// CommitBuild works inside the open transaction and returns its error list, which
				// decides between Commit and Rollback.
				m_BomErrors = buildRule.CommitBuild(trans);
				if (m_BomErrors.Count() == 0)
				{
					trans.Commit();
					// After a serial item is built from an editable item field, the quantity label
					// gets its click handler back and is unpinned, reversing PopulateItemQtyField.
					if (!ItemEdit.ReadOnly && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber))
					{
						QuantityLabel.Click -= LabelClick;
						QuantityLabel.Click += LabelClick;
						PinLabel(QuantityLabel, false);	
					}
					OnSubmit();
					
					//this if-statement replaces the serial # when we are submitting multiple items
					try
					{
						// With the item field read-only, the same item is built again. Generating
						// a fresh serial number readies the next build, and a failure here is
						// ignored.
						if (ItemEdit.ReadOnly && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber))
						{
							//replace serial #
							if (m_Item.AutoSerialNumber && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber))
								SerialNumberEdit.Text = WtItemRules.GetGeneratedSerialNumber(m_Item.ItemId, 1).FirstOrDefault();
						}
					}
					catch (Exception)
					{
						//we are ready for a new serial #, do nothing if it fails (can reach this point if the tracked by has mulitple trackbys, since then you would not have it auto-generated)
					}
				}
				else
				{
					// The errors stay in m_BomErrors, so the BoM button can show them after the
					// rollback.
					MessageBox.Show("There were errors during auto-build. Please check the BOM list for details");
					trans.Rollback();
				}
				Cursor.Current = Cursors.Default;
				// Reached after the commit and after the BOM-error rollback, but not when an
				// exception is caught.
				MobileApi.ReplaceDb();

			}
			catch (ApiException Ex)
			{
				Cursor.Current = Cursors.Default;
				OnDisplayError(Ex);
				trans.Rollback();
			}
			catch (Exception Ex)
			{
				Cursor.Current = Cursors.Default;
				OnDisplayError(Ex);
				trans.Rollback();
			}
		}

		/// <summary>
		/// Calls ClickOK to Build
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			ClickOKButton();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			MobileApi.ReplaceDb();

			Close();
		}

		private void ResetButton_Click(object sender, EventArgs e)
		{
			this.OnReset(); 
		}

		/// <summary>
		/// Shows the current item together with the errors from the last build attempt. The button
		/// stays hidden until an item has been accepted.
		/// </summary>
		private void BoMInfo_Click(object sender, EventArgs e)
		{
			var bom = new BillOfMaterials(m_Item, m_BomErrors);
			bom.ShowDialog();
		}

		/// <summary>
		/// Skipped for blank text or while already running. Primary-location setup runs only when
		/// the item was accepted. The guard is cleared after the try/catch, which swallows
		/// everything, so it never stays set.
		/// </summary>
		private void ItemEdit_Validating(object sender, CancelEventArgs e)
		{
			if (bItemValidating || ItemEdit.Text.Trim().Length == 0)
				return;
			bItemValidating = true;
			try
			{
				if (OnItemRefresh(e))
				{
					//setup default info
					SetupPrimaryLocation();
				}
			}
			catch (Exception Ex)
			{
				WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + Ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
			}
			bItemValidating = false;
		}

        /// <summary>
        /// Resolves the site, then asks GetItemPrimaryLoc for the item's primary location in it. If
        /// that location comes back, it is filled in and validated at once with the same event
        /// args. An unknown site cancels and is reported through the thrown exception. Blank text
        /// resets m_Site.
        /// </summary>
        private void SiteEdit_Validating(object sender, CancelEventArgs e)
		{
			try
			{
                if (SiteEdit.Text.Length > 0 && !bInfoLabelClicked)
				{
                    m_Site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), true);
					if (m_Site != null && m_Site.SiteId != 0)
					{
                        int siteId = m_Site.SiteId;
                        var description = string.Empty;
                        WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref siteId, ref description);
						// A returned site id of 0 rejects the site and keeps the user in SiteEdit.
						if (siteId == 0)
						{
							e.Cancel = true;
                            SiteEdit.SelectAll();
						}
						else if (description != "")
						{
							LocationEdit.Text = description;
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
					m_Site = new Generated.WtSite();
			}
			catch (Exception Ex)
			{
				OnDisplayError(Ex);
			}
		}

		/// <summary>
		/// Looks up the location within m_Site's site. On success, its id goes into m_Trans and the
		/// text is replaced by the stored location code. An unknown location cancels the event and
		/// reports an error. Blank text resets m_Location.
		/// </summary>
		private void LocationEdit_Validating(object sender, CancelEventArgs e)
		{
			try
			{
				WtTrackby loctrackby = null;

				if (LocationEdit.Text.Length > 0 && !bInfoLabelClicked)
				{
					
					m_Location = WtLocationRules.LocationExists(m_Site.SiteId, LocationEdit.Text.Trim(), ref loctrackby);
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
				{
					m_Location = new Generated.WtLocation();
				}
			}
			catch (Exception Ex)
			{
				OnDisplayError(Ex);
			}
		}

		/// <summary>
		/// Accepts either yyyy-MM-dd or the client date-code format, both parsed with the invariant
		/// culture. Text in yyyy-MM-dd is rewritten in the client format. A bad date shows a
		/// message but never cancels the event, and blank text leaves m_validDateCode unchanged.
		/// </summary>
		private void DateCodeEdit_Validating(object sender, CancelEventArgs e)
		{
            //we might receive a DateCode with format yyyy-MM-dd or based on the culture
			if (DateCodeEdit.Text.Length > 0)
			{
				var dateString = DateCodeEdit.Text;
				var culture = System.Globalization.CultureInfo.InvariantCulture;
				try
				{
                    //Is format "yyyy-MM-dd"?
                    var date = DateTime.ParseExact(dateString, "yyyy-MM-dd", culture);
                    DateCodeEdit.Text = date.ToString(WtPpcUtility.ClientDateCodeFormat);
					m_validDateCode = true;
				}
				catch (Exception)
				{
					m_validDateCode = false;

					try
					{
                        //if it is not "yyyy-MM-dd" then format should match culture
                        DateTime.ParseExact(dateString, WtPpcUtility.ClientDateCodeFormat, culture);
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
		}

		/// <summary>
		/// Blank text is allowed here, and ProcessQuantity rules on it at OK. Non-numeric text
		/// cancels the event and keeps focus in the field.
		/// </summary>
		private void QuantityEdit_Validating(object sender, CancelEventArgs e)
		{
			var text = QuantityEdit.Text.Trim();
			if (string.IsNullOrEmpty(text)) return;
			if (!IsDecimal(text))
			{
				OnDisplayError(new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID));
				e.Cancel = true;
				QuantityEdit.SelectAll();
			}
		}

		/// <summary>
		/// Rejects non-numeric and negative values, while blank and zero pass: "-1" is refused, "0"
		/// is accepted. All three rejection paths show the quantity-invalid message.
		/// </summary>
		private void CostEdit_Validating(object sender, CancelEventArgs e)
		{
			var text = CostEdit.Text.Trim();
			if (string.IsNullOrEmpty(text)) return;
			try
			{
				if (!IsDecimal(text))
				{
					OnDisplayError(new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID));
					e.Cancel = true;
					CostEdit.SelectAll();
					return;
				}
				var val = Convert.ToDecimal(text);
				if (val < 0)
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
			}
		}

		/// <summary>
		/// date picker write to text box
		/// </summary>
		protected void DateCodePicker_ValueChanged(object sender,EventArgs e)
		{
			// Writes only the date part, in the client format, and marks the date code valid
			// without further parsing.
			DateCodeEdit.Text = DateCodePicker.Value.Date.ToString(WtPpcUtility.ClientDateCodeFormat);
			m_validDateCode = true;
		}

		#region GotFocus
		/// <summary>
		/// Each index below is the control's position in ControlList, as built by
		/// InitializeControlArray.
		/// </summary>
		private void ItemEdit_GotFocus(object sender, EventArgs e)
		{
			Set_gnCurrentControl(0);
		}

		private void SiteEdit_GotFocus(object sender, EventArgs e)
		{
			Set_gnCurrentControl(1);
		}

		private void LocationEdit_GotFocus(object sender, EventArgs e)
		{
			Set_gnCurrentControl(2);
		}

		private void POEdit_GotFocus(object sender, EventArgs e)
		{
			Set_gnCurrentControl(3);
		}
		
		private void SerialNumberEdit_GotFocus(object sender, EventArgs e)
		{
			Set_gnCurrentControl(4);
		}

		private void LotEdit_GotFocus(object sender, EventArgs e)
		{
			Set_gnCurrentControl(5);
		}

		private void DateCodeEdit_GotFocus(object sender, EventArgs e)
		{
			Set_gnCurrentControl(6);
		}
		/// <summary>
		/// Seeds the picker from the edit's text using current-culture parsing; blank or
		/// unparseable text falls back to today. Setting Value can raise ValueChanged, which
		/// rewrites DateCodeEdit.
		/// </summary>
		protected void DateCodePicker_GotFocus(object sender, EventArgs e)
		{
			try
			{
				DateTime dtDateCode = DateTime.Parse(DateCodeEdit.Text);
				DateCodePicker.Value = dtDateCode;
			}
			catch (Exception)
			{
				DateCodePicker.Value = DateTime.Today;
			}
		}
		private void QuantityEdit_GotFocus(object sender, System.EventArgs e)
		{
			Set_gnCurrentControl(7);
		}

		private void CostEdit_GotFocus(object sender, EventArgs e)
		{
			Set_gnCurrentControl(8);
		}

		#endregion


		/// <summary>
		/// The flag makes validation raised by focus changes around the dialog skip lookups. It is
		/// cleared before the explicit ItemEdit_Validating call so that call does run. Null args
		/// are acceptable because OnItemRefresh checks e for null.
		/// </summary>
		private void ItemInfoLabel_Click(object sender, EventArgs e)
		{
			bInfoLabelClicked = true;
			var fm = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item, WtFormType.Build);
            if (fm.ShowDialog() == DialogResult.OK)
            {
                ItemEdit.Text = fm.SelectedValue;
                ItemEdit.Focus();
                bInfoLabelClicked = false;
                ItemEdit_Validating(null, null);
            }
            else
            {
                ItemEdit.Focus();
                ItemEdit.SelectAll();
                bInfoLabelClicked = false;
            }
		}

		/// <summary>
		/// A fresh CancelEventArgs is passed because SiteEdit_Validating sets e.Cancel without a
		/// null check; the cancel result is ignored here.
		/// </summary>
		private void SiteInfoLabel_Click(object sender, EventArgs e)
		{
            bInfoLabelClicked = true;
            var fm = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.Site);
            if (fm.ShowDialog() == DialogResult.OK)
            {
                SiteEdit.Text = fm.SelectedValue;
                bInfoLabelClicked = false;
                SiteEdit_Validating(null, new CancelEventArgs());
            }
            SiteEdit.Focus();
            bInfoLabelClicked = false;
		}

		private void LocationInfoLabel_Click(object sender, EventArgs e)
		{
            bInfoLabelClicked = true;
            // The search is limited to the current site, using 0 when m_Site is null.
            var fm = new SearchForm(m_Site == null ? 0 : m_Site.SiteId, LocationEdit.Text.Trim(), WtObjectType.Location);
            if (fm.ShowDialog() == DialogResult.OK)
            {
                LocationEdit.Text = fm.SelectedValue;
                bInfoLabelClicked = false;
                LocationEdit_Validating(null, new CancelEventArgs());
            }
            LocationEdit.Focus();
            bInfoLabelClicked = false;
		}
			
		#endregion

		#region Windows Form Designer generated code

		private IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		protected Pelmevia.Mobile.CustomControl.ImageButton ItemInfoLabel;
		protected System.Windows.Forms.TextBox ItemEdit;
		protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemNumberLabel;
		protected Pelmevia.Mobile.CustomControl.ImageButton OKButton;
		protected Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
		protected Pelmevia.Mobile.CustomControl.ImageButton ResetButton;
		protected Pelmevia.Mobile.CustomControl.ImageButton BoMInfo;
		protected System.Windows.Forms.TextBox CostEdit;
		protected Pelmevia.Mobile.CustomControl.ClickableLabel CostLabel;
		protected Pelmevia.Mobile.CustomControl.ImageButton SiteInfoLabel;
		protected Pelmevia.Mobile.CustomControl.ImageButton LocationInfoLabel;
		protected Pelmevia.Mobile.CustomControl.ClickableLabel LocationLabel;
		protected Pelmevia.Mobile.CustomControl.ClickableLabel LotLabel;
		protected Pelmevia.Mobile.CustomControl.ClickableLabel DateCodeLabel;
		protected Pelmevia.Mobile.CustomControl.ClickableLabel SerialNumberLabel;
		protected Pelmevia.Mobile.CustomControl.ClickableLabel QuantityLabel;
		protected System.Windows.Forms.TextBox LocationEdit;
		protected System.Windows.Forms.TextBox LotEdit;
		protected System.Windows.Forms.TextBox DateCodeEdit;
		protected System.Windows.Forms.TextBox SerialNumberEdit;
		protected System.Windows.Forms.TextBox QuantityEdit;
		protected System.Windows.Forms.TextBox SiteEdit;
		protected Pelmevia.Mobile.CustomControl.ClickableLabel SiteLabel;
		private System.Windows.Forms.DateTimePicker DateCodePicker;
		protected Pelmevia.Mobile.CustomControl.ClickableLabel POLabel;
		protected System.Windows.Forms.TextBox POEdit;
      
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container of designer components is disposed only on an explicit dispose, before
			// the base form releases its own resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.ItemInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.ItemEdit = new System.Windows.Forms.TextBox();
			this.ItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.ResetButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.BoMInfo = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.CostEdit = new System.Windows.Forms.TextBox();
			this.CostLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.SiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.LocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.LocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.LotLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.DateCodeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.SerialNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.QuantityLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.LocationEdit = new System.Windows.Forms.TextBox();
			this.LotEdit = new System.Windows.Forms.TextBox();
			this.DateCodeEdit = new System.Windows.Forms.TextBox();
			this.SerialNumberEdit = new System.Windows.Forms.TextBox();
			this.QuantityEdit = new System.Windows.Forms.TextBox();
			this.SiteEdit = new System.Windows.Forms.TextBox();
			this.SiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.DateCodePicker = new System.Windows.Forms.DateTimePicker();
			this.POLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.POEdit = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// ItemInfoLabel
			// 
			this.ItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ItemInfoLabel.Image")));
			this.ItemInfoLabel.Location = new System.Drawing.Point(201, 0);
			this.ItemInfoLabel.Name = "ItemInfoLabel";
			this.ItemInfoLabel.NotificationNumber = 0;
			this.ItemInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.ItemInfoLabel.TabIndex = 8;
			this.ItemInfoLabel.Text = "i";
			this.ItemInfoLabel.ToolTip = "";
			this.ItemInfoLabel.Click += new System.EventHandler(this.ItemInfoLabel_Click);
			// 
			// ItemEdit
			// 
			this.ItemEdit.Location = new System.Drawing.Point(96, 0);
			this.ItemEdit.Name = "ItemEdit";
			this.ItemEdit.Size = new System.Drawing.Size(104, 23);
			this.ItemEdit.TabIndex = 9;
			this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
			this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.ItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ItemEdit_Validating);
			// 
			// ItemNumberLabel
			// 
			this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ItemNumberLabel.FontName = "Tahoma";
			this.ItemNumberLabel.FontSize = 9;
			this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.ItemNumberLabel.Location = new System.Drawing.Point(8, 0);
			this.ItemNumberLabel.Name = "ItemNumberLabel";
			this.ItemNumberLabel.Size = new System.Drawing.Size(86, 22);
			this.ItemNumberLabel.TabIndex = 10;
			this.ItemNumberLabel.Text = "* Item #:";
			this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// OKButton
			// 
			this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
			this.OKButton.Location = new System.Drawing.Point(163, 271);
			this.OKButton.Name = "OKButton";
			this.OKButton.NotificationNumber = 0;
			this.OKButton.Size = new System.Drawing.Size(28, 28);
			this.OKButton.TabIndex = 25;
			this.OKButton.Text = "*OK";
			this.OKButton.ToolTip = "";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
			this.CloseButton.Location = new System.Drawing.Point(197, 271);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.NotificationNumber = 0;
			this.CloseButton.Size = new System.Drawing.Size(28, 28);
			this.CloseButton.TabIndex = 26;
			this.CloseButton.Text = "*Close";
			this.CloseButton.ToolTip = "";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ResetButton
			// 
			this.ResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ResetButton.Image = ((System.Drawing.Image)(resources.GetObject("ResetButton.Image")));
			this.ResetButton.Location = new System.Drawing.Point(3, 271);
			this.ResetButton.Name = "ResetButton";
			this.ResetButton.NotificationNumber = 0;
			this.ResetButton.Size = new System.Drawing.Size(28, 28);
			this.ResetButton.TabIndex = 27;
			this.ResetButton.Text = "*Reset";
			this.ResetButton.ToolTip = "";
			this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
			// 
			// BoMInfo
			// 
			this.BoMInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.BoMInfo.Image = ((System.Drawing.Image)(resources.GetObject("BoMInfo.Image")));
			this.BoMInfo.Location = new System.Drawing.Point(129, 271);
			this.BoMInfo.Name = "BoMInfo";
			this.BoMInfo.NotificationNumber = 0;
			this.BoMInfo.Size = new System.Drawing.Size(28, 28);
			this.BoMInfo.TabIndex = 50;
			this.BoMInfo.Text = "BoM";
			this.BoMInfo.ToolTip = "";
			this.BoMInfo.Visible = false;
			this.BoMInfo.Click += new System.EventHandler(this.BoMInfo_Click);
			// 
			// CostEdit
			// 
			this.CostEdit.Location = new System.Drawing.Point(96, 175);
			this.CostEdit.Name = "CostEdit";
			this.CostEdit.Size = new System.Drawing.Size(104, 23);
			this.CostEdit.TabIndex = 66;
			this.CostEdit.GotFocus += new System.EventHandler(this.CostEdit_GotFocus);
			this.CostEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.CostEdit.Validating += new System.ComponentModel.CancelEventHandler(this.CostEdit_Validating);
			// 
			// CostLabel
			// 
			this.CostLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.CostLabel.FontName = "Tahoma";
			this.CostLabel.FontSize = 9;
			this.CostLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.CostLabel.Location = new System.Drawing.Point(8, 176);
			this.CostLabel.Name = "CostLabel";
			this.CostLabel.Size = new System.Drawing.Size(86, 22);
			this.CostLabel.TabIndex = 65;
			this.CostLabel.Text = "* Cost:";
			this.CostLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// SiteInfoLabel
			// 
			this.SiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.SiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SiteInfoLabel.Image")));
			this.SiteInfoLabel.Location = new System.Drawing.Point(201, 22);
			this.SiteInfoLabel.Name = "SiteInfoLabel";
			this.SiteInfoLabel.NotificationNumber = 0;
			this.SiteInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.SiteInfoLabel.TabIndex = 51;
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
			this.LocationInfoLabel.TabIndex = 52;
			this.LocationInfoLabel.Text = "i";
			this.LocationInfoLabel.ToolTip = "";
			this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
			// 
			// LocationLabel
			// 
			this.LocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LocationLabel.FontName = "Tahoma";
			this.LocationLabel.FontSize = 9;
			this.LocationLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.LocationLabel.Location = new System.Drawing.Point(8, 44);
			this.LocationLabel.Name = "LocationLabel";
			this.LocationLabel.Size = new System.Drawing.Size(86, 22);
			this.LocationLabel.TabIndex = 53;
			this.LocationLabel.Text = "* Location";
			this.LocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// LotLabel
			// 
			this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LotLabel.FontName = "Tahoma";
			this.LotLabel.FontSize = 9;
			this.LotLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.LotLabel.Location = new System.Drawing.Point(8, 88);
			this.LotLabel.Name = "LotLabel";
			this.LotLabel.Size = new System.Drawing.Size(86, 22);
			this.LotLabel.TabIndex = 54;
			this.LotLabel.Text = "* Lot:";
			this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// DateCodeLabel
			// 
			this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.DateCodeLabel.FontName = "Tahoma";
			this.DateCodeLabel.FontSize = 9;
			this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.DateCodeLabel.Location = new System.Drawing.Point(8, 110);
			this.DateCodeLabel.Name = "DateCodeLabel";
			this.DateCodeLabel.Size = new System.Drawing.Size(86, 22);
			this.DateCodeLabel.TabIndex = 55;
			this.DateCodeLabel.Text = "* Date Code:";
			this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// SerialNumberLabel
			// 
			this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SerialNumberLabel.FontName = "Tahoma";
			this.SerialNumberLabel.FontSize = 9;
			this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.SerialNumberLabel.Location = new System.Drawing.Point(8, 132);
			this.SerialNumberLabel.Name = "SerialNumberLabel";
			this.SerialNumberLabel.Size = new System.Drawing.Size(86, 22);
			this.SerialNumberLabel.TabIndex = 56;
			this.SerialNumberLabel.Text = "* Serial #:";
			this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// QuantityLabel
			// 
			this.QuantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.QuantityLabel.FontName = "Tahoma";
			this.QuantityLabel.FontSize = 9;
			this.QuantityLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.QuantityLabel.Location = new System.Drawing.Point(8, 154);
			this.QuantityLabel.Name = "QuantityLabel";
			this.QuantityLabel.Size = new System.Drawing.Size(86, 22);
			this.QuantityLabel.TabIndex = 57;
			this.QuantityLabel.Text = "* Quantity:";
			this.QuantityLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// LocationEdit
			// 
			this.LocationEdit.Location = new System.Drawing.Point(96, 44);
			this.LocationEdit.Name = "LocationEdit";
			this.LocationEdit.Size = new System.Drawing.Size(104, 23);
			this.LocationEdit.TabIndex = 58;
			this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
			this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.LocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LocationEdit_Validating);
			// 
			// LotEdit
			// 
			this.LotEdit.Location = new System.Drawing.Point(96, 88);
			this.LotEdit.Name = "LotEdit";
			this.LotEdit.Size = new System.Drawing.Size(104, 23);
			this.LotEdit.TabIndex = 59;
			this.LotEdit.GotFocus += new System.EventHandler(this.LotEdit_GotFocus);
			this.LotEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// DateCodeEdit
			// 
			this.DateCodeEdit.Location = new System.Drawing.Point(96, 110);
			this.DateCodeEdit.Name = "DateCodeEdit";
			this.DateCodeEdit.Size = new System.Drawing.Size(90, 23);
			this.DateCodeEdit.TabIndex = 60;
			this.DateCodeEdit.GotFocus += new System.EventHandler(this.DateCodeEdit_GotFocus);
			this.DateCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.DateCodeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DateCodeEdit_Validating);
			// 
			// SerialNumberEdit
			// 
			this.SerialNumberEdit.Location = new System.Drawing.Point(96, 132);
			this.SerialNumberEdit.Name = "SerialNumberEdit";
			this.SerialNumberEdit.Size = new System.Drawing.Size(104, 23);
			this.SerialNumberEdit.TabIndex = 61;
			this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
			this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// QuantityEdit
			// 
			this.QuantityEdit.Location = new System.Drawing.Point(96, 154);
			this.QuantityEdit.Name = "QuantityEdit";
			this.QuantityEdit.Size = new System.Drawing.Size(104, 23);
			this.QuantityEdit.TabIndex = 62;
			this.QuantityEdit.GotFocus += new System.EventHandler(this.QuantityEdit_GotFocus);
			this.QuantityEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.QuantityEdit.Validating += new System.ComponentModel.CancelEventHandler(this.QuantityEdit_Validating);
			// 
			// SiteEdit
			// 
			this.SiteEdit.Location = new System.Drawing.Point(96, 22);
			this.SiteEdit.Name = "SiteEdit";
			this.SiteEdit.Size = new System.Drawing.Size(104, 23);
			this.SiteEdit.TabIndex = 63;
			this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
			this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
			// 
			// SiteLabel
			// 
			this.SiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SiteLabel.FontName = "Tahoma";
			this.SiteLabel.FontSize = 9;
			this.SiteLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.SiteLabel.Location = new System.Drawing.Point(8, 22);
			this.SiteLabel.Name = "SiteLabel";
			this.SiteLabel.Size = new System.Drawing.Size(86, 22);
			this.SiteLabel.TabIndex = 64;
			this.SiteLabel.Text = "* Site:";
			this.SiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// DateCodePicker
			// 
			this.DateCodePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DateCodePicker.Location = new System.Drawing.Point(96, 110);
			this.DateCodePicker.Name = "DateCodePicker";
			this.DateCodePicker.Size = new System.Drawing.Size(104, 24);
			this.DateCodePicker.TabIndex = 67;
			this.DateCodePicker.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.DateCodePicker.ValueChanged += new System.EventHandler(this.DateCodePicker_ValueChanged);
			this.DateCodePicker.GotFocus += new System.EventHandler(this.DateCodePicker_GotFocus);
			// 
			// POLabel
			// 
			this.POLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.POLabel.FontName = "Tahoma";
			this.POLabel.FontSize = 9;
			this.POLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.POLabel.Location = new System.Drawing.Point(8, 66);
			this.POLabel.Name = "POLabel";
			this.POLabel.Size = new System.Drawing.Size(86, 22);
			this.POLabel.TabIndex = 68;
			this.POLabel.Text = "* PO:";
			this.POLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// POEdit
			// 
			this.POEdit.Location = new System.Drawing.Point(96, 66);
			this.POEdit.Name = "POEdit";
			this.POEdit.Size = new System.Drawing.Size(104, 23);
			this.POEdit.TabIndex = 69;
			this.POEdit.GotFocus += new System.EventHandler(this.POEdit_GotFocus);
			this.POEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			// 
			// BuildForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(228, 302);
			this.Controls.Add(this.POLabel);
			this.Controls.Add(this.POEdit);
			this.Controls.Add(this.CostEdit);
			this.Controls.Add(this.CostLabel);
			this.Controls.Add(this.SiteInfoLabel);
			this.Controls.Add(this.LocationInfoLabel);
			this.Controls.Add(this.LocationLabel);
			this.Controls.Add(this.LotLabel);
			this.Controls.Add(this.DateCodeLabel);
			this.Controls.Add(this.SerialNumberLabel);
			this.Controls.Add(this.QuantityLabel);
			this.Controls.Add(this.LocationEdit);
			this.Controls.Add(this.LotEdit);
			this.Controls.Add(this.DateCodeEdit);
			this.Controls.Add(this.SerialNumberEdit);
			this.Controls.Add(this.QuantityEdit);
			this.Controls.Add(this.SiteEdit);
			this.Controls.Add(this.SiteLabel);
			this.Controls.Add(this.DateCodePicker);
			this.Controls.Add(this.BoMInfo);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.ResetButton);
			this.Controls.Add(this.ItemInfoLabel);
			this.Controls.Add(this.ItemEdit);
			this.Controls.Add(this.ItemNumberLabel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BuildForm";
			this.Text = "* Build";
			this.Load += new System.EventHandler(this.BuildForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
		
	}
}
