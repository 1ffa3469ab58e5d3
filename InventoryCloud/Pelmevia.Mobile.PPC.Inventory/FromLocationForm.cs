/*
 * Collects the "from" site and location for a check-in or check-out transaction. The caller
 * assigns CurrentCheckIn or CurrentCheckOut, which also sets the shared transaction, and then
 * shows the form. On load the form appends that rule's item number and trackby values to the
 * instruction text. The Validating handlers look up what was typed, keep the results in m_Site and
 * m_Location, and write the location id into the transaction, while the picker buttons open a
 * SearchForm and then run the same validation. After OK, the caller reads the rule property back,
 * and its getter copies the chosen location id into the rule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelmevia.Generated;
using Pelmevia.Mobile;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Inventory.Rules;

namespace Pelmevia.Mobile.PPC.Inventory
{
    public partial class FromLocationForm : ScannableBaseForm
    {
        /// <summary>
        /// Starts as an empty site so that m_Site.SiteId can be read, by the location lookup and
        /// the location picker, before any site has been validated; it is replaced by a new empty
        /// instance when the site box is cleared.
        /// </summary>
        protected WtSite m_Site = new WtSite();
        protected WtLocation m_Location = new WtLocation();
        /// <summary>
        /// True while a SearchForm is open, so the Validating events raised by focus changes skip
        /// the database lookups; it is cleared before validation is run explicitly on the picked
        /// value.
        /// </summary>
        private bool bPickerReturned = false;

        private WtTran m_Trans;
        public WtTran CurrentTrans
        {
            get { return m_Trans; }
            set { m_Trans = value; }
        }

        private WtCheckinRules m_checkInRule;
        public WtCheckinRules CurrentCheckIn
        {
            get
            {
                // Each read copies the current m_Location id into the rule, so the caller always
                // gets the location validated most recently, or the id of the empty WtLocation if
                // none was.
                m_checkInRule.SetFromLocation(m_Location.LocationId);
                return m_checkInRule;
            }
            set
            {
                // Assigning a rule also takes its transaction, so LocationEdit_Validating writes
                // the location id into that rule's transaction.
                m_checkInRule = value;
                m_Trans = m_checkInRule.Transaction;
            }
        }

        private WtCheckoutRules m_checkOutRule;
        public WtCheckoutRules CurrentCheckOut
        {
            get
            {
                m_checkOutRule.SetFromLocation(m_Location.LocationId);
                return m_checkOutRule;
            }
            set
            {
                m_checkOutRule = value;
                m_Trans = m_checkOutRule.Trans;
            }
        }

        public FromLocationForm()
        {
            InitializeComponent();
            // The controls must exist before captions and the control list are set; index 0 given
            // to Set_gnCurrentControl matches SiteEdit's position in ControlList.
            LoadLanguageStrings();
            InitializeControlArray();
            SiteEdit.Focus();
            Set_gnCurrentControl(0);
        }

        private void FromLocationForm_Load(object sender, EventArgs e)
        {
            try
            {
                WtMobileUtility.InitializeForm(this);

                // If both rules were assigned, the check-in rule wins. For example, item "A100"
                // with two trackbys adds three lines: the item number, then each trackby value.
                if (m_checkInRule != null)
                {
                    InstructionLabel.Text +=
                        "\n" + m_checkInRule.Item.ItemNumber + "\n";
                    foreach (KeyValuePair<string, string> trackby in m_checkInRule.Trackbys)
                    {
                        InstructionLabel.Text +=
                            trackby.Value + "\n";
                    }
                }
                else if (m_checkOutRule != null)
                {
                    InstructionLabel.Text +=
                        "\n" + m_checkOutRule.Item.ItemNumber + "\n";
                    foreach (KeyValuePair<string, string> trackby in m_checkOutRule.Trackbys)
                    {
                        InstructionLabel.Text +=
                            trackby.Value + "\n";
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while loading shows the error and closes the form; the finally block
                // resets and hides the cursor either way.
                WtMobileUtility.HandleException(ex.Message,
                                                WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                Close();
            } finally
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }
            
            // On generic Windows CE devices the form is maximized instead of keeping its designed
            // 228x171 size.
            if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.WinCEGeneric)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        private void InitializeControlArray()
        {
            // The order of entries defines the indexes passed to Set_gnCurrentControl: 0 is the
            // site box and 1 is the location box.
            ControlList.Clear();

            WtControl wtCtrl = new WtControl();
            wtCtrl.ControlObj = SiteEdit;
            wtCtrl.ControlObj.Name = "SiteEdit";
            wtCtrl.LabelControlObj = SiteLabel;
            wtCtrl.InfoControlObj = SiteInfoLabel;
            SiteLabel.BackColor = Color.WhiteSmoke;
            wtCtrl.CtlEnabled = true;
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "SiteEdit";
            ControlList.Add(wtCtrl);

            wtCtrl = new WtControl();
            wtCtrl.ControlObj = LocationEdit;
            wtCtrl.ControlObj.Name = "LocationEdit";
            wtCtrl.LabelControlObj = LocationLabel;
            wtCtrl.InfoControlObj = LocationInfoLabel;
            LocationLabel.BackColor = Color.WhiteSmoke;
            wtCtrl.CtlEnabled = true;
            wtCtrl.CtlPinned = false;
            wtCtrl.CtlName = "LocationEdit";
            ControlList.Add(wtCtrl);
        }

        private void LoadLanguageStrings()
        {
            Text = WtLanguageStrings.MOBILE_INVENTORY_PPC_SPECIFY_FROM_TITLE;

            SetLabelText(WtFormType.Move, "from_site", ref SiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
            SetLabelText(WtFormType.Move, "from_loc", ref LocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
            InstructionLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_FROM_LOCATION_REQUIRED;

            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
        }

        /// <summary>
        /// Looks up a label record keyed by form id and field code. If one is found, its text and
        /// required flag are used; if it is missing or the lookup throws, the default caption is
        /// used and marked not required.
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
            } catch (Exception)
            {
                SetObjText(sDefCaption, ref ctrl, false);
            }
        }

        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ClickableLabel ctrl, string sDefCaption)
        {
            // Copies the label reference into an object local so the object-ref overload can take
            // it; if that overload reassigns obj, ctrl does not see the change.
            object obj = (object)ctrl;
            SetLabelText(fType, sFieldCode, ref obj, sDefCaption);
        }

        protected override void ClickOKButton()
        {
            // Moving focus off the active edit box raises that box's Validating handler before the
            // dialog closes with OK.
            OKButton.Focus();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            ClickOKButton();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LocationEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(1);
        }

        private void SiteEdit_GotFocus(object sender, EventArgs e)
        {
            Set_gnCurrentControl(0);
        }

        private void LocationEdit_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                WtTrackby sTrackby = null;

                // Skipped while a picker is open. The location is looked up within m_Site.SiteId,
                // so it depends on the site validated earlier.
                if ((LocationEdit.Text.Length > 0) && (!bPickerReturned))
                {
                    m_Location = WtLocationRules.LocationExists(m_Site.SiteId, LocationEdit.Text.Trim(), ref sTrackby);
                    if ((m_Location != null) && (m_Location.LocationId != 0))
                    {
                        m_Trans.LocationId = m_Location.LocationId;
                        // The stored location code replaces the typed text, for example trimmed
                        // input becomes the code as it is saved.
                        LocationEdit.Text = m_Location.LocationCode;
                        SetFocusAfter(LocationEdit);
                    }
                    else
                    {
                        // Cancelling keeps focus in the location box and selects its text; the
                        // thrown message is shown by the catch below.
                        e.Cancel = true;
                        LocationEdit.SelectAll();
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                    }
                }

                //If no text has been entered in this control reset any global defaults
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

        private void SiteEdit_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if ((SiteEdit.Text.Length > 0) && (!bPickerReturned))
                {
                    bool bShowError = true;
                    // A match needs a non-zero SiteId; null or a zero id is treated as an invalid
                    // site.
                    m_Site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), bShowError);
                    if ((m_Site != null) && (m_Site.SiteId != 0))
                    {
                        string sLocationCode = String.Empty;

                        int iFirstLocId = m_Site.SiteId;
                        if (iFirstLocId == 0)
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            // After a valid site, focus moves to the location box; the location is
                            // validated here only when sLocationCode is not empty.
                            LocationEdit.Focus();
                            if (sLocationCode != "")
                            {
                                LocationEdit.Text = sLocationCode;
                                LocationEdit_Validating(LocationEdit, e);
                            }
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        SiteEdit.SelectAll();
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                    }
                }

                //If no text has been entered in this control reset any global defaults
                if (SiteEdit.Text.Length == 0)
                {
                    m_Site = new WtSite();
                }
            }
            catch (Exception ex)
            {
                // Any failure in this handler cancels, so focus stays in the site box; the
                // location handler cancels only on an invalid location.
                e.Cancel = true;
                OnDisplayError(ex);
            }
        }

        private void SiteInfoLabel_Click(object sender, EventArgs e)
        {
            // Set before the dialog opens so the focus loss it causes does not validate the
            // half-typed site.
            bPickerReturned = true;
            SearchForm sch = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.Site);

            if (sch.ShowDialog() == DialogResult.OK)
            {
                SiteEdit.Text = sch.SelectedValue;
                bPickerReturned = false;
                // Validation is run directly on the picked value; its fresh CancelEventArgs means
                // a cancel here does not hold focus.
                SiteEdit_Validating(null, new CancelEventArgs());
            }

            SiteEdit.Focus();
            // Cleared again because the flag is still set when the picker is dismissed without OK.
            bPickerReturned = false;
        }

        private void LocationInfoLabel_Click(object sender, EventArgs e)
        {
            bPickerReturned = true;
            // The search is limited to the currently validated site's id.
            SearchForm sch = new SearchForm(m_Site.SiteId, LocationEdit.Text.Trim(), WtObjectType.Location);

            if (sch.ShowDialog() == DialogResult.OK)
            {
                LocationEdit.Text = sch.SelectedValue;
                this.bPickerReturned = false;
                LocationEdit_Validating(null, new CancelEventArgs());
            }

            LocationEdit.Focus();
            bPickerReturned = false;
        }
    }
}
