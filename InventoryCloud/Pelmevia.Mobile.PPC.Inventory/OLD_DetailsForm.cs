/*
 * Runs a mobile inventory lookup screen: an item, site, location and lot, date code or serial are
 * entered and validated, and the matching item is shown as a row in a results list from which
 * labels can be printed. Construction builds the controls, loads captions, registers six field
 * entries in the inherited ControlList and resets to the default site. Leaving the item box runs
 * OnItemRefresh, which loads m_Item and may fill site and location from a serial record.
 * SetupPrimaryLocation then fills the primary location unless m_bSetUpPrimaryLocation was cleared
 * for that one call. The OK buttons validate track-bys and store in m_ButtonSearch which search
 * the panel handlers repeat.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.Utility;
using IO.Swagger.Model;

namespace Pelmevia.Mobile.PPC.Inventory
{
        /// <summary>
        /// Builds on ScannableBaseForm and uses several of its members without declaring them:
        /// ControlList, gnCurrentControl, bInfoLabelClicked and the focus, toggle and error helpers
        /// called below.
        /// </summary>
        public class OLD_DetailsForm : ScannableBaseForm
        {
            /// <summary>
            /// Backing store for CurrentTran. Only ClickOKButton2 reads it, handing it to
            /// ProcessTrackBys; ClickOKButton builds a fresh WtTran instead.
            /// </summary>
            private WtTran m_Trans;

            public WtTran CurrentTran
            {
                get { return m_Trans; }
                set { m_Trans = value; }
            }

            /// <summary>
            /// Current item. OnItemRefresh replaces it with the search result, which may be null. A
            /// null item or an ItemId of 0 counts as "no item chosen" in ClickOKButton and
            /// SetupPrimaryLocation.
            /// </summary>
            protected WtItem m_Item = new WtItem();
            /// <summary>
            /// Current site. SetupDefaultSiteInfo sets it on every reset and SetupPrimaryLocation
            /// replaces it only while it is null or has SiteId 0. Text typed into SiteEdit is never
            /// copied into it, yet LocationInfoLabel_Click scopes its search by this SiteId.
            /// </summary>
            protected WtSite m_Site = new WtSite();
            /// <summary>
            /// Track-by values collected by ProcessTrackBys during ClickOKButton, passed by ref so
            /// they persist between searches; ClickOKButton2 uses a fresh local dictionary instead.
            /// </summary>
            protected Dictionary<int, string> m_TrackbyValueList = new Dictionary<int, string>();

            protected bool m_bCanNew;
            protected bool m_bRefreshed;
            /// <summary>
            /// One-shot skip flag for SetupPrimaryLocation. OnItemRefresh clears it after filling
            /// site and location from a serial record; the next SetupPrimaryLocation call sets it
            /// back to true and returns without overwriting those fields.
            /// </summary>
            protected bool m_bSetUpPrimaryLocation = true;
            /// <summary>
            /// Checked by both collapsible-panel click handlers before they repeat the last search.
            /// </summary>
            private bool m_bRunSearch = true;
            /// <summary>
            /// Which search the panel handlers repeat: 0 (the default) reruns ClickOKButton, 1
            /// reruns ClickOKButton2.
            /// </summary>
            private int m_ButtonSearch;

            protected Pelmevia.Mobile.CustomControl.ClickableLabel KitItemNumberLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemNumberLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel LocationLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel POLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel SupplierLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel CustomerLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel LotLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel DateCodeLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel SerialNumberLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel QuantityLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel SiteLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel FromSiteLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ToSiteLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel FromLocationLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ToLocationLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton ItemInfoLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton KitItemInfoLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton SiteInfoLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton LocationInfoLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton SupplierInfoLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton CustomerInfoLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton FromSiteInfoLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton ToSiteInfoLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton FromLocationInfoLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton ToLocationInfoLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton POInfoLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel OrderLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton OrderInfoLabel;
            protected System.Windows.Forms.TextBox OrderEdit;
            protected System.Windows.Forms.TextBox ItemEdit;
            protected System.Windows.Forms.TextBox KitItemEdit;
            protected System.Windows.Forms.TextBox LocationEdit;
            protected System.Windows.Forms.TextBox POEdit;
            protected System.Windows.Forms.TextBox SupplierEdit;
            protected System.Windows.Forms.TextBox LotEdit;
            protected System.Windows.Forms.TextBox DateCodeEdit;
            protected System.Windows.Forms.TextBox SerialNumberEdit;
            protected System.Windows.Forms.TextBox QuantityEdit;
            protected System.Windows.Forms.Button OKButton;
            protected Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
            protected System.Windows.Forms.Button ResetButton;
            protected System.Windows.Forms.TextBox SiteEdit;
            protected System.Windows.Forms.TextBox CustomerEdit;
            protected System.Windows.Forms.TextBox FromSiteEdit;
            protected System.Windows.Forms.TextBox ToSiteEdit;
            protected System.Windows.Forms.TextBox FromLocationEdit;
            protected System.Windows.Forms.TextBox ToLocationEdit;
            protected System.Windows.Forms.TextBox TranCodeEdit;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel TranCodeLabel;
            protected System.Windows.Forms.TextBox ReasonEdit;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ReasonLabel;
            protected Pelmevia.Mobile.CustomControl.ImageButton ReasonInfoLabel;
            protected System.Windows.Forms.ComboBox ComputationInfoLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel RequestNumberLabel;
            protected System.Windows.Forms.TextBox RequestNumberEdit;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel DueDateOptionLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel DateOptionLabel;
            protected System.Windows.Forms.ComboBox DueDateTypeCombo;
            protected Pelmevia.Mobile.CustomControl.DateTimePicker DueDatePicker;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemDescLabel;
            protected System.Windows.Forms.TextBox ItemDesc;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemAltNumberLabel;
            protected System.Windows.Forms.TextBox ItemAltNumber;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemCostLabel;
            protected System.Windows.Forms.TextBox ItemCost;
            protected System.Windows.Forms.Label ItemFillOutLabel;
            protected System.Windows.Forms.CheckBox RefNumber;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemRefNumberLabel;
            protected System.Windows.Forms.CheckBox ItemSupplier;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemSupplierLabel;
            protected System.Windows.Forms.CheckBox ItemCustomer;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemCustomerLabel;
            protected System.Windows.Forms.Label ItemTrackByLabel;
            protected System.Windows.Forms.CheckBox ItemSN;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemSNLabel;
            protected System.Windows.Forms.CheckBox ItemLot;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemLotLabel;
            protected System.Windows.Forms.CheckBox ItemDateCode;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemDateCodeLabel;
            protected System.Windows.Forms.CheckBox ItemPallet;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel ItemPalletLabel;
            protected Pelmevia.Mobile.CustomControl.ClickableLabel NumOfReceiptLabel;
            protected System.Windows.Forms.TextBox NumOfReceipt;
            /// <summary>
            /// Upper panel holding the input fields and the Reset and OK buttons; the handlers
            /// below collapse it whenever the results panel is opened.
            /// </summary>
            private WtCollapsiblePanel wtFilterCollapse;
            /// <summary>
            /// Lower panel holding SearchListView and FilterButton; it starts collapsed and
            /// ClickOKButton expands it once a search has run.
            /// </summary>
            private WtCollapsiblePanel wtResultsCollapse;
            private System.Windows.Forms.Panel panel2;
            /// <summary>
            /// Results grid. Its eight columns are added in LoadLanguageStrings, and PrintLabel
            /// reads subitems 0 to 7 by position, so each row must be built in that column order.
            /// </summary>
            private System.Windows.Forms.ListView SearchListView;
            private System.Windows.Forms.Button OK2Button;
            private System.Windows.Forms.Button FilterButton;
            private System.Windows.Forms.Button PrintLabelButton;

            public OLD_DetailsForm()
            {
                Constructor();
            }

            /// <summary>
            /// Order matters: InitializeComponent must create the controls before captions and
            /// columns are applied to them. ControlList must hold its entries before OnReset runs
            /// ResetPinning and the track-by layout over it.
            /// </summary>
            private void Constructor()
            {
                InitializeComponent();
                LoadLanguageStrings();
                InitializeControlArray();

                OnReset();
            }

            /// <summary>
            /// Only forwards to the base; no extra resources are released.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
            }

            #region Functions
            /// <summary>
            /// Registers six entries in ControlList, in the order item, site, location, lot, date
            /// code and serial number. LabelClick and ResetPinning find fields through these
            /// entries.
            /// </summary>
            private void InitializeControlArray()
            {
                // Clearing first keeps the list at exactly six entries even if this method runs
                // again.
                ControlList.Clear();

                // Each entry ties an edit box to its caption label and, for item, site and
                // location, to the info button beside it; tapping the caption runs LabelClick for
                // that entry.
                WtControl item = new WtControl();

                item.ControlObj = ItemEdit;
                item.ControlObj.Name = "ItemEdit";
                item.LabelControlObj = ItemNumberLabel;
                item.InfoControlObj = ItemInfoLabel;
                // Subscribes the caption to LabelClick; every call of this method adds another
                // subscription, because event handlers accumulate.
                ItemNumberLabel.Click += new EventHandler(LabelClick);
                item.CtlEnabled = true;
                item.CtlPinned = false;
                item.CtlName = "ItemEdit";
                ItemNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke;
                ControlList.Add(item);
                // Moves the info button to x = 210 at the edit box's top edge, overriding the
                // designer's x = 201.
                ItemInfoLabel.Location = new Point(210, ItemEdit.Bounds.Y);

                item = new WtControl();
                item.ControlObj = SiteEdit;
                item.ControlObj.Name = "SiteEdit";
                item.LabelControlObj = SiteLabel;
                item.InfoControlObj = SiteInfoLabel;
                SiteLabel.Click += new EventHandler(LabelClick);
                item.CtlEnabled = true;
                item.CtlPinned = false;
                item.CtlName = "SiteEdit";
                SiteLabel.BackColor = System.Drawing.Color.WhiteSmoke;
                ControlList.Add(item);
                SiteInfoLabel.Location = new Point(210, SiteEdit.Bounds.Y);

                item = new WtControl();
                item.ControlObj = LocationEdit;
                item.ControlObj.Name = "LocationEdit";
                item.LabelControlObj = LocationLabel;
                item.InfoControlObj = LocationInfoLabel;
                LocationLabel.Click += new EventHandler(LabelClick);
                item.CtlEnabled = true;
                item.CtlPinned = false;
                item.CtlName = "LocationEdit";
                LocationLabel.BackColor = System.Drawing.Color.WhiteSmoke;
                ControlList.Add(item);
                LocationInfoLabel.Location = new Point(210, LocationEdit.Bounds.Y);

                // Lot, date code and serial entries get no InfoControlObj, so LabelClick reaches
                // them through its generic TextBox branch.
                item = new WtControl();
                item.ControlObj = LotEdit;
                item.ControlObj.Name = "LotEdit";
                item.LabelControlObj = LotLabel;
                LotLabel.Click += new EventHandler(LabelClick);
                item.CtlEnabled = true;
                item.CtlPinned = false;
                item.CtlName = "LotEdit";
                LotLabel.BackColor = System.Drawing.Color.WhiteSmoke;
                ControlList.Add(item);

                item = new WtControl();
                item.ControlObj = DateCodeEdit;
                item.ControlObj.Name = "DateCodeEdit";
                item.LabelControlObj = DateCodeLabel;
                DateCodeLabel.Click += new EventHandler(LabelClick);
                item.CtlEnabled = true;
                item.CtlPinned = false;
                item.CtlName = "DateCodeEdit";
                DateCodeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
                ControlList.Add(item);

                item = new WtControl();
                item.ControlObj = SerialNumberEdit;
                item.ControlObj.Name = "SerialNumberEdit";
                item.LabelControlObj = SerialNumberLabel;
                SerialNumberLabel.Click += new EventHandler(LabelClick);
                item.CtlEnabled = true;
                item.CtlPinned = false;
                item.CtlName = "SerialNumberEdit";
                SerialNumberLabel.BackColor = System.Drawing.Color.WhiteSmoke;
                ControlList.Add(item);
            }

            /// <summary>
            /// Sets the form title and button texts and looks up each field caption through
            /// SetLabelText, which falls back to the given default string.
            /// </summary>
            private void LoadLanguageStrings()
            {
                Text = WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_DETAILS_INVENTORY;

                // Item, lot, date code and serial captions are looked up under the NewItem form
                // type, while site and location use Details.
                SetLabelText(WtFormType.NewItem, "asset_tag", ref ItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
                SetLabelText(WtFormType.Details, "site", ref SiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
                SetLabelText(WtFormType.Details, "location", ref LocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
                SetLabelText(WtFormType.NewItem, "lot", ref LotLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
                SetLabelText(WtFormType.NewItem, "date_code", ref DateCodeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
                SetLabelText(WtFormType.NewItem, "serial_no", ref SerialNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
                CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
                OKButton.Text = WtLanguageStrings.INVENTORY_BUTTON;
                OK2Button.Text = WtLanguageStrings.TRANS_BUTTON;
                PrintLabelButton.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_PRINT_LABEL_BTN_CAPTION;
                // Adds eight 60-pixel columns. ClickOKButton fills rows in this order, and
                // PrintLabel reads the subitems back by these positions, with column 5 as the
                // pallet value.
                foreach (string sColumn in new string[] { WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_ITEM_NUMBER, WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DESCRIPTION, WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SITE, WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOC, WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LOT, WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_LICENSE_PLATE_NUMBER, WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_DATE_CODE, WtLanguageStrings.MOBILEINVENTORY_PPC_SEARCH_COLUMNHEADER_SERIAL_NUMBER })
                    SearchListView.Columns.Add(sColumn, 60, HorizontalAlignment.Left);
            }
            #endregion

            private void DetailsForm_Load(object sender, EventArgs e)
            {
                try
                {
                    // Wait cursor for the whole setup; the finally block restores it on every
                    // path, including the early return and the error path.
                    Cursor.Current = Cursors.WaitCursor;

                    WtMobileUtility.InitializeForm(this);
                    
                    // The header height below is measured from this literal caption rather than
                    // from a translated string.
                    wtFilterCollapse.WtHeaderInfoCaption = "Filter";

                    // The header height comes from the caption measured in the bold header font.
                    // Below HeaderDefaultHeight the default is used; otherwise the measured height
                    // plus 10. With a default of 20, a 14-pixel caption gives 20 and a 24-pixel
                    // caption gives 34.
                    Font tmpFont = new Font(WtCollapsiblePanel.Const.FontName, WtCollapsiblePanel.Const.HeaderFontPointSize, FontStyle.Bold);
                    Graphics g = CreateGraphics();
                    int stringHeight = (int)g.MeasureString(wtFilterCollapse.WtHeaderInfoCaption, tmpFont).Height;
                    wtFilterCollapse.WtCollapsibleHeight = (stringHeight < WtCollapsiblePanel.Const.HeaderDefaultHeight ? WtCollapsiblePanel.Const.HeaderDefaultHeight : stringHeight + 10);
                    wtResultsCollapse.WtCollapsibleHeight = (stringHeight < WtCollapsiblePanel.Const.HeaderDefaultHeight ? WtCollapsiblePanel.Const.HeaderDefaultHeight : stringHeight + 10);
                    // Each panel may expand down to the close button, less the other panel's
                    // header. The filter panel also leaves 9 pixels. With the close button at y =
                    // 257 and 20-pixel headers, the filter panel gets 228 and the results panel
                    // 237.
                    wtFilterCollapse.WtExpandableHeight = CloseButton.Location.Y - wtResultsCollapse.WtCollapsibleHeight - 9;
                    wtResultsCollapse.WtExpandableHeight = CloseButton.Location.Y - wtFilterCollapse.WtCollapsibleHeight;
                    panel2.BackColor = System.Drawing.Color.WhiteSmoke;
                    wtFilterCollapse.BackColor = System.Drawing.Color.WhiteSmoke;
                    wtResultsCollapse.BackColor = System.Drawing.Color.WhiteSmoke;
                    // Collapse then Expand puts the filter panel into a known expanded state; the
                    // results panel starts collapsed.
                    wtFilterCollapse.Collapse();
                    wtFilterCollapse.Expand();
                    wtResultsCollapse.Collapse();
                    // Filter and print buttons appear only after a search has opened the results
                    // panel.
                    FilterButton.Visible = false;
                    PrintLabelButton.Visible = false;

                    // OnReset in the constructor has already cleared the item box, so the refresh
                    // runs only if ItemEdit holds text again by the time Load fires.
                    if (ItemEdit.Text.Trim() == "")
                        return;

                    OnItemRefresh();
                }
                catch (Exception ex)
                {
                    // Any setup or refresh exception is reported and the form is closed.
                    WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                    Close();
                    return;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }

        #region Windows Form Designer generated code

            /// <summary>
            /// This method is required for the .NET Compact Framework to auto-generate code. 
            /// Do not modify the contents of this method using the code editor,
            /// as it will probably be overwritten.
            /// </summary>
            private void InitializeComponent()
            {
                System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OLD_DetailsForm));
                this.panel2 = new System.Windows.Forms.Panel();
                this.wtResultsCollapse = new WtCollapsiblePanel();
                this.SearchListView = new System.Windows.Forms.ListView();
                this.FilterButton = new System.Windows.Forms.Button();
                this.wtFilterCollapse = new WtCollapsiblePanel();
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
                this.OKButton = new System.Windows.Forms.Button();
                this.OK2Button = new System.Windows.Forms.Button();
                this.ResetButton = new System.Windows.Forms.Button();
                this.PrintLabelButton = new System.Windows.Forms.Button();
                this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
                this.panel2.SuspendLayout();
                this.wtResultsCollapse.SuspendLayout();
                this.wtFilterCollapse.SuspendLayout();
                this.SuspendLayout();
                // 
                // panel2
                // 
                this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.panel2.Controls.Add(this.wtResultsCollapse);
                this.panel2.Controls.Add(this.wtFilterCollapse);
                this.panel2.Location = new System.Drawing.Point(0, -1);
                this.panel2.Name = "panel2";
                this.panel2.Size = new System.Drawing.Size(228, 252);
                // 
                // wtResultsCollapse
                // 
                this.wtResultsCollapse.Controls.Add(this.SearchListView);
                this.wtResultsCollapse.Controls.Add(this.FilterButton);
                this.wtResultsCollapse.Dock = System.Windows.Forms.DockStyle.Top;
                this.wtResultsCollapse.Location = new System.Drawing.Point(0, 220);
                this.wtResultsCollapse.Name = "wtResultsCollapse";
                this.wtResultsCollapse.Size = new System.Drawing.Size(228, 20);
                this.wtResultsCollapse.TabIndex = 0;
                this.wtResultsCollapse.WtPanelClickable = false;
                // 
                // SearchListView
                // 
                this.SearchListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.SearchListView.FullRowSelect = true;
                this.SearchListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
                listViewItem1.Text = "100009";
                listViewItem1.SubItems.Add("warehouse 1");
                listViewItem1.SubItems.Add("loc1");
                listViewItem1.SubItems.Add("dc1");
                listViewItem1.SubItems.Add("pal1");
                listViewItem1.SubItems.Add("lot1");
                listViewItem1.SubItems.Add("123456");
                this.SearchListView.Items.Add(listViewItem1);
                this.SearchListView.Location = new System.Drawing.Point(3, 26);
                this.SearchListView.Name = "SearchListView";
                this.SearchListView.Size = new System.Drawing.Size(222, 174);
                this.SearchListView.TabIndex = 4;
                this.SearchListView.View = System.Windows.Forms.View.Details;
                // 
                // FilterButton
                // 
                this.FilterButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
                this.FilterButton.Location = new System.Drawing.Point(78, 206);
                this.FilterButton.Name = "FilterButton";
                this.FilterButton.Size = new System.Drawing.Size(72, 20);
                this.FilterButton.TabIndex = 2;
                this.FilterButton.Click += new System.EventHandler(this.FilterButton_Click);
                // 
                // wtFilterCollapse
                // 
                this.wtFilterCollapse.Controls.Add(this.LocationLabel);
                this.wtFilterCollapse.Controls.Add(this.LocationEdit);
                this.wtFilterCollapse.Controls.Add(this.ItemInfoLabel);
                this.wtFilterCollapse.Controls.Add(this.ItemEdit);
                this.wtFilterCollapse.Controls.Add(this.LocationInfoLabel);
                this.wtFilterCollapse.Controls.Add(this.SiteInfoLabel);
                this.wtFilterCollapse.Controls.Add(this.SiteEdit);
                this.wtFilterCollapse.Controls.Add(this.ItemNumberLabel);
                this.wtFilterCollapse.Controls.Add(this.SiteLabel);
                this.wtFilterCollapse.Controls.Add(this.SerialNumberEdit);
                this.wtFilterCollapse.Controls.Add(this.SerialNumberLabel);
                this.wtFilterCollapse.Controls.Add(this.LotEdit);
                this.wtFilterCollapse.Controls.Add(this.DateCodeLabel);
                this.wtFilterCollapse.Controls.Add(this.LotLabel);
                this.wtFilterCollapse.Controls.Add(this.DateCodeEdit);
                this.wtFilterCollapse.Controls.Add(this.OKButton);
                this.wtFilterCollapse.Controls.Add(this.OK2Button);
                this.wtFilterCollapse.Controls.Add(this.ResetButton);
                this.wtFilterCollapse.Dock = System.Windows.Forms.DockStyle.Top;
                this.wtFilterCollapse.Location = new System.Drawing.Point(0, 0);
                this.wtFilterCollapse.Name = "wtFilterCollapse";
                this.wtFilterCollapse.Size = new System.Drawing.Size(228, 220);
                this.wtFilterCollapse.TabIndex = 1;
                this.wtFilterCollapse.WtPanelClickable = false;
                // 
                // LocationLabel
                // 
                this.LocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.LocationLabel.FontName = "Tahoma";
                this.LocationLabel.FontSize = 9F;
                this.LocationLabel.FontStyle = System.Drawing.FontStyle.Regular;
                this.LocationLabel.Location = new System.Drawing.Point(3, 69);
                this.LocationLabel.Name = "LocationLabel";
                this.LocationLabel.Size = new System.Drawing.Size(86, 22);
                this.LocationLabel.TabIndex = 6;
                this.LocationLabel.Text = "*Location:";
                this.LocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
                // 
                // LocationEdit
                // 
                this.LocationEdit.Location = new System.Drawing.Point(95, 69);
                this.LocationEdit.Name = "LocationEdit";
                this.LocationEdit.Size = new System.Drawing.Size(104, 23);
                this.LocationEdit.TabIndex = 8;
                this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
                this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
                // 
                // ItemInfoLabel
                // 
                this.ItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
                this.ItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ItemInfoLabel.Image")));
                this.ItemInfoLabel.Location = new System.Drawing.Point(201, 23);
                this.ItemInfoLabel.Name = "ItemInfoLabel";
                this.ItemInfoLabel.NotificationNumber = 0;
                this.ItemInfoLabel.Size = new System.Drawing.Size(24, 20);
                this.ItemInfoLabel.TabIndex = 2;
                this.ItemInfoLabel.Text = "i";
                this.ItemInfoLabel.ToolTip = "";
                this.ItemInfoLabel.Click += new System.EventHandler(this.ItemInfoLabel_Click);
                // 
                // ItemEdit
                // 
                this.ItemEdit.Location = new System.Drawing.Point(95, 23);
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
                this.LocationInfoLabel.Location = new System.Drawing.Point(201, 69);
                this.LocationInfoLabel.Name = "LocationInfoLabel";
                this.LocationInfoLabel.NotificationNumber = 0;
                this.LocationInfoLabel.Size = new System.Drawing.Size(24, 20);
                this.LocationInfoLabel.TabIndex = 10;
                this.LocationInfoLabel.Text = "i";
                this.LocationInfoLabel.ToolTip = "";
                this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
                // 
                // SiteInfoLabel
                // 
                this.SiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
                this.SiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SiteInfoLabel.Image")));
                this.SiteInfoLabel.Location = new System.Drawing.Point(201, 46);
                this.SiteInfoLabel.Name = "SiteInfoLabel";
                this.SiteInfoLabel.NotificationNumber = 0;
                this.SiteInfoLabel.Size = new System.Drawing.Size(24, 20);
                this.SiteInfoLabel.TabIndex = 5;
                this.SiteInfoLabel.Text = "i";
                this.SiteInfoLabel.ToolTip = "";
                this.SiteInfoLabel.Click += new System.EventHandler(this.SiteInfoLabel_Click);
                // 
                // SiteEdit
                // 
                this.SiteEdit.Location = new System.Drawing.Point(95, 46);
                this.SiteEdit.Name = "SiteEdit";
                this.SiteEdit.Size = new System.Drawing.Size(104, 23);
                this.SiteEdit.TabIndex = 4;
                this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
                this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
                // 
                // ItemNumberLabel
                // 
                this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.ItemNumberLabel.FontName = "Tahoma";
                this.ItemNumberLabel.FontSize = 9F;
                this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
                this.ItemNumberLabel.Location = new System.Drawing.Point(3, 23);
                this.ItemNumberLabel.Name = "ItemNumberLabel";
                this.ItemNumberLabel.Size = new System.Drawing.Size(86, 22);
                this.ItemNumberLabel.TabIndex = 0;
                this.ItemNumberLabel.Text = "* Item #:";
                this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
                // 
                // SiteLabel
                // 
                this.SiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.SiteLabel.FontName = "Tahoma";
                this.SiteLabel.FontSize = 9F;
                this.SiteLabel.FontStyle = System.Drawing.FontStyle.Regular;
                this.SiteLabel.Location = new System.Drawing.Point(3, 46);
                this.SiteLabel.Name = "SiteLabel";
                this.SiteLabel.Size = new System.Drawing.Size(86, 22);
                this.SiteLabel.TabIndex = 3;
                this.SiteLabel.Text = "*Site:";
                this.SiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
                // 
                // SerialNumberEdit
                // 
                this.SerialNumberEdit.Location = new System.Drawing.Point(96, 138);
                this.SerialNumberEdit.Name = "SerialNumberEdit";
                this.SerialNumberEdit.Size = new System.Drawing.Size(104, 23);
                this.SerialNumberEdit.TabIndex = 7;
                this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
                this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
                this.SerialNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SerialNumberEdit_Validating);
                // 
                // SerialNumberLabel
                // 
                this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.SerialNumberLabel.FontName = "Tahoma";
                this.SerialNumberLabel.FontSize = 9F;
                this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
                this.SerialNumberLabel.Location = new System.Drawing.Point(8, 138);
                this.SerialNumberLabel.Name = "SerialNumberLabel";
                this.SerialNumberLabel.Size = new System.Drawing.Size(86, 22);
                this.SerialNumberLabel.TabIndex = 9;
                this.SerialNumberLabel.Text = "*Serial#:";
                this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
                // 
                // LotEdit
                // 
                this.LotEdit.Location = new System.Drawing.Point(96, 92);
                this.LotEdit.Name = "LotEdit";
                this.LotEdit.Size = new System.Drawing.Size(104, 23);
                this.LotEdit.TabIndex = 11;
                this.LotEdit.GotFocus += new System.EventHandler(this.LotEdit_GotFocus);
                this.LotEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
                // 
                // DateCodeLabel
                // 
                this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.DateCodeLabel.FontName = "Tahoma";
                this.DateCodeLabel.FontSize = 9F;
                this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Regular;
                this.DateCodeLabel.Location = new System.Drawing.Point(8, 115);
                this.DateCodeLabel.Name = "DateCodeLabel";
                this.DateCodeLabel.Size = new System.Drawing.Size(86, 22);
                this.DateCodeLabel.TabIndex = 12;
                this.DateCodeLabel.Text = "*Date Code:";
                this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
                // 
                // LotLabel
                // 
                this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.LotLabel.FontName = "Tahoma";
                this.LotLabel.FontSize = 9F;
                this.LotLabel.FontStyle = System.Drawing.FontStyle.Regular;
                this.LotLabel.Location = new System.Drawing.Point(8, 92);
                this.LotLabel.Name = "LotLabel";
                this.LotLabel.Size = new System.Drawing.Size(86, 22);
                this.LotLabel.TabIndex = 13;
                this.LotLabel.Text = "*Lot:";
                this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
                // 
                // DateCodeEdit
                // 
                this.DateCodeEdit.Location = new System.Drawing.Point(96, 115);
                this.DateCodeEdit.Name = "DateCodeEdit";
                this.DateCodeEdit.Size = new System.Drawing.Size(104, 23);
                this.DateCodeEdit.TabIndex = 14;
                this.DateCodeEdit.GotFocus += new System.EventHandler(this.DateCodeEdit_GotFocus);
                this.DateCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
                // 
                // OKButton
                // 
                this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.OKButton.Location = new System.Drawing.Point(50, 161);
                this.OKButton.Name = "OKButton";
                this.OKButton.Size = new System.Drawing.Size(85, 20);
                this.OKButton.TabIndex = 15;
                this.OKButton.Text = "*OK";
                this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
                // 
                // OK2Button
                // 
                this.OK2Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.OK2Button.Location = new System.Drawing.Point(137, 161);
                this.OK2Button.Name = "OK2Button";
                this.OK2Button.Size = new System.Drawing.Size(85, 20);
                this.OK2Button.TabIndex = 16;
                this.OK2Button.Click += new System.EventHandler(this.OKButton2_Click);
                // 
                // ResetButton
                // 
                this.ResetButton.Location = new System.Drawing.Point(5, 161);
                this.ResetButton.Name = "ResetButton";
                this.ResetButton.Size = new System.Drawing.Size(55, 20);
                this.ResetButton.TabIndex = 17;
                this.ResetButton.Text = "*Reset";
                this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
                // 
                // PrintLabelButton
                // 
                this.PrintLabelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.PrintLabelButton.Location = new System.Drawing.Point(3, 261);
                this.PrintLabelButton.Name = "PrintLabelButton";
                this.PrintLabelButton.Size = new System.Drawing.Size(72, 20);
                this.PrintLabelButton.TabIndex = 3;
                this.PrintLabelButton.Click += new System.EventHandler(this.PrintLabelButton_Click);
                // 
                // CloseButton
                // 
                this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
                this.CloseButton.Location = new System.Drawing.Point(197, 257);
                this.CloseButton.Name = "CloseButton";
                this.CloseButton.NotificationNumber = 0;
                this.CloseButton.Size = new System.Drawing.Size(28, 28);
                this.CloseButton.TabIndex = 1;
                this.CloseButton.Text = "*Close";
                this.CloseButton.ToolTip = "";
                this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
                // 
                // DetailsForm
                // 
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
                this.BackColor = System.Drawing.Color.WhiteSmoke;
                this.ClientSize = new System.Drawing.Size(228, 288);
                this.Controls.Add(this.panel2);
                this.Controls.Add(this.CloseButton);
                this.Controls.Add(this.PrintLabelButton);
                this.Name = "DetailsForm";
                this.Text = "* Details";
                this.MinimizeBox = false;
                this.MaximizeBox = false;
                this.Load += new System.EventHandler(this.DetailsForm_Load);
                this.panel2.ResumeLayout(false);
                this.wtResultsCollapse.ResumeLayout(false);
                this.wtFilterCollapse.ResumeLayout(false);
                this.ResumeLayout(false);

            }
        #endregion

            #region Click
            /// <summary>
            /// Inventory search: validates the track-by inputs against m_Item, re-lays out the
            /// track-by fields, resolves the site and location, lists at most one row for the
            /// current item and swaps to the results panel. Setting m_ButtonSearch to 0 makes the
            /// panel handlers repeat this search.
            /// </summary>
            protected override void ClickOKButton()
            {
                m_ButtonSearch = 0;

                try
                {

                    WtTran trans = new WtTran();

                    WtTrackByRules trackbyRules = new WtTrackByRules();
                    // Starts at 0. ProcessTrackBys sets it by ref to name the field that failed,
                    // and the catch below focuses that field. Any value without a case only shows
                    // the error.
                    WtTrackByRules.ValidationException valException = 0;
                    try
                    {
                        // Passes empty strings for customer, supplier and the last text value,
                        // collects values into m_TrackbyValueList, and works on a local WtTran.
                        trackbyRules.ProcessTrackBys(WtFormType.Details, m_Item, null, DateCodeEdit.Text.Trim(), SerialNumberEdit.Text.Trim(), LotEdit.Text.Trim(), "", "", "", ref m_TrackbyValueList, trans, ref valException);
                    }
                    catch (Exception ex)
                    {
                        OnDisplayError(ex);
                        switch (valException)
                        {
                            case WtTrackByRules.ValidationException.SerialNumber:
                                {
                                    SerialNumberEdit.Focus();
                                    SerialNumberEdit.SelectAll();
                                    break;
                                }
                            case WtTrackByRules.ValidationException.DateCode:
                                {
                                    DateCodeEdit.Focus();
                                    DateCodeEdit.SelectAll();
                                    break;
                                }
                            case WtTrackByRules.ValidationException.Lot:
                                {
                                    LotEdit.Focus();
                                    LotEdit.SelectAll();
                                    break;
                                }
                            case WtTrackByRules.ValidationException.PO:
                                {
                                    POEdit.Focus();
                                    POEdit.SelectAll();
                                    break;
                                }
                        }
                        // A track-by failure stops the search before the site and location are
                        // looked up, leaving the result list as it was.
                        return;
                    }

                    // enable/disable trackby fields based on scanned input
                    WtPpcUtility.SetTrackByFieldVisAndLoc(LocationEdit.Location, ControlList, (int)WtFormType.Details, m_Item);

                    // If the site lookup returns null, the next line's site.SiteId throws and the
                    // outer catch reports it.
                    WtSite site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), true);
                    WtTrackby tb = null;
                    WtLocation loc = WtLocationRules.LocationExists(site.SiteId, LocationEdit.Text.Trim(), ref tb); 


                    // An unknown location leaves trans.LocationId unset; the search still goes on
                    // and lists the item.
                    if (loc != null)
                    {
                        trans.LocationId = loc.LocationId;
                    }

                    // list the item chosen where the filter finds it, and show the results
                    SearchListView.Items.Clear();
                    // Adds a row only when an item with a positive id is loaded. The eight values
                    // follow the column order: item number, description, looked-up site name,
                    // location text, lot, an empty pallet value, date code and serial.
                    if (m_Item != null && m_Item.ItemId > 0)
                        SearchListView.Items.Add(new ListViewItem(new string[] { m_Item.ItemNumber, m_Item.ItemDescription, site.SiteName, LocationEdit.Text.Trim(), LotEdit.Text.Trim(), "", DateCodeEdit.Text.Trim(), SerialNumberEdit.Text.Trim() }));
                    wtFilterCollapse.Collapse();
                    wtResultsCollapse.Expand();
                    FilterButton.Visible = true;
                    // The print button appears only when WtPrinterCommand.AllowMobilePrinting is
                    // true.
                    PrintLabelButton.Visible = WtPrinterCommand.AllowMobilePrinting;
                }
                catch (Exception ex)
                {
                    // Any failure in lookup or display is shown, and the panels keep their current
                    // state.
                    OnDisplayError(ex);
                    Cursor.Current = Cursors.Default;
                    return;
                }
                finally
                {
                }
            }
            private void OKButton_Click(object sender, EventArgs e)
            {
                ClickOKButton();
            }

            /// <summary>
            /// Transaction variant of the search. It marks m_ButtonSearch as 1 and runs
            /// ProcessTrackBys on m_Trans with customer and supplier text and a fresh dictionary.
            /// After validation it resolves site and location into a local WtTran but leaves the
            /// result list and panels unchanged.
            /// </summary>
            protected void ClickOKButton2()
            {
                m_ButtonSearch = 1;

                try
                {
                    // A local dictionary, so values gathered here do not mix with
                    // m_TrackbyValueList from the inventory search.
                    Dictionary<int, string> _TrackbyValueList = new Dictionary<int, string>();
                    WtTran trans = new WtTran();

                    WtTrackByRules trackbyRules = new WtTrackByRules();
                    WtTrackByRules.ValidationException valException = 0;
                    try
                    {
                        trackbyRules.ProcessTrackBys(WtFormType.Details, m_Item, null, DateCodeEdit.Text.Trim(), SerialNumberEdit.Text.Trim(), LotEdit.Text.Trim(), CustomerEdit.Text.Trim(), SupplierEdit.Text.Trim(), "", ref _TrackbyValueList, m_Trans, ref valException);
                    }
                    catch (Exception ex)
                    {
                        OnDisplayError(ex);
                        switch (valException)
                        {
                            case WtTrackByRules.ValidationException.SerialNumber:
                                {
                                    SerialNumberEdit.Focus();
                                    SerialNumberEdit.SelectAll();
                                    break;
                                }
                            case WtTrackByRules.ValidationException.DateCode:
                                {
                                    DateCodeEdit.Focus();
                                    DateCodeEdit.SelectAll();
                                    break;
                                }
                            case WtTrackByRules.ValidationException.Lot:
                                {
                                    LotEdit.Focus();
                                    LotEdit.SelectAll();
                                    break;
                                }
                            case WtTrackByRules.ValidationException.PO:
                                {
                                    POEdit.Focus();
                                    POEdit.SelectAll();
                                    break;
                                }
                        }
                        return;
                    }

                    // enable/disable trackby fields based on scanned input
                    WtPpcUtility.SetTrackByFieldVisAndLoc(LocationEdit.Location, ControlList, (int)WtFormType.Details, m_Item);

                    WtSite site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), true);
                    WtTrackby tb = null;
                    WtLocation loc = WtLocationRules.LocationExists(site.SiteId, LocationEdit.Text.Trim(), ref tb); 

                    if (loc != null)
                    {
                        trans.LocationId = loc.LocationId;
                    }
                }
                catch (Exception ex)
                {
                    OnDisplayError(ex);
                    Cursor.Current = Cursors.Default;
                    return;
                }
                finally
                {
                }
            }
            private void OKButton2_Click(object sender, EventArgs e)
            {
                ClickOKButton2();
            }

            /// <summary>
            /// Returns from results to the filter only when the results panel is expanded, hiding
            /// the buttons that belong to the results view.
            /// </summary>
            private void FilterButton_Click(object sender, EventArgs e)
            {
                if (wtResultsCollapse.WtPanelState == WtCollapsiblePanel.WtCollapsiblePanelState.Expanded)
                {
                    wtResultsCollapse.Collapse();
                    wtFilterCollapse.Expand();
                    FilterButton.Visible = false;
                    PrintLabelButton.Visible = false;
                }
            }

            /// <summary>
            /// Prints one item label. It loads the item label template, fills its placeholders from
            /// the row's subitems by column position, then sends the text nCopy times with a
            /// 3-second pause between copies. For nCopy = 3 that is three prints and two pauses. A
            /// count of 0 or less prints nothing.
            /// </summary>
            private void PrintLabel(ListViewItem lviItem, int nCopy)
            {
                // print out label based on the item label template
                WtPrinterZPLTemplate zplPrintTemp = new WtPrinterZPLTemplate();
                zplPrintTemp.PrintTemplateFile = WtPrinterZPLTemplate.ITEMLABELTEMPLATEFILE;
                // The template is loaded and then reloaded before any placeholder is set.
                zplPrintTemp.LoadTemplate();
                zplPrintTemp.Reload();

                // #ITEMID# and #ITEMNUMBER# both take the column 0 text, and #ALTERITEMNUMBER# is
                // always empty.
                string sItemId = lviItem.SubItems[0].Text;
                string sItemNum = lviItem.SubItems[0].Text;
                string sItemDesc = lviItem.SubItems[1].Text;
                string sAltItemNum = "";
                string sSite = lviItem.SubItems[2].Text;
                string sLocation = lviItem.SubItems[3].Text;
                string sLot = lviItem.SubItems[4].Text;
                string sPallet = lviItem.SubItems[5].Text;
                string sDateCode = lviItem.SubItems[6].Text;
                string sSerialNum = lviItem.SubItems[7].Text;

                zplPrintTemp.SetValue("#ITEMNUMBER#", sItemNum);
                zplPrintTemp.SetValue("#DESC#", sItemDesc);
                zplPrintTemp.SetValue("#ITEMID#", sItemId);
                zplPrintTemp.SetValue("#ALTERITEMNUMBER#", sAltItemNum);
                zplPrintTemp.SetValue("#SERIALNO#", sSerialNum);
                zplPrintTemp.SetValue("#SITE#", sSite);
                zplPrintTemp.SetValue("#LOCATION#", sLocation);
                zplPrintTemp.SetValue("#LOT#", sLot);
                zplPrintTemp.SetValue("#PALLET#", sPallet);
                zplPrintTemp.SetValue("#DATECODE#", sDateCode);

                for (int i = 0; i < nCopy; i++)
                {
                    // GetString is called twice, once for the text and once for its length.
                    WtPrinterCommand.PrintWString(zplPrintTemp.GetString(), zplPrintTemp.GetString().Length);
                    // No pause after the last copy, so the loop ends right after the final print.
                    if (i < nCopy - 1)
                        System.Threading.Thread.Sleep(3000);
                }
            }

            /// <summary>
            /// Prints labels for every selected row. Without a selection it shows an error.
            /// Cancelling the copies dialog does nothing. A printer id of 0 or less counts as a
            /// failed connection. The finally block disconnects the printer and restores the cursor
            /// even if a print throws.
            /// </summary>
            private void PrintLabelButton_Click(object sender, EventArgs e)
            {
                if (SearchListView.SelectedIndices.Count > 0)
                {
                    {
                        PrintLabelsAskCopies frm = new PrintLabelsAskCopies();
                        if (DialogResult.OK == frm.ShowDialog())
                        {
                            int nPrinterId = WtPrinterCommand.ConnectPrinter();
                            if (nPrinterId > 0)
                            {
                                Cursor.Current = Cursors.WaitCursor;

                                try
                                {
                                    // Selected indices are read each pass, so rows print in
                                    // selection-index order, each with the same copy count from
                                    // the dialog.
                                    for(int i=0;i<SearchListView.SelectedIndices.Count;i++)
                                    {
                                        int nIndex = (int)SearchListView.SelectedIndices[i];
                                        PrintLabel(SearchListView.Items[nIndex], frm.CopyOfLabel);
                                    }
                                }
                                finally
                                {
                                    WtPrinterCommand.DisconnectPrinter();

                                    Cursor.Current = Cursors.Default;
                                }
                            }
                            else
                            {
                                WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_PRINTER_CONNECT_FAILED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_PRINT_LABEL_ITEM_NEEDED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
            }


            /// <summary>
            /// Cancel simply closes the form; nothing entered is kept.
            /// </summary>
            protected override void ClickCancelButton()
            {
                Close();
            }

            private void CloseButton_Click(object sender, EventArgs e)
            {
                ClickCancelButton();
            }
            #endregion

            #region Reset

            /// <summary>
            /// Clears the six fields and then refills the site from the default site. It also
            /// re-runs pinned captions through LabelClick, lays out the track-by fields for an
            /// empty item and puts focus on the item box. The constructor and the Reset button both
            /// call it.
            /// </summary>
            protected void OnReset()
            {

                ItemEdit.Text = "";
                SiteEdit.Text = "";
                LocationEdit.Text = "";
                LotEdit.Text = "";
                DateCodeEdit.Text = "";
                SerialNumberEdit.Text = "";
                // Runs after the fields are cleared, so SiteEdit ends with the default site's
                // name, or empty if none is found.
                SetupDefaultSiteInfo();

                ResetPinning();


                // A blank WtItem has no track-bys set, so the layout is made as if no item were
                // chosen.
                WtItem item = new WtItem();
                WtPpcUtility.SetTrackByFieldVisAndLoc(LocationEdit.Location, ControlList, (int)WtFormType.Details, item);

                ItemEdit.Focus();

                // Index 0 is the same value ItemEdit_GotFocus records for the item box.
                Set_gnCurrentControl(0);

            }

            private void ResetButton_Click(object sender, EventArgs e)
            {
                OnReset();
            }
            #endregion

            #region Events

            /// <summary>
            /// Looks the item up by its typed number rather than using m_Item, then fills the
            /// fields from the serial record. It runs only when both boxes hold text and never
            /// cancels the validation.
            /// </summary>
            private void SerialNumberEdit_Validating(object sender, CancelEventArgs e)
            {
                string sItemNum = ItemEdit.Text.Trim();
                string sSerial = SerialNumberEdit.Text.Trim();

                if (!string.IsNullOrEmpty(sItemNum) &&
                    !string.IsNullOrEmpty(sSerial))
                {
                    WtItem item = WtItemRules.ItemExist(sItemNum);
                    if (item != null)
                    {
                        PopulateItemTrackBys(item, sSerial);
                    }

                }


            }

            /// <summary>
            /// Refreshes the item and fills its primary location only when the refresh succeeds.
            /// The event arguments are not read, which is why ItemInfoLabel_Click can pass null.
            /// </summary>
            protected void ItemEdit_Validating(object sender, CancelEventArgs e)
            {
                if (OnItemRefresh())
                {
                    SetupPrimaryLocation();
                }

            }

            /// <summary>
            /// Raises bInfoLabelClicked while the search dialog is open so that OnItemRefresh does
            /// nothing in the meantime. The flag is cleared on both outcomes. A chosen site
            /// replaces the text only; m_Site keeps its earlier value.
            /// </summary>
            protected void SiteInfoLabel_Click(object sender, EventArgs e)
            {
                bInfoLabelClicked = true;
                SearchForm frm = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.Site);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    SiteEdit.Text = frm.SelectedValue;
                    bInfoLabelClicked = false;
                }
                SiteEdit.Focus();
                bInfoLabelClicked = false;

            }
            /// <summary>
            /// The location search is scoped to m_Site.SiteId, which reflects the default site or
            /// the primary-location site, not whatever is typed in SiteEdit.
            /// </summary>
            protected void LocationInfoLabel_Click(object sender, EventArgs e)
            {
                bInfoLabelClicked = true;

                SearchForm frm = new SearchForm(m_Site.SiteId, LocationEdit.Text.Trim(), WtObjectType.Location);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    LocationEdit.Text = frm.SelectedValue;
                    bInfoLabelClicked = false;
                }

                LocationEdit.Focus();
                bInfoLabelClicked = false;
            }

            /// <summary>
            /// On a chosen item, the flag is cleared before ItemEdit_Validating is called directly,
            /// because OnItemRefresh skips its work while the flag is set. Cancel re-selects the
            /// typed text instead.
            /// </summary>
            protected void ItemInfoLabel_Click(object sender, EventArgs e)
            {
                bInfoLabelClicked = true;
                SearchForm frm = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item, WtFormType.Details);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    ItemEdit.Text = frm.SelectedValue;
                    ItemEdit.Focus(); 
                    bInfoLabelClicked = false;
                    ItemEdit_Validating(ItemEdit, null);

                }
                else 
                {
                    ItemEdit.Focus();
                    ItemEdit.SelectAll();
                    bInfoLabelClicked = false;
                }
            }
            #endregion

            /// <summary>
            /// Returns true when there is nothing to refresh (an info dialog is open or the box is
            /// empty) or when the item is found and passes PreCheckItemType. An unknown number with
            /// bNotAssetNumExists set opens a search dialog and recurses on the chosen value. Any
            /// other miss, a rejected type or an exception returns false.
            /// </summary>
            protected bool OnItemRefresh()
            {
                bool bReturn = true;

                if (!bInfoLabelClicked && ItemEdit.Text.Trim().Length > 0)
                {

                    try
                    {
                        WtItemRules itemRules = new WtItemRules();
                        bool bNotAssetNumExists = false;

                        WtTrackby itemtb = new WtTrackby();
                        WtTrackby assetnumProdNumtb = new WtTrackby();
                        LocationQtyModel locationQty = new LocationQtyModel();
                        
                        // m_Item is replaced even when the search finds nothing, so later code
                        // sees null. The out values choose between the serial fill and the
                        // fallback dialog.
                        m_Item = itemRules.SearchForItemSimple(ItemEdit.Text.Trim(), true, true, out bNotAssetNumExists, out itemtb, out assetnumProdNumtb, out locationQty);
                        if (m_Item != null)
                        {
                            // Replaces the typed text with the item's own ItemNumber.
                            ItemEdit.Text = m_Item.ItemNumber;

                            if (PreCheckItemType(WtFormType.Details))
                            {
                                // The saved control index is restored after the layout and the
                                // track-by fill, so focus returns to where it was.
                                int pos = gnCurrentControl;

                                WtPpcUtility.SetTrackByFieldVisAndLoc(LocationEdit.Location, ControlList, (int)WtFormType.Details, m_Item);

                                // Fills from the track-by value only when the search returned one
                                // and the serial box is visible. Clearing the flag then stops the
                                // following SetupPrimaryLocation from overwriting the site and
                                // location taken from the serial record.
                                if (!String.IsNullOrEmpty(itemtb.TrackbyValue) && SerialNumberEdit.Visible)
                                {
                                    PopulateItemTrackBys(m_Item, itemtb.TrackbyValue); 
                                    m_bSetUpPrimaryLocation = false;
                                }

                                SetFocusOnControl(pos);

                            }
                            else
                            {
                                // PreCheckItemType has already shown its message and refocused the
                                // item box.
                                bReturn = false;
                            }
                        }
                        else if (bNotAssetNumExists)
                        {
                            
                            // item not found - try using sproc search for all item number contain with the text
                            SearchForm frm = new SearchForm(ItemEdit.Text.Trim(), WtObjectType.Item);
                            // Opens the dialog with its search preset to all.
                            frm.PresetSearchToAll = true;

                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                ItemEdit.Text = frm.SelectedValue;
                                // Re-runs the whole refresh with the chosen number; the chain ends
                                // once an item is found or the dialog is cancelled.
                                return OnItemRefresh();
                            }
                            else
                            {
                                ItemEdit.Focus();
                                ItemEdit.SelectAll();
                                bReturn = false;
                            }

                        }
                        else
                        {
                            // Neither an item nor the fallback condition: report that the item
                            // does not exist and re-select the text.
                            WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                            ItemEdit.Focus();
                            ItemEdit.SelectAll();
                            bReturn = false;
                        }

                    }
                    catch (Exception ex)
                    {
                        // Exceptions are shown as a database error with the exception message
                        // appended.
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        bReturn = false;
                    }

                }
                return bReturn;
            }

            /// <summary>
            /// Fills site and location from the item's primary location. It starts from m_Site's
            /// id, or the default site when m_Site is empty, and GetItemPrimaryLoc may change that
            /// id and the location by ref. Example: m_Site empty and default 3; the call returns 5
            /// and "A1"; m_Site becomes site 5, SiteEdit shows its name, LocationEdit shows "A1".
            /// </summary>
            protected void SetupPrimaryLocation()
            {
                // Consumes the one-shot skip set by OnItemRefresh and re-arms it for the next
                // call.
                if (!m_bSetUpPrimaryLocation)
                {
                    m_bSetUpPrimaryLocation = true;
                    return;
                }

                int siteId = 0;
                string loc = "";
                try
                {
                    WtItemRules itemRules = new WtItemRules();

                    // No item loaded: nothing to fill, and the flag stays true.
                    if (m_Item == null || m_Item.ItemId == 0)
                        return;

                    siteId = (m_Site == null || m_Site.SiteId == 0 ? WtPpcUtility.DefaultSite : m_Site.SiteId);

                    WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref siteId, ref loc);

                    if (m_Site == null || m_Site.SiteId == 0)
                    {
                        if (siteId > 0)
                            m_Site = WtSiteRules.GetSite(siteId);
                    }

                    if (m_Site != null && m_Site.SiteId > 0)
                    {
                        // Read-only boxes keep their text, but focus still moves on as if they had
                        // been filled.
                        if (!SiteEdit.ReadOnly)
                            SiteEdit.Text = m_Site.SiteName;

                        if (loc != "")
                        {
                            if (!LocationEdit.ReadOnly)
                                LocationEdit.Text = loc;
                            SetFocusAfter(LocationEdit);
                        }
                        else if (!LocationEdit.ReadOnly)
                        {
                            // With no primary location, the location box is emptied and focus goes
                            // to the field after the site.
                            LocationEdit.Text = string.Empty;
                            SetFocusAfter(SiteEdit);
                        }
                    }
                    else if (!SiteEdit.ReadOnly)
                    {
                        SiteEdit.Text = string.Empty;
                        SetFocusAfter(ItemEdit);

                    }

                    // When neither site nor location is shown, focus moves on to the next
                    // available control.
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
            /// Loads the configured default site into m_Site and SiteEdit, showing an empty name
            /// when none is found. Exceptions are swallowed, leaving m_Site at its previous value.
            /// </summary>
            protected void SetupDefaultSiteInfo()
            {

                try
                {
                    m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
                    SiteEdit.Text = (m_Site == null ? "" : m_Site.SiteName);
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Fills fields from the stored record of a serial number. It runs only when the serial
            /// exists for the item, and site and location are set only when the details query
            /// returns exactly one row. The same trackby_value goes into date code and lot when the
            /// item tracks them and the box is visible and editable. Errors are logged, not shown.
            /// </summary>
            protected void PopulateItemTrackBys(WtItem item, string sSerialNum)
            {
                try
                {
                    int nTrackbyId = 0;
                    if (WtTrackByRules.SerialNumberExists(item.ItemId, sSerialNum, ref nTrackbyId))
                    {
                        // Writes back the trimmed serial the lookup succeeded with.
                        SerialNumberEdit.Text = sSerialNum;

                        WtSqlResults srSearch = WtTrackByRules.GetTrackByDetails(item.ItemId, nTrackbyId);
                        if (srSearch.GetRowCount() == 1)
                        {
                            SiteEdit.Text = srSearch.GetValueAsString("site_name", 0);
                            LocationEdit.Text = srSearch.GetValueAsString("location_code", 0);
                            if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.DateCode))
                            {
                                if (DateCodeEdit != null &&
                                    DateCodeEdit.Visible &&
                                    !DateCodeEdit.ReadOnly)
                                {
                                    DateCodeEdit.Text = srSearch.GetValueAsString("trackby_value", 0);
                                }
                            }

                            if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.Lot))
                            {
                                if (LotEdit != null &&
                                    LotEdit.Visible &&
                                    !LotEdit.ReadOnly)
                                {
                                    LotEdit.Text = srSearch.GetValueAsString("trackby_value", 0);
                                }
                            }
                        }

                    }

                }
                catch (Exception ex)
                {
                    PelmeviaLogger.Log(WtLogLevel.ERROR, "PopulateItemTrackBys: " + ex.Message);
                }
            }

            #region Focus Events
            /// <summary>
            /// Focus handlers record fixed indices: item 0, site 1, location 2, serial 3, lot 4,
            /// date code 5.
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

            /// <summary>
            /// When the results panel is collapsed, reopens the filter and hides the result
            /// buttons. Otherwise it repeats the last search chosen by m_ButtonSearch, collapses
            /// the filter and shows the buttons.
            /// </summary>
            private void wtCollapsiblePanel2_Click(object sender, EventArgs e)
            {

                if (wtResultsCollapse.WtPanelState == WtCollapsiblePanel.WtCollapsiblePanelState.Collapsed)
                {
                    wtFilterCollapse.Expand();
                    FilterButton.Visible = false;
                    PrintLabelButton.Visible = false;
                }
                else
                {
                    if (m_bRunSearch)
                    {
                        if (m_ButtonSearch == 0)
                            ClickOKButton();
                        else
                            ClickOKButton2();
                    }

                    wtFilterCollapse.Collapse();
                    FilterButton.Visible = true;
                    PrintLabelButton.Visible = WtPrinterCommand.AllowMobilePrinting;

                }
            }

            /// <summary>
            /// When the filter panel is collapsed, repeats the last search and opens the results;
            /// otherwise it closes the results and hides their buttons.
            /// </summary>
            private void wtCollapsiblePanel1_Click(object sender, EventArgs e)
            {
                if (wtFilterCollapse.WtPanelState == WtCollapsiblePanel.WtCollapsiblePanelState.Collapsed)
                {
                    if (m_bRunSearch)
                    {
                        if (m_ButtonSearch == 0)
                            ClickOKButton();
                        else
                            ClickOKButton2();
                    }

                    wtResultsCollapse.Expand();
                    FilterButton.Visible = true;
                    PrintLabelButton.Visible = WtPrinterCommand.AllowMobilePrinting;
                }
                else
                {
                    wtResultsCollapse.Collapse();
                    FilterButton.Visible = false;
                    PrintLabelButton.Visible = false;
                }
            }

            /// <summary>
            /// Sends each pinned entry's caption through LabelClick, the same path a tap on the
            /// caption takes. Any exception ends the loop silently.
            /// </summary>
            protected void ResetPinning()
            {
                try
                {
                    for (int i = 0; i < ControlList.Count; i++)
                    {
                        WtControl wt = (WtControl)ControlList[i];
                        if (wt.CtlPinned)
                        {
                            object sender = wt.LabelControlObj;
                            LabelClick(sender, null);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }


            /// <summary>
            /// Finds the ControlList entry whose caption is the sender, then picks a ToggleLabel
            /// overload. Known captions map to their edit box and info button; any other caption is
            /// matched by the control's simple type name. With the six registered entries, item,
            /// site and location take named branches, while lot, date code and serial reach the
            /// TextBox branch.
            /// </summary>
            protected void LabelClick(object sender, EventArgs e)
            {
                try
                {
                    // A sender that is not a ClickableLabel throws here and the catch below
                    // ignores it, so nothing toggles.
                    ClickableLabel cl = (ClickableLabel)sender;

                    for (int i = 0; i < ControlList.Count; i++)
                    {
                        WtControl wt = (WtControl)ControlList[i];
                        ClickableLabel cl2 = (ClickableLabel)wt.LabelControlObj;

                        if (cl.Equals(cl2))
                        {
                            if (cl.Equals(ItemNumberLabel))
                            {
                                ToggleLabel(cl2, ItemEdit, ItemInfoLabel);
                                return;
                            }
                            else if (cl.Equals(KitItemNumberLabel))
                            {
                                ToggleLabel(cl2, KitItemEdit, KitItemInfoLabel);
                                return;
                            }
                            else if (cl.Equals(POLabel))
                            {
                                ToggleLabel(cl2, POEdit, POInfoLabel);
                                return;
                            }
                            else if (cl.Equals(OrderLabel))
                            {
                                ToggleLabel(cl2, OrderEdit, OrderInfoLabel);
                                return;
                            }
                            else if (cl.Equals(SiteLabel))
                            {
                                ToggleLabel(cl2, SiteEdit, SiteInfoLabel);
                                return;
                            }
                            else if (cl.Equals(LocationLabel))
                            {
                                ToggleLabel(cl2, LocationEdit, LocationInfoLabel);
                                return;
                            }
                            else if (cl.Equals(SupplierLabel))
                            {
                                ToggleLabel(cl2, SupplierEdit, SupplierInfoLabel); // No used in Inventory
                                return;
                            }
                            else if (cl.Equals(CustomerLabel))
                            {
                                ToggleLabel(cl2, CustomerEdit, CustomerInfoLabel); // No used in Inventory
                                return;
                            }
                            else if (cl.Equals(FromSiteLabel))
                            {
                                ToggleLabel(cl2, FromSiteEdit, FromSiteInfoLabel); // No used in Inventory
                                return;
                            }
                            else if (cl.Equals(ToSiteLabel))
                            {
                                ToggleLabel(cl2, ToSiteEdit, ToSiteInfoLabel); // No used in Inventory
                                return;
                            }
                            else if (cl.Equals(FromLocationLabel))
                            {
                                ToggleLabel(cl2, FromLocationEdit, FromLocationInfoLabel);// No used in Inventory
                                return;
                            }
                            else if (cl.Equals(ToLocationLabel))
                            {
                                ToggleLabel(cl2, ToLocationEdit, ToLocationInfoLabel);// No used in Inventory
                                return;
                            }
                            else if (cl.Equals(ReasonLabel))
                            {
                                ToggleLabel(cl2, ReasonEdit, ReasonInfoLabel);// No used in Inventory
                                return;
                            }
                            else if (cl.Equals(DateOptionLabel))// No used in Inventory
                            {
                                ToggleLabel(cl2, DueDatePicker);
                                return;
                            }
                            else if (cl.Equals(DueDateOptionLabel)) // No used in Inventory
                            {
                                ToggleLabel(cl2, DueDatePicker, DueDateTypeCombo);
                                return;
                            }
                            else if (cl.Equals(QuantityLabel)) // No used in Inventory
                            {
                                ToggleLabel(cl2, QuantityEdit, ComputationInfoLabel, false);
                                return;
                            }
                            else
                            {
                                Type t = wt.ControlObj.GetType();
                                // Matching on t.Name uses the simple class name, so a control
                                // whose class name is not one of these cases is not toggled.
                                switch (t.Name)
                                {
                                    case "ComboBox":
                                        // No used in Inventory
                                        {
                                            ComboBox baseEdit = (ComboBox)wt.ControlObj;
                                            ToggleLabel(cl2, baseEdit);
                                            break;
                                        }
                                    case "NumericUpDown":
                                        // No used in Inventory
                                        {
                                            NumericUpDown baseEdit = (NumericUpDown)wt.ControlObj;
                                            ToggleLabel(cl2, baseEdit);
                                            break;
                                        }
                                    case "CheckBox":
                                        {
                                            CheckBox baseEdit = (CheckBox)wt.ControlObj;
                                            ToggleLabel(cl2, baseEdit);
                                            break;
                                        }
                                    case "DateTimePicker":
                                        // No used in Inventory
                                        {
                                            Pelmevia.Mobile.CustomControl.DateTimePicker baseEdit = (Pelmevia.Mobile.CustomControl.DateTimePicker)wt.ControlObj;
                                            ToggleLabel(cl2, baseEdit);
                                            break;
                                        }
                                    case "TextBox":
                                        {
                                            TextBox baseEdit = (TextBox)wt.ControlObj;
                                            ImageButton infoLabel = (ImageButton)wt.InfoControlObj;
                                            ToggleLabel(cl2, baseEdit, infoLabel);
                                            break;
                                        }
                                }
                            }

                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            #region dlookup
            /// <summary>
            /// Looks up a caption row keyed by form id and field code on WtPpcUtility.cn. When it
            /// is found, its label text and required flag go to SetObjText. A missing row or an
            /// exception uses the default caption marked not required.
            /// </summary>
            protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
            {
                WtLabel wl = new WtLabel();
                wl.AddKeyField("form_id");
                wl.FormId = (int)fType;
                wl.AddKeyField("field");
                try
                {
                    wl.Field = sFieldCode;
                    if (wl.Retrieve(WtPpcUtility.cn, null))
                        SetObjText(wl.Label, ref ctrl, wl.Required);
                    else
                        SetObjText(sDefCaption, ref ctrl, false);
                }
                catch (Exception)
                {
                    SetObjText(sDefCaption, ref ctrl, false);
                }

            }

            /// <summary>
            /// Boxes the label as object to reuse the overload. Reassigning oc would not reach
            /// ctrl, so the caption must be changed on the referenced label itself.
            /// </summary>
            protected void SetLabelText(WtFormType fType, string sFieldCode, ref ClickableLabel ctrl, string sDefCaption)
            {
                object oc = ctrl;
                SetLabelText(fType, sFieldCode, ref oc, sDefCaption);
            }
            #endregion

            #region prechk
            /// <summary>
            /// Decides whether m_Item's type may be used on the given form. Type 2147483637 is
            /// allowed only for Ship and Remove, types 2147483636 and 2147483639 only for Receive
            /// and Ship, and any other type follows Inventoried. On Details the listed types are
            /// rejected. A null m_Item or an exception returns false with no message.
            /// </summary>
            protected bool PreCheckItemType(WtFormType form)
            {
                bool bRet = false;
                try
                {
                    if (m_Item != null)
                    {
                        if (m_Item.ItemTypeId == 2147483637)
                        {
                            switch (form)
                            {
                                case WtFormType.Ship:
                                case WtFormType.Remove:
                                    bRet = true;
                                    break;
                                default:
                                    bRet = false;
                                    break;
                            }
                        }
                        else if (m_Item.ItemTypeId == 2147483636 ||
                                m_Item.ItemTypeId == 2147483639)
                        {
                            switch (form)
                            {
                                case WtFormType.Receive:
                                case WtFormType.Ship:
                                    bRet = true;
                                    break;
                                default:
                                    bRet = false;
                                    break;
                            }
                        }
                        else
                            bRet = m_Item.Inventoried;


                        // On rejection, shows a message naming the item type and re-selects the
                        // item box for another entry.
                        if (!bRet)
                        {
                            string sMsg = string.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW,
                                WtPpcUtility.GetItemTypeName(m_Item.ItemTypeId));

                            WtMobileUtility.ShowMessageBox(sMsg, Text);

                            if (ItemEdit != null)
                            {
                                ItemEdit.Focus();
                                ItemEdit.SelectAll();
                            }
                        }

                    }
                }
                catch (Exception )
                {
                    bRet = false;
                }
                return bRet;
            }
            #endregion
        }
}
