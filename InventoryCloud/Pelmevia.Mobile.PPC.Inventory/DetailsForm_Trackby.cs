/*
 * Shows one item's inventory broken down by track-by record. The caller hands over the result
 * rows, the Load handler prepares the screen and fills the list, and the close button closes the
 * form. Column headers get their captions when the form is built, each from a stored label for its
 * field code or from a default language string. The first row alone decides which of the lot, date
 * code and serial number columns appear, and every row then adds sub-items for exactly those
 * columns, in the same order.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using IO.Swagger.Model;

using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.CustomControl;
using Microsoft.WindowsCE.Forms;

namespace Pelmevia.Mobile.PPC.Inventory
{
    public partial class DetailsForm_Trackby : Pelmevia.Mobile.PPC.ScannableBaseForm
    {
        public List<ItemInventoryModel> m_Results;

        public DetailsForm_Trackby(List<ItemInventoryModel> results)
        {
            InitializeComponent();
            // Captions are set here, before any column is added to the list view, so each header
            // already has its final text when PopulateListView inserts it.
            LoadLanguageStrings();

            m_Results = results;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DetailsForm_Trackby_Load(object sender, EventArgs e)
        {
            // If preparing or filling the form fails, the message is shown under the inventory
            // error title and the form closes; the finally block resets the cursor whether or not
            // that happens.
            try
            {
                WtMobileUtility.InitializeForm(this);
                PopulateListView();
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                Close();
            }
            finally
            {
                // Reset the cursor
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }

            if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        #region Functions

        /// <summary>
        /// Builds the columns and rows in one pass over m_Results. With an empty list nothing is
        /// added, so the list view has no columns and the label keeps the text set in the designer.
        /// </summary>
        public void PopulateListView()
        {
            //Iterate through the data
            ListViewItem lvItem;
            bool bLot = false;
            bool bDateCode = false;
            bool bSerial = false;
            bool bFirstPass = true;

            foreach (ItemInventoryModel item in m_Results)
            {
                lvItem = new ListViewItem();
                // Load form controls with data
                if (bFirstPass)
                {
                    // Quantity goes first because it is the item text (column 0). The track-by
                    // columns follow in the same order in which sub-items are appended below, so
                    // each value lands under its header.
                    TrackbyListView.Columns.Add(QuantityHeader);

                    //Reflect form fields only for track by
                    if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.Lot))
                    {
                        bLot = true;
                        TrackbyListView.Columns.Add(LotHeader);
                    }
                    if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.DateCode))
                    {
                        bDateCode = true;
                        TrackbyListView.Columns.Add(DateCodeHeader);
                    }
                    if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.SerialNumber))
                    {
                        bSerial = true;
                        TrackbyListView.Columns.Add(SerialNumberHeader);
                    }

                    // The heading shows the first row's asset tag and description. A third line
                    // such as "Main, A-01" (site name, location code) is added only when the site
                    // name is non-empty.
                    FilterTextLabel.Text = item.AssetTag + "\n" + item.AssetDescription;
                    if (!String.IsNullOrEmpty(item.SiteName))
                    {
                        FilterTextLabel.Text += "\n" + item.SiteName + ", " + item.LocationCode;
                    }

                    bFirstPass = false;
                }

                lvItem.Text = item.TotalQty.ToString();
                if (bLot)
                {
                    lvItem.SubItems.Add(item.Lot);
                }
                if (bDateCode)
                {
                    // A date code that DateTime.Parse accepts is shown again in
                    // ClientDateCodeFormat. Text it rejects is shown as stored, so an unparsable
                    // value never stops the row from being added.
                    string strDateCode = "";
                    try
                    {
                        DateTime dt = DateTime.Parse(item.DateCode);
                        strDateCode = dt.ToString(WtPpcUtility.ClientDateCodeFormat);
                    }
                    catch (Exception)
                    {
                        strDateCode = item.DateCode;
                    }
                    lvItem.SubItems.Add(strDateCode);
                }
                if (bSerial)
                {
                    lvItem.SubItems.Add(item.SerialNumber);
                }

                //Assign the track by ID to the tag
                lvItem.Tag = item.TrackbyId;

                //Add the item to the list
                TrackbyListView.Items.Add(lvItem);
            }
        }

        #endregion Functions

        #region Language Strings

        private void LoadLanguageStrings()
        {
            SetLabelText(WtFormType.Details, "track_lots", ref LotHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
            SetLabelText(WtFormType.Details, "track_date_codes", ref DateCodeHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
            SetLabelText(WtFormType.Details, "track_serial_numbers", ref SerialNumberHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
            SetLabelText(WtFormType.Details, "quantity", ref QuantityHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);

            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
        }

        /// <summary>
        /// Looks up a label row keyed by form id and field code through WtPpcUtility.cn. If
        /// Retrieve finds one, its text and required flag go to SetObjText. If it finds none or
        /// throws, the default caption is used and the control is not marked required.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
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

        /// <summary>
        /// The ColumnHeader reference is copied into an object local so it can be passed by ref to
        /// the general overload. That local is not copied back to ctrl, so only changes SetObjText
        /// makes to the header object itself reach the field.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ColumnHeader ctrl, string sDefCaption)
        {
            object header = ctrl;
            SetLabelText(fType, sFieldCode, ref header, sDefCaption);
        }

        #endregion Language Strings
    }
}
