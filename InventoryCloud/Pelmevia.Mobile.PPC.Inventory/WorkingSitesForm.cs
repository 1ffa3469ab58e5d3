/*
 * Lets the logged-on user choose working sites from the local sites table. The choice is stored as
 * a comma-separated list of site ids in UserLoggedOn.WorkingSites. The constructor parses that
 * string into m_listSitesSelected, and LoadSites fills the checkbox list from an optional name
 * search and pre-checks saved ids. The ItemCheck handler keeps the id list and the counter in step
 * with the user's clicks. OK saves the distinct ids through WtConfigData and updates the in-memory
 * user; an empty selection is saved as an empty string, which the label shows as all sites.
 */
using System;
using System.Linq;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using System.Windows.Forms;
using System.Collections.Generic;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.PPC.Inventory
{
    public partial class WorkingSitesForm : ScannableBaseForm
    {
        /// <summary>
        /// Seeded from the id list rather than from the visible rows, so it still counts selections
        /// hidden by the current search.
        /// </summary>
        private int m_nCountSitesSelected = 0;
        /// <summary>
        /// While true, lvSites_ItemCheck ignores check changes, so check states set by the code do
        /// not alter the list or the count.
        /// </summary>
        private bool m_bCurrentlyLoadingSites = false;
        private List<int> m_listSitesSelected = null;
        private string m_sSiteLabel = "";

        public WorkingSitesForm()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkingSitesForm));
            InitializeComponent();
            this.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_MENU_WORKINGSITES;
            btnSearch.ToolTip = WtLanguageStrings.FIND_BUTTON;
            btnOK.ToolTip = WtLanguageStrings.SAVE_BUTTON;
            btnCancel.ToolTip = WtLanguageStrings.CANCEL_BUTTON;
            lblInstructions.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_WORKINGSITES_INSTRUCTIONS;
            // The colon is removed because the label is reused as the column header and in the
            // count text, where "s" is appended for plurals.
            m_sSiteLabel = WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL.Replace(":", "");

            btnSearch.Image = WtImage.Find;
            btnOK.Image = WtImage.OK;
            btnCancel.Image = WtImage.Cancel;

            ColumnHeader chItem = new ColumnHeader();
            chItem.Text = m_sSiteLabel;
            lvSites.Columns.Add(chItem);

            lvSites.ItemCheck += new ItemCheckEventHandler(lvSites_ItemCheck);
            
            m_listSitesSelected = new List<int>();
            string sSelectedSites = WtPpcUtility.UserLoggedOn.WorkingSites;
            // Each comma-separated piece is parsed as an int; for example, "4,9" adds 4 and 9.
            if (!String.IsNullOrEmpty(sSelectedSites))
                m_listSitesSelected.AddRange(from x in sSelectedSites.Split(',') select int.Parse(x));

            LoadSites();
            if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
                this.WindowState = FormWindowState.Maximized;
        }

        private void LoadSites()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Rows are pre-checked below while this flag is set, so those checks are not added
                // to the list a second time.
                m_bCurrentlyLoadingSites = true;

                m_nCountSitesSelected = 0;
                lvSites.Items.Clear();

                m_nCountSitesSelected = m_listSitesSelected.Count;

                WtSqlSelect selectSql = new WtSqlSelect();
                selectSql.AddFromTable("sites");
                selectSql.AddSelectColumn("site_id");
                selectSql.AddSelectColumn("site_name");
                
                if (!String.IsNullOrEmpty(txtSearch.Text))
                    selectSql.AddWhereCriteria("site_name like '%" + txtSearch.Text.Replace("'", "''") + "%'");

                WtSqlResults results = selectSql.ExecuteSql(WtPpcUtility.cn, null);
                if (results != null)
                {
                    // At most the first 400 matching sites are shown. Column indexes 0 and 1
                    // follow the AddSelectColumn order: site_id, then site_name.
                    for (int i = 0; i < results.RowCount && i < 400; i++)
                    {
                        ListViewItem lvItem = new ListViewItem(results.GetValueAsString(1, i));
                        lvItem.Tag = results.GetValueAsInt(0, i);
                        if (m_listSitesSelected.Contains((int)lvItem.Tag))
                            lvItem.Checked = true;

                        lvSites.Items.Add(lvItem);
                    }
                    UpdateCountSelected();
                }

            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(exc, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
            finally
            {
                m_bCurrentlyLoadingSites = false;
                Cursor.Current = Cursors.Default;
            }
        }

        private void lvSites_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_bCurrentlyLoadingSites)
                return;

            // An Indeterminate new value changes neither the count nor the list, and the count is
            // clamped at 0 afterwards.
            if (e.NewValue == CheckState.Checked)
            {
                m_nCountSitesSelected++;
                int nSiteId = (int)lvSites.Items[e.Index].Tag;
                m_listSitesSelected.Add(nSiteId);
            }
            else if (e.NewValue == CheckState.Unchecked)
            {
                m_nCountSitesSelected--;
                int nSiteId = (int)lvSites.Items[e.Index].Tag;
                m_listSitesSelected.Remove(nSiteId);
            }

            if (m_nCountSitesSelected < 0)
                m_nCountSitesSelected = 0;

            UpdateCountSelected();
        }

        private void UpdateCountSelected()
        {
            // With the label "Site", a count of 0 shows "All Sites", 1 shows "1 Site selected",
            // and 3 shows "3 Sites selected".
            if (m_nCountSitesSelected == 0)
                lblCountSelected.Text = "All " + m_sSiteLabel + "s";
            else if (m_nCountSitesSelected == 1)
                lblCountSelected.Text = m_nCountSitesSelected.ToString() + " " + m_sSiteLabel + " selected";
            else
                lblCountSelected.Text = m_nCountSitesSelected.ToString() + " " + m_sSiteLabel + "s selected";
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            LoadSites();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string sSiteIds = "";

                if (m_listSitesSelected.Count > 0)
                {
                    // Distinct collapses repeated ids; for example, [4, 9, 4] is saved as "4,9".
                    IEnumerable<string> idList = from s in m_listSitesSelected.Distinct() select s.ToString();
                    sSiteIds = String.Join(",", idList.ToArray());
                }

                // The config store is written before the in-memory user. If the save throws, the
                // user keeps the old value and the form stays open.
                WtConfigData.SetUserWorkingSites(WtPpcUtility.UserLoggedOn.UserID, sSiteIds);
                WtPpcUtility.UserLoggedOn.WorkingSites = sSiteIds;
                this.Close();
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(exc, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag stops ItemCheck from firing once per row. The list is cleared as a
                // whole, including sites hidden by the current search.
                m_bCurrentlyLoadingSites = true;

                m_listSitesSelected.Clear();
                for (int i = 0; i < lvSites.Items.Count; i++)
                    lvSites.Items[i].Checked = false;

                m_nCountSitesSelected = 0;
                UpdateCountSelected();
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(exc, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
            finally
            {
                m_bCurrentlyLoadingSites = false;
            }

        }

        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter reruns the query with the current search text, the same as the search button.
            if (e.KeyCode == Keys.Enter)
                LoadSites();
        }

    }
}
