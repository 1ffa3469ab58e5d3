using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using System.Collections;
using System.Data.SqlServerCe;
using IO.Swagger.Model;
using ICMobileApi;
using IO.Swagger.Api;
using Pelmevia.Mobile.PPC.Utility;


#pragma warning disable 672

namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// Built on ScannableBaseForm, from which it uses ControlList, Set_gnCurrentControl,
    /// ProcessKeyPress and the ClickCancelButton override, so key handling comes from the base
    /// while everything search-specific lives here. One instance serves one object type, because
    /// m_SearchType is assigned only in the constructors.
    /// </summary>
    public class SearchForm : ScannableBaseForm
    {
        #region class variable, enum definition
        /// <summary>
        /// The numbers match the raw ints used elsewhere: ItemSearchType, GetDefaultItemSearchType
        /// and ConvertToApiSearchType all treat 0 as item number, 1 as alternate number, 2 as all
        /// fields, 3 as serial number, 4 as lot and 5 as date code. LPN (6) has no combo entry, and
        /// ConvertToApiSearchType sends it as All.
        /// </summary>
        public enum ItemSearchTypeEnum { ItemNumber = 0 , AltNumber = 1 , All = 2 , SerialNumber = 3, Lot = 4, DateCode = 5, LPN = 6};

        /// <summary>
        /// Selects the endpoint LoadTrackbyInfo calls: Available and All each have their own call,
        /// and any other value, here Checkout, uses the checked-out call, which is also the only
        /// case that sends the guardian id and type.
        /// </summary>
        public enum TrackbySearchType { All = 0 , Available = 1 , Checkout = 2 };

        /// <summary>
        /// Tag of the row accepted by OK. The loaders set it to the API item model for Item, the
        /// order model for PO_Number and Order_Number, the trackby value for Trackby, or a WtSite
        /// when a location list covers all sites; in every other list it stays null, so callers
        /// must test its type before casting.
        /// </summary>
        public object SelectedTag;

        #region constants
        /// <summary>
        /// Text of the divider row LoadDCF places between predefined and stored values.
        /// OKButton_Click and SearchListView_SelectedIndexChanged compare row text against it, so
        /// any real value equal to this string would be refused in the same way.
        /// </summary>
        private const string LINE_SEPERATOR = "======================";
        private const string LOCATION = "Location";
        #endregion
        #region private vars
        /// <summary>
        /// Holds the text passed to the constructor until OK replaces it with the chosen row's
        /// Text; SearchForm_Load copies it into FindEdit, so it is also the filter of the first
        /// search.
        /// </summary>
        private string m_sSelectedValue = String.Empty;
        /// <summary>
        /// Read by every switch in the class: the columns in SetupListView, the title and buttons
        /// in SearchForm_Load, the loader FindButton_Click picks and the action of NewButton_Click.
        /// </summary>
        private WtObjectType m_SearchType;
        /// <summary>
        /// Created in InitializeComponent but hidden; SetupListView shows it and fills its entries
        /// only for the Item, ItemAll, LineItem and OrderItem types.
        /// </summary>
        private ComboBox comboBoxSearchItem;
        /// <summary>
        /// Context id whose meaning depends on m_SearchType: the adjust_reason group for adjust
        /// codes, the single site for Location, an optional site filter for the location-inventory
        /// lists (0 means all sites and adds a site column), the order id for LineItem and
        /// OrderItem, an audit window id for Site, and the EnteredValue given to the new-location
        /// dialog.
        /// </summary>
        private int m_nPretextValue;
        /// <summary>
        /// When true, SearchForm_Load leaves FindEdit empty and skips the first search, item
        /// searches label Cancel as Close, and OK clears the list instead of calling Close after
        /// setting DialogResult.
        /// </summary>
        public bool IsSearchingForEdit = false;
        /// <summary>
        /// Makes SearchForm_Load select combo entry 2 for item searches; SaveDefaultItemSearchType
        /// then declines to store that 2, so the user's saved default survives the preset.
        /// </summary>
        public bool PresetSearchToAll = false;
        /// <summary>
        /// When the logged-on user has CanAccessAllSite false, true limits LoadLocationInfo and
        /// LoadSiteInfo to the sites from GetINSecureSites; false lets them list every site with an
        /// id above 0.
        /// </summary>
        private bool m_UseSecurity = true;
        private string m_CustomField = String.Empty;
        private bool m_IncludeKit;
        private bool m_AllLocations;
        /// <summary>
        /// Custom field type held as text; LoadDCF converts it with Convert.ToInt32 to choose which
        /// DCF_value column to query, and a value that is not a number throws there and ends in
        /// that method's catch.
        /// </summary>
        private string m_sUsrDefFields = "";
        /// <summary>
        /// DCF_id that both LoadDCF queries filter on.
        /// </summary>
        private string m_DCFID = "";
        /// <summary>
        /// Preset choices listed first by LoadDCF; stored values equal to one of them, ignoring
        /// case, are left out of the second part of the list.
        /// </summary>
        private List<string> m_alCustomFieldPredefinedValues = new List<string>();
        /// <summary>
        /// When true, LoadDCF lists only the predefined values and never queries DCF_value.
        /// </summary>
        bool m_bCustomFieldValueNotExtra;
        private bool m_AllowKeyIn;
        private WtItemType m_ItemType;
        /// <summary>
        /// Calling screen; LoadInventoryItemInfo adds extra item-type exclusions when it is Build
        /// or Add. The default Main adds none beyond the standard ones.
        /// </summary>
        private WtFormType searchForm = WtFormType.Main;
        /// <summary>
        /// Input passed to WtItemRules.AvailableLocations by the location-inventory,
        /// location-checkout and site-inventory loaders; constructors that do not take it leave it
        /// null.
        /// </summary>
        InventorySearch m_InventorySearch = null;
        /// <summary>
        /// Defaults to Available, so only the trackby constructor can select All or Checkout.
        /// </summary>
        private TrackbySearchType m_TrackbySearchType = TrackbySearchType.Available;

        /// <summary>
        /// Trackby values already set by the caller, keyed by trackby type id; LoadTrackbyInfo
        /// copies them into every request so the server result is narrowed by them.
        /// </summary>
        private Dictionary<int, string> m_dTrackbyValues = new Dictionary<int, string>();

        /// <summary>
        /// Sent unchanged as AuditLocation in the item search request; stays 0 unless a caller sets
        /// it before the search.
        /// </summary>
        public int AuditLocation = 0;

        // lookup parameters
        private int m_nItemId;
        /// <summary>
        /// Together with m_nItemId, sent as LocationId and AssetId in every trackby request; only
        /// the trackby constructor sets them, so they are 0 for other searches.
        /// </summary>
        private int m_nLocationId;
        /// <summary>
        /// Guardian id and type are sent only when m_TrackbySearchType is Checkout.
        /// </summary>
        private int m_nGuardianId;
        private int m_nGuardianType;
        /// <summary>
        /// Trackby type being searched: it chooses the column caption, which request key the typed
        /// text replaces, the TrackbyTypeId sent, and whether results are reformatted as date
        /// codes.
        /// </summary>
        private WtTrackbyTypeId m_eType;

        /// <summary>
        /// True by default: OK and the kit reset then insist on exactly one selected row, and
        /// SearchForm_Load keeps OK visible and Cancel labelled Cancel.
        /// </summary>
        private bool m_bMustHaveSelection = true;
        #endregion

        #endregion

        #region destructor and properties
        /// <summary>
        /// SearchForm_Load reads this property rather than the constructor argument, so a caller
        /// can change the initial filter by setting it before the form is shown.
        /// </summary>
        public string SelectedValue
        {
            get
            {
                return m_sSelectedValue;
            }
            set
            {
                m_sSelectedValue = value;
            }
        }
        /// <summary>
        /// Read each time a location or site list loads, so a change takes effect at the next
        /// search.
        /// </summary>
        public bool UseSecurity
        {
            get
            {
                return m_UseSecurity;
            }
            set
            {
                m_UseSecurity = value;
            }
        }
        /// <summary>
        /// Write-only alternative to the constructor argument; it must be set before the first
        /// search in Load to affect that search.
        /// </summary>
        public bool NotExtraCustomFieldValue
        {
            set
            {
                m_bCustomFieldValueNotExtra = value;
            }
        }
        /// <summary>
        /// Stores the caller's list reference without copying, so later changes to that list show
        /// up in the next LoadDCF.
        /// </summary>
        public List<string> CustomFieldPredefinedValue
        {
            set
            {
                m_alCustomFieldPredefinedValues = value;
            }
        }
        #endregion

        #region destructor and generated code
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        #region Designer Generated Variables
        private Pelmevia.Mobile.CustomControl.ImageButton FindButton;
        private Pelmevia.Mobile.CustomControl.ImageButton ClearTextButton;
        private System.Windows.Forms.TextBox FindEdit;
        private Pelmevia.Mobile.CustomControl.ImageButton OKButton;
        private Pelmevia.Mobile.CustomControl.ImageButton CancelButton;
        private Pelmevia.Mobile.CustomControl.ImageButton NewButton;
        private Pelmevia.Mobile.CustomControl.ImageButton DownloadButton;
        private System.Windows.Forms.ListView SearchListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Label lblNoRecords;

        #endregion

        /// <summary>
        /// Designer layout for a 228 by 288 client area. FindEdit and the hidden combo both start
        /// at (3, 8), and SetupListView later narrows FindEdit and shows the combo for item
        /// searches. lblNoRecords sits over the list; searches push it behind with SendToBack and
        /// CheckNoRecords brings it forward, instead of toggling Visible. Enter in FindEdit reaches
        /// ProcessKeyPress_Search, and the list uses two-click activation wired to OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForm));
            this.FindEdit = new System.Windows.Forms.TextBox();
            this.FindButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ClearTextButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CancelButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.NewButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SearchListView = new System.Windows.Forms.ListView();
            this.comboBoxSearchItem = new System.Windows.Forms.ComboBox();
            this.lblNoRecords = new System.Windows.Forms.Label();
            this.DownloadButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SuspendLayout();
            //
            // FindEdit
            //
            this.FindEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.FindEdit.Location = new System.Drawing.Point(3, 8);
            this.FindEdit.Name = "FindEdit";
            this.FindEdit.Size = new System.Drawing.Size(174, 23);
            this.FindEdit.TabIndex = 5;
            this.FindEdit.TextChanged += new EventHandler(FindEdit_TextChanged);
            this.FindEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress_Search);
            //
            // FindButton
            //   
            this.FindButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.FindButton.Image = ((System.Drawing.Image)(resources.GetObject("FindButton.Image")));
            this.FindButton.Location = new System.Drawing.Point(205, 8);
            this.FindButton.Name = "FindButton";
            this.FindButton.NotificationNumber = 0;
            this.FindButton.Size = new System.Drawing.Size(21, 21);
            this.FindButton.TabIndex = 4;
            this.FindButton.Text = "* Find";
            this.FindButton.ToolTip = "";
            this.FindButton.Click += new System.EventHandler(this.FindButton_Click);
            //
            // ClearTextButton
            //
            this.ClearTextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ClearTextButton.Image = ((System.Drawing.Image)(resources.GetObject("ClearTextButton.ImageContent")));
            this.ClearTextButton.Location = new System.Drawing.Point(181, 8);
            this.ClearTextButton.Name = "ClearTextButton";
            this.ClearTextButton.Size = new System.Drawing.Size(21, 21);
            this.ClearTextButton.TabIndex = 9;
            this.ClearTextButton.Click += new EventHandler(ClearTextButton_Click);
            //
            // OKButton
            //
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
            this.OKButton.Location = new System.Drawing.Point(163, 258);
            this.OKButton.Name = "OKButton";
            this.OKButton.NotificationNumber = 0;
            this.OKButton.Size = new System.Drawing.Size(28, 28);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "* OK";
            this.OKButton.ToolTip = "";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            //
            // CancelButton
            //
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton.Image = ((System.Drawing.Image)(resources.GetObject("CancelButton.Image")));
            this.CancelButton.Location = new System.Drawing.Point(197, 258);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.NotificationNumber = 0;
            this.CancelButton.Size = new System.Drawing.Size(28, 28);
            this.CancelButton.TabIndex = 2;
            this.CancelButton.Text = "* Cancel";
            this.CancelButton.ToolTip = "";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            //
            // NewButton
            //
            this.NewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.NewButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.NewButton.Image = ((System.Drawing.Image)(resources.GetObject("NewButton.Image")));
            this.NewButton.Location = new System.Drawing.Point(37, 258);
            this.NewButton.Name = "NewButton";
            this.NewButton.NotificationNumber = 0;
            this.NewButton.Size = new System.Drawing.Size(28, 28);
            this.NewButton.TabIndex = 1;
            this.NewButton.Text = "* New";
            this.NewButton.ToolTip = "";
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            //
            // SearchListView
            //
            this.SearchListView.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.SearchListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchListView.FullRowSelect = true;
            this.SearchListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.SearchListView.Location = new System.Drawing.Point(3, 35);
            this.SearchListView.Name = "SearchListView";
            this.SearchListView.Size = new System.Drawing.Size(222, 217);
            this.SearchListView.TabIndex = 0;
            this.SearchListView.View = System.Windows.Forms.View.Details;
            this.SearchListView.ItemActivate +=new EventHandler(SearchListView_ItemActivate);
            this.SearchListView.SelectedIndexChanged += new EventHandler(SearchListView_SelectedIndexChanged);
            //
            // comboBoxSearchItem
            //
            this.comboBoxSearchItem.Location = new System.Drawing.Point(3, 8);
            this.comboBoxSearchItem.Name = "comboBoxSearchItem";
            this.comboBoxSearchItem.Size = new System.Drawing.Size(64, 23);
            this.comboBoxSearchItem.TabIndex = 6;
            this.comboBoxSearchItem.Visible = false;
            this.comboBoxSearchItem.SelectedIndexChanged += new EventHandler(comboBoxSearchItem_SelectedIndexChanged);
            //
            // lblNoRecords
            //
            this.lblNoRecords.BackColor = System.Drawing.Color.Transparent;
            this.lblNoRecords.Location = new System.Drawing.Point(48, 80);
            this.lblNoRecords.Name = "lblNoRecords";
            this.lblNoRecords.Size = new System.Drawing.Size(144, 20);
            this.lblNoRecords.Text = "No records found.";
            this.lblNoRecords.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // DownloadButton
            //
            this.DownloadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DownloadButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.DownloadButton.Image = ((System.Drawing.Image)(resources.GetObject("DownloadButton.Image")));
            this.DownloadButton.Location = new System.Drawing.Point(3, 258);
            this.DownloadButton.Name = "DownloadButton";
            this.DownloadButton.NotificationNumber = 0;
            this.DownloadButton.Size = new System.Drawing.Size(28, 28);
            this.DownloadButton.TabIndex = 11;
            this.DownloadButton.Text = "* OK";
            this.DownloadButton.ToolTip = "";
            this.DownloadButton.Click += new System.EventHandler(this.DownloadButton_Click);
            //
            // SearchForm
            //   
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(228, 288);
            this.ControlBox = false;
            this.Controls.Add(this.DownloadButton);
            this.Controls.Add(this.ClearTextButton);
            this.Controls.Add(this.comboBoxSearchItem);
            this.Controls.Add(this.lblNoRecords);
            this.Controls.Add(this.SearchListView);
            this.Controls.Add(this.NewButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.FindButton);
            this.Controls.Add(this.FindEdit);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchForm";
            this.Load += new System.EventHandler(this.SearchForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region constructors
        /// <summary>
        /// Every constructor calls InitializeComponent first because SetupListView adds columns to
        /// SearchListView and moves FindEdit, and it stores m_SearchType and the context values
        /// before SetupListView, which reads them.
        /// </summary>
        public SearchForm(String sSearchValue, WtObjectType SearchType)
        {
            
            InitializeComponent();
            m_sSelectedValue = sSearchValue;
            m_SearchType = SearchType;
            SetupListView();
        }
        
        //used for inventory search form
        public SearchForm(String sSearchValue,WtObjectType SearchType, InventorySearch search)
        {
            // For location and site-inventory lists: the InventorySearch given here is what
            // AvailableLocations evaluates when the list loads.
            InitializeComponent();
            m_sSelectedValue = sSearchValue;
            m_SearchType = SearchType;
            m_InventorySearch = search;
            SetupListView();
        }
        public SearchForm(String sSearchValue, WtObjectType SearchType, WtFormType form)
        {

            // The form type only changes which item types LoadInventoryItemInfo excludes; it is
            // stored here because the first search already runs during Load.
            InitializeComponent();
            this.searchForm = form;
            m_sSelectedValue = sSearchValue;
            m_SearchType = SearchType; 
            SetupListView();
        }
       
        public SearchForm(int nSearchValue1, String sSearchValue2, WtObjectType SearchType)
        {
            
            // nSearchValue1 becomes m_nPretextValue before SetupListView, which decides from it
            // whether the location-inventory lists get a site column.
            InitializeComponent();
            m_nPretextValue = nSearchValue1;
            m_sSelectedValue = sSearchValue2;
            m_SearchType = SearchType;
            SetupListView();
        }
        
        public SearchForm(int nSearchValue1, String sSearchValue2, WtObjectType SearchType, InventorySearch search,bool bAllLocations)
        {
            // bAllLocations makes LoadLocationInventoryInfo append locations that are not in the
            // available list; the site column still depends on nSearchValue1 being 0.
            InitializeComponent();
            m_nPretextValue = nSearchValue1;
            m_sSelectedValue = sSearchValue2;
            m_SearchType = SearchType;
            m_InventorySearch = search;
            m_AllLocations = bAllLocations;
            SetupListView();
        }

        public SearchForm(String sSearchValue, WtObjectType SearchType, bool bFromAssetListForm)
        {
            
            InitializeComponent();
            m_sSelectedValue = sSearchValue;
            m_SearchType = SearchType;
            SetupListView();
        }
        public SearchForm(String sSearchValue, WtObjectType SearchType, string sUsrDefField, 
            bool bNotExtraCustomFieldValue, List<string> alCustomFieldPredefinedValues, string DCFID)
        {
            
            // Sets the fields read by LoadDCF. They can follow SetupListView because its DCF case
            // uses none of them; only the first search during Load reads them.
            InitializeComponent();
            m_sSelectedValue = sSearchValue;
            m_SearchType = SearchType;
            m_sUsrDefFields = sUsrDefField;
            m_ItemType = WtItemType.Inventory;
            SetupListView();
            m_bCustomFieldValueNotExtra = bNotExtraCustomFieldValue;
            this.CustomFieldPredefinedValue = alCustomFieldPredefinedValues;
            m_DCFID = DCFID;
        }
        // for trackbys
        public SearchForm(string sSearchValue, WtObjectType SearchType, TrackbySearchType trackbyType, int itemId, int locationId, int containerId, int guardianId, int guardianType, WtTrackbyTypeId type, Dictionary<int, string> trackbyValues)
        {
            
            // Trackby lookups: m_eType must be stored before SetupListView, which picks the column
            // caption from it. trackbyValues is kept by reference, and LoadTrackbyInfo copies it
            // into a new dictionary on each search, so the caller's dictionary is not altered
            // there.
            InitializeComponent();

            m_sSelectedValue = sSearchValue;
            m_SearchType = SearchType;

            m_nItemId = itemId;
            m_nLocationId = locationId;
            m_nGuardianId = guardianId;
            m_nGuardianType = guardianType;
            m_eType = type;
            m_dTrackbyValues = trackbyValues;
            m_TrackbySearchType = trackbyType;

            SetupListView();
        }
        #endregion

        #region event handlers
        #region SetupListView
        /// <summary>
        /// Builds the list columns for m_SearchType and, for item searches, the search-field combo.
        /// Captions come from SetLabelText, which prefers a stored label for the given form and
        /// field code and falls back to the localized default. Optional columns are added only when
        /// IsMetaDataVisible reports the field as visible. The loaders add subitems in a fixed
        /// order and ListView places each subitem by position, so column order here and subitem
        /// order there must be changed together.
        /// </summary>
        private void SetupListView()
        {
            // Starts from no columns and puts the empty-list label behind the list, so it stays
            // hidden until a search finds nothing.
            SearchListView.Columns.Clear();
            lblNoRecords.SendToBack();
            switch (m_SearchType)
            {
                case WtObjectType.Adjust_Reason:
                    {
                        columnHeader1 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader1);
                        SetLabelText(WtFormType.Details, "adjust_code", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ADJUSTCODE);
                        // This single-column case uses the form width, while most other
                        // single-column cases use SearchListView.Width.
                        columnHeader1.Width = this.Width;
                    }
                    break;
                    
                case WtObjectType.Supplier:
                    {
                        columnHeader1 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader1);
                        SetLabelText(WtFormType.Details, "supplier_number", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SUPPLIER_NO);
                        columnHeader1.Width = this.Width;
                    }
                    break;

                case WtObjectType.Customer:
                    {
                        columnHeader1 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader1);
                        SetLabelText(WtFormType.Details, "customer_number", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CUSTOMER_NO);
                        // Customer starts the number column at 288 and takes 100 from it for each
                        // visible name column: with both names shown the widths are 88, 100 and
                        // 100, with neither the number column keeps all 288.
                        columnHeader1.Width = 288;

                        if (IsMetaDataVisible(WtFormType.Details, "customer_first_name"))
                        {
                            columnHeader1.Width -= 100;
                            columnHeader2 = new ColumnHeader();
                            SearchListView.Columns.Add(columnHeader2);
                            SetLabelText(WtFormType.Details, "customer_first_name", ref columnHeader2, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CUSTOMER_FIRST_NAME);
                            columnHeader2.Width = 100;
                        }

                        if (IsMetaDataVisible(WtFormType.Details, "customer_last_name"))
                        {
                            columnHeader1.Width -= 100;
                            columnHeader3 = new ColumnHeader();
                            SearchListView.Columns.Add(columnHeader3);
                            SetLabelText(WtFormType.Details, "customer_last_name", ref columnHeader3, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CUSTOMER_LAST_NAME);
                            columnHeader3.Width = 100;
                        }
                    }
                    break;

                case WtObjectType.Location:
                    {
                        columnHeader1 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader1);
                        SetLabelText(WtFormType.Details, "location", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOC_LIC);
                        // Same scheme starting at 188: showing loc_type gives 88 for the location
                        // and 100 for the type column, which LoadLocationInfo fills with a
                        // constant location label.
                        columnHeader1.Width = 188;
                        
                        if (IsMetaDataVisible(WtFormType.Details, "loc_type"))
                        {
                            columnHeader1.Width -= 100;
                            columnHeader2 = new ColumnHeader();
                            SearchListView.Columns.Add(columnHeader2);
                            SetLabelText(WtFormType.Details, "loc_type", ref columnHeader2, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOC_LIC_TYPE);
                            columnHeader2.Width = 100;
                        }
                    }
                    break;

                case WtObjectType.LocationInventory:
                    {
                        columnHeader1 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader1);
                        SetLabelText(WtFormType.Details, "location", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOC_LIC);
                        // Columns of 88 each: location, site (only when m_nPretextValue is 0,
                        // meaning all sites), available quantity and checked-out quantity.
                        // LoadLocationInventoryInfo adds its subitems in this order and skips the
                        // site subitem under the same condition.
                        columnHeader1.Width = 88;

                        if (m_nPretextValue == 0)
                        {
                            columnHeader2 = new ColumnHeader();
                            SearchListView.Columns.Add(columnHeader2);
                            SetLabelText(WtFormType.Details, "site_name", ref columnHeader2, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SITE);
                            columnHeader2.Width = 88;
                        }

                        columnHeader3 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader3);
                        SetLabelText(WtFormType.Details, "available_quantity", ref columnHeader3, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AVAIL_QTY);
                        columnHeader3.Width = 88;

                        columnHeader4 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader4);
                        SetLabelText(WtFormType.Details, "check_out_quantity", ref columnHeader4, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CO_QTY);
                        columnHeader4.Width = 88;
                    }
                    break;

                // Like the inventory case but without the available-quantity column, matching
                // LoadLocationCheckOutInfo, which adds only the site (when listing all sites) and
                // the checked-out quantity.
                case WtObjectType.LocationCheckOut:
                    {
                        columnHeader1 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader1);
                        SetLabelText(WtFormType.Details, "location", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOC_LIC);
                        columnHeader1.Width = 88;

                        if (m_nPretextValue == 0)
                        {
                            columnHeader2 = new ColumnHeader();
                            SearchListView.Columns.Add(columnHeader2);
                            SetLabelText(WtFormType.Details, "site_name", ref columnHeader2, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SITE);
                            columnHeader2.Width = 88;
                        }

                        columnHeader4 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader4);
                        SetLabelText(WtFormType.Details, "check_out_quantity", ref columnHeader4, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CO_QTY);
                        columnHeader4.Width = 88;
                    }

                    break;

                case WtObjectType.Manufacturer:
                    {
                        columnHeader1 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader1);
                        SetLabelText(WtFormType.Details, "manufacturer", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_MFG);
                        columnHeader1.Width = SearchListView.Width;
                    }
                    
                    break;
                    
                case WtObjectType.SiteInventory:
                case WtObjectType.Site:
                    {
                        // Site and SiteInventory share one full-width site name column.
                        columnHeader1 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader1);
                        SetLabelText(WtFormType.Details, "site_name", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SITE);
                        columnHeader1.Width = SearchListView.Width;
                    }

                    break;

                case WtObjectType.CustomValue:
                    {
                        columnHeader1 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader1);
                        // CustomValue uses a constant caption with no label lookup.
                        columnHeader1.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_CUSTOMFIELD;
                        columnHeader1.Width = SearchListView.Width;
                    }
                    break;

                case WtObjectType.PO_Number:
                    columnHeader1 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    // The PO and order-number captions are looked up under the Receive and Ship
                    // forms instead of Details.
                    SetLabelText(WtFormType.Receive, "po_number", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_PO);
                    columnHeader1.Width = SearchListView.Width;
                    break;

                case WtObjectType.Order_Number:
                    columnHeader1 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    SetLabelText(WtFormType.Ship, "order_number", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ORDERNO);
                    columnHeader1.Width = SearchListView.Width;
                    break;

                case WtObjectType.Item:
                case WtObjectType.ItemAll:
                case WtObjectType.LineItem:
                case WtObjectType.OrderItem:
                    // Item searches place the combo in front of FindEdit: with the designer values
                    // FindEdit moves from x 3 to 3 + 64 + 3 = 70 and its width drops from 174 to
                    // 174 - 65 = 109, so both fit where FindEdit alone stood.
                    Point ptOldFindEdit = FindEdit.Location;
                    Size sizeOldFindEdit = FindEdit.Size;

                    FindEdit.Location = new Point(comboBoxSearchItem.Location.X + comboBoxSearchItem.Size.Width + 3, ptOldFindEdit.Y);
                    FindEdit.Size = new Size(sizeOldFindEdit.Width - (comboBoxSearchItem.Size.Width + 1), sizeOldFindEdit.Height);
                    comboBoxSearchItem.Visible = true;

                    columnHeader1 = new ColumnHeader();
                    columnHeader2 = new ColumnHeader();
                    columnHeader3 = new ColumnHeader();
                    // LineItem and OrderItem lists have no serial, lot, date code or type columns,
                    // so headers 4 to 7 are created only for Item and ItemAll; the later checks
                    // repeat the same test before those headers are used.
                    if (m_SearchType != WtObjectType.LineItem && m_SearchType != WtObjectType.OrderItem)
                    {
                        columnHeader4 = new ColumnHeader();
                        columnHeader5 = new ColumnHeader();
                        columnHeader6 = new ColumnHeader();
                        columnHeader7 = new ColumnHeader();
                    }

                    SearchListView.Columns.Add(columnHeader1);
                    // Columns are added before SetLabelText sets their captions and widths; a
                    // hidden description or alternate-number field leaves its header out of the
                    // list entirely.
                    if (IsMetaDataVisible(WtFormType.NewItem, "asset_description"))
                        SearchListView.Columns.Add(columnHeader2);

                    if(IsMetaDataVisible(WtFormType.NewItem, "alt_item_number"))
                        SearchListView.Columns.Add(columnHeader3);

                    if (m_SearchType != WtObjectType.LineItem && m_SearchType != WtObjectType.OrderItem)
                    {
                        SearchListView.Columns.Add(columnHeader4);
                        SearchListView.Columns.Add(columnHeader5);
                        SearchListView.Columns.Add(columnHeader6);

                         if (IsMetaDataVisible(WtFormType.NewItem, "asset_type_number"))
                             SearchListView.Columns.Add(columnHeader7);
                    }

                    // Combo entries are added in the order item number, alternate number (only if
                    // visible), All, then serial number, lot and date code for Item and ItemAll.
                    // The selected index becomes ItemSearchType unchanged, so this order decides
                    // what each entry searches by: with the alternate number shown, All is index 2
                    // and serial number index 3. SetLabelText's return value supplies the entry
                    // text, so it matches the column caption.
                    comboBoxSearchItem.Items.Add(SetLabelText(WtFormType.NewItem, "asset_tag", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ITEM_NUMBER));
                    columnHeader1.Width = 80;

                    if (IsMetaDataVisible(WtFormType.NewItem, "asset_description"))
                    {
                        SetLabelText(WtFormType.NewItem, "asset_description", ref columnHeader2, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DESCRIPTION);
                        columnHeader2.Width = 80;
                    }

                    if (IsMetaDataVisible(WtFormType.NewItem, "alt_item_number"))
                    {
                        comboBoxSearchItem.Items.Add(SetLabelText(WtFormType.NewItem, "alt_item_number", ref columnHeader3, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ALT_ITEM_NUMBER));
                        columnHeader3.Width = 60;
                    }

                    comboBoxSearchItem.Items.Add(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_ALL);
                    
                    if (m_SearchType != WtObjectType.LineItem && m_SearchType != WtObjectType.OrderItem)
                    {
                        comboBoxSearchItem.Items.Add(SetLabelText(WtFormType.NewItem, "track_serial_numbers", ref columnHeader4, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SERIAL_NUMBER));
                        columnHeader4.Width = 88;
                        comboBoxSearchItem.Items.Add(SetLabelText(WtFormType.NewItem, "track_lots", ref columnHeader5, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOT));
                        columnHeader5.Width = 88;
                        comboBoxSearchItem.Items.Add(SetLabelText(WtFormType.NewItem, "track_date_codes", ref columnHeader6, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DATE_CODE));
                        columnHeader6.Width = 88;
                        if (IsMetaDataVisible(WtFormType.NewItem, "asset_type_number"))
                        {
                            SetLabelText(WtFormType.NewItem, "asset_type_number", ref columnHeader7, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ITEM_TYPE);
                            columnHeader7.Width = 88;
                        }
                    }
                    // Restores the saved search field. Setting SelectedIndex raises
                    // SelectedIndexChanged, which copies the index into ItemSearchType and writes
                    // it back to the registry.
                    comboBoxSearchItem.SelectedIndex = GetDefaultItemSearchType();
                    break;

                case WtObjectType.KitInfo: 
                {
                    columnHeader1 = new ColumnHeader();
                    columnHeader2 = new ColumnHeader();
                    columnHeader3 = new ColumnHeader();

                    SearchListView.Columns.Add(columnHeader1);
                    SearchListView.Columns.Add(columnHeader2);
                    SearchListView.Columns.Add(columnHeader3);
                    
                    SetLabelText(WtFormType.NewItem, "asset_tag", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ITEM_NUMBER);
                    // Kit columns are item number, total quantity, processed quantity and, when
                    // visible, description, the order in which LoadKitInfo adds its subitems. The
                    // item column starts at 220 and gives 160 to the description, leaving 60 + 84
                    // + 84 + 160.
                    columnHeader1.Width = 220;

                    columnHeader2.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_KIT_TOTAL_QTY;
                    columnHeader2.Width = 84;

                    columnHeader3.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_KIT_PROC_QTY;
                    columnHeader3.Width = 84;

                    if (IsMetaDataVisible(WtFormType.NewItem, "asset_description"))
                    {
                        columnHeader1.Width -= 160;

                        columnHeader4 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader4);
                        SetLabelText(WtFormType.NewItem, "asset_description", ref columnHeader4, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DESCRIPTION);
                        columnHeader4.Width = 160;
                    }

                    break;
                }

                case WtObjectType.Trackby:
                {
                    columnHeader1 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    // The caption follows m_eType; for any other trackby type, such as
                    // LicensePlateNumber, the header keeps its empty default text.
                    if (m_eType == WtTrackbyTypeId.SerialNumber)
                        SetLabelText(WtFormType.Details, "track_serial_numbers", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SERIAL_NUMBER);
                    else if(m_eType == WtTrackbyTypeId.Lot)
                        SetLabelText(WtFormType.Details, "track_lots", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOT);
                    else if (m_eType == WtTrackbyTypeId.DateCode)
                        SetLabelText(WtFormType.Details, "track_date_codes", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DATE_CODE);

                    columnHeader1.Width = SearchListView.Width;

                    break;
                }

                case WtObjectType.DCF:
                    columnHeader1 = new ColumnHeader();
                    SearchListView.Columns.Add(columnHeader1);
                    columnHeader1.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DCF;
                    // Two pixels narrower than the list, unlike the other full-width single
                    // columns.
                    columnHeader1.Width = SearchListView.Width - 2;
                    break;

                case WtObjectType.Uom:
                    {
                        columnHeader1 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader1);
                        SetLabelText(WtFormType.Details, "uom_name", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_UOM_NAME);
                        // Unit of measure starts at 188; showing the abbreviation gives 120 for
                        // the name and 68 for the abbreviation, matching the single subitem
                        // LoadUom adds.
                        columnHeader1.Width = 188;

                        if (IsMetaDataVisible(WtFormType.Details, "uom_abbreviation"))
                        {
                            columnHeader1.Width -= 68;
                            columnHeader2 = new ColumnHeader();
                            SearchListView.Columns.Add(columnHeader2);
                            SetLabelText(WtFormType.Details, "uom_abbreviation", ref columnHeader2, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_UOM_ABBR);
                            columnHeader2.Width = 68;
                        }
                    }

                    break;
                // All four columns are always added; the visibility checks, made against the
                // NewItem form while captions come from the Audit form, only decide whether a
                // caption and width are applied, so a hidden field leaves an empty header at
                // default width. LoadAuditWindow fills all three subitems either way.
                case WtObjectType.AuditWindow:
                    {
                        columnHeader1 = new ColumnHeader();
                        columnHeader2 = new ColumnHeader();
                        columnHeader3 = new ColumnHeader();
                        columnHeader4 = new ColumnHeader();
                        SearchListView.Columns.Add(columnHeader1);
                        SearchListView.Columns.Add(columnHeader2);
                        SearchListView.Columns.Add(columnHeader3);
                        SearchListView.Columns.Add(columnHeader4);

                        SetLabelText(WtFormType.Audit, "audit_window_name", ref columnHeader1, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AUDIT_WINDOW_NAME);
                        columnHeader1.Width = 100;

                        if (IsMetaDataVisible(WtFormType.NewItem, "audit_window_desc"))
                        {
                            SetLabelText(WtFormType.Audit, "audit_window_desc", ref columnHeader2, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AUDIT_WINDOW_DESC);
                            columnHeader2.Width = 120;
                        }

                        if (IsMetaDataVisible(WtFormType.NewItem, "audit_window_start_date"))
                        {
                            SetLabelText(WtFormType.Audit, "audit_window_start_date", ref columnHeader3, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AUDIT_WINDOW_START_DATE);
                            columnHeader3.Width = 84;
                        }

                        if (IsMetaDataVisible(WtFormType.NewItem, "audit_window_end_date"))
                        {
                            SetLabelText(WtFormType.Audit, "audit_window_end_date", ref columnHeader4, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_AUDIT_WINDOW_END_DATE);
                            columnHeader4.Width = 84;
                        }
                    }
                    break;
            }
        }
        #endregion

        #region InitializeControlArray
        /// <summary>
        /// Registers FindEdit as the only entry in the base ControlList after clearing earlier
        /// entries, so index 0 refers to it when SearchForm_Load calls Set_gnCurrentControl(0).
        /// </summary>
        private void InitializeControlArray()
        {
            ControlList.Clear();

            Pelmevia.Mobile.Utility.WtControl ctl = new Pelmevia.Mobile.Utility.WtControl();
            ctl.ControlObj = FindEdit;
            ctl.CtlEnabled = true;
            ctl.CtlPinned = false;
            ControlList.Add(ctl);
        }
        #endregion

        #region SearchForm_Load
        /// <summary>
        /// Sets localized captions, applies per-type title and button visibility, fills FindEdit
        /// and runs the first search. Any exception is reported and the form closed so the caller
        /// gets no half-built dialog; the platform check at the end runs even then, because it sits
        /// after the try block.
        /// </summary>
        private void SearchForm_Load(object sender, System.EventArgs e)
        {

            try
            {
                // The wait cursor covers the first search as well; the finally block restores it
                // whatever happens.
                Cursor.Current = Cursors.WaitCursor;
                
                Pelmevia.Mobile.Utility.WtMobileUtility.InitializeForm(this);

                InitializeControlArray();

                FindButton.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.FIND_BUTTON ;
                OKButton.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.OK_BUTTON ;
                CancelButton.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.CANCEL_BUTTON ;
                NewButton.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.NEW_BUTTON ;

                NewButton.Visible = false; // set default as disabled, some forms will override this...

                // Browse mode: with no selection required, OK is hidden and Cancel becomes Close.
                // Later steps still copy SelectedValue into FindEdit, and the KitInfo case below
                // turns OK back on because the switch runs after this block.
                if (!MustHaveSelection)
                {
                    OKButton.Visible = false;
                    CancelButton.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.CLOSE_BUTTON;
                    FindEdit.Text = "";
                    NewButton.Visible = false;
                }

                // Type-specific title and buttons. NewButton is shown only for Supplier, Customer,
                // the three location lists and KitInfo; DownloadButton is hidden for the item
                // types, PO and order numbers and Trackby.
                switch (m_SearchType)
                {
                    case WtObjectType.Adjust_Reason:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ADJUSTCODE;
                        NewButton.Visible = false;
                        break;

                    case WtObjectType.Supplier:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE_SUPPLIER;
                        NewButton.Visible = true;
                        break;

                    case WtObjectType.Customer:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE_CUSTOMER;
                        NewButton.Visible = true;
                        break;

                    case WtObjectType.Location:
                    case WtObjectType.LocationInventory:
                    case WtObjectType.LocationCheckOut:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE_LOCATION;
                        NewButton.Visible = true;
                        break;

                    case WtObjectType.Manufacturer:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE_MFG;
                        break;

                    case WtObjectType.SiteInventory:
                    case WtObjectType.Site:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE_SITE;
                        break;

                    case WtObjectType.CustomValue:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE_CUSTOMFIELD;
                        break;

                    case WtObjectType.Item:
                    case WtObjectType.ItemAll:
                    case WtObjectType.LineItem:
                    case WtObjectType.OrderItem:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE_ITEM;
                        if (IsSearchingForEdit)
                        {
                            this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE_ITEM;
                            CancelButton.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.CLOSE_BUTTON;
                        }
                        if (PresetSearchToAll)
                        {
                            // Index 2 is All only when the alternate-number entry exists. The
                            // SelectedIndexChanged this raises does not save the 2, because
                            // SaveDefaultItemSearchType skips it while PresetSearchToAll is set.
                            comboBoxSearchItem.SelectedIndex = 2;
                        }

                        NewButton.Visible = false;
                        DownloadButton.Visible = false;
                        break;

                    case WtObjectType.PO_Number:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE_PO;
                        NewButton.Visible = false;
                        DownloadButton.Visible = false;
                        break;

                    case WtObjectType.Order_Number:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE_ORDERNO;
                        NewButton.Visible = false;
                        DownloadButton.Visible = false;
                        break;

                    case WtObjectType.KitInfo:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE_KITINFO;
                        NewButton.Visible = true;
                        OKButton.Visible = true;
                        // KitInfo reuses the New button to reset the selected kit item;
                        // NewButton_Click handles it.
                        NewButton.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_BUTTON_RESETKITITEM;
                        break;

                    case WtObjectType.Trackby:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE_TRACKBY;
                        NewButton.Visible = false;
                        DownloadButton.Visible = false;
                        break;

                    case WtObjectType.DCF:
                        this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DCF ;
                        break;

                    case WtObjectType.Uom:
                        {
                            this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_LABEL;
                            NewButton.Visible = false;
                        }
                        break;
                    case WtObjectType.AuditWindow:
                        {
                            this.Text = Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_AUDIT_WINDOW;
                            NewButton.Visible = false;
                        }
                        break;
                }

                FindEdit.Text = SelectedValue;

                // For edit searches the box starts empty and nothing loads until the user
                // searches.
                if (IsSearchingForEdit)
                {
                    FindEdit.Text = "";
                }
                else
                {
                    FindEdit.Text = SelectedValue;

                    if (m_SearchType != WtObjectType.CustomValue)
                    {
                        FindButton.Enabled = true;
                        // Passing a boxed true as sender marks the first load; only LoadDCF uses
                        // that flag, to list every value regardless of the prefilled text.
                        // CustomValue is excluded and its Find button disabled.
                        FindButton_Click(true, e);
                    }
                    else
                        FindButton.Enabled = false;

                    // Selects the prefilled text so the first key press or scan replaces it
                    // instead of appending to it.
                    if (FindEdit.Text.Length > 0)
                    {
                        FindEdit.SelectionStart = 0;
                        FindEdit.SelectionLength = FindEdit.Text.Length;
                    }
                }
                
                // Makes FindEdit the base class's current control and gives it focus, so scans and
                // typing go to the search box.
                Set_gnCurrentControl(0);
                FindEdit.Focus();
            }
            catch (Exception ex)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(ex.Message, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE );
                this.Close(); //Close the Form onLoad error is occured to avoid Device code crash
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // On an unknown Windows CE platform the form is maximized; this runs after the try
            // block, so it also happens when Load closed the form after an error.
            if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.Unknown) //unknown device
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
        #endregion

        #region SetLabelText
        /// <summary>
        /// Boxes the header so the object overload can serve other control kinds too. Only the
        /// reference is copied into objCtrl: changes made to the header object are seen by the
        /// caller, but a replacement assigned to objCtrl would not be copied back to ctrl.
        /// </summary>
        protected string SetLabelText(WtFormType fType, string sFieldCode, ref ColumnHeader ctrl, string sDefCaption)
        {
            object objCtrl = ctrl;
            return SetLabelText(fType, sFieldCode, ref objCtrl, sDefCaption);
        }

        /// <summary>
        /// Looks up a WtLabel keyed by form id and field code. When Retrieve finds it, the stored
        /// label and its Required flag go to SetObjText and the stored label is returned; when it
        /// finds none or throws, the default caption is applied with Required false and returned.
        /// For example, asset_tag on NewItem with no stored label shows the localized item-number
        /// default in both the header and the combo.
        /// </summary>
        protected string SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
        {
            Pelmevia.Generated.WtLabel wtLabel = new Pelmevia.Generated.WtLabel();
            wtLabel.AddKeyField("form_id");
            wtLabel.FormId = (int)fType;
            wtLabel.AddKeyField("field");
            try
            {
                wtLabel.Field = sFieldCode;
                if (wtLabel.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null))
                {
                    SetObjText(wtLabel.Label, ref ctrl, wtLabel.Required);
                    return wtLabel.Label;
                }
                else
                    SetObjText(sDefCaption, ref ctrl, false);
            }
            catch (Exception)
            {
                SetObjText(sDefCaption, ref ctrl, false);
            }
            return sDefCaption;
        }
 
        #endregion

        #region FindButton_Click
        /// <summary>
        /// Runs a search for m_SearchType: clears the rows, hides the empty-list label and calls
        /// the matching loader, which reads FindEdit.Text itself. It is reached from the Find
        /// button, Enter in FindEdit, after New and Download, and once from SearchForm_Load.
        /// </summary>
        private void FindButton_Click(object sender, System.EventArgs e)
        {
            bool bFirstLoad = false;
            // Only a boxed true counts as first load; button clicks pass the button and internal
            // reruns pass null or their own sender, so those searches apply the typed filter
            // normally.
            if (sender is bool && (bool)sender)
                bFirstLoad = true;

            // Clearing here means each loader starts from an empty list and CheckNoRecords sees
            // only the rows it added.
            SearchListView.Items.Clear();
            lblNoRecords.SendToBack();

            switch (m_SearchType)
            {
                case WtObjectType.Adjust_Reason:
                    LoadAdjustReasonInfo();
                    break;

                case WtObjectType.Supplier:
                    LoadSupplierInfo();
                    break;

                case WtObjectType.Customer:
                    LoadCustomerInfo();
                    break;

                case WtObjectType.Location:
                    LoadLocationInfo();
                    break;

                case WtObjectType.LocationInventory:
                    LoadLocationInventoryInfo();
                    break;

                case WtObjectType.LocationCheckOut:
                    LoadLocationCheckOutInfo();
                    break;

                case WtObjectType.Site:
                    LoadSiteInfo();
                    break;

                case WtObjectType.SiteInventory:
                    LoadSiteInventoryInfo();
                    break;

                case WtObjectType.Item:
                    LoadInventoryItemInfo();
                    break;

                case WtObjectType.OrderItem:
                    LoadOrderItemInfo();
                    break;

                case WtObjectType.Order_Number:
                    LoadOrderInfo();
                    break;

                case WtObjectType.LineItem:
                    LoadLineItemInfo();
                    break;

                case WtObjectType.PO_Number:
                    LoadPoInfo();
                    break;

                case WtObjectType.KitInfo:
                    LoadKitInfo();
                    break;

                case WtObjectType.Trackby:
                    LoadTrackbyInfo();
                    break;

                case WtObjectType.DCF:
                    LoadDCF(bFirstLoad);
                    break;

                case WtObjectType.Uom:
                    LoadUom();
                    break;

                case WtObjectType.AuditWindow:
                    LoadAuditWindow();
                    break;
            }
        }

        #endregion

        #region SqlTransaction
        /// <summary>
        /// Optional transaction supplied by the caller; LoadKitInfo queries within it and the kit
        /// reset passes it to UndoKitItem, so the kit list reflects changes made in that
        /// transaction. The other loaders pass null instead.
        /// </summary>
        private SqlCeTransaction m_sqlTransaction;
        public SqlCeTransaction SqlTransaction
        {
            get
            {
                return m_sqlTransaction;
            }
            set
            {
                m_sqlTransaction = value;
            }
        }

        #endregion
     
        #region NewButton_Click
        /// <summary>
        /// Creates a record or, for kits, resets one. For Location, Customer and Supplier it opens
        /// NewCustomer in the matching mode and, when that dialog returns OK, puts the new id in
        /// FindEdit and searches again so the new row appears.
        /// </summary>
        private void NewButton_Click(object sender, System.EventArgs e)
        {
            switch (m_SearchType)
            {
                case WtObjectType.Location:
                    NewCustomer LocationDlg = new NewCustomer(m_SearchType);
                    // Hands the dialog the site id held in m_nPretextValue for location searches.
                    LocationDlg.EnteredValue = m_nPretextValue;
                    if (LocationDlg.ShowDialog() == DialogResult.OK)
                    {
                        FindEdit.Text = LocationDlg.IdValue;
                        // A null sender is not a bool, so this rerun filters by the new id rather
                        // than acting as a first load.
                        FindButton_Click(null, null);
                    }
                    break;

                case WtObjectType.Customer:
                case WtObjectType.Supplier:
                    NewCustomer nc = new NewCustomer(this.m_SearchType);
                    if (nc.ShowDialog() == DialogResult.OK)
                    {
                        FindEdit.Text = nc.IdValue;
                        FindButton_Click(null, null);
                    }
                    break;

                // With exactly one kit row selected and the user's confirmation, undoes that kit
                // item by its item number within SqlTransaction and reloads the kit list.
                case WtObjectType.KitInfo:
                    if (SearchListView.SelectedIndices.Count == 1)
                    {
                        string sId = SearchListView.Items[SearchListView.SelectedIndices[0]].Text;
                        if (Pelmevia.Mobile.Utility.WtMobileUtility.YesNoMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_DO_YOU_WANT_TO_REDO_KIT_ITEM, this.Text) == DialogResult.Yes)
                        {
                            // The row's Text is the item number LoadKitInfo put there, used to
                            // look the item up.
                            Pelmevia.Generated.WtItem wtItem = Pelmevia.Mobile.PPC.Inventory.Rules.WtItemRules.ItemExist(sId);
                            Pelmevia.Mobile.PPC.Inventory.Rules.WtKitRules.UndoKitItem(SqlTransaction, wtItem);
                            LoadKitInfo();
                        }
                    }
                    else
                    {
                        // Without exactly one selection it reports the select-one message, but
                        // only when MustHaveSelection is set.
                        if (MustHaveSelection)
                            Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SELECT_ONE_RECORD, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                    }
                    break;

                case WtObjectType.Item:
                    break;
            }
        }
        #endregion

        #region CancelButton_Click
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            this.ClickCancelButton();
        }

        /// <summary>
        /// Overrides the base class, so the Cancel button and any base-class path that calls
        /// ClickCancelButton both end with DialogResult Cancel and the form closed.
        /// </summary>
        protected override void ClickCancelButton()
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Read in SearchForm_Load, so it must be set before the form loads to change the buttons;
        /// OK and the kit reset read it again at click time.
        /// </summary>
        public bool MustHaveSelection
        {
            get { return m_bMustHaveSelection; }
            set { m_bMustHaveSelection = value; }
        }
        #region OKButton_Click
        /// <summary>
        /// Accepts exactly one selected row: its Text goes to SelectedValue and its Tag to
        /// SelectedTag. The divider row is refused by clearing SelectedValue and returning with the
        /// form open. With no single selection it only warns, and only when MustHaveSelection is
        /// set.
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
                        
            if (SearchListView.SelectedIndices.Count == 1)
            {
                if (WtObjectType.Item == m_SearchType)
                {
                    var selecteditem = (ItemMobileSearchModel)SearchListView.Items[SearchListView.SelectedIndices[0]].Tag;
                }

                // Text is subitem 0 of the row, which every loader sets to the key value, such as
                // a supplier number, location code or item number.
                SelectedValue = SearchListView.Items[SearchListView.SelectedIndices[0]].Text;
                SelectedTag = SearchListView.Items[SearchListView.SelectedIndices[0]].Tag;

                // Reached by double activation or Enter on the divider, since the OK button itself
                // is disabled while the divider is focused.
                if (SelectedValue == LINE_SEPERATOR)
                {
                    SelectedValue = String.Empty;
                    return;
                }

                if( ( WtObjectType.Location == m_SearchType) || ( WtObjectType.LocationInventory == m_SearchType) )
                {
                    string selectedLocationSiteId = SearchListView.Items[SearchListView.SelectedIndices[0]].SubItems[0].Text;
                }

                // DialogResult is set before the edit-mode branch, so an edit search records OK
                // and clears the list instead of calling Close.
                DialogResult = DialogResult.OK;
                if (IsSearchingForEdit)
                {
                    SearchListView.Items.Clear();
                    
                }
                else
                    this.Close();
            }
            else
            {
                // With MustHaveSelection false, pressing OK with no selection does nothing at all.
                if (MustHaveSelection)
                    Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SELECT_ONE_RECORD, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
            }
            
        }

        #endregion

        /// <summary>
        /// The list uses two-click activation; activating a row acts exactly like pressing OK.
        /// </summary>
        private void SearchListView_ItemActivate( object sender, EventArgs e)
	    {
		    OKButton_Click(sender, e);
	    }

        /// <summary>
        /// Disables OK while the focused row is the divider and enables it for any other row; with
        /// no focused row the button keeps its current state. It reads FocusedItem, not the
        /// selection.
        /// </summary>
        private void SearchListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListViewItem selected_item = SearchListView.FocusedItem;
            if (selected_item != null)
            {
                if (selected_item.Text == LINE_SEPERATOR)
                {
                    OKButton.Enabled = false;
                }
                else
                {
                    OKButton.Enabled = true;
                }
            }
        }

        #region ClearTextButton_Click
        /// <summary>
        /// Clears only the text; the list keeps its rows until the next search.
        /// </summary>
        private void ClearTextButton_Click(object sender, EventArgs e)
        {
            FindEdit.Text = "";
            FindEdit.Focus();
        }
        #endregion

        /// <summary>
        /// Calls WtSyncRules.GetConsumeDelta only when ShouldUpgradeApp(false) returns false, and
        /// reruns the search only when GetConsumeDelta returns true, so the list is refreshed just
        /// after data was taken in.
        /// </summary>
        private void DownloadButton_Click(object sender, EventArgs e)
        {
            
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            bool bConsumed = false;
            if (!Pelmevia.Mobile.PPC.Inventory.Rules.WtSyncRules.ShouldUpgradeApp(false))
            {
                bConsumed = Pelmevia.Mobile.PPC.Inventory.Rules.WtSyncRules.GetConsumeDelta(true, true);
            }
            
            Cursor.Hide();
            Cursor.Current = Cursors.Default;
            // The original sender is passed on; it is not a bool, so the rerun applies the typed
            // filter.
            if (bConsumed)
            {
                FindButton_Click(sender,e);    
            }
        }
        #endregion

        #region Load Criteria
        /// <summary>
        /// The local-database loaders share one pattern: cap rows at MaxQuerySize, add a
        /// contains-style LIKE when FindEdit has non-blank text, run the query, warn when the cap
        /// was reached, add one row per result, then call CheckNoRecords. Errors are shown through
        /// HandleException with the form title, and any rows already added stay in the list. This
        /// one lists supplier numbers ordered by number.
        /// </summary>
        private void LoadSupplierInfo()
        {
            ListViewItem item;
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // MaxRows limits what ExecuteSql returns; a count equal to that limit is taken
                // below as a sign that more rows may have matched.
                wtSelect.MaxRows = Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize;
               
                wtSelect.AddFromTable("suppliers");
                wtSelect.AddSelectColumn("supplier_number");

                if (FindEdit.Text.Trim().Length > 0)
                {
                    // Blank or all-space text adds no filter, so every supplier up to the cap is
                    // listed. The text is trimmed and passed through FixQuotes before going
                    // between the quotes of the pattern; typing AC gives supplier_number LIKE
                    // '%AC%'.
                    wtSelect.AddWhereCriteria("supplier_number LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'");
                }

                wtSelect.SetOrderBy("supplier_number");
                Pelmevia.DataAccess.SqlCe.WtSqlResults oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                if (oWtSqlResults.GetRowCount() > 0)
                {
                    bool bPerform = true;
                    // Reaching the cap only warns; the rows that were returned are still listed.
                    if (oWtSqlResults.GetRowCount() >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                    {
                        Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                    }

                    if (bPerform)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        for (int nRows = 0; nRows < oWtSqlResults.GetRowCount(); nRows++)
                        {
                            item = new ListViewItem();
                            // Each row's Text is what OK returns in SelectedValue.
                            item.Text = oWtSqlResults.GetValueAsString("supplier_number", nRows);
                            SearchListView.Items.Add(item);
                        }
                    }                 
                }

                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists adjust codes of one reason group, with the same row cap, filter and warning as the
        /// other local loaders, in the order the query returns them.
        /// </summary>
        private void LoadAdjustReasonInfo()
        {
            ListViewItem item;
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                wtSelect.MaxRows = Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize;

                wtSelect.AddFromTable("reason_adjust");
                wtSelect.AddSelectColumn("adjust_code");
                // Restricts the codes to the reason group held in m_nPretextValue.
                wtSelect.AddWhereCriteria("adjust_reason", "=", m_nPretextValue);

                if (FindEdit.Text.Trim().Length > 0)
                {
                    // Same trimmed, quote-processed contains filter as the supplier search,
                    // applied to adjust_code.
                    wtSelect.AddWhereCriteria("adjust_code LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'");
                }
            
                Pelmevia.DataAccess.SqlCe.WtSqlResults oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                if (oWtSqlResults.GetRowCount() > 0)
                {
                    bool bPerform = true;
                    if (oWtSqlResults.GetRowCount() >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                    {
                        Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                    }

                    if(bPerform)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        for (int nRows = 0; nRows < oWtSqlResults.GetRowCount(); nRows++)
                        {
                            item = new ListViewItem();
                            // A new ListViewItem already holds subitem 0, which Text sets, so the
                            // added value becomes subitem 1 whichever line runs first; with the
                            // single adjust-code column it is not displayed.
                            item.SubItems.Add(oWtSqlResults.GetValueAsString("adjust_code", nRows));
                            item.Text = oWtSqlResults.GetValueAsString("adjust_code", nRows);
                            SearchListView.Items.Add(item);
                        }
                    }
                }
                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists customers by number with first and last name, matching the optional name columns,
        /// ordered by customer number.
        /// </summary>
        private void LoadCustomerInfo()
        {
            ListViewItem item;
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                wtSelect.MaxRows = Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize;
 
                wtSelect.AddFromTable("customers");
                wtSelect.AddSelectColumn("customer_number");
                wtSelect.AddSelectColumn("customer_first_name");
                wtSelect.AddSelectColumn("customer_last_name");
                wtSelect.AddSelectColumn("company_name");

                if (FindEdit.Text.Trim().Length > 0)
                {
                    // The filter applies to the customer number only, not to the names shown
                    // beside it.
                    wtSelect.AddWhereCriteria("customer_number LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'");
                }

                wtSelect.SetOrderBy("customer_number");
                Pelmevia.DataAccess.SqlCe.WtSqlResults oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                if (oWtSqlResults.GetRowCount() > 0)
                {
                    bool bPerform = true;
                    if (oWtSqlResults.GetRowCount() >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                    {
                        Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                    }

                    if (bPerform)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        for (int nRows = 0; nRows < oWtSqlResults.GetRowCount(); nRows++)
                        {
                            item = new ListViewItem();
                            // Subitems go in first-name, last-name order, the order in which
                            // SetupListView adds the optional name columns.
                            item.SubItems.Add(oWtSqlResults.GetValueAsString("customer_first_name", nRows));
                            item.SubItems.Add(oWtSqlResults.GetValueAsString("customer_last_name", nRows));
                            item.Text = oWtSqlResults.GetValueAsString("customer_number", nRows);
                            SearchListView.Items.Add(item);
                        }
                    }
                }
                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists location codes of one site from the joined sites and locations tables, restricted
        /// by the user's site access, ordered by code.
        /// </summary>
        private void LoadLocationInfo()
        {
            ListViewItem item;
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                wtSelect.MaxRows = Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize;
 
                wtSelect.AddFromTable("sites");
                wtSelect.AddFromTable("locations");
                wtSelect.AddSelectColumn("location_code");
                // Joins sites to locations and keeps only locations of the site in
                // m_nPretextValue, so the caller must pass the site id.
                wtSelect.AddWhereCriteria("sites.site_id", "=", "locations.site_id", false);
                wtSelect.AddWhereCriteria("sites.site_id=" + m_nPretextValue);

                if (FindEdit.Text.Trim().Length > 0)
                { 
                    wtSelect.AddWhereCriteria("location_code LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'");
                }
                // Users limited to some sites only get locations of sites from GetINSecureSites,
                // and the site in m_nPretextValue must also be among them for any row to appear.
                if (!Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite && m_UseSecurity)
                {
                    ArrayList alSiteId = Pelmevia.Mobile.PPC.Inventory.Rules.WtSiteRules.GetINSecureSites();
                    if (alSiteId.Count == 0)
                    {
                        // No permitted site ends the search before the query runs, leaving the
                        // list empty.
                        return;
                    }
                    wtSelect.AddWhereCriteria("sites.site_id", " IN ", alSiteId, false);
                }
                else
                {
                    wtSelect.AddWhereCriteria("sites.site_id", " > ", 0);
                }
                wtSelect.SetOrderBy("locations.location_code");
                Pelmevia.DataAccess.SqlCe.WtSqlResults oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                bool bPerformAction = true;

                if( oWtSqlResults.GetRowCount() > 0)
                {
                    if (oWtSqlResults.GetRowCount() >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                    {
                        Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                    }

                    if (bPerformAction)
                    {
                        for (int nRows = 0; nRows < oWtSqlResults.GetRowCount(); nRows++)
                        {
                            item = new ListViewItem();
                            // The second column, captioned by loc_type, gets the same localized
                            // location label on every row rather than a value from the query.
                            item.SubItems.Add(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
                            item.Text = oWtSqlResults.GetValueAsString("location_code", nRows);
                            SearchListView.Items.Add(item);
                        }
                    }
                }

                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists locations from WtItemRules.AvailableLocations for m_InventorySearch instead of a
        /// SQL query, filtered in memory, sorted by location code and showing the checked-out
        /// quantity.
        /// </summary>
        private void LoadLocationCheckOutInfo()
        {
            ListViewItem item;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                
                // The whole available list is fetched first; site and text filters are applied to
                // it afterwards.
                var availableLocations = Pelmevia.Mobile.PPC.Inventory.Rules.WtItemRules.AvailableLocations(m_InventorySearch);

                if (availableLocations.Any())
                {
                    // A positive m_nPretextValue keeps only that site's locations; 0 keeps every
                    // site and adds the site column and tag below.
                    if (m_nPretextValue>0)
                        availableLocations = availableLocations.Where(x => x.SiteId == m_nPretextValue).ToList();

                    // string.Contains is ordinal and case-sensitive and uses the untrimmed text,
                    // unlike the SQL LIKE loaders, and empty text matches every location; for
                    // example A1 keeps A10 but not a10.
                    availableLocations = availableLocations.Where(x=>x.LocationCode.Contains(FindEdit.Text)).OrderBy(x=>x.LocationCode).ToList();

                    // There is no row cap here; reaching MaxQuerySize only warns and every match
                    // is still listed.
                    if (availableLocations.Count >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                    {
                        Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                    }

                    for (int nRows = 0; nRows < availableLocations.Count; nRows++)
                    {
                        item = new ListViewItem();
                        // When listing all sites, the site name fills the site column and a WtSite
                        // tag carries the site id (0 when the source has none) and name, which OK
                        // passes on as SelectedTag.
                        if (m_nPretextValue == 0)
                        {
                            item.SubItems.Add(availableLocations[nRows].SiteName );
                            item.Tag = new Pelmevia.Generated.WtSite() { SiteId = availableLocations[nRows].SiteId ?? 0,
                                                                        SiteName = availableLocations[nRows].SiteName };
                        }
                        item.SubItems.Add(availableLocations[nRows].CheckedOutQty.ToString());
                        item.Text = availableLocations[nRows].LocationCode ;
                        SearchListView.Items.Add(item);
                    }
                }

                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Like the checkout list, plus an available-quantity column and, when m_AllLocations is
        /// set, the locations that are not in the available list.
        /// </summary>
        private void LoadLocationInventoryInfo()
        {
            ListViewItem item;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                var availableLocations = Pelmevia.Mobile.PPC.Inventory.Rules.WtItemRules.AvailableLocations(m_InventorySearch);

                if (availableLocations.Any())
                {
                    if (m_nPretextValue > 0)
                        availableLocations = availableLocations.Where(x => x.SiteId == m_nPretextValue).ToList();

                    availableLocations = availableLocations.Where(x => x.LocationCode.Contains(FindEdit.Text)).OrderBy(x => x.LocationCode).ToList();

                    if (availableLocations.Count >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                    {
                        Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                    }

                    for (int nRows = 0; nRows < availableLocations.Count; nRows++)
                    {
                        item = new ListViewItem();
                        if (m_nPretextValue == 0)
                        {
                            item.SubItems.Add(availableLocations[nRows].SiteName);
                            item.Tag = new Pelmevia.Generated.WtSite()
                            {
                                SiteId = availableLocations[nRows].SiteId ?? 0,
                                SiteName = availableLocations[nRows].SiteName
                            };
                        }
                        // Available quantity is total minus checked out: 10 in total with 3
                        // checked out shows 7 available and 3 checked out.
                        item.SubItems.Add(((availableLocations[nRows].TotalQty - availableLocations[nRows].CheckedOutQty)).ToString());
                        item.SubItems.Add(availableLocations[nRows].CheckedOutQty.ToString());
                        item.Text = availableLocations[nRows].LocationCode;
                        SearchListView.Items.Add(item);
                    }
                }

                // Appends locations missing from the available list, read from the local tables
                // with the same code and site filters; these rows leave both quantity columns
                // blank.
                if (m_AllLocations)
                {
                    var sql = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
                    sql.AddFromTable("locations");
                    sql.AddFromTable("sites");
                    sql.AddWhereCriteria("locations.site_id", "=", "sites.site_id", false);
                    sql.AddSelectColumn("location_id");
                    sql.AddSelectColumn("location_code");
                    sql.AddSelectColumn("sites.site_id");
                    sql.AddSelectColumn("site_name");
                    // This filter is a LIKE on the raw text through FixQuotes, applied only when
                    // the text is not empty.
                    if (FindEdit.Text.Length > 0)
                        sql.AddWhereCriteria("location_code like '%" + Pelmevia.DataAccess.SqlCe.WtSqlBase.FixQuotes(FindEdit.Text) + "%'");

                    if (m_nPretextValue > 0)
                        sql.AddWhereCriteria("sites.site_id", "=", m_nPretextValue);

                    if (availableLocations.Any())
                    {
                        // Excludes locations already listed: available ids 4, 9 and 12 give
                        // location_id not in (4,9,12). With no available locations the criterion
                        // is left out instead of building an empty list.
                        sql.AddWhereCriteria("location_id not in (" + string.Join(",", availableLocations.Select(x => x.LocationId.ToString()).ToArray()) + ")");
                    }
                    sql.SetOrderBy("location_code");
                    var results = sql.ExecuteSql();
                    for (int nRows = 0; nRows < results.RowCount; nRows++)
                    {
                        item = new ListViewItem();
                        if (m_nPretextValue == 0)
                        {
                            item.SubItems.Add(results.GetValueAsString("site_name", nRows));
                            item.Tag = new Pelmevia.Generated.WtSite()
                            {
                                SiteId = results.GetValueAsInt("site_id", nRows),
                                SiteName = results.GetValueAsString("site_name", nRows)
                            };
                        }
                        // Empty subitems take the available and checked-out positions so these
                        // rows keep the same layout as the rows above.
                        item.SubItems.Add("");
                        item.SubItems.Add("");
                        item.Text = results.GetValueAsString("location_code", nRows);
                        SearchListView.Items.Add(item);
                    }
                }
                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists site names from the local sites table, narrowed by access rights, the user's
        /// working sites and, when m_nPretextValue is positive, the sites of that audit window.
        /// </summary>
        private void LoadSiteInfo()
        {
            ListViewItem item;
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                wtSelect.MaxRows = Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize;
 
                wtSelect.AddFromTable("sites");
                wtSelect.AddSelectColumn("site_name");

                if (FindEdit.Text.Trim().Length > 0)
                {
                    wtSelect.AddWhereCriteria("site_name LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'");
                }

                // Same access rule as LoadLocationInfo: an empty permitted list ends the search
                // before the query.
                if (!Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite && m_UseSecurity)
                {
                    ArrayList cs = Pelmevia.Mobile.PPC.Inventory.Rules.WtSiteRules.GetINSecureSites();
                    if (cs.Count == 0)
                        return;
                    wtSelect.AddWhereCriteria("site_id", " IN ", cs, false);
                }
                else
                {
                    wtSelect.AddWhereCriteria("site_id", " > ", 0);
                }

                if (!string.IsNullOrEmpty(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.WorkingSites))
                {
                    // WorkingSites is placed in the IN list as it stands, so it must already be a
                    // comma-separated list of site ids.
                    wtSelect.AddWhereCriteria("site_id IN (" + Pelmevia.Mobile.PPC.Utility.WtPpcUtility.UserLoggedOn.WorkingSites + ")");
                }

                if (m_nPretextValue > 0)
                {
                    // Treats m_nPretextValue as an audit window id and keeps only the sites linked
                    // to it; linked sites 2 and 5 give site_id IN (2,5).
                    var wtAuditWindowSite = new Pelmevia.Generated.WtAuditWindowSite();
                    wtAuditWindowSite.AddKeyField("audit_window_id");
                    wtAuditWindowSite.AuditWindowId = m_nPretextValue;
                    var auditWindowSites = wtAuditWindowSite.RetrieveArray();
                    var tmpIds = string.Join(",", auditWindowSites.ToList().Select(x => x.SiteId.ToString()).ToArray());
                    wtSelect.AddWhereCriteria("site_id IN (" + tmpIds + ")");
                }

                wtSelect.SetOrderBy("site_name");
                Pelmevia.DataAccess.SqlCe.WtSqlResults oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                if (oWtSqlResults.GetRowCount() > 0)
                {
                    bool bPerform = true;

                    if (oWtSqlResults.GetRowCount() >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                    {
                        Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                    }

                    if(bPerform)
                    {
                        for (int nRows = 0; nRows < oWtSqlResults.GetRowCount(); nRows++)
                        {
                            item = new ListViewItem();
                            item.Text = oWtSqlResults.GetValueAsString("site_name", nRows);
                            SearchListView.Items.Add(item);
                        }
                    }
                }

                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds site names from the available locations instead of the sites table. No site ids
        /// are stored with the rows, so OK returns only the name.
        /// </summary>
        private void LoadSiteInventoryInfo()
        {
            ListViewItem item;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
 
                var availableLocations = Pelmevia.Mobile.PPC.Inventory.Rules.WtItemRules.AvailableLocations(m_InventorySearch);

                if (availableLocations.Any())
                {
                    // Distinct removes repeated names, so a site with many available locations
                    // appears once.
                    IEnumerable<string> sites = availableLocations.Select(x => x.SiteName).Distinct();
                    // The same ordinal, case-sensitive, untrimmed contains test as the location
                    // lists; empty text keeps every site.
                    List<string> tempSites = sites.Where(x => x.Contains(FindEdit.Text)).ToList();

                    if (tempSites.Count >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                    {
                        Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                    }

                    for (int nRows = 0; nRows < tempSites.Count; nRows++)
                    {
                        item = new ListViewItem();
                        item.Text = tempSites[nRows];
                        SearchListView.Items.Add(item);
                    }
                }
                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Trims the text and runs it through FixQuotes; most loaders then place the result inside
        /// a quoted LIKE pattern.
        /// </summary>
        private string PreprocessFindText(string s)
        {
            return Pelmevia.DataAccess.SqlCe.WtSqlBase.FixQuotes(s.Trim());
        }

        /// <summary>
        /// Lists kit entries from temp_kit joined to item by item number, with total and processed
        /// quantities and the description, read within SqlTransaction.
        /// </summary>
        private void LoadKitInfo()
        {
            ListViewItem item;
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                wtSelect.MaxRows = Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize;
 
                wtSelect.AddFromTable("temp_kit");
                wtSelect.AddFromTable("item");
                wtSelect.AddSelectColumn("item.item_number");
                wtSelect.AddSelectColumn("total_qty");
                wtSelect.AddSelectColumn("proc_qty");
                wtSelect.AddSelectColumn("item.item_description");
                // The join criterion is written as plain text, so only temp_kit rows whose item
                // number exists in item are listed.
                wtSelect.AddWhereCriteria("item.item_number = temp_kit.item_number");

                if (FindEdit.Text.Trim().Length > 0)
                {
                    wtSelect.AddWhereCriteria("item.item_number LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'");
                }

                wtSelect.SetOrderBy("item.item_number");
                // Passing SqlTransaction runs the query inside the caller's transaction, so
                // changes made in it, such as the kit reset, are visible before commit.
                Pelmevia.DataAccess.SqlCe.WtSqlResults oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, SqlTransaction);
                if (oWtSqlResults.GetRowCount() > 0)
                {
                    bool bPerform = true;

                    if (oWtSqlResults.GetRowCount() >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                    {
                        Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                    }

                    if(bPerform)
                    {
                        SearchListView.Items.Clear();
                        for (int nRows = 0; nRows < oWtSqlResults.GetRowCount(); nRows++)
                        {
                            item = new ListViewItem();
                            item.Text = oWtSqlResults.GetValueAsString("item_number", nRows);
                            item.SubItems.Add(oWtSqlResults.GetValueAsString("total_qty", nRows));
                            item.SubItems.Add(oWtSqlResults.GetValueAsString("proc_qty", nRows));
                            item.SubItems.Add(oWtSqlResults.GetValueAsString("item_description", nRows));
                            SearchListView.Items.Add(item);
                        }
                    }
                }

                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Gets purchase orders from the web API rather than the local database: statuses Confirmed
        /// and Created, optionally narrowed by order number. Each row's Tag holds the order model
        /// for the caller.
        /// </summary>
        private void LoadPoInfo()
        {
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
 
                ListViewItem item;

                var orderApi = new PublicItemPurchaseOrderApi(MobileApi.ApiClient);
                var orderSearchRequest = new OrderSearchRequestModel();
 
                if (FindEdit.Text.Trim().Length > 0)
                {
                    // The untrimmed text is sent as the order-number filter; blank text sends
                    // none, so every confirmed and created order is returned.
                    orderSearchRequest.OrderNumber = FindEdit.Text;
                }

                // Both statuses travel in one request, so a single call covers both.
                List<OrderStatusEnum> orderStatuses = new List<OrderStatusEnum>();
                orderStatuses.Add(OrderStatusEnum.Confirmed);
                orderStatuses.Add(OrderStatusEnum.Created);
                orderSearchRequest.OrderStatus = orderStatuses;
                
                var result = orderApi.PublicItemPurchaseOrderGetOrders(orderSearchRequest);

                // && binds tighter than ||, so this reads as a missing result, or a result with
                // neither Data nor Messages; either becomes an ApiException with the localized
                // retrieve-error text.
                if (result == null || result.Data == null && result.Messages == null)
                {
                    throw new ApiException(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_PURCHASE_ORDER_RETRIEVE_ERROR);
                }

                // Only the first message is checked: a status other than 200 throws with that
                // message and the status code as title, shown by the ApiException catch below.
                if (result.Messages != null && result.Messages.Count > 0 && (int)result.Messages[0].HttpStatusCode != 200)
                {
                    throw new ApiException(result.Messages[0].Message, result.Messages[0].HttpStatusCode.ToString());
                }

                for (int nRows = 0; nRows < result.Data.Count; nRows++)
                {
                    item = new ListViewItem();
                    item.Text = result.Data[nRows].OrderNumber;
                    
                    // The whole order model goes in Tag so the caller gets more than the number
                    // through SelectedTag.
                    item.Tag = result.Data[nRows];
                    SearchListView.Items.Add(item);
                }

                CheckNoRecords();
            }
            catch (ApiException ex)
            {
                // API errors use the exception's title; any other failure falls to the next catch
                // and uses the form title.
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(ex.Message, ex.Title );
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same flow as LoadPoInfo, through the pick-pack-ship order API and with its own
        /// retrieve-error text.
        /// </summary>
        private void LoadOrderInfo()
        {
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ListViewItem item;

                var orderApi = new PublicItemPickPackShipOrderApi(MobileApi.ApiClient);
                var orderSearchRequest = new OrderSearchRequestModel();

                if (FindEdit.Text.Trim().Length > 0)
                {
                    orderSearchRequest.OrderNumber = FindEdit.Text;
                }

                List<OrderStatusEnum> orderStatuses = new List<OrderStatusEnum>();
                orderStatuses.Add(OrderStatusEnum.Confirmed);
                orderStatuses.Add(OrderStatusEnum.Created);
                orderSearchRequest.OrderStatus = orderStatuses;

                var result = orderApi.PublicItemPickPackShipOrderGetOrders(orderSearchRequest);

                if (result == null || result.Data == null && result.Messages == null)
                {
                    throw new ApiException(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_PICK_ORDER_RETRIEVE_ERROR);
                }

                if (result.Messages != null && result.Messages.Count > 0 && (int)result.Messages[0].HttpStatusCode != 200)
                {
                    throw new ApiException(result.Messages[0].Message, result.Messages[0].HttpStatusCode.ToString());
                }

                for (int nRows = 0; nRows < result.Data.Count; nRows++)
                {
                    item = new ListViewItem();
                    item.Text = result.Data[nRows].OrderNumber;
                    item.Tag = result.Data[nRows];
                    SearchListView.Items.Add(item);
                }

                CheckNoRecords();
            }
            catch (ApiException ex)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(ex.Message, ex.Title);
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists items on the order in m_nPretextValue. Search types other than 3 run an item
        /// query; types 2 and 3 with non-blank text also search serial numbers in trackbys and add
        /// a fourth subitem with the trackby type id. Rows are never tagged, so OK returns only the
        /// item number.
        /// </summary>
        private void LoadOrderItemInfo()
        {
            ListViewItem item;
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The OrderItem combo has at most item number, alternate number and All, so 3 only
                // arrives when a caller sets the public ItemSearchType.
                if (ItemSearchType != 3)
                {
                    wtSelect.MaxRows = Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize;
                    
                    wtSelect.AddFromTable("item");
                    wtSelect.AddFromTable("order_line");
                    wtSelect.AddFromTable("orders");
                    wtSelect.Distinct = true;

                    wtSelect.AddSelectColumn("item.item_number");
                    wtSelect.AddSelectColumn("item_description");
                    wtSelect.AddSelectColumn("item_alter_number");

                    wtSelect.AddWhereCriteria("order_line.item_id=item.item_id");
                    wtSelect.AddWhereCriteria("order_line.order_id=orders.order_id");

                    // Keeps order lines whose kit_order_line_id is 0 or equal to their own line
                    // id, leaving out lines that point to a different line.
                    wtSelect.AddWhereCriteria("(order_line.kit_order_line_id = order_line.order_line_id or order_line.kit_order_line_id = " + 0 + ")");
                    
                    String wherecriteria = String.Empty;

                    if (FindEdit.Text.Trim().Length > 0)
                    {
                        // 0 searches the item number, 1 the alternate number, 2 number, alternate
                        // number and description together; for 2 and BOLT the criterion is
                        // (item.item_number LIKE '%BOLT%' OR item.item_alter_number LIKE '%BOLT%'
                        // OR item.item_description LIKE '%BOLT%' ).
                        switch (ItemSearchType)
                        {
                            case 0:
                                wtSelect.SetOrderBy("item.item_number");
                                wherecriteria += "item.item_number LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'";
                                break;

                            case 1:
                                wtSelect.SetOrderBy("item.item_alter_number");
                                wherecriteria += "item.item_alter_number LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'";
                                break;

                            case 2:
                                wtSelect.SetOrderBy("item.item_number");
                                wherecriteria += "(item.item_number LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'";
                                wherecriteria += " OR item.item_alter_number LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'";
                                wherecriteria += " OR item.item_description LIKE '%" + PreprocessFindText(FindEdit.Text) + "%' )";
                                break;
                        }
                        wtSelect.AddWhereCriteria(wherecriteria);
                    }

                    // Restricts every row to the order whose id is in m_nPretextValue.
                    wtSelect.AddWhereCriteria("orders.order_id=" + m_nPretextValue);

                    wtSelect.SetOrderBy("item.item_number");
                    Pelmevia.DataAccess.SqlCe.WtSqlResults oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                    if (oWtSqlResults.GetRowCount() > 0)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        for (int nRows = 0; nRows < oWtSqlResults.GetRowCount(); nRows++)
                        {
                            item = new ListViewItem();
                            item.Text = oWtSqlResults.GetValueAsString("item_number", nRows);
                            item.SubItems.Add(oWtSqlResults.GetValueAsString("item_description", nRows));
                            item.SubItems.Add(oWtSqlResults.GetValueAsString("item_alter_number", nRows));
                            SearchListView.Items.Add(item);
                        }
                    }
                }

                // This second query needs typed text; with a blank box only the item query above
                // contributes rows.
                if (ItemSearchType == 2 || ItemSearchType == 3)
                {
                    if (FindEdit.Text.Trim().Length > 0)
                    {
                        wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
                        wtSelect.AddFromTable("trackbys");
                        wtSelect.AddFromTable("item");
                        wtSelect.AddFromTable("order_line");
                        wtSelect.AddFromTable("orders");

                        wtSelect.AddSelectColumn(" distinct item.item_number");
                        wtSelect.AddSelectColumn("item_description");
                        wtSelect.AddSelectColumn("item_alter_number");
                        wtSelect.AddSelectColumn("trackby_type_id");
                        wtSelect.AddWhereCriteria("order_line.item_id=item.item_id");
                        wtSelect.AddWhereCriteria("order_line.item_id=trackbys.item_id");
                        wtSelect.AddWhereCriteria("order_line.order_id=orders.order_id");
                        // Matches serial-number trackbys only, by partial value, on items of the
                        // same order.
                        wtSelect.AddWhereCriteria("trackbys.trackby_value LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'");
                        wtSelect.AddWhereCriteria("trackbys.trackby_type_id=" + (int)WtTrackbyTypeId.SerialNumber);
                        wtSelect.AddWhereCriteria("orders.order_id=" + m_nPretextValue);

                        wtSelect.SetOrderBy("item.item_number");
                        Pelmevia.DataAccess.SqlCe.WtSqlResults oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                        if (oWtSqlResults.GetRowCount() > 0)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            for (int nRows = 0; nRows < oWtSqlResults.GetRowCount(); nRows++)
                            {
                                item = new ListViewItem();
                                item.Text = oWtSqlResults.GetValueAsString("item_number", nRows);
                                item.SubItems.Add(oWtSqlResults.GetValueAsString("item_description", nRows));
                                item.SubItems.Add(oWtSqlResults.GetValueAsString("item_alter_number", nRows));
                                item.SubItems.Add(oWtSqlResults.GetValueAsString("trackby_type_id", nRows));
                                SearchListView.Items.Add(item);
                            }
                        }
                    }
                }
                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists non-kit items on the order in m_nPretextValue, with the same number,
        /// alternate-number or all-fields filter as LoadOrderItemInfo but without its kit-line
        /// criterion or serial-number search.
        /// </summary>
        private void LoadLineItemInfo()
        {
            ListViewItem item;
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                wtSelect.Distinct = true;
                wtSelect.MaxRows = Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize;

                wtSelect.AddFromTable("item");
                wtSelect.AddFromTable("order_line");
                wtSelect.AddFromTable("orders");
                wtSelect.AddSelectColumn("item.item_number");
                wtSelect.AddSelectColumn("item_description");
                wtSelect.AddSelectColumn("item_alter_number");
                wtSelect.AddWhereCriteria("order_line.item_id=item.item_id");
                wtSelect.AddWhereCriteria("order_line.order_id=orders.order_id");
                String wherecriteria = String.Empty;

                if (FindEdit.Text.Trim().Length > 0)
                {
                    switch (ItemSearchType)
                    {
                        case 0:
                            wtSelect.SetOrderBy("item.item_number");
                            wherecriteria += "item.item_number LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'";
                            break;

                        case 1:
                            wtSelect.SetOrderBy("item.item_alter_number");
                            wherecriteria += "item.item_alter_number LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'";
                            break;

                        case 2:
                            wtSelect.SetOrderBy("item.item_number");
                            wherecriteria += "(item.item_number LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'";
                            wherecriteria += " OR item.item_alter_number LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'";
                            wherecriteria += " OR item.item_description LIKE '%" + PreprocessFindText(FindEdit.Text) + "%' )";
                            break;
                    }
                    wtSelect.AddWhereCriteria(wherecriteria);
                }

                wtSelect.AddWhereCriteria("order_line.order_id=" + m_nPretextValue);
                // Kits are excluded here by item type rather than by order line.
                wtSelect.AddWhereCriteria("item.item_type_id<> " + (uint)WtItemType.Kit);
                wtSelect.SetOrderBy("item.item_number");
                Pelmevia.DataAccess.SqlCe.WtSqlResults oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                if (oWtSqlResults.GetRowCount() > 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    for (int nRows = 0; nRows < oWtSqlResults.GetRowCount(); nRows++)
                    {
                        item = new ListViewItem();
                        item.SubItems.Add(oWtSqlResults.GetValueAsString("item_description", nRows));
                        item.SubItems.Add(oWtSqlResults.GetValueAsString("item_alter_number", nRows));
                        item.Text = oWtSqlResults.GetValueAsString("item_number", nRows);
                        SearchListView.Items.Add(item);
                    }
                }
                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    
        #region IncludeKit
        /// <summary>
        /// Read by LoadInventoryItemInfo: kits are searchable only when this is true and the form
        /// type is not Build.
        /// </summary>
        public bool IncludeKit
        {
            get
            {
                return m_IncludeKit;
            }
            set
            {
                m_IncludeKit = value;
            }
        }
        #endregion

        /// <summary>
        /// Searches items through the web API using the field chosen in the combo. The request
        /// excludes item types by calling screen: Service and NonInventory always, Kit unless
        /// IncludeKit is set outside Build, and also KitComponent and RawMaterial for Build. Each
        /// row carries the returned model in Tag, which OK hands back as SelectedTag.
        /// </summary>
        private void LoadInventoryItemInfo()
        {
            ListViewItem item;
            PublicItemsApi wsItem = new PublicItemsApi( MobileApi.ApiClient);

            var requestSearch = new ItemSearchRequest();
            requestSearch.ExactMatch = false;
            // The combo index held in m_ItemSearchType is converted to the API field; any index
            // above 5 searches all fields.
            requestSearch.SearchByField = ConvertToApiSearchType(m_ItemSearchType);
            // Partial matching is requested, and the text is trimmed and passed through FixQuotes
            // before being sent.
            requestSearch.SearchString = PreprocessFindText(FindEdit.Text);
            
            // The list starts empty on every search, so exclusions never carry over from an
            // earlier call.
            requestSearch.InvalidTypes = new List<int?>(); 
            if ( !IncludeKit || searchForm == WtFormType.Build )
                requestSearch.InvalidTypes.Add((int)WtItemType.Kit);

            requestSearch.InvalidTypes.Add((int)WtItemType.Service);
            requestSearch.InvalidTypes.Add((int)WtItemType.NonInventory);

            if (searchForm == WtFormType.Add)
            {
                requestSearch.InvalidTypes.Add((int)WtItemType.Kit);
                requestSearch.InvalidTypes.Add((int)WtItemType.Service);
                requestSearch.InvalidTypes.Add((int)WtItemType.NonInventory);
            }
            // Build also excludes KitComponent and RawMaterial, on top of the Kit exclusion added
            // above.
            if (searchForm == WtFormType.Build)
            {
                requestSearch.InvalidTypes.Add((int)WtItemType.KitComponent);
                requestSearch.InvalidTypes.Add((int)WtItemType.RawMaterial);
            }

            // The user's WorkingSites and this form's AuditLocation go with the request unchanged.
            requestSearch.WorkingSites = WtPpcUtility.UserLoggedOn.WorkingSites;
            requestSearch.AuditLocation = AuditLocation;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                
                var result = wsItem.PublicItemsSearchForItemsFromMobile(requestSearch);

                if (result != null)
                {

                    if (result.Data != null || result.Messages != null)
                    {
                        // Reaching MaxQuerySize only warns; every returned row is still
                        // considered.
                        if (result.Data.Count >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                        {
                            Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                        }

                        for (int i = 0; i < result.Data.Count; i++)
                        {
                            // A kit component is skipped only when its LPN is empty; one that has
                            // an LPN is listed like any other item.
                            if (result.Data[i].AssetTypeId == (int?)WtItemType.KitComponent && string.IsNullOrEmpty(result.Data[i].LPN))
                                continue;  //to hide the kit components 
                            item = new ListViewItem();
                            item.Text = result.Data[i].ItemNumber;
                            item.SubItems.Add(result.Data[i].AssetDescription);
                            item.SubItems.Add(result.Data[i].AltItemNumber);
                            item.SubItems.Add(result.Data[i].SerialNumber);
                            item.SubItems.Add(result.Data[i].Lot);
                            item.SubItems.Add(result.Data[i].DateCode);
                            item.SubItems.Add(result.Data[i].AssetTypeNumber);
                            // The full API model is kept in Tag so the caller can read serial, lot
                            // and other fields through SelectedTag.
                            item.Tag = result.Data[i];
                            SearchListView.Items.Add(item);
                        }
                    }
                }
                
                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text );
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists tracking values for one item and location from the web API. The request starts
        /// from the caller's preset trackby values, and typed text replaces the value for m_eType.
        /// The endpoint follows m_TrackbySearchType, rows are de-duplicated by raw value, and date
        /// codes are shown in the client format.
        /// </summary>
        private void LoadTrackbyInfo()
        {
            ArrayList alTrackby = new ArrayList();
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                
                ListViewItem item;

                PublicItemsApi wsItem = new PublicItemsApi( MobileApi.ApiClient);

                ItemTrackbyRequestIMPROVED request = new ItemTrackbyRequestIMPROVED();
                request.TrackbyValues = new Dictionary<string, string>();

                // Keys are turned into strings because the request dictionary is keyed by string;
                // the caller's dictionary is left unchanged.
                foreach (KeyValuePair<int, string> kv in m_dTrackbyValues)
                {
                    request.TrackbyValues.Add(kv.Key.ToString(), kv.Value);
                }

                if (FindEdit.Text.Trim().Length > 0)
                {
                    // Drops any preset value for the searched type so the typed text takes its
                    // place: a preset lot 7 with m_eType Lot and text L2 sends lot L2.
                    request.TrackbyValues.Remove(((int)m_eType).ToString());
                    switch (m_eType)
                    {
                        case WtTrackbyTypeId.LicensePlateNumber:
                            // License plate numbers go under key -1 rather than their type id, so
                            // the Remove above, which uses the type id, does not touch that key.
                            request.TrackbyValues.Add((-1).ToString(), FindEdit.Text);
                            break;

                        case WtTrackbyTypeId.SerialNumber:
                            request.TrackbyValues.Add((int)WtTrackbyTypeId.SerialNumber + "" , FindEdit.Text);
                            break;

                        case WtTrackbyTypeId.Lot:
                            request.TrackbyValues.Add((int)WtTrackbyTypeId.Lot + "", FindEdit.Text);
                            break;

                        case WtTrackbyTypeId.DateCode:
                            string searchValue = "";
                            try
                            {
                                // Typed date codes are parsed in the device culture and resent in
                                // ServerDateCodeFormat; text that does not parse is sent as typed.
                                DateTime dtTmp = DateTime.Parse(FindEdit.Text);
                                searchValue = dtTmp.ToString(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.ServerDateCodeFormat);
                            }
                            catch (System.Exception)
                            {
                                searchValue = FindEdit.Text;
                            }
                            request.TrackbyValues.Add((int)WtTrackbyTypeId.DateCode + "", searchValue);
                            break;
                    }
                }

                request.AssetId = m_nItemId;
                request.LocationId = m_nLocationId;

                // Guardian id and type are added only for checkout searches.
                if (m_TrackbySearchType == TrackbySearchType.Checkout)
                {
                    request.GuardianId = m_nGuardianId;
                    request.GuardianType = m_nGuardianType;
                }

                // TrackbyTypeId is always sent, even with a blank box, so the server knows which
                // kind of value to list.
                request.TrackbyTypeId = (int)m_eType;
                request.WorkingSites = WtPpcUtility.UserLoggedOn.WorkingSites;

                PelmeviaResultOfListOfItemTrackbyValue result = new PelmeviaResultOfListOfItemTrackbyValue();

                // Available and All each have their own call; any other value uses the checked-out
                // call.
                if (m_TrackbySearchType == TrackbySearchType.Available)
                {
                    result = wsItem.PublicItemsGetItemTrackbyValuesAvailableImproved(request);
                }
                else if (m_TrackbySearchType == TrackbySearchType.All)
                {
                    result = wsItem.PublicItemsGetAllItemTrackbyValuesImproved(request);
                }
                else
                {
                    result = wsItem.PublicItemsGetItemTrackbyValuesCheckedOutImproved(request);
                }

                // A missing result, missing data or HasError set becomes a plain Exception with
                // the localized trackby error, shown with the form title; a non-200 first message
                // becomes an ApiException shown with its status code as title.
                if (result == null || result.Data == null || result.HasError == true)
                {
                    throw new Exception(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_TRACKBY_RETRIEVE_ERROR);
                }

                if (result.Messages != null && result.Messages.Count > 0 && (int)result.Messages[0].HttpStatusCode != 200)
                {
                    throw new ApiException(result.Messages[0].Message, result.Messages[0].HttpStatusCode.ToString());
                }
 
                for (int nRows = 0; nRows < result.Data.Count; nRows++)
                {
                    string sTrackbyValue = result.Data[nRows].TrackbyValue;
                    // Date codes are shown in ClientDateCodeFormat; values that do not parse stay
                    // as received.
                    if (m_eType == WtTrackbyTypeId.DateCode)
                    {
                        try
                        {
                            DateTime dtTmp = DateTime.Parse(sTrackbyValue);
                            sTrackbyValue = dtTmp.ToString(WtPpcUtility.ClientDateCodeFormat);
                        }
                        catch (System.Exception)
                        {

                        }
                    }
                    item = new ListViewItem();
                    item.Text = sTrackbyValue;
                    item.Tag = result.Data[nRows];
                    // De-duplicates on the raw server value, not the formatted text: for A1, A1,
                    // B2 the list shows two rows, and the first A1 row's Tag is the one kept.
                    if (!alTrackby.Contains(result.Data[nRows].TrackbyValue))
                    {
                        alTrackby.Add(result.Data[nRows].TrackbyValue);
                        SearchListView.Items.Add(item);
                    }
                }

                CheckNoRecords();
            }
            catch (ApiException ex)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(ex.Message, ex.Title);
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists values for one custom field: the predefined values first, then, unless
        /// m_bCustomFieldValueNotExtra is set, distinct values already stored in DCF_value for
        /// m_DCFID, after a divider row when predefined values exist. bFirstLoad ignores the typed
        /// text so the first view shows every value. Errors are logged and shown in a plain message
        /// box.
        /// </summary>
        private void LoadDCF(bool bFirstLoad)
        {
            ListViewItem item;
            int i;
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            Pelmevia.DataAccess.SqlCe.WtSqlResults oWtSqlResults;
            try
            {
                // Parsed before any rows are added, so a non-numeric type sends the whole load to
                // the catch below with an empty list.
                int iDcfType = Convert.ToInt32(m_sUsrDefFields);
                Cursor.Current = Cursors.WaitCursor;
                if (m_alCustomFieldPredefinedValues.Count > 0)
                {
                    foreach (string sPdfValue in m_alCustomFieldPredefinedValues)
                    {
                        item = new ListViewItem();
                        item.Text = sPdfValue;
                        // Predefined values are filtered in memory with a case-insensitive
                        // contains on the trimmed text; for example bl keeps Blue.
                        if (bFirstLoad || FindEdit.Text.Trim().Length == 0)
                            SearchListView.Items.Add(item);
                        else if (sPdfValue.ToLower().Contains(FindEdit.Text.Trim().ToLower()))
                        {
                            SearchListView.Items.Add(item);
                        }
                    }
                }
                // This part runs even when the predefined list is empty, so a field without
                // presets lists only stored values.
                if ( !m_bCustomFieldValueNotExtra)
                {
                    wtSelect.AddFromTable("DCF_value");
                    wtSelect.Distinct = true;
                    // The field type picks the column: 2 uses DCF_number_value, 1, 8 and 11 use
                    // DCF_text_value and 5 uses DCF_date_value. Each adds non-blank and non-null
                    // criteria and, after the first load, a LIKE on the trimmed text with single
                    // quotes doubled.
                    switch (iDcfType)
                    {
                        case 2:
                            wtSelect.AddSelectColumn("count (*)");

                            wtSelect.AddWhereCriteria("LTRIM(RTRIM(DCF_number_value)) != ''");
                            wtSelect.AddWhereCriteria("DCF_number_value is not null");
                    
                            if (!bFirstLoad && FindEdit.Text.Trim().Length > 0)
                            {
                                wtSelect.AddWhereCriteria("DCF_number_value LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");
                            }
                            break;

                        case 1:
                        case 8:
                        case 11:
                            wtSelect.AddSelectColumn("count (*)");

                            wtSelect.AddWhereCriteria("LTRIM(RTRIM(DCF_text_value)) != ''");
                            wtSelect.AddWhereCriteria("DCF_text_value is not null");
                    
                            if (!bFirstLoad && FindEdit.Text.Trim().Length > 0)
                            {
                                wtSelect.AddWhereCriteria("DCF_text_value LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");
                            }
                            break;

                        case 5:
                            wtSelect.AddSelectColumn("count (*)");

                            wtSelect.AddWhereCriteria("LTRIM(RTRIM(DCF_date_value)) != ''");
                            wtSelect.AddWhereCriteria("DCF_date_value is not null");
                    
                            if (!bFirstLoad && FindEdit.Text.Trim().Length > 0)
                            {
                                wtSelect.AddWhereCriteria("DCF_date_value LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");
                            }
                            break;
                    }
                    wtSelect.AddWhereCriteria("DCF_id", "=", m_DCFID);
                    oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                    // The count query runs first and only a count above zero leads to the value
                    // query; reaching MaxQuerySize only warns, since the value query sets no row
                    // cap.
                    if (oWtSqlResults.GetValueAsInt(0, 0) > 0)
                    {
                        bool bPerform = true;

                        if ( oWtSqlResults.GetValueAsInt(0, 0) >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                        {
                            Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                        }

                        if (bPerform)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            // A fresh select with the same criteria, this time returning the
                            // values themselves.
                            wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
                            wtSelect.AddFromTable("DCF_value");
                            wtSelect.Distinct = true;

                            switch (iDcfType)
                            {
                                case 2:
                                    wtSelect.AddSelectColumn("DCF_number_value");
                                    wtSelect.AddWhereCriteria("LTRIM(RTRIM(DCF_number_value)) != ''");
                                    wtSelect.AddWhereCriteria("DCF_number_value is not null");

                                    if (!bFirstLoad && FindEdit.Text.Trim().Length > 0)
                                    {
                                        wtSelect.AddWhereCriteria("DCF_number_value LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");
                                    }
                                    break;

                                case 1:
                                case 8:
                                case 11:
                                    wtSelect.AddSelectColumn("DCF_text_value");
                                    wtSelect.AddWhereCriteria("LTRIM(RTRIM(DCF_text_value)) != ''");
                                    wtSelect.AddWhereCriteria("DCF_text_value is not null");

                                    if (!bFirstLoad && FindEdit.Text.Trim().Length > 0)
                                    {
                                        wtSelect.AddWhereCriteria("DCF_text_value LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");
                                    }
                                    break;

                                case 5:
                                    wtSelect.AddSelectColumn("DCF_date_value");
                                    wtSelect.AddWhereCriteria("LTRIM(RTRIM(DCF_date_value)) != ''");
                                    wtSelect.AddWhereCriteria("DCF_date_value is not null");

                                    if (!bFirstLoad && FindEdit.Text.Trim().Length > 0)
                                    {
                                        wtSelect.AddWhereCriteria("DCF_date_value LIKE '%" + FindEdit.Text.Trim().Replace("'", "''") + "%'");
                                    }
                                    break;
                            }
                            wtSelect.AddWhereCriteria("DCF_id", "=", m_DCFID);
                            oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                            // The divider is added whenever predefined values exist and the count
                            // was above zero.
                            if (m_alCustomFieldPredefinedValues.Count > 0)
                            {
                                // add line seperator
                                item = new ListViewItem();
                                item.Text = LINE_SEPERATOR;
                                SearchListView.Items.Add(item);
                            }
                            for (i = 0; i < oWtSqlResults.GetRowCount(); i++)
                            {
                                string sDcfValue = "";
                                switch (iDcfType)
                                {
                                    case 2:
                                        sDcfValue = oWtSqlResults.GetValueAsString("DCF_number_value", i);
                                        break;

                                    case 1:
                                    case 8:
                                    case 11:
                                        sDcfValue = oWtSqlResults.GetValueAsString("DCF_text_value", i);
                                        break;

                                    case 5:
                                        sDcfValue = oWtSqlResults.GetValueAsString("DCF_date_value", i);
                                        break;
                                }
                                bool bOkToAdd = true;
                                // Stored values equal to a predefined one, ignoring case, are
                                // skipped: presets Red and Blue with stored red and Green list
                                // Red, Blue, the divider, then Green.
                                if (m_alCustomFieldPredefinedValues.Count > 0)
                                {
                                    foreach (string sPdfValue in m_alCustomFieldPredefinedValues)
                                    {
                                        if (string.Compare(sPdfValue, sDcfValue, true) == 0)
                                        {
                                            bOkToAdd = false;
                                            break;
                                        }
                                    }
                                }
                                if (bOkToAdd)
                                {
                                    item = new ListViewItem();
                                    item.Text = sDcfValue;
                                    SearchListView.Items.Add(item);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The log gets the full exception text including the stack, while the user sees
                // only the message.
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "SearchForm.LoadDCF(): " + ex.ToString());
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists units of measure by name with their abbreviation, ordered by name, using the
        /// shared local-loader pattern.
        /// </summary>
        private void LoadUom()
        {
            ListViewItem item;
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                wtSelect.MaxRows = Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize;
                
                wtSelect.AddFromTable("uom");

                wtSelect.AddSelectColumn("uom_name");
                wtSelect.AddSelectColumn("uom_abbreviation");

                if (FindEdit.Text.Trim().Length > 0)
                {
                    // Typed text matches either the name or the abbreviation; for kg a row
                    // qualifies when either column contains kg.
                    wtSelect.AddWhereCriteria("uom_name LIKE '%" + PreprocessFindText(FindEdit.Text) + "%' OR uom_abbreviation LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'");
                }

                wtSelect.SetOrderBy("uom_name");
                Pelmevia.DataAccess.SqlCe.WtSqlResults oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                if (oWtSqlResults.GetRowCount() > 0)
                {
                    bool bPerform = true;

                    if (oWtSqlResults.GetRowCount() >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                    {
                        Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                    }

                    if (bPerform)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        for (int nRows = 0; nRows < oWtSqlResults.GetRowCount(); nRows++)
                        {
                            item = new ListViewItem();
                            item.SubItems.Add(oWtSqlResults.GetValueAsString("uom_abbreviation", nRows));
                            item.Text = oWtSqlResults.GetValueAsString("uom_name", nRows);
                            SearchListView.Items.Add(item);
                        }
                    }
                }
                    
                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lists audit windows with description and start and end dates, searched by name or
        /// description; the dates are shown as the strings GetValueAsString returns.
        /// </summary>
        private void LoadAuditWindow()
        {
            ListViewItem item;
            Pelmevia.DataAccess.SqlCe.WtSqlSelect wtSelect = new Pelmevia.DataAccess.SqlCe.WtSqlSelect();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                wtSelect.MaxRows = Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize;

                wtSelect.AddFromTable("audit_window");
                wtSelect.AddSelectColumn("audit_window_name");
                wtSelect.AddSelectColumn("audit_window_desc");
                wtSelect.AddSelectColumn("audit_window_start_date");
                wtSelect.AddSelectColumn("audit_window_end_date");

                if (FindEdit.Text.Trim().Length > 0)
                {
                    // As with units of measure, the text matches either of two columns.
                    wtSelect.AddWhereCriteria("audit_window_name LIKE '%" + PreprocessFindText(FindEdit.Text) + "%' OR audit_window_desc LIKE '%" + PreprocessFindText(FindEdit.Text) + "%'");
                }

                wtSelect.SetOrderBy("audit_window_name");
                Pelmevia.DataAccess.SqlCe.WtSqlResults oWtSqlResults = wtSelect.ExecuteSql(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                if (oWtSqlResults.GetRowCount() > 0)
                {
                    bool bPerform = true;

                    if (oWtSqlResults.GetRowCount() >= Pelmevia.Mobile.PPC.Utility.WtPpcUtility.MaxQuerySize)
                    {
                        Pelmevia.Mobile.Utility.WtMobileUtility.ShowMessageBox(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_OVER_MAX, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_TITLE);
                    }

                    if (bPerform)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        for (int nRows = 0; nRows < oWtSqlResults.GetRowCount(); nRows++)
                        {
                            item = new ListViewItem();
                            // Subitems follow the column order description, start date, end date.
                            item.SubItems.Add(oWtSqlResults.GetValueAsString("audit_window_desc", nRows));
                            item.SubItems.Add(oWtSqlResults.GetValueAsString("audit_window_start_date", nRows));
                            item.SubItems.Add(oWtSqlResults.GetValueAsString("audit_window_end_date", nRows));
                            item.Text = oWtSqlResults.GetValueAsString("audit_window_name", nRows);
                            SearchListView.Items.Add(item);
                        }
                    }
                }

                CheckNoRecords();
            }
            catch (Exception e)
            {
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(e.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region ItemSearchType
        /// <summary>
        /// Combo index used as the item search field: 0 item number, 1 alternate number, 2 all, 3
        /// serial number, 4 lot, 5 date code. The combo handler sets it and the item, order-item
        /// and line-item loaders read it; being public, callers can also set values the combo does
        /// not offer.
        /// </summary>
        public int ItemSearchType
        {
            get
            {
                return m_ItemSearchType;
            }
            set
            {
                m_ItemSearchType = value;
            }
        }
        /// <summary>
        /// Starts at 0, the item-number search, and stays there for non-item searches, whose combo
        /// is never filled.
        /// </summary>
        private int m_ItemSearchType;
        #endregion

        /// <summary>
        /// Copies the selection into ItemSearchType, treating no selection (-1) as 0, saves it as
        /// the default and returns focus to FindEdit with its text selected. It does not rerun the
        /// search.
        /// </summary>
        private void comboBoxSearchItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemSearchType = comboBoxSearchItem.SelectedIndex >= 0 ? comboBoxSearchItem.SelectedIndex : 0;
            SaveDefaultItemSearchType();
            FindEdit.Focus();
            FindEdit.SelectAll();
        }

        /// <summary>
        /// Enter while FindEdit has focus runs the search and stops there; every other key, and
        /// Enter pressed elsewhere, goes on to the base ProcessKeyPress.
        /// </summary>
        public void ProcessKeyPress_Search(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (FindEdit.Focused )
                {
                    FindButton_Click(sender, e);
                    return;
                }
            }
            ProcessKeyPress(sender, e);
        }

        private void FindEdit_TextChanged(object sender, EventArgs e)
        {
        }

        #region Item Search Type
        /// <summary>
        /// Reads the saved search field from the registry value SearchItemType. 0, 1, 3, 4 and 5
        /// are kept and any other value becomes 2; a key that does not open or any error also gives
        /// 2 and is logged in the error case.
        /// </summary>
        private int GetDefaultItemSearchType()
        {
            int nSearchItemType = -1;
            
            try
            {
                Pelmevia.Utility.PelmeviaRegistry.RootKey hKey = Pelmevia.Utility.PelmeviaRegistry.RootNameToValue("HKEY_LOCAL_MACHINE");
                int ret = Pelmevia.Utility.PelmeviaRegistry.OpenKey(hKey, "\\SOFTWARE\\Apps\\Pelmevia InventoryCloud");
                if (ret != 0)
                {
                    int defaulttype = Pelmevia.Utility.PelmeviaRegistry.QueryValueInteger(ret, "SearchItemType");
                    switch (defaulttype)
                    {
                        case 1:
                            nSearchItemType = 1;
                            break;
                        case 0:
                            nSearchItemType = 0;
                            break;
                        case 3:
                            nSearchItemType = 3;
                            break;
                        case 4:
                            nSearchItemType = 4;
                            break;
                        case 5:
                            nSearchItemType = 5;
                            break;
                        default:
                            nSearchItemType = 2;
                            break;
                    }

                    // When the key opened, the result is capped at the last combo index: a saved 5
                    // on an OrderItem search with three entries becomes 2.
                    if (nSearchItemType > comboBoxSearchItem.Items.Count - 1)
                        nSearchItemType = comboBoxSearchItem.Items.Count - 1;
                }
                else
                {
                    nSearchItemType = 2;
                }
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "SearchForm.GetDefaultItemSearchType: " + ex.Message );
                nSearchItemType = 2;
            }
            return nSearchItemType;
        }

        /// <summary>
        /// Writes m_ItemSearchType to the registry, creating the key when it cannot be opened and
        /// then opening it again. Failures are logged and otherwise ignored, so the search keeps
        /// working without a saved default.
        /// </summary>
        private void SaveDefaultItemSearchType()
        {
            // A 2 produced by PresetSearchToAll is not saved, so the preset does not replace the
            // user's own choice.
            if (PresetSearchToAll && ItemSearchType == 2)
            {
                return;
            }
            try
            {
                Pelmevia.Utility.PelmeviaRegistry.RootKey hKey = Pelmevia.Utility.PelmeviaRegistry.RootNameToValue("HKEY_LOCAL_MACHINE");
                int ret = Pelmevia.Utility.PelmeviaRegistry.OpenKey(hKey, "\\SOFTWARE\\Apps\\Pelmevia InventoryCloud");
                if (ret != 0)
                {
                    Pelmevia.Utility.PelmeviaRegistry.SetValue(ret, "SearchItemType", m_ItemSearchType);
                }
                else 
                {
                    Pelmevia.Utility.PelmeviaRegistry.KeyDisposition pdis = (Pelmevia.Utility.PelmeviaRegistry.KeyDisposition)0;
                    Pelmevia.Utility.PelmeviaRegistry.CreateKey(hKey, "\\SOFTWARE\\Apps\\Pelmevia InventoryCloud", "", ref pdis);
                    ret = Pelmevia.Utility.PelmeviaRegistry.OpenKey(hKey, "\\SOFTWARE\\Apps\\Pelmevia InventoryCloud");
                    if (ret != 0)
                    {
                        Pelmevia.Utility.PelmeviaRegistry.SetValue(ret, "SearchItemType", m_ItemSearchType);
                    }
                }
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, "SearchForm.SaveDefaultItemSearchType: " + ex.Message);
            }

        }
        #endregion

        /// <summary>
        /// Brings the label in front of the list only when no rows were added; FindButton_Click and
        /// SetupListView send it back, so a search with results leaves it hidden.
        /// </summary>
        private void CheckNoRecords()
        {
            if (SearchListView.Items.Count == 0)
            {
                lblNoRecords.BringToFront();
            }
        }

        #region convert item search type

        /// <summary>
        /// Maps the combo index to the API search field; 0 to 5 follow ItemSearchTypeEnum, and
        /// anything else, including 6 and -1, searches all fields.
        /// </summary>
        public ItemSearchByField ConvertToApiSearchType(int type)
        {
            switch (type)
            {
                case 0:
                    return ItemSearchByField.ItemNumber;
                case 1:
                    return ItemSearchByField.AltNumber;
                case 2:
                    return ItemSearchByField.All;
                case 3:
                    return ItemSearchByField.SerialNumber;
                case 4:
                    return ItemSearchByField.Lot;
                case 5:
                    return ItemSearchByField.DateCode;
                default:
                    return ItemSearchByField.All;
            }
        }
        #endregion
    }
}
