using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using IO.Swagger.Model;
using Microsoft.WindowsCE.Forms;
using System.Windows.Forms;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;

namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// Class that holds inventory search information.
    /// </summary>
    public class SimpleInventory
    {
        #region Member Variables

        /// <summary>
        /// The item id of the asset.
        /// </summary>
        public int ItemId;

        /// <summary>
        /// The id of the location where the inventory is.
        /// </summary>
        public int LocationId;

        /// <summary>
        /// The item number of the inventory.
        /// </summary>
        public string sItemNumber;

        /// <summary>
        /// The item description of the inventory.
        /// </summary>
        public string sItemDescription;

        /// <summary>
        /// The site name of the location where the inventory is.
        /// </summary>
        public string sSiteName;

        /// <summary>
        /// The location code of the location where the inventory is.
        /// </summary>
        public string sLocationCode;

        /// <summary>
        /// A list of ATLK ids of the inventory.  This is only filled out when the
        /// inventory item has trackbles associated with it.
        /// </summary>
        public List<int> lATLKId;

        /// <summary>
        /// The quantity of the inventory item.
        /// </summary>
        public double dQuantity;

        /// <summary>
        /// Flag denoting if the inventory item has trackbles associated with it.
        /// </summary>
        public bool HasTrackby;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public SimpleInventory()
        {
        }
    }

    /// <summary>
    /// Form used to display asset details/inventory.
    /// </summary>
    public class DetailsForm_Inventory : ScannableBaseForm
    {
        #region Member Variables

        /// <summary>
        /// Flag denoting if a item filter was placed on the search.
        /// </summary>
        bool m_bItemFilter;

        /// <summary>
        /// Flag denoting if a location filter was placed on the search.
        /// </summary>
        bool m_bLocFilter;

        /// <summary>
        /// Flag denoting if a LPN filter was placed on the search.
        /// </summary>
        bool m_bLpnFilter;

        /// <summary>
        /// The inventory search information from the previous form.
        /// </summary>
        InventorySearch m_search;

        /// <summary>
        /// The list of inventory that was returned by running the search information
        /// stored in the m_search member variable.
        /// </summary>
        List<ItemInventoryModel> m_searchResults;

        /// <summary>
        /// The selected inventory.
        /// </summary>
        SimpleInventory m_selectedInventory;

        #endregion

        #region Controls

        private IContainer components;
        private MainMenu mainMenu1;
        protected ImageButton CloseButton;
        private ListView InventoryListView;
        private Label FilterTextLabel;
        private ColumnHeader ItemNumberHeader;
        private ColumnHeader ItemDescriptionHeader;
        private ColumnHeader QuantityHeader;
        private ColumnHeader SiteNameHeader;
        private ColumnHeader LocationCodeHeader;
        protected ImageButton DetailsButton;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bItemFilter">Flag denoting if a item filter was placed on the search.</param>
        /// <param name="bLocFilter">Flag denoting if a location filter was placed on the search.</param>
        /// <param name="bLpnFilter">Flag denoting if a LPN filter was placed on the search.</param>
        /// <param name="search">The inventory search information from the previous form.</param>
        public DetailsForm_Inventory(bool bItemFilter, bool bLocFilter, bool bLpnFilter, InventorySearch search)
        {
            // This must run before LoadLanguageStrings, which writes to the column headers and
            // buttons created here.
            InitializeComponent();
            LoadLanguageStrings();

            m_bItemFilter = bItemFilter;
            m_bLocFilter = bLocFilter;
            m_bLpnFilter = bLpnFilter;
            m_search = search;
            // Both start non-null. The empty list keeps m_searchResults usable if the search
            // throws. The blank selection lets DetailsButon_Click run from Load before any row is
            // picked, and it takes the non-trackby branch because HasTrackby is false.
            m_searchResults = new List<ItemInventoryModel>();
            m_selectedInventory = new SimpleInventory();

            try
            {
                // Based on the filtering performed by getting the unique LPNs that are active for the
                // site(s) supplied in the filter.
                m_searchResults = WtItemRules.AvailableLocations(m_search);
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(exc.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                Close();
            }
        }

        /// <summary>
        /// Load event handler.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void DetailsForm_Inventory_Load(object sender, EventArgs e)
        {
            try
            {
                WtMobileUtility.InitializeForm(this);

                // If an item filter was supplied and other filters were supplied as well, autotmatically
                // go to the details form for the item.
                if (m_bItemFilter == true && (m_bLocFilter == true || m_bLpnFilter == true))
                {
                    // No row is selected here, so the handler sees the blank SimpleInventory from
                    // the constructor and searches with m_search as passed in. The list view is
                    // never filled on this path. The handler does not use the sender.
                    DetailsButon_Click(DetailsButton, e);
                    Close();
                }
                else
                {
                    // Acutally reformat the ListView if a lpn or location filter was supplied.
                    if (m_bLocFilter == true || m_bLpnFilter == true)
                    {
                        // The designer adds no columns to the list view; they are added here for
                        // each filter. Their order must match PopulateListView, where Text fills
                        // the first column and the two subitems fill the next two.
                        InventoryListView.Columns.Add(ItemNumberHeader);
                        InventoryListView.Columns.Add(ItemDescriptionHeader);
                        InventoryListView.Columns.Add(QuantityHeader);

                        PopulateListView();
                    }
                    else if (m_bItemFilter == true)
                    {
                        // This layout (site, location, quantity) is reached only when the item
                        // filter is set alone. With no filter set, no columns are added and the
                        // list is not populated.
                        InventoryListView.Columns.Add(SiteNameHeader);
                        InventoryListView.Columns.Add(LocationCodeHeader);
                        InventoryListView.Columns.Add(QuantityHeader);

                        PopulateListView();
                    }
                }
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(exc.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);

                Close();
            }
            finally
            {
                // This runs on success and failure alike, so the wait cursor never stays up after
                // loading.
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
            }

            if (SystemSettings.Platform == WinCEPlatform.WinCEGeneric)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Populate the list view with inventory search results.
        /// </summary>
        private void PopulateListView()
        {
            try
            {
                if (m_searchResults.Count > 0)
                {
                    ListViewItem lvItem;
                    ItemInventoryModel item = m_searchResults.FirstOrDefault();

                    // The asset/location/lpn is used as the text on the label above the search results.
                    // We also need to make different combinations as far as what is displayed in the list
                    // view.
                    if (m_bItemFilter == true)
                    {
                        // The label comes from the first result only. The item filter takes
                        // precedence over location, then LPN, matching the branch order used for
                        // the rows.
                        FilterTextLabel.Text = item.AssetTag + "\n" + item.AssetDescription;
                    }
                    else if (m_bLocFilter == true)
                    {
                        FilterTextLabel.Text = item.SiteName + ", " + item.LocationCode;
                    }
                    else if (m_bLpnFilter == true)
                    {
                        FilterTextLabel.Text = item.ContainerLPN;
                    }

                    Dictionary<string, SimpleInventory> dictInventory = new Dictionary<string, SimpleInventory>();

                    // Add the inventory items to an inventory dictionary based on the search filters.
                    foreach (ItemInventoryModel iim in m_searchResults)
                    {
                        // Rows are grouped under prefixed keys so ids from different sources never
                        // collide: "L12" for location 12, "C40" for container 40 and, in the other
                        // branch, "I7" for asset 7. A new entry gets an "L" key only when
                        // LocationId is above 0, so "L0" is never added. A row with a null
                        // LocationId therefore fails the location lookup, which is what keeps
                        // LocationId.Value safe inside it.
                        if (m_bItemFilter == true)
                        {
                            // This means we queried for the item on ALL LOCATIONS, so we can add them to the list in 1 row per location
                            if (dictInventory.ContainsKey("L" + (iim.LocationId ?? 0)) == true)
                            {
                                // Defaulting these null values in the above if loop since we don't have any previous
                                // results before this will noy create null value exceptions later
                                dictInventory["L" + iim.LocationId.Value].dQuantity += iim.TotalQty ?? 0;

                                // Add the atlkid to the dictionary as well, so we can show trackbles later
                                if (iim.TrackbyId.HasValue == true)
                                {
                                    if (iim.TrackbyId.Value > 0)
                                    {
                                        // The list already holds one element from when the entry
                                        // was made, and that element is 0 when the first row had
                                        // no trackby above 0, so the list can start with 0.
                                        // Example: a first row without trackby, then one with
                                        // trackby 7 and key id 55, gives [0, 55]. A null key id is
                                        // added as 0 as well.
                                        dictInventory["L" + iim.LocationId.Value].lATLKId.Add(iim.AssetTransactionLocationKeyId ?? 0);
                                    }
                                }
                            }
                            else if (iim.ContainerId.HasValue == true && dictInventory.ContainsKey("C" + iim.ContainerId.Value) == true)
                            {
                                // get the container information as well, but it will only be a single line to uniquely identify in the list.
                                dictInventory["C" + iim.ContainerId.Value].dQuantity += iim.TotalQty ?? 0;

                                // Add the atlkid to the dictionary as well, so we can show trackbles later
                                if (iim.TrackbyId.HasValue == true)
                                {
                                    if (iim.TrackbyId.Value > 0)
                                    {
                                        dictInventory["C" + iim.ContainerId.Value].lATLKId.Add(iim.AssetTransactionLocationKeyId ?? 0);
                                    }
                                }
                            }
                            else
                            {
                                // Add a new SearchResults object to the dictionary because it doesn't exist there yet.
                                // Add a 2 dimensional dictionary for trackbles, if happens to be a trackby item
                                string itemType = ((iim.LocationId ?? 0) > 0) ? "L" : "C";

                                // A location above 0 always wins over the container, so a row at
                                // location 12 inside container 40 is counted under "L12". The
                                // container key is used only for rows without such a location.
                                // HasTrackby, site and location code come from the row that
                                // creates the entry; later rows add only quantity and key ids.
                                // Example: rows at location 12 with quantities 3 and 4 (a null
                                // TotalQty counts as 0) end as one "L12" entry with quantity 7.
                                dictInventory.Add(itemType + (itemType == "L" ? iim.LocationId.Value : (iim.ContainerId ?? 0)), new SimpleInventory()
                                {
                                    ItemId = iim.AssetId ?? 0,
                                    LocationId = iim.LocationId ?? 0,
                                    dQuantity = iim.TotalQty ?? 0,
                                    sItemDescription = iim.AssetDescription,
                                    sItemNumber = iim.AssetTag,
                                    sLocationCode = iim.LocationCode,
                                    sSiteName = iim.SiteName,
                                    HasTrackby = iim.HasTrackby ?? false,
                                    // Only add the ATLKId to the list of ATLKIds if the trackby is a valid one
                                    lATLKId = new List<int>() { (iim.TrackbyId ?? 0) > 0 ? iim.AssetTransactionLocationKeyId ?? 0 : 0 }
                                });
                            }
                        }
                        else if (m_bLocFilter == true || m_bLpnFilter == true)
                        {
                            // Rows with a null AssetId are skipped, so their quantity shows in no
                            // row.
                            if (iim.AssetId != null)
                            {
                                // This means we queried for a location OR LPN (or both) on ALL ITEMS, so we can add them to the list in 1 row per item,
                                // as long as the asset exists
                                if (dictInventory.ContainsKey("I" + iim.AssetId.Value) == true)
                                {
                                    // The same asset at several locations folds into one row.
                                    // LocationId, site and location code stay those of the first
                                    // row seen for that asset, and that LocationId is what
                                    // DetailsButon_Click later searches with.
                                    dictInventory["I" + iim.AssetId.Value].dQuantity += iim.TotalQty ?? 0;

                                    // Add the atlkid to the dictionary as well, so we can show trackbles later
                                    if (iim.TrackbyId.HasValue == true)
                                    {
                                        if (iim.TrackbyId.Value > 0)
                                        {
                                            dictInventory["I" + iim.AssetId.Value].lATLKId.Add(iim.AssetTransactionLocationKeyId ?? 0);
                                        }
                                    }
                                }
                                else
                                {
                                    // Add a new SearchResults object to the dictionary because it doesn't exist there yet.
                                    // Add a 2 dimensional dictionary for trackbles, if happens to be a trackby item
                                    dictInventory.Add("I" + iim.AssetId.Value, new SimpleInventory()
                                    {
                                        ItemId = iim.AssetId ?? 0,
                                        LocationId = iim.LocationId ?? 0,
                                        dQuantity = iim.TotalQty ?? 0,
                                        sItemDescription = iim.AssetDescription,
                                        sItemNumber = iim.AssetTag,
                                        sLocationCode = iim.LocationCode,
                                        sSiteName = iim.SiteName,
                                        HasTrackby = iim.HasTrackby ?? false,
                                        // Only add the ATLKId to the list of ATLKIds if the trackby is a valid one
                                        lATLKId = new List<int>() { (iim.TrackbyId ?? 0) > 0 ? iim.AssetTransactionLocationKeyId ?? 0 : 0 }
                                    });
                                }
                            }
                        }
                    }

                    // Once the search results are populated in the list we can populate the list view
                    foreach (KeyValuePair<string, SimpleInventory> kvp in dictInventory)
                    {
                        // Rows appear in dictionary enumeration order, which is not guaranteed to
                        // follow the order of the search results.
                        lvItem = new ListViewItem();

                        // Based on the search type (Item, Location or LPN) add the subitems
                        // and combine to display later
                        if (m_bItemFilter == true)
                        {
                            lvItem.SubItems.Add(kvp.Value.sLocationCode);
                            // Formatted with the current culture.
                            lvItem.SubItems.Add(kvp.Value.dQuantity.ToString());

                            lvItem.Text = kvp.Value.sSiteName;
                        }
                        else if (m_bLocFilter == true || m_bLpnFilter == true)
                        {
                            lvItem.SubItems.Add(kvp.Value.sItemDescription);
                            lvItem.SubItems.Add(kvp.Value.dQuantity.ToString());

                            lvItem.Text = kvp.Value.sItemNumber;
                        }

                        // The Tag must hold a SimpleInventory, because the selection handler casts
                        // it back.
                        lvItem.Tag = kvp.Value;

                        InventoryListView.Items.Add(lvItem);
                    }
                }
                else
                {
                    // An empty result leaves the list empty and shows the no-records text instead
                    // of a filter caption.
                    FilterTextLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_NO_RECORDS;
                }
            }
            catch (Exception exc)
            {
                // Rows added before a failure stay in the list.
                WtMobileUtility.HandleException(exc.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
        }

        /// <summary>
        /// Handler for the details button.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void DetailsButon_Click(object sender, EventArgs e)
        {
            List<ItemInventoryModel> trackbles = new List<ItemInventoryModel>();

            try
            {
                if (m_selectedInventory.HasTrackby == true)
                {
                    // Search for the trackbles when the asset has trackbles.
                    m_search.ItemId = m_selectedInventory.ItemId;
                    // These ids stay on m_search after the search, so a later press on a row
                    // without trackbles searches with the ids of the last trackby row.
                    m_search.LocationId = m_selectedInventory.LocationId;

                    trackbles = WtItemRules.SearchInventory(m_search).ToList();
                }
                else
                {
                    // Search for inventory when the trackbles are not present
                    trackbles = WtItemRules.SearchInventory(m_search).ToList();
                }
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(exc.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                // Returning here means the trackby dialog never opens after a failed search.
                return;
            }

            DetailsForm_Trackby frm = new DetailsForm_Trackby(trackbles);
            frm.ShowDialog();
        }

        /// <summary>
        /// Handler for the close button.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the selected index change event handler.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void InventoryListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Deselecting also raises this event with no selected index. m_selectedInventory
                // and the button visibility then keep their last values.
                if (((ListView)sender).SelectedIndices.Count > 0)
                {
                    int iIndex = ((ListView)sender).SelectedIndices[0];

                    m_selectedInventory = (SimpleInventory)InventoryListView.Items[iIndex].Tag;

                    // Only show the details button if the inventory has trackbles
                    if (m_selectedInventory.HasTrackby == true)
                    {
                        DetailsButton.Visible = true;
                    }
                    else
                    {
                        DetailsButton.Visible = false;
                    }
                }
            }
            catch (Exception exc)
            {
                WtMobileUtility.HandleException(exc.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
        }

        /// <summary>
        /// Loads the language strings from the language_strings table if they have been populated
        /// otherwise a default message is supplied
        /// </summary>
        private void LoadLanguageStrings()
        {
            SetLabelText(WtFormType.Details, "asset_tag", ref ItemNumberHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
            SetLabelText(WtFormType.Details, "asset_description", ref ItemDescriptionHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_DESCRIPTION_LABEL);
            SetLabelText(WtFormType.Details, "site_name", ref SiteNameHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
            SetLabelText(WtFormType.Details, "location", ref LocationCodeHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
            SetLabelText(WtFormType.Details, "quantity", ref QuantityHeader, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);

            Text = WtLanguageStrings.INVENTORY_BUTTON;

            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            DetailsButton.ToolTip = WtLanguageStrings.DETAILS_BUTTON;
        }

        /// <summary>
        /// Gets the appropriate column header based on the passed in parameters
        /// </summary>
        /// <param name="fType">Type of screen that matched the one defined in Labels table</param>
        /// <param name="sFieldCode">Field code to retrieve the label from the Labels table</param>
        /// <param name="ctrl">The column header control to be set in case the label was found</param>
        /// <param name="sDefCaption">The default caption to be set (language strings not implemented yet)</param>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
        {
            Pelmevia.Generated.WtLabel label = new Pelmevia.Generated.WtLabel();

            // form_id and field together form the key Retrieve uses, so the label is looked up per
            // form type and field code.
            label.AddKeyField("form_id");
            label.FormId = (int)fType;
            label.AddKeyField("field");

            try
            {
                label.Field = sFieldCode;

                // Retrieves the Label Text (if not found, no problem, default text will be used)
                if (label.Retrieve(WtPpcUtility.cn, null) == true)
                {
                    // The required flag comes from the stored label only when one is found; the
                    // default captions always pass false.
                    SetObjText(label.Label, ref ctrl, label.Required);
                }
                else
                {
                    SetObjText(sDefCaption, ref ctrl, false);
                }
            }
            catch (Exception)
            {
                // Any exception from the lookup falls back to the default caption, so building the
                // form continues.
                SetObjText(sDefCaption, ref ctrl, false);
            }
        }

        /// <summary>
        /// Gets the appropriate column header based on the passed in parameters
        /// </summary>
        /// <param name="fType">Type of screen that matched the one defined in Labels table</param>
        /// <param name="sFieldCode">Field code to retrieve the label from the Labels table</param>
        /// <param name="ctrl">The column header control to be set in case the label was found</param>
        /// <param name="sDefCaption">The default caption to be set (language strings not implemented yet)</param>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ColumnHeader ctrl, string sDefCaption)
        {
            // Only the header instance can be changed through obj; if SetObjText assigns a
            // different object to obj, that is not copied back into ctrl.
            object obj = ctrl as object;
            SetLabelText(fType, sFieldCode, ref obj, sDefCaption);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DetailsForm_Inventory));
            this.mainMenu1 = new MainMenu();
            this.CloseButton = new ImageButton();
            this.InventoryListView = new ListView();
            this.FilterTextLabel = new Label();
            this.ItemNumberHeader = new ColumnHeader();
            this.ItemDescriptionHeader = new ColumnHeader();
            this.QuantityHeader = new ColumnHeader();
            this.SiteNameHeader = new ColumnHeader();
            this.LocationCodeHeader = new ColumnHeader();
            this.DetailsButton = new ImageButton();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.CloseButton.Image = ((Image)(resources.GetObject("CloseButton.Image")));
            this.CloseButton.Location = new Point(197, 257);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.NotificationNumber = 0;
            this.CloseButton.Size = new Size(28, 28);
            this.CloseButton.TabIndex = 40;
            this.CloseButton.Text = "*Reset";
            this.CloseButton.ToolTip = "";
            this.CloseButton.Click += new EventHandler(this.CloseButton_Click);
            // 
            // InventoryListView
            // 
            this.InventoryListView.Activation = ItemActivation.TwoClick;
            this.InventoryListView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.InventoryListView.FullRowSelect = true;
            this.InventoryListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.InventoryListView.Location = new Point(3, 47);
            this.InventoryListView.Name = "InventoryListView";
            this.InventoryListView.Size = new Size(222, 204);
            this.InventoryListView.TabIndex = 41;
            this.InventoryListView.View = View.Details;
            this.InventoryListView.SelectedIndexChanged += new EventHandler(this.InventoryListView_SelectedIndexChanged);
            // 
            // FilterTextLabel
            // 
            this.FilterTextLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.FilterTextLabel.Location = new Point(4, 4);
            this.FilterTextLabel.Name = "FilterTextLabel";
            this.FilterTextLabel.Size = new Size(221, 40);
            this.FilterTextLabel.Text = "label1";
            // 
            // ItemNumberHeader
            // 
            this.ItemNumberHeader.Text = "* Item Number";
            this.ItemNumberHeader.Width = 160;
            // 
            // ItemDescriptionHeader
            // 
            this.ItemDescriptionHeader.Text = "* Desc";
            this.ItemDescriptionHeader.Width = 160;
            // 
            // QuantityHeader
            // 
            this.QuantityHeader.Text = "* Quantity";
            this.QuantityHeader.Width = 160;
            // 
            // SiteNameHeader
            // 
            this.SiteNameHeader.Text = "* Site";
            this.SiteNameHeader.Width = 160;
            // 
            // LocationCodeHeader
            // 
            this.LocationCodeHeader.Text = "* Location";
            this.LocationCodeHeader.Width = 160;
            // 
            // DetailsButton
            // 
            this.DetailsButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.DetailsButton.Image = ((Image)(resources.GetObject("DetailsButton.Image")));
            this.DetailsButton.Location = new Point(4, 257);
            this.DetailsButton.Name = "DetailsButton";
            this.DetailsButton.NotificationNumber = 0;
            this.DetailsButton.Size = new Size(28, 28);
            this.DetailsButton.TabIndex = 42;
            this.DetailsButton.Text = "*Reset";
            this.DetailsButton.ToolTip = "";
            this.DetailsButton.Visible = false;
            this.DetailsButton.Click += new EventHandler(this.DetailsButon_Click);
            // 
            // DetailsForm_Inventory
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(228, 288);
            this.Controls.Add(this.DetailsButton);
            this.Controls.Add(this.FilterTextLabel);
            this.Controls.Add(this.InventoryListView);
            this.Controls.Add(this.CloseButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailsForm_Inventory";
            this.Text = "* Inventory";
            this.Load += new EventHandler(this.DetailsForm_Inventory_Load);
            this.ResumeLayout(false);
        }
    }
}
