/*
 * Runs a filter screen where the user picks an item, site, location and optional serial, lot or
 * date-code values, then opens an inventory or transaction view filtered by them. Each edit box is
 * paired with its label and search button in ControlList, and the order of that list fixes the
 * indexes used by the GotFocus handlers and OnRenderFields. Validating handlers turn typed text
 * into m_Item, m_Site and m_Location. The search buttons raise bInfoClicked so those lookups are
 * skipped while their dialog is up. Resolving a new item reruns OnRenderFields, and the Inventory
 * and Transactions buttons copy the resolved ids and any non-blank track-by boxes into an
 * InventorySearch for the next form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using Microsoft.WindowsCE.Forms;

using Pelmevia.Generated;
using Pelmevia.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// Filter form built on the scanner-aware base form, which provides ControlList,
    /// gnCurrentControl, SetFocusAfter, SetFocusOnControl and ProcessKeyPress used here.
    /// </summary>
    public class DetailsForm_Filter : Pelmevia.Mobile.PPC.ScannableBaseForm
    {
        #region Member Variables
        /// <summary>
        /// Starts as an empty object rather than null, so ItemId reads as 0 ("no item") and the id
        /// checks elsewhere work before any lookup has run.
        /// </summary>
        protected WtItem m_Item = new WtItem();
        protected WtSite m_Site = new WtSite();
        /// <summary>
        /// Filled by LocationEdit_Validating or from an item's default location; LocationId 0 means
        /// no location is chosen, and both buttons then send 0.
        /// </summary>
        protected WtLocation m_Location = new WtLocation();

        /// <summary>
        /// Track-by values picked through the search buttons, keyed by the int value of
        /// WtTrackbyTypeId; it is handed to each track-by SearchForm and replaced with a new
        /// dictionary whenever a different item is resolved.
        /// </summary>
        protected Dictionary<int, string> m_TrackbyValueList = new Dictionary<int, string>();
        /// <summary>
        /// Set by the date-code parsing and by the date picker; it only decides whether the
        /// invalid-date message is shown.
        /// </summary>
        bool m_validDateCode = false;
        /// <summary>
        /// True while a search dialog opened from an info button is showing; the Site, Location and
        /// Item validation paths skip their lookups while it is set.
        /// </summary>
        protected bool bInfoClicked;
        /// <summary>
        /// Guards ItemEdit_Validating against running inside itself, since OnItemRefresh can open
        /// dialogs and move focus while a validation is still in progress.
        /// </summary>
        private bool bItemValidating;
        #endregion

        public DetailsForm_Filter()
        {
            // Designer controls must exist before the captions and the control list below refer to
            // them.
            InitializeComponent();

            LoadLanguageStrings();
            // Builds ControlList after the labels are set; the index given to Set_gnCurrentControl
            // just below is ItemEdit's position in that list.
            InitializeControlArray();

            ItemEdit.Focus();
            Set_gnCurrentControl(0);
        }


        /// <summary>
        /// On Load the shared form setup runs; if it throws, the error is reported and the form
        /// closes. The cursor is reset whichever way that goes.
        /// </summary>
        private void DetailForm_Filter_Load(object sender, EventArgs e)
        {
            try
            {
                //Only include the necessary content in the try/catch.
                WtMobileUtility.InitializeForm(this);
            }
            catch (Exception exc)
            {
                // The exception text is shown under the inventory error title before the form is
                // closed.
                WtMobileUtility.HandleException(exc.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                this.Close();
            }
            finally
            {
                // Runs on both success and failure, so the wait cursor never stays on screen.
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }
            //Hack to keep form in maximized mode
            if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
                this.WindowState = FormWindowState.Maximized;
        }


        #region Private functions
        /// <summary>
        /// Registers the six rows in a fixed order (item, site, location, serial, lot, date code);
        /// indexes 0 to 5 must stay in step with the GotFocus handlers and with OnRenderFields,
        /// which reach rows by index.
        /// </summary>
        private void InitializeControlArray()
        {
            ControlList.Clear();

            WtControl wtc = new WtControl();
            wtc.ControlObj = (Control)ItemEdit;
            wtc.ControlObj.Name = "ItemEdit";
            wtc.LabelControlObj = (Control)ItemNumberLabel;
            wtc.InfoControlObj = (Control)ItemInfoLabel;
            // Each row's label gets the form's background colour, and its search button is moved
            // to x=210 on the same Y as its edit box.
            ItemNumberLabel.BackColor = Color.WhiteSmoke;
            wtc.CtlEnabled = true;
            wtc.CtlPinned = false;
            wtc.CtlName = "ItemEdit";

            ControlList.Add(wtc);

            // Aligns the item search button with the item box's current top edge, so it stays
            // level with the box.
            ItemInfoLabel.Location = new Point(210, ItemEdit.Bounds.Y);

            wtc = new WtControl();
            wtc.ControlObj = (Control)SiteEdit;
            wtc.ControlObj.Name = "SiteEdit";
            wtc.LabelControlObj = (Control)SiteLabel;
            wtc.InfoControlObj = (Control)SiteInfoLabel;
            SiteLabel.BackColor = Color.WhiteSmoke;
            wtc.CtlEnabled = true;
            wtc.CtlPinned = false;
            wtc.CtlName = "SiteEdit";

            ControlList.Add(wtc);

            SiteInfoLabel.Location = new Point(210, SiteEdit.Bounds.Y);

            wtc = new WtControl();
            wtc.ControlObj = (Control)LocationEdit;
            wtc.ControlObj.Name = "LocationEdit";
            wtc.LabelControlObj = (Control)LocationLabel;
            wtc.InfoControlObj = (Control)LocationInfoLabel;
            LocationLabel.BackColor = Color.WhiteSmoke;
            wtc.CtlEnabled = true;
            wtc.CtlPinned = false;
            wtc.CtlName = "LocationEdit";

            ControlList.Add(wtc);

            LocationInfoLabel.Location = new Point(210, LocationEdit.Bounds.Y);

            wtc = new WtControl();
            wtc.ControlObj = (Control)SerialNumberEdit;
            wtc.ControlObj.Name = "SerialNumberEdit";
            wtc.LabelControlObj = (Control)SerialNumberLabel;
            wtc.InfoControlObj = (Control)SerialInfoLabel;
            SerialNumberLabel.BackColor = Color.WhiteSmoke;
            wtc.CtlEnabled = true;
            wtc.CtlPinned = false;
            wtc.CtlName = "SerialNumberEdit";

            ControlList.Add(wtc);

            SerialInfoLabel.Location = new Point(210, SerialNumberEdit.Bounds.Y);

            wtc = new WtControl();
            wtc.ControlObj = (Control)LotEdit;
            wtc.ControlObj.Name = "LotEdit";
            wtc.LabelControlObj = (Control)LotLabel;
            wtc.InfoControlObj = (Control)LotInfoLabel;
            LotLabel.BackColor = Color.WhiteSmoke;
            wtc.CtlEnabled = true;
            wtc.CtlPinned = false;
            wtc.CtlName = "LotEdit";

            ControlList.Add(wtc);

            LotInfoLabel.Location = new Point(210, LotEdit.Bounds.Y);

            // The date-code row is the only one with an associated control: the picker, which sits
            // over the edit box, is carried here so OnRenderFields can hide it along with the rest
            // of the row.
            wtc = new WtControl();
            wtc.ControlObj = (Control)DateCodeEdit;
            wtc.ControlObj.Name = "DateCodeEdit";
            wtc.LabelControlObj = (Control)DateCodeLabel;
            wtc.InfoControlObj = (Control)DateCodeInfoLabel;
            wtc.AssociatedControlObj = (Control)DateCodePicker;
            DateCodeLabel.BackColor = Color.WhiteSmoke;
            wtc.CtlEnabled = true;
            wtc.CtlPinned = false;
            wtc.CtlName = "DateCodeEdit";

            ControlList.Add(wtc);

            DateCodeInfoLabel.Location = new Point(210, DateCodeEdit.Bounds.Y);

        }


        /// <summary>
        /// Sets the title and field captions from the label table, falling back to built-in
        /// language strings, and sets the button texts and tooltips.
        /// </summary>
        private void LoadLanguageStrings()
        {
            this.Text = WtPpcUtility.GetLabel("details", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_DETAILS_INVENTORY);

            // The second argument is the field code looked up in the label table for the Details
            // form; the last is the caption used when that lookup fails.
            SetLabelText(WtFormType.Details, "asset_tag", ref ItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
            SetLabelText(WtFormType.Details, "site_name", ref SiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
            SetLabelText(WtFormType.Details, "location", ref LocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
            SetLabelText(WtFormType.Details, "track_lots", ref LotLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
            SetLabelText(WtFormType.Details, "track_date_codes", ref DateCodeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
            SetLabelText(WtFormType.Details, "track_serial_numbers", ref SerialNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);

            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            ResetButton.ToolTip = WtLanguageStrings.RESET_BUTTON;
            InventoryButton.Text = WtLanguageStrings.INVENTORY_BUTTON;
            TransactionsButton.Text = WtLanguageStrings.TRANS_BUTTON;
        }


        /// <summary>
        /// Looks up a caption by the key pair form_id and field on WtPpcUtility.cn. If a row is
        /// found, SetObjText gets its label and required flag. If no row is found or the lookup
        /// throws, the default caption is used with required set to false.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
        {
            WtLabel tLabel = new WtLabel();
            // Key fields are declared before their values are assigned, so Retrieve matches on
            // both form id and field code.
            tLabel.AddKeyField("form_id");
            tLabel.FormId = (int)fType;
            tLabel.AddKeyField("field");

            try
            {
                tLabel.Field = sFieldCode;
                if (tLabel.Retrieve(WtPpcUtility.cn, null))
                {
                    SetObjText(tLabel.Label, ref ctrl, tLabel.Required);
                }
                else
                {
                    SetObjText(sDefCaption, ref ctrl, false);
                }
            }
            catch (Exception)
            {
                // Any failure, including a database error, still leaves the control with a
                // readable caption.
                SetObjText(sDefCaption, ref ctrl, false);
            }

            return;
        }


        /// <summary>
        /// Overload for ClickableLabel fields: the label is passed as object through a local.
        /// SetObjText works on the same label instance, so text changes reach it; if the callee
        /// replaced the reference, only the local would change.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ClickableLabel ctrl, string sDefCaption)
        {
            object pTarget = ctrl as object;

            SetLabelText(fType, sFieldCode, ref pTarget, sDefCaption);
        }


        #endregion


        #region Controls Events

        /// <summary>
        /// Opens the inventory view. It needs a resolved item or location; bHaveSite is fixed at
        /// false, so a site alone never allows the search.
        /// </summary>
        private void InventoryButton_Click(object sender, EventArgs e)
        {
            bool bHaveItem = m_Item != null && m_Item.ItemId > 0 ? true : false;
            bool bHaveLocation = m_Location != null && m_Location.LocationId > 0 ? true : false;
            bool bHaveSite = false;

            if (bHaveItem || bHaveLocation || bHaveSite)
            {
                // Ids of 0 stand for "not filtered". Track-by filters are keyed by the enum's int
                // value written as text, and only boxes that are not blank after trimming are
                // added.
                IO.Swagger.Model.InventorySearch search = new IO.Swagger.Model.InventorySearch();
                search.ItemId = m_Item != null && m_Item.ItemId > 0 ? m_Item.ItemId : 0;
                search.LocationId = m_Location != null && m_Location.LocationId > 0 ? m_Location.LocationId : 0;
                // Limits the search to the working sites of the user who is logged on.
                search.WorkingSites = WtPpcUtility.UserLoggedOn.WorkingSites;
                search.Trackby = new Dictionary<string, string>();

                if (LotEdit.Text.Trim().Length > 0)
                {
                    search.Trackby.Add(((int)WtTrackbyTypeId.Lot).ToString(), LotEdit.Text.Trim());
                }
                // The date code is parsed with DateTime.Parse under the current culture and sent
                // as yyyy-MM-dd. If it cannot be parsed, the trimmed text is sent unchanged.
                if (DateCodeEdit.Text.Trim().Length > 0)
                {
                    string clientDate = "";
                    try
                    {
                        DateTime dateCode = DateTime.Parse(DateCodeEdit.Text.Trim());
                        clientDate = dateCode.ToString("yyyy-MM-dd");
                    }
                    catch (Exception)
                    {
                        clientDate = DateCodeEdit.Text.Trim();
                    }
                    
                    search.Trackby.Add(((int)WtTrackbyTypeId.DateCode).ToString(), clientDate);
                }
                if (SerialNumberEdit.Text.Trim().Length > 0)
                {
                    search.Trackby.Add(((int)WtTrackbyTypeId.SerialNumber).ToString(), SerialNumberEdit.Text.Trim());
                }

                // The have-item and have-location flags go to the inventory form along with the
                // search; ShowDialog blocks until it closes, and this form's fields are left as
                // they were.
                DetailsForm_Inventory form = new DetailsForm_Inventory(bHaveItem, bHaveLocation, bHaveSite, search);
                form.ShowDialog();
            }
            else
            {
                MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_NO_FILTER_OPTION, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
        }


        /// <summary>
        /// Opens the transaction view. It needs a resolved item, while location and track-by values
        /// are optional extra filters; the search starts at page 0.
        /// </summary>
        private void TransactionsButton_Click(object sender, EventArgs e)
        {
            bool bHaveItem = m_Item != null && m_Item.ItemId > 0 ? true : false;
            bool bHaveLocation = m_Location != null && m_Location.LocationId > 0 ? true : false;
            bool bHaveSite = false;

            if (bHaveItem)
            {
                IO.Swagger.Model.InventorySearch search = new IO.Swagger.Model.InventorySearch();
                search.ItemId = m_Item != null && m_Item.ItemId > 0 ? m_Item.ItemId : 0;
                search.LocationId = m_Location != null && m_Location.LocationId > 0 ? m_Location.LocationId : 0;
                search.Page = 0;
                search.Trackby = new Dictionary<string, string>();

                if (LotEdit.Text.Trim().Length > 0)
                {
                    search.Trackby.Add(((int)WtTrackbyTypeId.Lot).ToString(), LotEdit.Text.Trim());
                }
                if (DateCodeEdit.Text.Trim().Length > 0)
                {
                    string clientDate = "";
                    try
                    {
                        DateTime dateCode = DateTime.Parse(DateCodeEdit.Text.Trim());
                        clientDate = dateCode.ToString("yyyy-MM-dd");
                    }
                    catch (Exception)
                    {
                        clientDate = DateCodeEdit.Text.Trim();
                    }

                    search.Trackby.Add(((int)WtTrackbyTypeId.DateCode).ToString(), clientDate);
                }
                if (SerialNumberEdit.Text.Trim().Length > 0)
                {
                    search.Trackby.Add(((int)WtTrackbyTypeId.SerialNumber).ToString(), SerialNumberEdit.Text.Trim());
                }

                // Only the location and site flags are passed, since this branch is reached only
                // when an item is present.
                DetailsForm_Transactions form = new DetailsForm_Transactions(bHaveLocation, bHaveSite, search);
                form.ShowDialog();
            }
            else
            {
                // Uses a different message from the inventory button, because here an item is
                // required rather than any one filter.
                MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_NO_FILTER_REQUIRED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
        }


        /// <summary>
        /// Clears every box and the resolved objects, rebuilds the row layout for the empty item,
        /// then refills the site box with the default site. The layout runs first, so the default
        /// site is filled in after the rows are laid out again.
        /// </summary>
        private void ResetButton_Click(object sender, EventArgs e)
        {
            m_Item = new WtItem();
            m_Site = new WtSite();
            m_Location = new WtLocation();

            ItemEdit.Text = "";
            SiteEdit.Text = "";
            LocationEdit.Text = "";
            LotEdit.Text = "";
            DateCodeEdit.Text = "";
            SerialNumberEdit.Text = "";

            // With m_Item at id 0, OnRenderFields tries ProcessItem on the now-empty item text and
            // then shows the site and location rows with no track-by rows.
            OnRenderFields();
            SetupDefaultSiteInfo();

            ItemEdit.Focus();
            Set_gnCurrentControl(0);
        }


        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Click & Info functions
        /// <summary>
        /// Opens an item search seeded with the current text, with kits included. On OK it stores
        /// the chosen result through InsertTempItemInfo, puts the chosen value in the box and runs
        /// item validation directly.
        /// </summary>
        protected void ItemInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;

            SearchForm form = new SearchForm(this.ItemEdit.Text.Trim(), WtObjectType.Item, WtFormType.Details);
            form.IncludeKit = true;
            if (form.ShowDialog() == DialogResult.OK)
            {
                // SelectedTag is cast to the mobile search model without a check, so a search form
                // set up for items is required here.
                IO.Swagger.Model.ItemMobileSearchModel item = (IO.Swagger.Model.ItemMobileSearchModel)form.SelectedTag;
                WtItemRules.InsertTempItemInfo(item);

                this.ItemEdit.Text = form.SelectedValue;
                this.ItemEdit.Focus();
                // The flag must be cleared before the direct validation call; otherwise
                // OnItemRefresh would skip the lookup.
                bInfoClicked = false;
                // Called with a fresh CancelEventArgs, so any e.Cancel set during this call is not
                // seen by any caller.
                ItemEdit_Validating(null, new CancelEventArgs());
                // A serial number on the chosen result overrides whatever validation wrote into
                // the serial box.
                if (!string.IsNullOrEmpty(item.SerialNumber))
                {
                    //populate serial #
                    SerialNumberEdit.Text = item.SerialNumber;
                }
            }
            else
            {
                this.ItemEdit.Focus();
                this.ItemEdit.SelectAll();
                bInfoClicked = false;
            }
        }


        /// <summary>
        /// Fills the site box from a search dialog. m_Site is not looked up here; it is refreshed
        /// when SiteEdit_Validating next runs with the flag clear.
        /// </summary>
        protected void SiteInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;

            SearchForm form = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.Site);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.SiteEdit.Text = form.SelectedValue;
                bInfoClicked = false;
            }
            this.SiteEdit.Focus();
            bInfoClicked = false;
        }


        protected void LocationInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;

            // The location search is scoped by the site id currently held in m_Site, which is 0
            // when no site has been validated.
            SearchForm form = new SearchForm(m_Site.SiteId, LocationEdit.Text.Trim(), WtObjectType.Location);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.LocationEdit.Text = form.SelectedValue;
                bInfoClicked = false;
            }
            this.LocationEdit.Focus();
            bInfoClicked = false;
        }


        protected void SerialNumberInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;

            // Searches serial numbers for the current item and location, passing the other
            // track-by values already chosen. The pick is stored under the SerialNumber key,
            // replacing any earlier value.
            SearchForm form = new SearchForm(SerialNumberEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.All, m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.SerialNumber, m_TrackbyValueList);
            if (form.ShowDialog() == DialogResult.OK)
            {
                //populate serial #
                this.SerialNumberEdit.Text = form.SelectedValue;

                if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.SerialNumber))
                    m_TrackbyValueList[(int)WtTrackbyTypeId.SerialNumber] = form.SelectedValue;
                else
                    m_TrackbyValueList.Add((int)WtTrackbyTypeId.SerialNumber, form.SelectedValue);
            }

            this.SerialNumberEdit.Focus();
            bInfoClicked = false;
        }


        protected void DateCodeInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;

            // Same pattern for date codes. The box shows the value exactly as selected, while the
            // dictionary stores it in the server date format.
            SearchForm form = new SearchForm(DateCodeEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.All, m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.DateCode, m_TrackbyValueList);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.DateCodeEdit.Text = form.SelectedValue;

                string serverDate = "";
                try
                {
                    // If the selected value cannot be parsed as a date, it is stored unchanged
                    // instead of reformatted.
                    DateTime dateCode = DateTime.Parse(form.SelectedValue);
                    serverDate = dateCode.ToString(WtPpcUtility.ServerDateCodeFormat);
                }
                catch (Exception)
                {
                    serverDate = form.SelectedValue;
                }

                if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.DateCode))
                    m_TrackbyValueList[(int)WtTrackbyTypeId.DateCode] = serverDate;
                else
                    m_TrackbyValueList.Add((int)WtTrackbyTypeId.DateCode, serverDate);
            }

            this.DateCodeEdit.Focus();
            bInfoClicked = false;
        }


        protected void LotInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;
            
            // Same pattern for lots: the chosen lot goes into the box and, under the Lot key, into
            // the track-by dictionary.
            SearchForm form = new SearchForm(LotEdit.Text.Trim(), WtObjectType.Trackby, SearchForm.TrackbySearchType.All, m_Item.ItemId, m_Location.LocationId, 0, 0, 0, WtTrackbyTypeId.Lot, m_TrackbyValueList);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.LotEdit.Text = form.SelectedValue;

                if (m_TrackbyValueList.ContainsKey((int)WtTrackbyTypeId.Lot))
                    m_TrackbyValueList[(int)WtTrackbyTypeId.Lot] = form.SelectedValue;
                else
                    m_TrackbyValueList.Add((int)WtTrackbyTypeId.Lot, form.SelectedValue);
            }

            this.LotEdit.Focus();
            bInfoClicked = false;
        }
        #endregion

        #region GotFocus functions
        /// <summary>
        /// Each GotFocus handler records its row's index in ControlList (0 item through 5 date
        /// code), so the base form knows which row is current.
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


        protected void SerialNumberEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(3);
        }


        protected void LotEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(4);
        }


        protected void DateCodeEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(5);
        }
        #endregion

        #region Light HardWare Events

        /// <summary>
        /// Item validation is wrapped in the re-entry guard; a true result from OnItemRefresh moves
        /// focus on to the next field.
        /// </summary>
        protected void ItemEdit_Validating(object sender, CancelEventArgs e)
        {
            if (bItemValidating) return;
            bItemValidating = true;
            try
            {
                if (OnItemRefresh(e))
                {
                    SetFocusAfter(ItemEdit);
                }
            }
            catch (Exception exc)
            {
                // Database or lookup errors are reported but not rethrown, and the guard below is
                // still cleared.
                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + exc.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
            bItemValidating = false; ;
        }


        /// <summary>
        /// Resolves the typed site name into m_Site when the box is not empty and no search dialog
        /// is open.
        /// </summary>
        protected void SiteEdit_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (SiteEdit.Text.Length > 0 && !bInfoClicked)
                {
                    m_Site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), true);
                    // On an unknown site the box is focused and selected, and the message is sent
                    // to OnDisplayError by way of the throw; e.Cancel is not set here.
                    if (m_Site == null || m_Site.SiteId == 0)
                    {
                        this.SiteEdit.Focus();
                        this.SiteEdit.SelectAll();
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                    }
                }
                // An emptied box resets m_Site to an object with id 0, which also leaves later
                // location searches unscoped.
                if (SiteEdit.Text.Length == 0)
                {
                    m_Site = new WtSite();
                }
            }
            catch (Exception exc)
            {
                OnDisplayError(exc);
            }
        }


        /// <summary>
        /// Resolves the location within the site held in m_Site, so the site should be validated
        /// first, and it is earlier in tab order. On success the box is rewritten with the stored
        /// location code.
        /// </summary>
        protected void LocationEdit_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                WtTrackby tTrack = null;
                if (LocationEdit.Text.Length > 0 && !bInfoClicked)
                {
                    m_Location = WtLocationRules.LocationExists(m_Site.SiteId, LocationEdit.Text.Trim(), ref tTrack);
                    if (m_Location != null && m_Location.LocationId != 0)
                    {
                        this.LocationEdit.Text = m_Location.LocationCode;
                    }
                    else
                    {
                        // Here e.Cancel is set, so focus stays in the location box until a valid
                        // code is entered or the box is cleared.
                        e.Cancel = true;
                        this.LocationEdit.SelectAll();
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


        /// <summary>
        /// Accepts two forms of date code. A yyyy-MM-dd value is read under the invariant culture
        /// and rewritten in the client format; otherwise the text must match the client format
        /// exactly and is left as typed. If neither matches, a message is shown and the text stays.
        /// </summary>
        protected void DateCodeEdit_Validating(object sender, CancelEventArgs e)
        {
            if (DateCodeEdit.Text.Length > 0)
            {
                string dateToTest = DateCodeEdit.Text;

                CultureInfo ca = System.Globalization.CultureInfo.InvariantCulture;
                try
                {
                    //Server date will always be yyyy-MM-dd
                    DateTime dateCode = DateTime.ParseExact(dateToTest, "yyyy-MM-dd", ca);
                    // Server-format input gets rewritten in the client format the user reads, and
                    // counts as valid.
                    DateCodeEdit.Text = dateCode.ToString(WtPpcUtility.ClientDateCodeFormat);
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
                        //Client date uses the client date code format
                        DateTime.ParseExact(dateToTest, WtPpcUtility.ClientDateCodeFormat, ca);
                        m_validDateCode = true;
                    }
                    catch (Exception)
                    {
                        m_validDateCode = false;
                    }
                }

                // Focus is not held here: the message is shown, but e.Cancel is left unset.
                if (m_validDateCode == false)
                    MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }

            //if cleared, remove from the hash
            if (DateCodeEdit.Text.Length == 0)
                m_TrackbyValueList.Remove((int)WtTrackbyTypeId.DateCode);
        }


        /// <summary>
        /// Clearing the lot box drops the lot from the dictionary, so later track-by searches stop
        /// receiving it; Remove on a missing key does nothing.
        /// </summary>
        protected void LotEdit_Validating(object sender, CancelEventArgs e)
        {
            //if cleared, remove from the hash
            if (LotEdit.Text.Length == 0)
                m_TrackbyValueList.Remove((int)WtTrackbyTypeId.Lot);

        }


        /// <summary>
        /// Same cleanup for the serial number when its box is cleared.
        /// </summary>
        protected void SerialNumberEdit_Validating(object sender, CancelEventArgs e)
        {
            //if cleared, remove from the hash
            if (SerialNumberEdit.Text.Length == 0)
                m_TrackbyValueList.Remove((int)WtTrackbyTypeId.SerialNumber);
        }

        #endregion
        #endregion

        #region Private functions

        /// <summary>
        /// Looks up the item text and returns true when focus may move on. That happens when a
        /// different item is resolved, when the lookup is skipped (dialog open or box blank), or
        /// when the lookup throws. It returns false and cancels validation for an unknown item or a
        /// dismissed search, and returns false without cancelling when the same item is entered
        /// again.
        /// </summary>
        protected bool OnItemRefresh(CancelEventArgs e)
        {
            bool bRV = true;

            if (!bInfoClicked && ItemEdit.Text.Trim().Length > 0)
            {
                try
                {
                    bool bIsCancel = false;
                    WtTrackby tSerialNum = new WtTrackby();
                    WtTrackby tTrack = new WtTrackby();
                    WtItemRules tItemRules = new WtItemRules();
                    IO.Swagger.Model.LocationQtyModel tDefMfgLocation = new IO.Swagger.Model.LocationQtyModel();

                    // The simple search can also return a serial-number match, a track-by record
                    // and a default location for a scanned value, and can signal through bIsCancel
                    // that the full search dialog should be offered.
                    WtItem tItem = tItemRules.SearchForItemSimple(this.ItemEdit.Text.Trim(), true, true, out bIsCancel, out tSerialNum,
                                                     out tTrack, out tDefMfgLocation);
                    // Only a different item id rebuilds state: the track-by choices belong to the
                    // old item, so they are discarded.
                    if (tItem != null && (m_Item == null || tItem.ItemId != m_Item.ItemId))
                    {
                        m_Item = tItem;
                        m_TrackbyValueList = new Dictionary<int, string>();

                        // A track-by id of 0 means the input matched the item itself, so the box
                        // is normalised to the stored item number. Otherwise the scanned text is
                        // kept.
                        if (tTrack.TrackbyId == 0)
                        {
                            // If a lot or weight, just use the item#
                            ItemEdit.Text = m_Item.ItemNumber;
                        }

                        // Rows are laid out before the serial is filled, because the fill below
                        // depends on whether the serial row ended up visible.
                        OnRenderFields();                          
                        if (!String.IsNullOrEmpty(tSerialNum.TrackbyValue))
                        {
                            // The serial is filled only when the serial row is visible; in that
                            // case the site and location boxes take the item's default location.
                            // Only the site name is set on m_Site, while m_Location gets both code
                            // and id, with a null id stored as 0.
                            if (SerialNumberEdit.Visible)
                            {
                                //populate serial #
                                PopulateItemTrackBys(m_Item, tSerialNum, WtFormType.Remove);
                                                                    
                                SiteEdit.Text = tDefMfgLocation.SiteName;
                                m_Site.SiteName = tDefMfgLocation.SiteName;
                                LocationEdit.Text =  tDefMfgLocation.LocationCode;
                                m_Location.LocationId = tDefMfgLocation.LocationId.HasValue ? tDefMfgLocation.LocationId.GetValueOrDefault() : 0;
                                m_Location.LocationCode = tDefMfgLocation.LocationCode;
                            }
                        }
                    }
                    else if (bIsCancel)
                    {
                        // Offers the full item search with all options preset. On OK the method
                        // calls itself with the chosen text and returns that result directly.
                        SearchForm f = new SearchForm(this.ItemEdit.Text.Trim(), WtObjectType.Item);
                        f.PresetSearchToAll = true;
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            this.ItemEdit.Text = f.SelectedValue;
                            return OnItemRefresh(e);
                        }
                        else
                        {
                            e.Cancel = true;
                            this.ItemEdit.SelectAll();
                            bRV = false;
                        }
                    }
                    else if (tItem == null)
                    {
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        e.Cancel = true;
                        this.ItemEdit.SelectAll();
                        bRV = false;
                    }
                    else
                    {
                        bRV = false;
                    }

                }
                catch (Exception exc)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + exc.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
            }
            // A blank box (including text cleared during this call) leaves m_Item as an empty
            // object, so later checks see no item.
            if (ItemEdit.Text.Length == 0)
            {
                m_Item = new WtItem();
            }
            return bRV;
        }


        /// <summary>
        /// Rebuilds the visible rows for m_Item. Every row is hidden first; then only the rows that
        /// apply are passed to AnchorControl, each one row-height below the last, so skipped rows
        /// leave no gap. The focused row index is restored at the end.
        /// </summary>
        private void OnRenderFields()
        {
            int originalControl = gnCurrentControl;

            try
            {
                try
                {
                    // With no item id yet, the item is resolved from the box text through
                    // ProcessItem. It may come back null, which the null checks below allow for.
                    if (m_Item == null || m_Item.ItemId == 0)
                    {
                        m_Item = WtItemRules.ProcessItem(ItemEdit.Text, false);
                    }

                    //disable inventory button if kit item
                    InventoryButton.Visible = m_Item == null || m_Item.ItemTypeId != (int)WtItemType.Kit;
                }
                catch (Exception)
                {
                }

                // Stacking starts at the item box's position, and the step is the current gap
                // between the location and site rows. With the designer layout that is 49 - 26 =
                // 23, so rows fall at Y 3, 26, 49 and so on.
                Point point = ItemEdit.Location;
                List<WtControl> ctlList = ControlList;
                int iIncrement = ctlList[2].ControlObj.Location.Y - ctlList[1].ControlObj.Location.Y;
                Point infoPt = new Point(0, 0);

                WtControl ctl = ctlList[0];
                infoPt.X = ctl.LabelControlObj.Location.X;
                infoPt.Y = point.Y;
                ctl.ControlObj.Visible = false;
                ctl.CtlEnabled = false;
                ctl.LabelControlObj.Visible = false;
                ctl.InfoControlObj.Visible = false;
                // The item row is always anchored at its own starting point; only the rows after
                // it move down.
                WtPpcUtility.AnchorControl(ctl, point, infoPt);
                this.Text = WtPpcUtility.GetLabel("Details", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_DETAILS_INVENTORY);

                ctl = ctlList[1];
                ctl.ControlObj.Visible = false;
                ctl.CtlEnabled = false;
                ctl.LabelControlObj.Visible = false;
                ctl.InfoControlObj.Visible = false;
                // Site and location rows are laid out when there is no item or the item is
                // inventoried. For a serial-tracked item that is not inventoried, the serial row
                // goes straight to 3 + 23 = 26.
                if ((m_Item == null || m_Item.ItemId == 0) || m_Item.Inventoried)
                {
                    point.Y = point.Y + iIncrement;
                    infoPt.Y += iIncrement;
                    WtPpcUtility.AnchorControl(ctl, point, infoPt);
                }

                ctl = ctlList[2];
                ctl.ControlObj.Visible = false;
                ctl.CtlEnabled = false;
                ctl.LabelControlObj.Visible = false;
                ctl.InfoControlObj.Visible = false;
                if ((m_Item == null || m_Item.ItemId == 0) || m_Item.Inventoried)
                {
                    point.Y = point.Y + iIncrement;
                    infoPt.Y += iIncrement;
                    WtPpcUtility.AnchorControl(ctl, point, infoPt);
                }

                bool bRenderControl = false;
                ctl = ctlList[3];
                ctl.ControlObj.Visible = false;
                ctl.CtlEnabled = false;
                ctl.LabelControlObj.Visible = false;
                ctl.InfoControlObj.Visible = false;
                // Serial, lot and date-code rows each appear only when WtTrackByRules says the
                // item is tracked by that type.
                bRenderControl = (m_Item != null && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber));
                if (bRenderControl)
                {
                    point.Y = point.Y + iIncrement;
                    infoPt.Y += iIncrement;
                    WtPpcUtility.AnchorControl(ctl, point, infoPt);
                }

                ctl = ctlList[4];
                ctl.ControlObj.Visible = false;
                ctl.CtlEnabled = false;
                ctl.LabelControlObj.Visible = false;
                ctl.InfoControlObj.Visible = false;
                bRenderControl = (m_Item != null && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.Lot));
                if (bRenderControl)
                {
                    point.Y = point.Y + iIncrement;
                    infoPt.Y += iIncrement;
                    WtPpcUtility.AnchorControl(ctl, point, infoPt);
                }

                ctl = ctlList[5];
                ctl.ControlObj.Visible = false;
                ctl.CtlEnabled = false;
                ctl.LabelControlObj.Visible = false;
                ctl.InfoControlObj.Visible = false;
                // The date picker is hidden along with its row, because it sits over the date-code
                // box.
                if (ctl.AssociatedControlObj != null)
                    ctl.AssociatedControlObj.Visible = false;
                bRenderControl = (m_Item != null && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode));
                if (bRenderControl)
                {
                    point.Y = point.Y + iIncrement;
                    infoPt.Y += iIncrement;
                    WtPpcUtility.AnchorControl(ctl, point, infoPt);
                }

                ctl = ctlList[6];
                ctl.ControlObj.Visible = false;
                ctl.CtlEnabled = false;
                ctl.LabelControlObj.Visible = false;
                ctl.InfoControlObj.Visible = false;
                bRenderControl = (m_Item != null && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.LicensePlateNumber));
                if (bRenderControl)
                {
                    point.Y = point.Y + iIncrement;
                    infoPt.Y += iIncrement;
                    WtPpcUtility.AnchorControl(ctl, point, infoPt);
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs even when the layout throws, so the row that had focus gets it back.
                SetFocusOnControl(originalControl);
            }
        }


        /// <summary>
        /// Copies the serial value into the serial box; a failure is logged at Error level instead
        /// of being shown to the user.
        /// </summary>
        protected void PopulateItemTrackBys(WtItem item, WtTrackby tSerialNum, WtFormType form)
        {
            try
            {
                SerialNumberEdit.Text = tSerialNum.TrackbyValue;
            }
            catch (Exception exc)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "PopulateItemTrackBys: " + exc.Message);
            }
        }


        /// <summary>
        /// Loads the default site into m_Site and its name into the box. A site that is missing or
        /// has id 0 leaves the box blank, and errors are ignored.
        /// </summary>
        protected void SetupDefaultSiteInfo()
        {
            try
            {
                m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
                SiteEdit.Text = (m_Site == null || m_Site.SiteId == 0 ? "" : m_Site.SiteName);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Date Picker Events
        /// <summary>
        /// When the picker gets focus it starts from the date in the edit box, parsed under the
        /// current culture, or from today if the box does not hold a date.
        /// </summary>
        protected void DateCodePicker_GotFocus(object sender, EventArgs e)
        {
            
            try
            {
                DateTime dateCode = DateTime.Parse(DateCodeEdit.Text);
                DateCodePicker.Value = dateCode;
            }
            catch (Exception)
            {
                DateCodePicker.Value = DateTime.Today;
            }
        }


        /// <summary>
        /// A picker choice replaces the box text with that day in the client date format and counts
        /// as valid without going through the text checks.
        /// </summary>
        protected void DateCodePicker_ValueChanged(object sender, EventArgs e)
        {
            DateCodeEdit.Text = DateCodePicker.Value.Date.ToString(WtPpcUtility.ClientDateCodeFormat);
            m_validDateCode = true;
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel LocationLabel;
        protected System.Windows.Forms.TextBox LocationEdit;
        protected Pelmevia.Mobile.CustomControl.ImageButton ItemInfoLabel;
        protected System.Windows.Forms.TextBox ItemEdit;
        protected Pelmevia.Mobile.CustomControl.ImageButton LocationInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton SiteInfoLabel;
        protected System.Windows.Forms.TextBox SiteEdit;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemNumberLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel SiteLabel;
        protected System.Windows.Forms.TextBox SerialNumberEdit;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel SerialNumberLabel;
        protected System.Windows.Forms.TextBox LotEdit;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel DateCodeLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel LotLabel;
        protected System.Windows.Forms.TextBox DateCodeEdit;
        protected System.Windows.Forms.Button InventoryButton;
        private System.Windows.Forms.Button TransactionsButton;
        protected Pelmevia.Mobile.CustomControl.ImageButton ResetButton;
        protected Pelmevia.Mobile.CustomControl.ImageButton LotInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton DateCodeInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton SerialInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
        /// <summary>
        /// Placed at the same position as DateCodeEdit and registered as that row's associated
        /// control, so it appears and hides together with the date-code row.
        /// </summary>
        private System.Windows.Forms.DateTimePicker DateCodePicker;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base class finishes
            // the cleanup in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailsForm_Filter));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.LocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LocationEdit = new System.Windows.Forms.TextBox();
            this.ItemInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ItemEdit = new System.Windows.Forms.TextBox();
            this.LocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SiteEdit = new System.Windows.Forms.TextBox();
            this.ItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SerialNumberEdit = new System.Windows.Forms.TextBox();
            this.SerialNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LotEdit = new System.Windows.Forms.TextBox();
            this.DateCodeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LotLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.DateCodeEdit = new System.Windows.Forms.TextBox();
            this.InventoryButton = new System.Windows.Forms.Button();
            this.TransactionsButton = new System.Windows.Forms.Button();
            this.ResetButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.LotInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.DateCodeInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SerialInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.DateCodePicker = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // LocationLabel
            // 
            this.LocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LocationLabel.FontName = "Tahoma";
            this.LocationLabel.FontSize = 9;
            this.LocationLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.LocationLabel.Location = new System.Drawing.Point(3, 49);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(86, 22);
            this.LocationLabel.TabIndex = 24;
            this.LocationLabel.TabStop = false;
            this.LocationLabel.Text = "*Location:";
            this.LocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // LocationEdit
            // 
            this.LocationEdit.Location = new System.Drawing.Point(95, 49);
            this.LocationEdit.Name = "LocationEdit";
            this.LocationEdit.Size = new System.Drawing.Size(104, 23);
            this.LocationEdit.TabIndex = 3;
            this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
            this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.LocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LocationEdit_Validating);
            // 
            // ItemInfoLabel
            // 
            this.ItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ItemInfoLabel.Image")));
            this.ItemInfoLabel.Location = new System.Drawing.Point(201, 3);
            this.ItemInfoLabel.Name = "ItemInfoLabel";
            this.ItemInfoLabel.NotificationNumber = ((uint)(0u));
            this.ItemInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.ItemInfoLabel.TabIndex = 20;
            this.ItemInfoLabel.TabStop = false;
            this.ItemInfoLabel.Text = "i";
            this.ItemInfoLabel.ToolTip = "";
            this.ItemInfoLabel.Click += new System.EventHandler(this.ItemInfoLabel_Click);
            // 
            // ItemEdit
            // 
            this.ItemEdit.Location = new System.Drawing.Point(95, 3);
            this.ItemEdit.Name = "ItemEdit";
            this.ItemEdit.Size = new System.Drawing.Size(104, 23);
            this.ItemEdit.TabIndex = 1;
            this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
            this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.ItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ItemEdit_Validating);
            // 
            // LocationInfoLabel
            // 
            this.LocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LocationInfoLabel.Image")));
            this.LocationInfoLabel.Location = new System.Drawing.Point(201, 49);
            this.LocationInfoLabel.Name = "LocationInfoLabel";
            this.LocationInfoLabel.NotificationNumber = ((uint)(0u));
            this.LocationInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.LocationInfoLabel.TabIndex = 28;
            this.LocationInfoLabel.TabStop = false;
            this.LocationInfoLabel.Text = "i";
            this.LocationInfoLabel.ToolTip = "";
            this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
            // 
            // SiteInfoLabel
            // 
            this.SiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SiteInfoLabel.Image")));
            this.SiteInfoLabel.Location = new System.Drawing.Point(201, 26);
            this.SiteInfoLabel.Name = "SiteInfoLabel";
            this.SiteInfoLabel.NotificationNumber = ((uint)(0u));
            this.SiteInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.SiteInfoLabel.TabIndex = 23;
            this.SiteInfoLabel.TabStop = false;
            this.SiteInfoLabel.Text = "i";
            this.SiteInfoLabel.ToolTip = "";
            this.SiteInfoLabel.Click += new System.EventHandler(this.SiteInfoLabel_Click);
            // 
            // SiteEdit
            // 
            this.SiteEdit.Location = new System.Drawing.Point(95, 26);
            this.SiteEdit.Name = "SiteEdit";
            this.SiteEdit.Size = new System.Drawing.Size(104, 23);
            this.SiteEdit.TabIndex = 2;
            this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
            this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
            // 
            // ItemNumberLabel
            // 
            this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemNumberLabel.FontName = "Tahoma";
            this.ItemNumberLabel.FontSize = 9;
            this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Bold;
            this.ItemNumberLabel.Location = new System.Drawing.Point(3, 3);
            this.ItemNumberLabel.Name = "ItemNumberLabel";
            this.ItemNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.ItemNumberLabel.TabIndex = 18;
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
            this.SiteLabel.Location = new System.Drawing.Point(3, 26);
            this.SiteLabel.Name = "SiteLabel";
            this.SiteLabel.Size = new System.Drawing.Size(86, 22);
            this.SiteLabel.TabIndex = 21;
            this.SiteLabel.TabStop = false;
            this.SiteLabel.Text = "*Site:";
            this.SiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // SerialNumberEdit
            // 
            this.SerialNumberEdit.Location = new System.Drawing.Point(95, 72);
            this.SerialNumberEdit.Name = "SerialNumberEdit";
            this.SerialNumberEdit.Size = new System.Drawing.Size(104, 23);
            this.SerialNumberEdit.TabIndex = 6;
            this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
            this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.SerialNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SerialNumberEdit_Validating);
            // 
            // SerialNumberLabel
            // 
            this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SerialNumberLabel.FontName = "Tahoma";
            this.SerialNumberLabel.FontSize = 9;
            this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.SerialNumberLabel.Location = new System.Drawing.Point(3, 72);
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.SerialNumberLabel.TabIndex = 27;
            this.SerialNumberLabel.TabStop = false;
            this.SerialNumberLabel.Text = "*Serial#:";
            this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // LotEdit
            // 
            this.LotEdit.Location = new System.Drawing.Point(95, 95);
            this.LotEdit.Name = "LotEdit";
            this.LotEdit.Size = new System.Drawing.Size(104, 23);
            this.LotEdit.TabIndex = 4;
            this.LotEdit.GotFocus += new System.EventHandler(this.LotEdit_GotFocus);
            this.LotEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.LotEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LotEdit_Validating);
            // 
            // DateCodeLabel
            // 
            this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DateCodeLabel.FontName = "Tahoma";
            this.DateCodeLabel.FontSize = 9;
            this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.DateCodeLabel.Location = new System.Drawing.Point(3, 118);
            this.DateCodeLabel.Name = "DateCodeLabel";
            this.DateCodeLabel.Size = new System.Drawing.Size(86, 22);
            this.DateCodeLabel.TabIndex = 30;
            this.DateCodeLabel.TabStop = false;
            this.DateCodeLabel.Text = "*Date Code:";
            this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // LotLabel
            // 
            this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LotLabel.FontName = "Tahoma";
            this.LotLabel.FontSize = 9;
            this.LotLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.LotLabel.Location = new System.Drawing.Point(3, 95);
            this.LotLabel.Name = "LotLabel";
            this.LotLabel.Size = new System.Drawing.Size(86, 22);
            this.LotLabel.TabIndex = 31;
            this.LotLabel.TabStop = false;
            this.LotLabel.Text = "*Lot:";
            this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // DateCodeEdit
            // 
            this.DateCodeEdit.Location = new System.Drawing.Point(95, 118);
            this.DateCodeEdit.Name = "DateCodeEdit";
            this.DateCodeEdit.Size = new System.Drawing.Size(90, 23);
            this.DateCodeEdit.TabIndex = 5;
            this.DateCodeEdit.GotFocus += new System.EventHandler(this.DateCodeEdit_GotFocus);
            this.DateCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.DateCodeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DateCodeEdit_Validating);
            // 
            // InventoryButton
            // 
            this.InventoryButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InventoryButton.Location = new System.Drawing.Point(3, 205);
            this.InventoryButton.Name = "InventoryButton";
            this.InventoryButton.Size = new System.Drawing.Size(222, 20);
            this.InventoryButton.TabIndex = 7;
            this.InventoryButton.Text = "*Inventory";
            this.InventoryButton.Click += new System.EventHandler(this.InventoryButton_Click);
            // 
            // TransactionsButton
            // 
            this.TransactionsButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TransactionsButton.Location = new System.Drawing.Point(3, 231);
            this.TransactionsButton.Name = "TransactionsButton";
            this.TransactionsButton.Size = new System.Drawing.Size(222, 20);
            this.TransactionsButton.TabIndex = 8;
            this.TransactionsButton.Text = "*Transactions";
            this.TransactionsButton.Click += new System.EventHandler(this.TransactionsButton_Click);
            // 
            // ResetButton
            // 
            this.ResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ResetButton.Image = ((System.Drawing.Image)(resources.GetObject("ResetButton.Image")));
            this.ResetButton.Location = new System.Drawing.Point(3, 257);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.NotificationNumber = ((uint)(0u));
            this.ResetButton.Size = new System.Drawing.Size(28, 28);
            this.ResetButton.TabIndex = 35;
            this.ResetButton.TabStop = false;
            this.ResetButton.Text = "*Reset";
            this.ResetButton.ToolTip = "";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // LotInfoLabel
            // 
            this.LotInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LotInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LotInfoLabel.Image")));
            this.LotInfoLabel.Location = new System.Drawing.Point(201, 95);
            this.LotInfoLabel.Name = "LotInfoLabel";
            this.LotInfoLabel.NotificationNumber = ((uint)(0u));
            this.LotInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.LotInfoLabel.TabIndex = 36;
            this.LotInfoLabel.TabStop = false;
            this.LotInfoLabel.Text = "i";
            this.LotInfoLabel.ToolTip = "";
            this.LotInfoLabel.Click += new System.EventHandler(this.LotInfoLabel_Click);
            // 
            // DateCodeInfoLabel
            // 
            this.DateCodeInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.DateCodeInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("DateCodeInfoLabel.Image")));
            this.DateCodeInfoLabel.Location = new System.Drawing.Point(201, 118);
            this.DateCodeInfoLabel.Name = "DateCodeInfoLabel";
            this.DateCodeInfoLabel.NotificationNumber = ((uint)(0u));
            this.DateCodeInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.DateCodeInfoLabel.TabIndex = 37;
            this.DateCodeInfoLabel.TabStop = false;
            this.DateCodeInfoLabel.Text = "i";
            this.DateCodeInfoLabel.ToolTip = "";
            this.DateCodeInfoLabel.Click += new System.EventHandler(this.DateCodeInfoLabel_Click);
            // 
            // SerialInfoLabel
            // 
            this.SerialInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SerialInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SerialInfoLabel.Image")));
            this.SerialInfoLabel.Location = new System.Drawing.Point(201, 72);
            this.SerialInfoLabel.Name = "SerialInfoLabel";
            this.SerialInfoLabel.NotificationNumber = ((uint)(0u));
            this.SerialInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.SerialInfoLabel.TabIndex = 38;
            this.SerialInfoLabel.TabStop = false;
            this.SerialInfoLabel.Text = "i";
            this.SerialInfoLabel.ToolTip = "";
            this.SerialInfoLabel.Click += new System.EventHandler(this.SerialNumberInfoLabel_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
            this.CloseButton.Location = new System.Drawing.Point(197, 257);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.NotificationNumber = ((uint)(0u));
            this.CloseButton.Size = new System.Drawing.Size(28, 28);
            this.CloseButton.TabIndex = 39;
            this.CloseButton.TabStop = false;
            this.CloseButton.Text = "*Reset";
            this.CloseButton.ToolTip = "";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // DateCodePicker
            // 
            this.DateCodePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateCodePicker.Location = new System.Drawing.Point(95, 118);
            this.DateCodePicker.Name = "DateCodePicker";
            this.DateCodePicker.Size = new System.Drawing.Size(104, 24);
            this.DateCodePicker.TabIndex = 40;
            this.DateCodePicker.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.DateCodePicker.ValueChanged += new System.EventHandler(this.DateCodePicker_ValueChanged);
            this.DateCodePicker.GotFocus += new System.EventHandler(this.DateCodePicker_GotFocus);
            // 
            // DetailsForm_Filter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(228, 288);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SerialInfoLabel);
            this.Controls.Add(this.DateCodeInfoLabel);
            this.Controls.Add(this.LotInfoLabel);
            this.Controls.Add(this.LocationLabel);
            this.Controls.Add(this.LocationEdit);
            this.Controls.Add(this.ItemInfoLabel);
            this.Controls.Add(this.ItemEdit);
            this.Controls.Add(this.LocationInfoLabel);
            this.Controls.Add(this.SiteInfoLabel);
            this.Controls.Add(this.SiteEdit);
            this.Controls.Add(this.ItemNumberLabel);
            this.Controls.Add(this.SiteLabel);
            this.Controls.Add(this.SerialNumberEdit);
            this.Controls.Add(this.SerialNumberLabel);
            this.Controls.Add(this.LotEdit);
            this.Controls.Add(this.DateCodeLabel);
            this.Controls.Add(this.LotLabel);
            this.Controls.Add(this.DateCodeEdit);
            this.Controls.Add(this.InventoryButton);
            this.Controls.Add(this.TransactionsButton);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.DateCodePicker);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailsForm_Filter";
            this.Text = "* Details";
            this.Load += new System.EventHandler(this.DetailForm_Filter_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
