/*
 * Lists the transactions that match a search, one page at a time. Back and Next change the page
 * number on the shared search object and search again. The constructor runs the first search, Load
 * fills the list, and each paging click replaces the stored results and refills the same list
 * view. Columns are chosen once, from the first row shown: site and location appear only when no
 * location filter is set, and track-by columns appear only for the types that row reports. A full
 * page keeps Next available, and Back starts hidden.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using IO.Swagger.Model;
using Pelmevia.Generated;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Mobile.CustomControl;

namespace Pelmevia.Mobile.PPC.Inventory
{
    public partial class DetailsForm_Transactions : Pelmevia.Mobile.PPC.ScannableBaseForm
    {
         /// <summary>
         /// Cleared after the columns are first added. Because it is a field, it survives paging,
         /// so later calls to PopulateListView clear only the rows and keep the columns.
         /// </summary>
         bool m_bFirstPass = true;

        List<ItemTransactionModel> m_searchResults;
        /// <summary>
        /// When set, the site and location columns are left out and the heading gets a site and
        /// location line instead.
        /// </summary>
        bool m_bLocFilter;
        bool m_bLpnFilter;

        /// <summary>
        /// The search whose Page the paging handlers change in place before each new search.
        /// </summary>
        InventorySearch m_Search;

        public DetailsForm_Transactions(bool bLocFilter, bool bLpnFilter, InventorySearch search)
        {
            InitializeComponent();
            LoadLanguageStrings();

            m_searchResults = new List<ItemTransactionModel>();

            // If the first search fails, the error is reported and the form closes;
            // m_searchResults then stays the empty list created above. The page fetched is
            // whatever Page the caller set on the search.
            try
            {
                m_bLocFilter = bLocFilter;
                m_bLpnFilter = false;
                m_Search = search;
                m_searchResults = WtTranRules.SearchTransactions(search);

                // Back stays hidden until Next has been used at least once.
                PreviousButton.Enabled = false;
                PreviousButton.Visible = false;
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                Close();
            }
        }

        private void DetailsForm_Transactions_Load(object sender, EventArgs e)
        {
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

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clears the rows and refills them from m_searchResults. Errors are reported, but unlike
        /// in Load the form stays open.
        /// </summary>
        public void PopulateListView()
        {
            try
            {
                //Reset the current list and clear it out
                TransactionListView.Items.Clear();

                //Iterate through the data
                bool bLot = false;
                bool bDateCode = false;
                bool bSerial = false;
               
                // An empty page sets the heading to "No Results". When there are rows, the heading
                // is written only during the first population.
                if (m_searchResults.Count == 0)
                {
                    FilterTextLabel.Text = "No Results";
                }

                foreach (ItemTransactionModel item in m_searchResults)
                {
                    ListViewItem lvItem = new ListViewItem();
                    if (m_bFirstPass)
                    {
                        // TransType fills the item text, so its column comes first. Quantity and
                        // date follow, then site and location when neither filter is set, then the
                        // track-by columns, matching the order in which sub-items are appended
                        // below.
                        TransactionListView.Columns.Add(TransTypeHeader);
                        TransactionListView.Columns.Add(QuantityHeader);
                        TransactionListView.Columns.Add(TransDateHeader);
                        if (!m_bLpnFilter && !m_bLocFilter)
                        {
                            TransactionListView.Columns.Add(SiteHeader);
                            TransactionListView.Columns.Add(LocationHeader);
                        }
                        
                        if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.Lot))
                        {
                            bLot = true;
                            TransactionListView.Columns.Add(LotHeader);
                        }
                        if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.DateCode))
                        {
                            bDateCode = true;
                            TransactionListView.Columns.Add(DateCodeHeader);
                        }
                        if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.SerialNumber))
                        {
                            bSerial = true;
                            TransactionListView.Columns.Add(SerialNumberHeader);
                        }
                        if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.LicensePlateNumber))
                        {
                            TransactionListView.Columns.Add(LicensePlateNumberHeader);
                        }

               
                        // The heading takes the asset tag and description from the first row. Site
                        // and location code are added only under a location filter, which is when
                        // those columns are left out.
                        FilterTextLabel.Text = item.AssetTag + "\n" + item.AssetDescription;

                        if (m_bLocFilter)
                        {
                            FilterTextLabel.Text += "\n" + item.SiteName + ", " + item.LocationCode;
                        }

                        m_bFirstPass = false;
                    }

                    lvItem.Text = item.TransTypeDescription.ToString();
                    lvItem.SubItems.Add(item.Quantity.ToString());
                    
                    // The stored ticks are treated as UTC whatever the value's Kind and converted
                    // to the device's local time. For example, ticks for 14:00 read 16:00 on a
                    // device at UTC+2.
                    DateTime utc = new DateTime(item.TransDate.Value.Ticks, DateTimeKind.Utc);
                    lvItem.SubItems.Add(utc.ToLocalTime().ToString());

                    if (!m_bLpnFilter && !m_bLocFilter)
                    {
                        lvItem.SubItems.Add(item.SiteName);
                        lvItem.SubItems.Add(item.LocationCode);
                    }
                    if (bLot)
                    {
                        lvItem.SubItems.Add(item.Lot);
                    }
                    // A date code that DateTime.Parse accepts is shown in ClientDateCodeFormat;
                    // text it rejects is shown as stored.
                    if (bDateCode)
                    {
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

                    lvItem.Tag = item.AssetTransactionId;

                    TransactionListView.Items.Add(lvItem);
                }

                //Disable the next button if a full page wasnt returned
                if ((m_searchResults.Count == 0) ||
                    
                    (m_searchResults.Count < WtPpcUtility.MaxQuerySize))
                {
                    // MaxQuerySize is used as the page size. With a size of 50, a page of 50 rows
                    // keeps Next, while 30 rows or none hide it.
                    NextButton.Visible = false;
                    NextButton.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
        }

        /// <summary>
        /// Goes back one page only when Page is above zero; a null Page fails that comparison, so
        /// the click does nothing. After the new search, Back stays visible only if rows came back
        /// and the page is not zero. Next is always shown again, since a later page was just left.
        /// </summary>
        private void PreviousButton_Click(object sender, EventArgs e)
        {
            if (m_Search.Page > 0 && m_Search.Page!=null)
            {
                m_Search.Page = m_Search.Page - 1;
                try
                {
                    // do search and populate transactions list view
                    m_searchResults = WtTranRules.SearchTransactions(m_Search);
                    PopulateListView();

                    if ((m_searchResults.Count > 0) && (m_Search.Page != 0))
                    {
                        PreviousButton.Enabled = true;
                        PreviousButton.Visible = true;
                    }
                    else
                    {
                        PreviousButton.Enabled = false;
                        PreviousButton.Visible = false;
                    }

                    NextButton.Enabled = true;
                    NextButton.Visible = true;
                }
                catch (Exception ex)
                {
                    WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
            }
        }

        /// <summary>
        /// The page number is increased before the search. If the search throws, m_Search is left
        /// on the new page while the list still shows the old rows.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            m_Search.Page = m_Search.Page + 1;

            try
            {
                // do search and populate transactions list view
                m_searchResults = WtTranRules.SearchTransactions(m_Search);
                PopulateListView();

                // Same page-size test as in PopulateListView: a full page keeps Next. Back is
                // always shown after moving forward.
                if (m_searchResults.Count >= WtPpcUtility.MaxQuerySize)
                {
                    NextButton.Enabled = true;
                    NextButton.Visible = true;
                }
                else
                {
                    NextButton.Enabled = false;
                    NextButton.Visible = false;
                }

                PreviousButton.Enabled = true;
                PreviousButton.Visible = true;

            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
        }

        #region Language Strings

        /// <summary>
        /// Captions come from stored labels for the Details form, with language strings as
        /// fallback. They are set before any column is added, so each header shows its final text
        /// when first inserted.
        /// </summary>
        private void LoadLanguageStrings()
        {
            SetLabelText(WtFormType.Details, "trans_type", ref TransTypeHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_TRANS_TYPE_LABEL);
            SetLabelText(WtFormType.Details, "trans_date", ref TransDateHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_TRANS_DATE_LABEL);
            SetLabelText(WtFormType.Details, "site_name", ref SiteHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
            SetLabelText(WtFormType.Details, "location", ref LocationHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
            SetLabelText(WtFormType.Details, "track_lots", ref LotHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
            SetLabelText(WtFormType.Details, "track_date_codes", ref DateCodeHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
            SetLabelText(WtFormType.Details, "track_serial_numbers", ref SerialNumberHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
            SetLabelText(WtFormType.Details, "quantity", ref QuantityHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);

            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
        }

        /// <summary>
        /// Looks up the label keyed by form id and field code. A match supplies the text and the
        /// required flag; no match or an exception falls back to the default caption, not required.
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
        /// Passes the header through an object local that is not copied back to ctrl. Only changes
        /// SetObjText makes to the header object itself reach the field.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ColumnHeader ctrl, string sDefCaption)
        {
            object header = ctrl;
            SetLabelText(fType, sFieldCode, ref header, sDefCaption);
        }

        #endregion Language Strings
    }
}
