/*
 * Drives a handheld screen that receives a quantity of an item against a purchase order line. Each
 * entry box is checked in its Validating handler. The handler looks the text up through a rule
 * class and stores the result in the shared fields m_PurchaseOrder, m_Item, m_Site, m_Location and
 * m_Uom. Validating the item also fills a list of units of measure from the order's lines, and
 * picking a row sets m_Uom. ClickOKButton reads those fields and the track-by boxes, builds m_Tran
 * and commits the receipt inside one SqlCeTransaction, rolling back on each failure path. The
 * flags m_bFocusLocked and bCancelled keep lookups from re-running while a handler or search
 * dialog is still active.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Data.SqlServerCe;

using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Generated;

namespace Pelmevia.Mobile.PPC.Inventory
{
	/// <summary>
	/// Holds one receipt at a time. The entity fields below are the state that every handler reads
	/// and writes. OnReset refills them with fresh objects, so the checks on an id of zero work
	/// before any lookup has run.
	/// </summary>
	public class ReceiveForm : Pelmevia.Mobile.PPC.ScannableBaseForm
	{
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and the null check in Dispose
        /// skips it.
        /// </summary>
        private IContainer components = null;

        private MainMenu			mainMenu1;

        #region Controls
        /// <summary>
        /// Controls that InitializeComponent does not create stay null. These include the kit item,
        /// customer, from/to site and location, order, reason and due date controls. LabelClick
        /// only compares the tapped label against them.
        /// </summary>
        protected ClickableLabel		KitItemNumberLabel;
        protected ClickableLabel		ItemNumberLabel;
        protected ClickableLabel		LocationLabel;
        protected ClickableLabel		POLabel;
        protected ClickableLabel		SupplierLabel;
        protected ClickableLabel		CustomerLabel;
        protected ClickableLabel		LotLabel;
        protected ClickableLabel		DateCodeLabel;
        protected ClickableLabel		SerialNumberLabel;
        protected ClickableLabel		QuantityLabel;
        /// <summary>
        /// Shows the text returned by WtReceiveRules.GetLineSpecs for the chosen unit.
        /// LoadLineItems, the list selection handler and a commit with a read-only item box set it;
        /// ResetLineItems blanks it.
        /// </summary>
        private Label CompletedQtyLabel;
        protected ClickableLabel SiteLabel;
        protected ClickableLabel FromSiteLabel;
        protected ClickableLabel ToSiteLabel;
        protected ClickableLabel FromLocationLabel;
        protected ClickableLabel ToLocationLabel;
        protected ImageButton ItemInfoLabel;
        protected ImageButton KitItemInfoLabel;
        protected ImageButton SiteInfoLabel;
        protected ImageButton LocationInfoLabel;
        protected ImageButton SupplierInfoLabel;
        protected ImageButton CustomerInfoLabel;
        protected ImageButton FromSiteInfoLabel;
        protected ImageButton ToSiteInfoLabel;
        protected ImageButton FromLocationInfoLabel;
        protected ImageButton ToLocationInfoLabel;
        protected ImageButton POInfoLabel;
        protected ClickableLabel OrderLabel;
        protected ImageButton OrderInfoLabel;

        protected TextBox OrderEdit;
        protected TextBox ItemEdit;
        protected TextBox KitItemEdit;
        protected TextBox LocationEdit;
        protected TextBox POEdit;
        protected TextBox SupplierEdit;
        protected TextBox LotEdit;
        protected TextBox DateCodeEdit;
        protected TextBox SerialNumberEdit;
        protected TextBox QuantityEdit;
        protected ImageButton OKButton;
        protected ImageButton CloseButton;
        protected ImageButton ResetButton;

        protected TextBox SiteEdit;
        protected TextBox CustomerEdit;
        protected TextBox FromSiteEdit;
        protected TextBox ToSiteEdit;
        protected TextBox FromLocationEdit;
        protected TextBox ToLocationEdit;

        /// <summary>
        /// Placed at the same point as DateCodeEdit and added to the form last. Its ValueChanged
        /// handler writes the picked date into DateCodeEdit in ClientDateCodeFormat, so the text
        /// box holds the value that ClickOKButton and the track-by rules read.
        /// </summary>
        private System.Windows.Forms.DateTimePicker DateCodePicker;
        /// <summary>
        /// Set true when DateCodeEdit_Validating accepts the typed date or the picker supplies one.
        /// ClickOKButton refuses the receipt while the item tracks date codes and this flag is
        /// false.
        /// </summary>
        private bool m_validDateCode;

        protected TextBox TranCodeEdit;
        protected ClickableLabel TranCodeLabel;
        protected TextBox ReasonEdit;
        protected ClickableLabel ReasonLabel;
        protected ImageButton ReasonInfoLabel;

        protected ComboBox ComputationInfoLabel;

        protected ClickableLabel RequestNumberLabel;
        protected TextBox RequestNumberEdit;

        protected ClickableLabel DueDateOptionLabel;
        protected ClickableLabel DateOptionLabel;
        protected ComboBox DueDateTypeCombo;
        protected Pelmevia.Mobile.CustomControl.DateTimePicker DueDatePicker;

        protected ClickableLabel ItemDescLabel;
        protected TextBox ItemDesc;

        protected ClickableLabel ItemAltNumberLabel;
        protected TextBox ItemAltNumber;

        protected ClickableLabel ItemCostLabel;
        protected TextBox ItemCost;
        protected Label ItemFillOutLabel;

        protected CheckBox RefNumber;
        protected ClickableLabel ItemRefNumberLabel;

        protected CheckBox ItemSupplier;
        protected ClickableLabel ItemSupplierLabel;
        protected CheckBox ItemCustomer;
        protected ClickableLabel ItemCustomerLabel;
        protected Label ItemTrackByLabel;

        protected CheckBox ItemSN;
        protected ClickableLabel ItemSNLabel;
        protected CheckBox ItemLot;
        protected ClickableLabel ItemLotLabel;
        protected CheckBox ItemDateCode;
        protected ClickableLabel ItemDateCodeLabel;
        protected CheckBox ItemPallet;
        protected ClickableLabel ItemPalletLabel;

        /// <summary>
        /// Collapsible panel holding the unit list. Collapsed, it shows a caption: either empty or
        /// the brief unit specs from WtReceiveRules. Expanded, it lets the user pick a row.
        /// ReceiveForm_Load sets its two heights.
        /// </summary>
        private WtCollapsiblePanel panel1;
        private ListView SearchListView;
        private ColumnHeader colUOM;
        private ColumnHeader colEaches;
        private ColumnHeader colCost;
        #endregion
        /// <summary>
        /// When set, the item, lot and serial Validating handlers pass the raw box text to
        /// ProcessRules with ControlList and the field kind, then repeat the item lookup. The lot
        /// and serial handlers do nothing while it is null.
        /// </summary>
        public PelmeviaReader scan;

        protected WtFormType m_InventoryFormType;

        /// <summary>
        /// The item's base unit, loaded by OnItemRefresh from BaseUomId and cleared by
        /// ItemEdit_Validating. ClickOKButton uses its Discrete flag to demand a whole number of
        /// eaches.
        /// </summary>
        protected UomModel baseUom = new UomModel();

        /// <summary>
        /// An ItemId of 0 means no item is chosen. OnItemRefresh sets this to null when the search
        /// finds no single match, so readers test for null as well as for a zero id.
        /// </summary>
        protected WtItem m_Item = new WtItem();
        protected WtSite m_Site = new WtSite();
        protected WtLocation m_Location = new WtLocation();

        
		/// <summary>
		/// Unit the quantity is entered in, carrying QtyEaches, Price and OrderLineId from the
		/// chosen PO line row. The constructor's OnReset creates it through ResetLineItems, so
		/// QuantityEdit_Validating can read UomDiscrete before any item is picked. A UomId of 0
		/// makes ClickOKButton refuse.
		/// </summary>
		private WtUom							m_Uom;

        /// <summary>
        /// Order found by POEdit_Validating. Its OrderId drives the line searches, the line specs
        /// and the commit, and an OrderId of 0 makes ClickOKButton refuse.
        /// </summary>
        private WtOrder							m_PurchaseOrder;
		/// <summary>
		/// Transaction record filled step by step. LocationEdit_Validating sets LocationId.
		/// ClickOKButton then passes the record to ProcessTrackBys and ProcessQuantity, may scale
		/// Quantity and set TransCost, and hands it to WtReceiveRules.
		/// </summary>
		private WtTran							m_Tran;

        protected bool m_bCanNew		= false;
        protected bool m_bRefreshed		= false;
        /// <summary>
        /// Set while POEdit_Validating, ItemEdit_Validating or ClickOKButton runs. Message boxes,
        /// dialogs and Focus calls inside them can move focus and raise Validating again, and this
        /// flag makes those nested calls return at once.
        /// </summary>
        private bool m_bFocusLocked		= false;
        /// <summary>
        /// Raised by the info button handlers while a search dialog is open. Validating events
        /// fired by focus leaving a box then skip their lookups. Each handler lowers the flag again
        /// before it runs validation itself.
        /// </summary>
        private bool bCancelled			= false;
        /// <summary>
        /// Computed by LoadOptions. When true, ReceiveForm_Load removes the cost column from the
        /// unit list.
        /// </summary>
        private bool m_bHideCost		= false;
        /// <summary>
        /// Reference number sent with each receipt. POEdit_Validating draws a new one only when a
        /// different PO is found, so receipts entered under the same PO share one number.
        /// </summary>
        private string m_wtRefNumber = WtReceiveRules.NextRefNumber();

        protected ArrayList m_TrackbyValueList = new ArrayList();
        /// <summary>
        /// When false, the next SetupPrimaryLocation call does nothing and sets this back to true,
        /// so clearing it suppresses exactly one call.
        /// </summary>
        protected bool m_bSetUpPrimaryLocation = true;
        private int m_nDecimalPlaceNumber = 4;
        /// <summary>
        /// Cost decimals from LoadOptions. LoadLineItems builds the cost column's number format
        /// from this value. The initial 4 holds only until the form loads.
        /// </summary>
        private int m_nMoneyDecimalPlaceNumber = 4;
        /// <summary>
        /// Compared as text in ClickOKButton. "1" asks the user to confirm an over-receipt and "0"
        /// refuses it. Any other value lets the over-receipt through without a prompt.
        /// </summary>
        private string m_nAllowOverReceive = "0";

        /// <summary>
        /// QuantityEdit_Validating copies the quantity into NumOfReceipt only when printing is
        /// allowed and ControlList holds an unpinned entry named NumOfReceipt.
        /// InitializeControlArray in this form registers no such entry.
        /// </summary>
        protected ClickableLabel NumOfReceiptLabel;
		protected TextBox NumOfReceipt;

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReceiveForm));
            this.ItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.POLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SupplierLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LotLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.DateCodeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SerialNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.QuantityLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.NumOfReceiptLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemEdit = new System.Windows.Forms.TextBox();
            this.LocationEdit = new System.Windows.Forms.TextBox();
            this.POEdit = new System.Windows.Forms.TextBox();
            this.SupplierEdit = new System.Windows.Forms.TextBox();
            this.LotEdit = new System.Windows.Forms.TextBox();
            this.DateCodeEdit = new System.Windows.Forms.TextBox();
            this.SerialNumberEdit = new System.Windows.Forms.TextBox();
            this.QuantityEdit = new System.Windows.Forms.TextBox();
            this.SiteEdit = new System.Windows.Forms.TextBox();
            this.NumOfReceipt = new System.Windows.Forms.TextBox();
            this.panel1 = new WtCollapsiblePanel();
            this.SearchListView = new System.Windows.Forms.ListView();
            this.colUOM = new System.Windows.Forms.ColumnHeader();
            this.colEaches = new System.Windows.Forms.ColumnHeader();
            this.colCost = new System.Windows.Forms.ColumnHeader();
            this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ResetButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.POInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ItemInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.LocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CompletedQtyLabel = new System.Windows.Forms.Label();
            this.DateCodePicker = new System.Windows.Forms.DateTimePicker();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ItemNumberLabel
            // 
            this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemNumberLabel.FontName = "Tahoma";
            this.ItemNumberLabel.FontSize = 9;
            this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ItemNumberLabel.Location = new System.Drawing.Point(0, 22);
            this.ItemNumberLabel.Name = "ItemNumberLabel";
            this.ItemNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.ItemNumberLabel.TabIndex = 6;
            this.ItemNumberLabel.Text = "**Item #:";
            this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // LocationLabel
            // 
            this.LocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LocationLabel.FontName = "Tahoma";
            this.LocationLabel.FontSize = 9;
            this.LocationLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.LocationLabel.Location = new System.Drawing.Point(0, 93);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(86, 22);
            this.LocationLabel.TabIndex = 7;
            this.LocationLabel.Text = "**Location:";
            this.LocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // POLabel
            // 
            this.POLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.POLabel.FontName = "Tahoma";
            this.POLabel.FontSize = 9;
            this.POLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.POLabel.Location = new System.Drawing.Point(0, 0);
            this.POLabel.Name = "POLabel";
            this.POLabel.Size = new System.Drawing.Size(86, 22);
            this.POLabel.TabIndex = 8;
            this.POLabel.Text = "**PO:";
            this.POLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // SupplierLabel
            // 
            this.SupplierLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SupplierLabel.FontName = "Tahoma";
            this.SupplierLabel.FontSize = 9;
            this.SupplierLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.SupplierLabel.Location = new System.Drawing.Point(0, 0);
            this.SupplierLabel.Name = "SupplierLabel";
            this.SupplierLabel.Size = new System.Drawing.Size(200, 200);
            this.SupplierLabel.TabIndex = 0;
            this.SupplierLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // LotLabel
            // 
            this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LotLabel.FontName = "Tahoma";
            this.LotLabel.FontSize = 9;
            this.LotLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.LotLabel.Location = new System.Drawing.Point(0, 115);
            this.LotLabel.Name = "LotLabel";
            this.LotLabel.Size = new System.Drawing.Size(86, 22);
            this.LotLabel.TabIndex = 9;
            this.LotLabel.Text = "**Lot:";
            this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // DateCodeLabel
            // 
            this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DateCodeLabel.FontName = "Tahoma";
            this.DateCodeLabel.FontSize = 9;
            this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.DateCodeLabel.Location = new System.Drawing.Point(0, 137);
            this.DateCodeLabel.Name = "DateCodeLabel";
            this.DateCodeLabel.Size = new System.Drawing.Size(86, 22);
            this.DateCodeLabel.TabIndex = 10;
            this.DateCodeLabel.Text = "**Date Code:";
            this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // SerialNumberLabel
            // 
            this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SerialNumberLabel.FontName = "Tahoma";
            this.SerialNumberLabel.FontSize = 9;
            this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.SerialNumberLabel.Location = new System.Drawing.Point(0, 159);
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.SerialNumberLabel.TabIndex = 11;
            this.SerialNumberLabel.Text = "**SN:";
            this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // QuantityLabel
            // 
            this.QuantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.QuantityLabel.FontName = "Tahoma";
            this.QuantityLabel.FontSize = 9;
            this.QuantityLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.QuantityLabel.Location = new System.Drawing.Point(0, 181);
            this.QuantityLabel.Name = "QuantityLabel";
            this.QuantityLabel.Size = new System.Drawing.Size(86, 22);
            this.QuantityLabel.TabIndex = 12;
            this.QuantityLabel.Text = "**Qty:";
            this.QuantityLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // SiteLabel
            // 
            this.SiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SiteLabel.FontName = "Tahoma";
            this.SiteLabel.FontSize = 9;
            this.SiteLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.SiteLabel.Location = new System.Drawing.Point(0, 71);
            this.SiteLabel.Name = "SiteLabel";
            this.SiteLabel.Size = new System.Drawing.Size(86, 22);
            this.SiteLabel.TabIndex = 46;
            this.SiteLabel.Text = "**Site:";
            this.SiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // NumOfReceiptLabel
            // 
            this.NumOfReceiptLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NumOfReceiptLabel.FontName = "Tahoma";
            this.NumOfReceiptLabel.FontSize = 9;
            this.NumOfReceiptLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.NumOfReceiptLabel.Location = new System.Drawing.Point(0, 0);
            this.NumOfReceiptLabel.Name = "NumOfReceiptLabel";
            this.NumOfReceiptLabel.Size = new System.Drawing.Size(200, 200);
            this.NumOfReceiptLabel.TabIndex = 0;
            this.NumOfReceiptLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ItemEdit
            // 
            this.ItemEdit.Location = new System.Drawing.Point(91, 22);
            this.ItemEdit.Name = "ItemEdit";
            this.ItemEdit.Size = new System.Drawing.Size(104, 23);
            this.ItemEdit.TabIndex = 3;
            this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
            this.ItemEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ItemEdit_Validating);
            this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // LocationEdit
            // 
            this.LocationEdit.Location = new System.Drawing.Point(91, 93);
            this.LocationEdit.Name = "LocationEdit";
            this.LocationEdit.Size = new System.Drawing.Size(104, 23);
            this.LocationEdit.TabIndex = 18;
            this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
            this.LocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LocationEdit_Validating);
            this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // POEdit
            // 
            this.POEdit.Location = new System.Drawing.Point(91, 0);
            this.POEdit.Name = "POEdit";
            this.POEdit.Size = new System.Drawing.Size(104, 23);
            this.POEdit.TabIndex = 1;
            this.POEdit.GotFocus += new System.EventHandler(this.POEdit_GotFocus);
            this.POEdit.Validating += new System.ComponentModel.CancelEventHandler(this.POEdit_Validating);
            this.POEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // SupplierEdit
            // 
            this.SupplierEdit.Location = new System.Drawing.Point(0, 0);
            this.SupplierEdit.Name = "SupplierEdit";
            this.SupplierEdit.Size = new System.Drawing.Size(100, 23);
            this.SupplierEdit.TabIndex = 0;
            // 
            // LotEdit
            // 
            this.LotEdit.Location = new System.Drawing.Point(91, 115);
            this.LotEdit.Name = "LotEdit";
            this.LotEdit.Size = new System.Drawing.Size(104, 23);
            this.LotEdit.TabIndex = 33;
            this.LotEdit.GotFocus += new System.EventHandler(this.LotEdit_GotFocus);
            this.LotEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LotEdit_Validating);
            this.LotEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // DateCodeEdit
            // 
            this.DateCodeEdit.Location = new System.Drawing.Point(91, 137);
            this.DateCodeEdit.Name = "DateCodeEdit";
            this.DateCodeEdit.Size = new System.Drawing.Size(90, 23);
            this.DateCodeEdit.TabIndex = 23;
            this.DateCodeEdit.GotFocus += new System.EventHandler(this.DateCodeEdit_GotFocus);
            this.DateCodeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.DateCodeEdit_Validating);
            this.DateCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // SerialNumberEdit
            // 
            this.SerialNumberEdit.Location = new System.Drawing.Point(91, 159);
            this.SerialNumberEdit.Name = "SerialNumberEdit";
            this.SerialNumberEdit.Size = new System.Drawing.Size(104, 23);
            this.SerialNumberEdit.TabIndex = 38;
            this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
            this.SerialNumberEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SerialNumberEdit_Validating);
            this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // QuantityEdit
            // 
            this.QuantityEdit.Location = new System.Drawing.Point(91, 181);
            this.QuantityEdit.Name = "QuantityEdit";
            this.QuantityEdit.Size = new System.Drawing.Size(104, 23);
            this.QuantityEdit.TabIndex = 43;
            this.QuantityEdit.GotFocus += new System.EventHandler(this.QuantityEdit_GotFocus);
            this.QuantityEdit.Validating += new System.ComponentModel.CancelEventHandler(this.QuantityEdit_Validating);
            this.QuantityEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // SiteEdit
            // 
            this.SiteEdit.Location = new System.Drawing.Point(91, 71);
            this.SiteEdit.Name = "SiteEdit";
            this.SiteEdit.Size = new System.Drawing.Size(104, 23);
            this.SiteEdit.TabIndex = 12;
            this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
            this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
            this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ProcessKeyPress);
            // 
            // NumOfReceipt
            // 
            this.NumOfReceipt.Location = new System.Drawing.Point(0, 0);
            this.NumOfReceipt.Name = "NumOfReceipt";
            this.NumOfReceipt.Size = new System.Drawing.Size(100, 23);
            this.NumOfReceipt.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.SearchListView);
            this.panel1.Location = new System.Drawing.Point(0, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(228, 120);
            this.panel1.TabIndex = 4;
            // 
            // SearchListView
            // 
            this.SearchListView.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.SearchListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchListView.Columns.Add(this.colUOM);
            this.SearchListView.Columns.Add(this.colEaches);
            this.SearchListView.Columns.Add(this.colCost);
            this.SearchListView.FullRowSelect = true;
            this.SearchListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.SearchListView.Location = new System.Drawing.Point(0, 22);
            this.SearchListView.Name = "SearchListView";
            this.SearchListView.Size = new System.Drawing.Size(228, 92);
            this.SearchListView.TabIndex = 4;
            this.SearchListView.View = System.Windows.Forms.View.Details;
            this.SearchListView.SelectedIndexChanged += new System.EventHandler(this.SearchListView_SelectedIndexChanged);
            // 
            // colUOM
            // 
            this.colUOM.Text = "**UOM";
            this.colUOM.Width = 80;
            // 
            // colEaches
            // 
            this.colEaches.Text = "**Eaches";
            this.colEaches.Width = 80;
            // 
            // colCost
            // 
            this.colCost.Text = "**Cost";
            this.colCost.Width = 60;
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
            this.CloseButton.TabIndex = 44;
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
            this.ResetButton.TabIndex = 45;
            this.ResetButton.Text = "*Reset";
            this.ResetButton.ToolTip = "";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // POInfoLabel
            // 
            this.POInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.POInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("POInfoLabel.Image")));
            this.POInfoLabel.Location = new System.Drawing.Point(201, 0);
            this.POInfoLabel.Name = "POInfoLabel";
            this.POInfoLabel.NotificationNumber = 0;
            this.POInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.POInfoLabel.TabIndex = 0;
            this.POInfoLabel.Text = "i";
            this.POInfoLabel.ToolTip = "";
            this.POInfoLabel.Click += new System.EventHandler(this.POInfoLabel_Click);
            // 
            // ItemInfoLabel
            // 
            this.ItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ItemInfoLabel.Image")));
            this.ItemInfoLabel.Location = new System.Drawing.Point(201, 22);
            this.ItemInfoLabel.Name = "ItemInfoLabel";
            this.ItemInfoLabel.NotificationNumber = 0;
            this.ItemInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.ItemInfoLabel.TabIndex = 1;
            this.ItemInfoLabel.Text = "i";
            this.ItemInfoLabel.ToolTip = "";
            this.ItemInfoLabel.Click += new System.EventHandler(this.ItemInfoLabel_Click);
            // 
            // SiteInfoLabel
            // 
            this.SiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SiteInfoLabel.Image")));
            this.SiteInfoLabel.Location = new System.Drawing.Point(201, 71);
            this.SiteInfoLabel.Name = "SiteInfoLabel";
            this.SiteInfoLabel.NotificationNumber = 0;
            this.SiteInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.SiteInfoLabel.TabIndex = 2;
            this.SiteInfoLabel.Text = "i";
            this.SiteInfoLabel.ToolTip = "";
            this.SiteInfoLabel.Click += new System.EventHandler(this.SiteInfoLabel_Click);
            // 
            // LocationInfoLabel
            // 
            this.LocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LocationInfoLabel.Image")));
            this.LocationInfoLabel.Location = new System.Drawing.Point(201, 93);
            this.LocationInfoLabel.Name = "LocationInfoLabel";
            this.LocationInfoLabel.NotificationNumber = 0;
            this.LocationInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.LocationInfoLabel.TabIndex = 3;
            this.LocationInfoLabel.Text = "i";
            this.LocationInfoLabel.ToolTip = "";
            this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
            // 
            // CompletedQtyLabel
            // 
            this.CompletedQtyLabel.Location = new System.Drawing.Point(0, 205);
            this.CompletedQtyLabel.Name = "CompletedQtyLabel";
            this.CompletedQtyLabel.Size = new System.Drawing.Size(222, 20);
            // 
            // DateCodePicker
            // 
            this.DateCodePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateCodePicker.Location = new System.Drawing.Point(91, 137);
            this.DateCodePicker.Name = "DateCodePicker";
            this.DateCodePicker.Size = new System.Drawing.Size(104, 24);
            this.DateCodePicker.TabIndex = 47;
            this.DateCodePicker.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.DateCodePicker.ValueChanged += new System.EventHandler(this.DateCodePicker_ValueChanged);
            this.DateCodePicker.GotFocus += new System.EventHandler(this.DateCodePicker_GotFocus);
            // 
            // ReceiveForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(228, 288);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.CompletedQtyLabel);
            this.Controls.Add(this.POInfoLabel);
            this.Controls.Add(this.ItemInfoLabel);
            this.Controls.Add(this.SiteInfoLabel);
            this.Controls.Add(this.LocationInfoLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ItemEdit);
            this.Controls.Add(this.ItemNumberLabel);
            this.Controls.Add(this.LocationLabel);
            this.Controls.Add(this.POLabel);
            this.Controls.Add(this.LotLabel);
            this.Controls.Add(this.DateCodeLabel);
            this.Controls.Add(this.SerialNumberLabel);
            this.Controls.Add(this.QuantityLabel);
            this.Controls.Add(this.LocationEdit);
            this.Controls.Add(this.POEdit);
            this.Controls.Add(this.LotEdit);
            this.Controls.Add(this.DateCodeEdit);
            this.Controls.Add(this.SerialNumberEdit);
            this.Controls.Add(this.QuantityEdit);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.SiteEdit);
            this.Controls.Add(this.SiteLabel);
            this.Controls.Add(this.DateCodePicker);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReceiveForm";
            this.Text = "* Receive";
            this.Load += new System.EventHandler(this.ReceiveForm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        #region Properties
        /// <summary>
        /// Returns the live m_Tran object that ProcessQuantity and WtReceiveRules work on. Setting
        /// it replaces the record used by the next ClickOKButton.
        /// </summary>
        public WtTran CurrentTran
        {
            get
            {
                return m_Tran;
            }
            set
            {
                m_Tran = value;
            }
        }

        /// <summary>
        /// A value set here is used for receipts until POEdit_Validating finds a different PO and
        /// draws a new number.
        /// </summary>
        public string CurrentRefNumber
        {
            get
            {
                return m_wtRefNumber;
            }
            set
            {
                m_wtRefNumber = value;
            }
        }
        #endregion

        #region Constructors

        public ReceiveForm()
        {
            //
            // Required for Windows Form Designer support
            //
            Constructor();
        }

        /// <summary>
        /// The order matters. InitializeComponent must create the controls before
        /// LoadLanguageStrings captions them and InitializeControlArray registers them. OnReset
        /// runs last because it walks ControlList to unpin and lay out fields, and it sets the
        /// initial focus.
        /// </summary>
        private void Constructor()
        {
            m_Tran = new WtTran();
            m_PurchaseOrder = new WtOrder();

            InitializeComponent();

            LoadLanguageStrings();

            InitializeControlArray();
    
            OnReset();
        }
        /// <summary>
        /// Each caption comes from the label table entry for the Receive form and a field code,
        /// falling back to the given default string. The cost column header goes through the same
        /// lookup via the ColumnHeader overload.
        /// </summary>
        private void LoadLanguageStrings()
        {
            this.Text = WtPpcUtility.GetLabel("receive", WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_RECEIVE_INVENTORY);
            SetLabelText(WtFormType.Receive, "po_number", ref POLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_PO_LABEL);
            SetLabelText(WtFormType.Receive, "asset_tag", ref ItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);
            SetLabelText(WtFormType.Receive, "site_name", ref SiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_LABEL);
            SetLabelText(WtFormType.Receive, "location", ref LocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_LABEL);
            SetLabelText(WtFormType.Receive, "track_date_codes", ref DateCodeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);
            SetLabelText(WtFormType.Receive, "track_lots", ref LotLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);
            SetLabelText(WtFormType.Receive, "track_serial_numbers", ref SerialNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
            SetLabelText(WtFormType.Receive, "quantity", ref QuantityLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);

            panel1.WtHeaderInfoCaption = WtLanguageStrings.DETAILS_BUTTON;

            CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;
            ResetButton.ToolTip = WtLanguageStrings.RESET_BUTTON;

            colUOM.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_LABEL;
            colEaches.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_EACHES_LABEL;
            SetLabelText(WtFormType.Receive, "item_cost", ref colCost, WtLanguageStrings.MOBILEINVENTORY_PPC_COST_LABEL);
        }
        /// <summary>
        /// Registers the eight entry boxes so each lands at the index its GotFocus handler passes
        /// to Set_gnCurrentControl: PO 0, item 1, site 2, location 3, serial 4, lot 5, date code 6,
        /// quantity 7. Only the first four get an info button, and the date code entry also carries
        /// DateCodePicker.
        /// </summary>
        private void InitializeControlArray()
        {
            ControlList.Clear();
            WtControl wtControl = new WtControl();

          
            InitializePinControl("POEdit", POEdit, POLabel, POInfoLabel);
            InitializePinControl("ItemEdit", ItemEdit, ItemNumberLabel, ItemInfoLabel);
            InitializePinControl("SiteEdit", SiteEdit, SiteLabel, SiteInfoLabel);
            InitializePinControl("LocationEdit", LocationEdit, LocationLabel, LocationInfoLabel);
   
            InitializePinControl("SerialNumberEdit", SerialNumberEdit, SerialNumberLabel, null);
            InitializePinControl("LotEdit", LotEdit, LotLabel, null);
            InitializePinControl("DateCodeEdit", DateCodeEdit, DateCodeLabel, null, DateCodePicker);
            InitializePinControl("QuantityEdit", QuantityEdit, QuantityLabel, null);

            // The item and PO labels, in that order, are handed to the panel's pin hook.
            List<ClickableLabel> priorityLabels = new List<ClickableLabel>();
            priorityLabels.Add(ItemNumberLabel);
            priorityLabels.Add(POLabel);

            panel1.SetPinControlHook(priorityLabels);
        }

        /// <summary>
        /// Returns the form to a blank receipt. It clears every box, replaces each entity with an
        /// empty object and reloads the default site. It then unpins everything, lays out track-by
        /// fields for an item with none, empties the unit list and puts focus on the PO box.
        /// </summary>
        private void OnReset()
        {
            ItemEdit.Text = "";
            m_Item = new WtItem();

            SiteEdit.Text = "";
            m_Site = new WtSite();
            LocationEdit.Text = "";
            m_Location = new WtLocation();
            POEdit.Text = "";
            m_PurchaseOrder= new WtOrder();
            SupplierEdit.Text = "";
            LotEdit.Text = "";
            // Setting the picker raises ValueChanged whenever the value actually changes, which
            // writes a date into DateCodeEdit. The next line clears DateCodeEdit so that text does
            // not survive the reset.
            DateCodePicker.Value = new System.DateTime(1900, 1, 1);
            DateCodeEdit.Text = "";
            SerialNumberEdit.Text = "";
            QuantityEdit.Text = "";

            // SiteEdit was just cleared; this call refills it and m_Site from
            // WtPpcUtility.DefaultSite. The box is left empty when that site is not found or the
            // lookup throws.
            SetupDefaultSiteInfo();
            
            // Every pinned entry is toggled off before the panel's own pin is cleared.
            ResetPinning();
            panel1.SetPin(false);

            // A fresh WtItem has no track-bys, so the layout matches the case where no item is
            // chosen.
            WtItem item = new WtItem();
            RepositionControls(item);

            ResetLineItems();

            // Restores the quantity caption from the label table.
            SetLabelText(WtFormType.Receive, "quantity", ref QuantityLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);

            POEdit.Focus();
            Set_gnCurrentControl(0);
        }

        /// <summary>
        /// The start point uses SiteEdit's top and ItemEdit's left edge. With the designer layout
        /// that is (91, 71), even though it begins as a copy of panel1.Location (0, 45).
        /// SetTrackByFieldVisAndLoc then places the registered fields from there for the given
        /// item.
        /// </summary>
        private void RepositionControls(WtItem item)
        {
            Point startPos = panel1.Location;
            startPos.Y = SiteEdit.Top;
            startPos.X = ItemEdit.Location.X;
            WtPpcUtility.SetTrackByFieldVisAndLoc(startPos, ControlList, (int)WtFormType.Receive, item);
        }

        /// <summary>
        /// The columns are rebuilt from the three designer headers on every call. Cost is added
        /// only when the item_cost field is visible in the Receive metadata. ReceiveForm_Load may
        /// still remove it afterwards when m_bHideCost is set.
        /// </summary>
        private void SetupSearchListView()
        {
            SearchListView.Columns.Clear();
            SearchListView.Columns.Add(colUOM);
            SearchListView.Columns.Add(colEaches);
            if (IsMetaDataVisible(WtFormType.Receive, "item_cost"))
                SearchListView.Columns.Add(colCost);
        }

        /// <summary>
        /// Loads options before building the list columns. It sizes the panel, then opens the PO
        /// search and the item search in turn. Any exception is reported in a message, and the
        /// cursor is always restored.
        /// </summary>
        private void ReceiveForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //Set graphics of the form according to the environment.
                WtMobileUtility.InitializeForm(this);

                MobileApi.ReplaceDb();
                LoadOptions();
                SetupSearchListView();

                Font searchHeaderFont = new Font(WtCollapsiblePanel.Const.FontName, WtCollapsiblePanel.Const.HeaderFontPointSize, FontStyle.Bold);
                Graphics g = CreateGraphics();
                // The header is measured in the panel's bold header font. Below the default height
                // the default is used; otherwise 10 pixels are added. With a default of 20, a
                // measured 14 gives 20 and a measured 24 gives 34.
                int headerHeight = (int)g.MeasureString(panel1.WtHeaderInfoCaption, searchHeaderFont).Height;
                panel1.WtCollapsibleHeight = headerHeight < WtCollapsiblePanel.Const.HeaderDefaultHeight ? WtCollapsiblePanel.Const.HeaderDefaultHeight : headerHeight + 10;

                // The panel may expand down to the top of the Close button. With the designer
                // positions that is 257 - 45 = 212 pixels.
                panel1.WtExpandableHeight = CloseButton.Location.Y - panel1.Location.Y;
                panel1.Collapse();

                //UI initialization - always display PO Info page
                POInfoLabel_Click(POInfoLabel, e);
                ItemInfoLabel_Click(ItemInfoLabel, e);

                //Start receiving when User did not choose an Item.
                OnItemRefresh(null);
                if (m_bHideCost)
                    SearchListView.Columns.Remove(colCost);
            }
            catch (Exception ex)
            {
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // On generic Windows CE devices the form is maximized after loading.
            if (Microsoft.WindowsCE.Forms.SystemSettings.Platform == Microsoft.WindowsCE.Forms.WinCEPlatform.WinCEGeneric)
                WindowState = System.Windows.Forms.FormWindowState.Maximized;
        }

        /// <summary>
        /// Cost is hidden when the user may not see receive costs. It is also hidden when the
        /// parameters hide cost and the user can neither edit items, create items nor add
        /// inventory. For example, ShowReceiveCost true, HideCost true and CanEditItem true leaves
        /// cost visible.
        /// </summary>
        private void LoadOptions()
        {
            WtParms parmsconfig = WtPpcUtility.RetriveParmsRecord();
            m_nDecimalPlaceNumber = parmsconfig.DecimalPlace;
            m_nMoneyDecimalPlaceNumber = parmsconfig.CostDecimalPlace;
            m_nAllowOverReceive = parmsconfig.AllowOverReceive;
            m_bHideCost = !WtPpcUtility.UserLoggedOn.ShowReceiveCost
                || (parmsconfig.HideCost
                        && !WtPpcUtility.UserLoggedOn.CanEditItem
                        && !WtPpcUtility.UserLoggedOn.CanNewItem
                        && !WtPpcUtility.UserLoggedOn.CanAddInventory);
        }
        #endregion
        #region UI

        #region Dynamic Label Captions
        #region SetLabelText
        /// <summary>
        /// Looks up the label row keyed by form id and field code. When the row exists, its caption
        /// and required flag are applied. When the row is missing or the lookup throws, the default
        /// caption is applied and the field is marked not required.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
        {
            WtLabel wtLabel = new WtLabel();
            wtLabel.AddKeyField("form_id");
            wtLabel.FormId = (int)fType;
            wtLabel.AddKeyField("field");
            
            try
            {
                wtLabel.Field = sFieldCode;
                if (wtLabel.Retrieve(WtPpcUtility.cn, null))
                {
                    SetObjText(wtLabel.Label, ref ctrl, wtLabel.Required);
                }
                else
                {
                    SetObjText(sDefCaption, ref ctrl, false);
                }

            }
            catch (Exception)
            { SetObjText(sDefCaption, ref ctrl, false); }
        }
        /// <summary>
        /// The label is passed on through an object local, so SetObjText works on the same control
        /// instance. The caller's ref argument is never reassigned by this overload.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ClickableLabel ctrl, string sDefCaption)
        {
            object temp = ctrl;
            SetLabelText(fType, sFieldCode, ref temp, sDefCaption);
        }
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ColumnHeader ctrl, string sDefCaption)
        {
            object temp = ctrl;
            SetLabelText(fType, sFieldCode, ref temp, sDefCaption);
        }
        #endregion

        #region InitializePinControl

        /// <summary>
        /// Wraps a box, its label and its optional info button in a WtControl and adds it to
        /// ControlList. The label starts WhiteSmoke, which PinLabel reads as unpinned because it
        /// treats Silver as pinned. Taps on the label go to LabelClick.
        /// </summary>
        protected void InitializePinControl(string sControlName, TextBox edit, ClickableLabel label, ImageButton i)
        {

            WtControl wtControl = new WtControl();
            wtControl.ControlObj = edit;
            wtControl.ControlObj.Name = sControlName;
            wtControl.LabelControlObj = label;
            wtControl.InfoControlObj = i;
            label.Click += new EventHandler(LabelClick);
            label.BackColor = Color.WhiteSmoke;
            wtControl.CtlEnabled = true;

            wtControl.CtlPinned = false;
            wtControl.CtlName = sControlName;

            ControlList.Add(wtControl);
        }

        //Called when Control is the DateCode Textbox
        protected void InitializePinControl(string sControlName, TextBox edit, ClickableLabel label, ImageButton i, System.Windows.Forms.DateTimePicker dtp)
        {

            WtControl wtControl = new WtControl();
            wtControl.ControlObj = edit;
            wtControl.ControlObj.Name = sControlName;
            wtControl.LabelControlObj = label;
            wtControl.InfoControlObj = i;
            if (dtp != null)
            {
                wtControl.AssociatedControlObj = dtp;
            }
            label.Click += new EventHandler(LabelClick);
            label.BackColor = Color.WhiteSmoke;
            wtControl.CtlEnabled = true;

            wtControl.CtlPinned = false;
            wtControl.CtlName = sControlName;

            ControlList.Add(wtControl);
        }
        #endregion

        #region EditboxValidation
        /// <summary>
        /// Runs when focus leaves POEdit and when the info handlers call it directly with fresh
        /// args. A found PO becomes m_PurchaseOrder with a new reference number. An unknown PO
        /// cancels the focus change and shows a message.
        /// </summary>
        private void POEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Clearing the box drops the order before the guards, so an empty PO is forgotten
                // even while another handler holds the lock.
                if (POEdit.Text.Length == 0)
                {
                    m_PurchaseOrder = new WtOrder();
                }

                if (m_bFocusLocked)
                    return;
                if (bCancelled)
                    return;

                m_bFocusLocked = true;

                Cursor.Current = Cursors.WaitCursor;
                // Only a changed PO number triggers a lookup. Re-validating the same text keeps
                // the current order and reference number.
                if (m_PurchaseOrder.OrderNumber != POEdit.Text.Trim())
                {
                    WtOrder order = WtReceiveRules.POExist(POEdit.Text.Trim());

                    if (order != null)
                    {
                        CurrentRefNumber = WtReceiveRules.NextRefNumber();
                        m_PurchaseOrder = order;
                        Cursor.Current = Cursors.Default;
                        // Toggles the PO field's pin through the same path as a tap on its label.
                        LabelClick(POLabel, null);
                    }
                    else
                    {
                        e.Cancel = true;
                        // Index 0 is POEdit's place in ControlList, so the current-control
                        // tracking stays on the PO box while the cancel keeps focus there.
                        Set_gnCurrentControl(0);
                        Cursor.Current = Cursors.Default;
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_PO_NOTEXISTS, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                    }
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                Set_gnCurrentControl(0);
                WtMobileUtility.HandleException(ex.Message, Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                m_bFocusLocked = false;
            }

        }

        /// <summary>
        /// A blank box passes. Text that is not a decimal cancels the focus change and is selected
        /// for retyping. For a discrete unit the value is rounded to a whole number with
        /// Math.Round, which rounds halves to even: 2.5 becomes 2, 3.5 becomes 4 and 2.6 becomes 3.
        /// </summary>
        protected virtual void QuantityEdit_Validating(object sender, CancelEventArgs e)
        {
            string sEachesQty = QuantityEdit.Text.Trim();

            if (string.IsNullOrEmpty(sEachesQty))
                return;

            if (!IsDecimal(sEachesQty))
            {
                OnDisplayError(new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID));
                e.Cancel = true;
                QuantityEdit.SelectAll();
                return;
            }

            if (m_Uom.UomDiscrete)
            {
                QuantityEdit.Text = Math.Round(Convert.ToDecimal(sEachesQty)).ToString("0");
            }

            // When mobile printing is on, the label copy count follows the quantity unless that
            // field is pinned.
            if (WtPrinterCommand.AllowMobilePrinting)
            {
                WtControl item = ControlList.ToArray()
                    .Where(x => x != null && x.CtlName == "NumOfReceipt")
                    .FirstOrDefault();

                if (item != null && !item.CtlPinned && NumOfReceipt != null)
                {
                    NumOfReceipt.Text = QuantityEdit.Text;
                    NumOfReceipt.SelectAll();
                }
            }
        }

        /// <summary>
        /// Looks the typed site up and asks for the item's primary location within it. When a
        /// location code comes back, it is written to LocationEdit and validated at once; otherwise
        /// focus moves to LocationEdit. An unknown site cancels the focus change and reports an
        /// error.
        /// </summary>
        protected void SiteEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (SiteEdit.Text.Length > 0)
                {
                    if (!bCancelled)
                    {
                        m_Site = WtSiteRules.SiteExists(SiteEdit.Text.Trim(), true);

                        if (m_Site != null && m_Site.SiteId != 0)
                        {
                            string locCode = string.Empty;
                            int siteId = m_Site.SiteId;

                            // The chosen site goes in by ref and may be replaced. A result of 0
                            // cancels without a message, keeping focus in SiteEdit. With no item
                            // chosen, m_Item.ItemId is 0.
                            WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref siteId, ref locCode);
                            if (siteId == 0)
                            {
                                e.Cancel = true;
                            }
                            else
                            {
                                if (locCode != "")
                                {
                                    LocationEdit.Text = locCode;
                                    // Passing the same CancelEventArgs means a bad primary
                                    // location also cancels leaving SiteEdit.
                                    this.LocationEdit_Validating(this.LocationEdit, e);
                                }
                                else
                                {
                                    LocationEdit.Focus();
                                }
                            }
                        }
                        else
                        {
                            e.Cancel = true;

                            SiteEdit.SelectAll();
                            // The throw lands in the catch below, which shows the message. Cancel
                            // is already set, so focus stays in SiteEdit.
                            throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                        }
                    }
                }
                // A blank site box resets m_Site to an empty site whose id of 0 ClickOKButton
                // treats as missing.
                if (SiteEdit.Text.Length == 0)
                {
                    m_Site = new WtSite();
                }
            }
            catch (Exception ex)
            {
                OnDisplayError(ex);
            }
        }

        /// <summary>
        /// Looks the code up within m_Site. On success it stores LocationId on m_Tran, replaces the
        /// typed text with the stored code and moves focus past the box. An unknown code cancels
        /// the focus change, selects the text and shows the error through the catch.
        /// </summary>
        protected void LocationEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                WtTrackby tb = null;

                if (LocationEdit.Text.Length > 0
                    && !bCancelled)
                {
                    m_Location = WtLocationRules.LocationExists(m_Site.SiteId, LocationEdit.Text.Trim(), ref tb);

                    if (m_Location != null && m_Location.LocationId != 0)
                    {
                        m_Tran.LocationId = m_Location.LocationId;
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
                    m_Location = new WtLocation();
                }
            }
            catch (Exception ex)
            {
                OnDisplayError(ex);
            }
        }

        //Called when user triggered event by tabbing off the textbox
        //or going to another textbox
        //scanning will not go through this.
        private void ItemEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A blank box forgets the item before the lock check, so clearing it always takes
            // effect.
            if (ItemEdit.Text.Length == 0)
            {
                m_Item = new WtItem();
            }

            if (m_bFocusLocked)
                return;

            m_bFocusLocked = true;

            // The unit is cleared so ClickOKButton refuses until LoadLineItems or a list selection
            // picks a unit for the new item.
            m_Uom = new WtUom();
            baseUom = new UomModel();

            // With a scanner reader attached, ItemEdit is emptied and its raw text is handed to
            // ProcessRules with ControlList and the item field kind. The lookup below then reads
            // whatever ItemEdit holds afterwards.
            if (scan != null)
            {
                string sInput = ItemEdit.Text;
                ItemEdit.Text = "";
                scan.ProcessRules(sInput, ControlList, InputFields.ItemNumber);
            }

            // Line items load only when the lookup succeeded, no dialog is open and both PO and
            // item boxes have text; otherwise the unit list is cleared. When the PO has lines for
            // the item, the primary site is filled in.
            if (OnItemRefresh(e))
            {
                bool bLineItemExist = false;
                if (!bCancelled)
                {
                    if (POEdit.Text.Trim() != "" && ItemEdit.Text.Trim() != "")
                    {
                        bLineItemExist = LoadLineItems(m_PurchaseOrder.OrderId, m_Item.ItemId);
                    }
                    else
                    {
                        this.ResetLineItems();
                    }
                }
                if (bLineItemExist)
                {
                    SetupPrimaryLocation();
                }

            }


            // The lock is released only here, after the refresh and line loading have finished.
            m_bFocusLocked = false;
        }

        /// <summary>
        /// Tries the text first as year-month-day with dashes and rewrites it in
        /// ClientDateCodeFormat. Failing that, it accepts text already in the client format as
        /// typed, using InvariantCulture both times. Text that fits neither only shows a message:
        /// it does not cancel, and m_validDateCode stays false so ClickOKButton refuses.
        /// </summary>
        protected void DateCodeEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (DateCodeEdit.Text.Length > 0)
            {
                string sDateCode = DateCodeEdit.Text;
                System.Globalization.CultureInfo culture
                                = System.Globalization.CultureInfo.InvariantCulture;
                
                try
                {
                    DateTime dtDateCode = DateTime.ParseExact(sDateCode, "yyyy-MM-dd", culture);
                    DateCodeEdit.Text = dtDateCode.ToString(WtPpcUtility.ClientDateCodeFormat);
                    m_validDateCode = true;
                }
                catch (Exception)
                {
                    m_validDateCode = false;
                }

                if (!m_validDateCode)
                {
                    try
                    {
                        DateTime dt1
                          = DateTime.ParseExact(sDateCode, WtPpcUtility.ClientDateCodeFormat, culture); 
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
            else
                return;
        }

        /// <summary>
        /// Runs only with a scanner reader attached. Unlike ItemEdit_Validating, it leaves
        /// LotEdit's text in place, takes no focus lock and does not clear the unit first. It then
        /// repeats the item refresh and line loading.
        /// </summary>
        protected void LotEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (scan != null)
            {
                string sInput = LotEdit.Text;
                scan.ProcessRules(sInput, ControlList, InputFields.Lot);

                if (OnItemRefresh(e))
                {
                    bool bLineItemExist = false;
                    if (!bCancelled)
                    {
                        if (POEdit.Text.Trim() != "" && ItemEdit.Text.Trim() != "")
                        {
                            bLineItemExist = LoadLineItems(m_PurchaseOrder.OrderId, m_Item.ItemId);
                        }
                        else
                        {
                            this.ResetLineItems();
                        }
                    }
                    if (bLineItemExist)
                    {
                        SetupPrimaryLocation();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as LotEdit_Validating, with the serial number box and the serial field kind
        /// passed to ProcessRules.
        /// </summary>
        protected void SerialNumberEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (scan != null)
            {
                string sInput = SerialNumberEdit.Text;
                scan.ProcessRules(sInput, ControlList, InputFields.SerialNumber);

                if (OnItemRefresh(e))
                {
                    bool bLineItemExist = false;
                    if (!bCancelled)
                    {
                        if (POEdit.Text.Trim() != "" && ItemEdit.Text.Trim() != "")
                        {
                            bLineItemExist = LoadLineItems(m_PurchaseOrder.OrderId, m_Item.ItemId);
                        }
                        else
                        {
                            this.ResetLineItems();
                        }
                    }
                    if (bLineItemExist)
                    {
                        SetupPrimaryLocation();
                    }
                }
            }
        }

        /// <summary>
        /// Resolves ItemEdit to one item and returns whether the caller may go on to load line
        /// items. A type rejection, a cancelled picker, a missing PO, an unknown item or a database
        /// error return false. The failing paths that involve the item box also cancel the focus
        /// change.
        /// </summary>
        protected bool OnItemRefresh(System.ComponentModel.CancelEventArgs e)
        {
            bool result = true;
            // Returns true without searching when a dialog has raised bCancelled or ItemEdit is
            // blank.
            if (!bCancelled && ItemEdit.Text.Trim().Length > 0)
            {

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    WtItemRules wisrules = new WtItemRules();
                    bool bMultiple = false;
                    WtTrackby tb = new WtTrackby();
                    WtTrackby postTrackBy = new WtTrackby();
                    IO.Swagger.Model.LocationQtyModel locModel = new IO.Swagger.Model.LocationQtyModel();
                    
                    // m_Item is assigned inside the condition, so a miss leaves it null. Of the
                    // outputs, only bMultiple is used here.
                    if ((m_Item = wisrules.SearchForItemSimple(ItemEdit.Text.Trim(), false, false, out bMultiple, out tb, out postTrackBy, out locModel)) != null)
                    {
                        // Replaces the typed text with the stored item number when they differ.
                        if (ItemEdit.Text != m_Item.ItemNumber)
                        {
                            ItemEdit.Text = m_Item.ItemNumber;
                        }

                        //Item Type Check
                        if (PreCheckItemType(WtFormType.Receive))
                        {
                            // The current index is saved because laying out the track-by fields
                            // and filling the quantity can move focus. SetFocusOnControl then
                            // returns to the box that was current.
                            int pn = gnCurrentControl;
                            RepositionControls(m_Item);
                            PopulateItemQtyField(m_Item, QuantityEdit);
                            SetFocusOnControl(pn);
                            // The base unit is loaded only for items that pass the type check;
                            // ClickOKButton needs it for the discrete quantity check.
                            baseUom = WtUomRules.GetUom(m_Item.BaseUomId);
                        }
                        else
                        {
                            result = false;
                        }

                    }
                    else if (bMultiple)
                    {
                        // Several matches need a PO because the picker lists that order's lines
                        // for the typed text, preset to search all.
                        if (!POEdit.Text.Trim().Equals(string.Empty))
                        {
                            SearchForm frm = new SearchForm(m_PurchaseOrder.OrderId, ItemEdit.Text.Trim(), WtObjectType.LineItem);
                            frm.PresetSearchToAll = true;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                ItemEdit.Text = frm.SelectedValue;
                                // The chosen number goes through the whole refresh again, so the
                                // type check, layout and base unit load run for it.
                                result = OnItemRefresh(e);
                               
                            }
                            else
                            {
                                e.Cancel = true;
                                ItemEdit.SelectAll();
                                result = false;
                            }
                        }
                        else
                        {
                            WtMobileUtility.HandleException(WtLanguageStrings.MSG_PO_REQUIRED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                            POEdit.Focus();
                            result = false;
                        }
                    }
                    else
                    {
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        e.Cancel = true;
                        ItemEdit.SelectAll();
                        result = false;
                    }
                }
                catch (Exception ex)
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                    e.Cancel = true;
                    // Index 1 is ItemEdit's place in ControlList.
                    Set_gnCurrentControl(1);
                    result = false;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return result;
        }

      
        #endregion

        #region InfoLabelClick
        /// <summary>
        /// A PO must be present because the picker lists that order's lines. The flag stays raised
        /// while the dialog is open. On OK the selection is written to ItemEdit and validated
        /// directly with fresh args, so the Cancel result is not acted on here.
        /// </summary>
        protected void ItemInfoLabel_Click(object sender, EventArgs e)
        {
            bCancelled = true;

            if (POEdit.Text.Trim().Equals(string.Empty))
            {
                WtMobileUtility.HandleException(WtLanguageStrings.MSG_PO_REQUIRED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                POEdit.Focus();
                bCancelled = false;
                return;
            }

            SearchForm frm = new SearchForm(m_PurchaseOrder.OrderId, ItemEdit.Text.Trim(), WtObjectType.LineItem);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ItemEdit.Text = frm.SelectedValue;
                ItemEdit.Focus();
                bCancelled = false;
                ItemEdit_Validating(null, new CancelEventArgs());
            }
            else
            {
                ItemEdit.Focus();
                ItemEdit.SelectAll();
                bCancelled = false;
            }
        }
        /// <summary>
        /// Opens the PO picker in edit search mode. On OK the selection is written to POEdit, its
        /// tag is saved through WtReceiveRules.SaveOrderInfo and the PO is validated at once.
        /// Either way, focus returns to POEdit.
        /// </summary>
        protected void POInfoLabel_Click(object sender, EventArgs e)
        {
            bCancelled = true;
            SearchForm frm = new SearchForm(POEdit.Text.Trim(), WtObjectType.PO_Number);
            frm.IsSearchingForEdit = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                POEdit.Text = frm.SelectedValue;
                WtReceiveRules.SaveOrderInfo(frm.SelectedTag);
                bCancelled = false;
                POEdit.Focus();
                POEdit_Validating(null, new CancelEventArgs());
            }
            else
            {
                bCancelled = false;
                POEdit.Focus();
            }
            bCancelled = false;
        }
        /// <summary>
        /// On OK the picked site is validated at once, which may also fill and validate the
        /// location. Focus returns to SiteEdit afterwards.
        /// </summary>
        protected void SiteInfoLabel_Click(object sender, EventArgs e)
        {
            bCancelled = true;
            SearchForm frm = new SearchForm(SiteEdit.Text.Trim(), WtObjectType.Site);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                SiteEdit.Text = frm.SelectedValue;
                bCancelled = false;
                SiteEdit_Validating(null, new CancelEventArgs());
            }

            //if true, database has been replaced and need to clear all remaining fields.
            if (WtPpcUtility.DatabaseReplaced)
            {
                // POEdit_Validating runs against the current PO text, then the flag is lowered so
                // this happens once per replacement.
                POEdit_Validating(POEdit, new CancelEventArgs());
                WtPpcUtility.DatabaseReplaced = false;
            }

            SiteEdit.Focus();
            bCancelled = false;
        }
        /// <summary>
        /// Builds a location search scoped to the current site. When an item is known, the search
        /// also carries its id and every visible, non-empty track-by value. On OK the chosen
        /// location is written and validated at once.
        /// </summary>
        protected void LocationInfoLabel_Click(object sender, EventArgs e)
        {
            bCancelled = true;
            IO.Swagger.Model.InventorySearch searchParms = new IO.Swagger.Model.InventorySearch();
            searchParms.Trackby = new Dictionary<string, string>();
            if (m_Item != null)
            {
                searchParms.ItemId = m_Item.ItemId;
                if (LotEdit.Text.Trim().Length > 0 && LotEdit.Visible)
                {
                    // Track-by filters are keyed by the numeric track-by type id written as text.
                    searchParms.Trackby.Add(((int)WtTrackbyTypeId.Lot).ToString(), LotEdit.Text.Trim());
                }
                if (DateCodeEdit.Text.Trim().Length > 0 && DateCodeEdit.Visible)
                {
                    string sDateCode = "";
                    try
                    {

                        // DateTime.Parse uses the current culture. A date it understands is sent
                        // as yyyy-MM-dd, and anything else is sent exactly as typed.
                        DateTime dt = DateTime.Parse(DateCodeEdit.Text.Trim());
                        sDateCode = dt.ToString("yyyy-MM-dd");
                    }
                    catch (Exception)
                    {
                        sDateCode = DateCodeEdit.Text.Trim();
                    }
                    searchParms.Trackby.Add(((int)WtTrackbyTypeId.DateCode).ToString(), sDateCode);
                }
                if (SerialNumberEdit.Text.Trim().Length > 0 && SerialNumberEdit.Visible)
                {
                    searchParms.Trackby.Add(((int)WtTrackbyTypeId.SerialNumber).ToString(), SerialNumberEdit.Text.Trim());
                }
            }

            // A known item turns the search into a location-with-inventory search; otherwise plain
            // locations are listed. A null site searches with site id 0.
            SearchForm frm = new SearchForm((m_Site == null) ? 0 : m_Site.SiteId, LocationEdit.Text.Trim(),
                (m_Item != null && m_Item.ItemId > 0) ? WtObjectType.LocationInventory : WtObjectType.Location,
                searchParms, true);
            
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The site is taken from the picked row only when SiteEdit is empty. The selected
                // tag is cast to WtSite both times.
                if (SiteEdit.Text.Length == 0)
                {
                    m_Site = (WtSite)frm.SelectedTag;
                    SiteEdit.Text = ((WtSite)frm.SelectedTag).SiteName;
                }
                
                LocationEdit.Text = frm.SelectedValue;
                bCancelled = false;
                LocationEdit_Validating(null, new CancelEventArgs());
            }

            //if true, database has been replaced and need to clear all remaining fields.
            if (WtPpcUtility.DatabaseReplaced)
            {
                POEdit_Validating(POEdit, new CancelEventArgs());
                WtPpcUtility.DatabaseReplaced = false;
            }
            bCancelled = false;
        }
        #endregion

        #endregion

        #endregion

        #region Consolidated Receiving
        /// <summary>
        /// Empties the unit list, collapses the panel with a blank caption, resets m_Uom to an
        /// empty unit and blanks the completed quantity text. Errors are reported in a message.
        /// </summary>
        private void ResetLineItems()
        {
            try
            {
                SearchListView.Items.Clear();
                panel1.Collapse("");
                m_Uom = new WtUom();
                CompletedQtyLabel.Text = "";
            }
            catch (Exception e)
            {
                WtMobileUtility.HandleException(e.Message, Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Loads the lines without an open transaction.
        /// </summary>
        private bool LoadLineItems(int poId, int itemId)
        {
            return LoadLineItems(null, poId, itemId);
        }
        /// <summary>
        /// Fills the unit list from the PO lines for the item and picks m_Uom. It returns true when
        /// at least one row was listed. It returns false when the item is not on the PO or the load
        /// throws, and both of those cases clear the list.
        /// </summary>
        private bool LoadLineItems(SqlCeTransaction trans, int poId, int itemId)
        {
            bool blnResults = false;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                List<OrderLineResults> orderLines = WtReceiveRules.GetPOItemDetailResuls(trans, poId, itemId);
                int uomId = 0;
                // Only when the item sits on exactly one line are extra rows added for the other
                // units related to that line's base unit. With several lines, uomId stays 0 and
                // the rows are the lines as returned.
                if (orderLines.Count() == 1)
                {
                    OrderLineResults results = orderLines[0];
                    int baseUomId = results.BaseUomId;

                    uomId = results.UomId;
                    // The two unit lists are merged by AssociatedId, so a unit present in both
                    // appears once.
                    List<UomModel> larger = WtUomRules.GetUomUp(baseUomId);
                    List<UomModel> smaller = WtUomRules.GetUomDown(baseUomId);
                    foreach (UomModel uom in smaller)
                    {
                        if (!larger.Any(x => x.AssociatedId == uom.AssociatedId))
                            larger.Add(uom);
                    }
                    foreach (UomModel uom in larger)
                    {
                        // The line's own unit is skipped because its row already exists.
                        // Quantities are divided by each unit's conversion: requested 24 and
                        // completed 6 with a conversion of 12 become 2 and 0.5.
                        if (uom.AssociatedId != results.UomId)
                        {
                            orderLines.Add(new OrderLineResults()
                                { BaseUomId = results.BaseUomId,
                                ItemNumber = results.ItemNumber,
                                ItemPrice = results.ItemPrice,
                                OrderLineId = results.OrderLineId,
                                QuantityComplete = results.QuantityComplete / uom.UomConversion,
                                QuantityRequested = results.QuantityRequested / uom.UomConversion,
                                UomAbbr = uom.AssociatedAbbreviation,
                                UomConversionFactor = uom.UomConversion,
                                UomConversionFactorDown = uom.UomConversion,
                                UomId = uom.AssociatedId,
                                UomName = uom.AssociatedName,
                                UomDiscrete = uom.AssociatedDiscrete
                            });
                        }
                    }
                }
                
                if (orderLines.Count > 0)
                {
                    blnResults = true;
                    NumberFormatInfo priceNFI = WtPpcUtility.GetNumberFormatInfo(m_nMoneyDecimalPlaceNumber);

                    SearchListView.Items.Clear();
                    foreach (OrderLineResults results in orderLines)
                    {
                        // The eaches column shows the conversion factor, falling back to the
                        // downward factor when it is 1. The "#.####" format prints 12 as "12" and
                        // 0.5 as ".5".
                        decimal qtyEaches = results.UomConversionFactor;
                        ListViewItem item = new ListViewItem();
                        item.Text = results.UomName;
                        if (qtyEaches == 1)
                            qtyEaches = results.UomConversionFactorDown;
                        item.SubItems.Add((qtyEaches).ToString("#.####"));
                        // The cost sub-item is added per row only for users allowed to see cost.
                        if (WtPpcUtility.UserLoggedOn.CanShowCost)
                        {
                            Decimal cost = results.ItemPrice;
                            item.SubItems.Add(cost.ToString("N", priceNFI));
                        }

                        WtUom uom = new WtUom();
                        uom.UomId = results.UomId;
                        uom.UomName = results.UomName;
                        uom.UomAbbreviation = results.UomAbbr;
                        uom.QtyEaches = qtyEaches;
                        uom.Price = results.ItemPrice;
                        uom.OrderLineId = results.OrderLineId;
                        uom.UomDiscrete = results.UomDiscrete;
                        // The row whose unit matches the single line's unit becomes the current
                        // unit.
                        if (uom.UomId == uomId)
                            m_Uom = uom;

                        item.Tag = uom;

                        SearchListView.Items.Add(item);
                    }
                    // Several rows with no line unit expand the panel so the user must pick. A
                    // known line unit collapses the panel with that unit's specs and moves focus
                    // on. Otherwise the first row's unit is used the same way.
                    if (orderLines.Count() > 1 && uomId == 0)
                    {
                        m_Uom = new WtUom();
                        panel1.Enabled = true;
                        panel1.Expand();
                    }
                    else if (uomId > 0)
                    {
                        m_Uom = m_Uom;
                        panel1.Collapse(WtReceiveRules.GetUOMBriefSpecs(uomId, itemId, 0));
                        CompletedQtyLabel.Text = WtReceiveRules.GetLineSpecs(uomId, m_Item, m_PurchaseOrder.OrderId);
                        panel1.Enabled = true;
                        SetFocusOnNextAvailControl(false);
                    }
                    else
                    {
                        m_Uom = (WtUom)SearchListView.Items[0].Tag;
                        panel1.Collapse(WtReceiveRules.GetUOMBriefSpecs(m_Uom.UomId, itemId, 0));
                        CompletedQtyLabel.Text = WtReceiveRules.GetLineSpecs(m_Uom.UomId, m_Item, m_PurchaseOrder.OrderId);
                        panel1.Enabled = true;
                        SetFocusOnNextAvailControl(false);
                    }
                }
                else
                {
                    // No lines means the item is not on this PO. The user is sent back to ItemEdit
                    // at index 1.
                    ResetLineItems();
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTONPO, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                    panel1.Collapse(string.Empty);
                    ItemEdit.Focus();
                    Set_gnCurrentControl(1);
                }
            }
            catch (Exception e)
            {
                ResetLineItems();
                WtMobileUtility.HandleException(e.Message, "Receive");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return blnResults;
        }
        #endregion
        
        #region Button Clicks
        /// <summary>
        /// Drops the saved order info and calls ReplaceDb before closing the form.
        /// </summary>
        protected override void ClickCancelButton()
        {
            WtReceiveRules.DeleteOrderInfo(0);
            MobileApi.ReplaceDb();
            Close();
        }

        private void CloseButton_Click(object sender, System.EventArgs e)
		{
            ClickCancelButton();
        }

		private void ResetButton_Click(object sender, System.EventArgs e)
		{
            OnReset();
		}
        /// <summary>
        /// Checks PO, item and unit, then requires site and location only for inventoried items.
        /// Next come the date code, the discrete quantity, track-bys and quantity, then optional
        /// serial generation and the over-receipt check. The receipt is committed only after all of
        /// these pass. Every exit before a successful commit rolls back.
        /// </summary>
        protected override void ClickOKButton()
        {
            SqlCeTransaction trans = null;
            try
            {
                m_bFocusLocked = true;

                // One transaction on the shared connection covers the over-receipt check and the
                // commit, so both see the same uncommitted state.
                trans = WtPpcUtility.cn.BeginTransaction();
                Dictionary<int, string> dTrackBys = new Dictionary<int, string>();

                if (m_PurchaseOrder == null || m_PurchaseOrder.OrderId == 0)
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_PICK_A_PO);

                if (m_Item == null || m_Item.ItemId == 0)
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
                if (m_Uom == null || m_Uom.UomId == 0)
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_NOTVALID);

                if (m_Site == null || m_Site.SiteId == 0)
                {
                    if (m_Item.Inventoried)
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
                }
                if (m_Location == null || m_Location.LocationId == 0)
                {
                    if (m_Item.Inventoried)
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_LOCATION_NOTVALID);
                }

                if (WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.DateCode) && !m_validDateCode)
                {
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_INVALID_DATE_CODE);
                }

                // The quantity in eaches must be whole when the base unit is discrete. Entering
                // 2.5 of a unit with QtyEaches 12 gives 30.0000000, which equals its rounded value
                // and passes. Entering 0.5 with QtyEaches 3 gives 1.5000000 against 2.0000000,
                // which fails.
                if (baseUom.Discrete)
                {
                    string sQuantityEaches = QuantityEdit.Text.Trim();
                    decimal orderqty = Convert.ToDecimal(sQuantityEaches) * m_Uom.QtyEaches;
                    string s1 = (Convert.ToDecimal(sQuantityEaches) * m_Uom.QtyEaches).ToString("0.0000000");
                    if (s1 != Math.Round(orderqty).ToString("0.0000000"))
                    {
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_QTY_NOTVALID_NOT_DISCRETE);
                    }
                }

                WtTrackByRules trackrules = new WtTrackByRules();
                WtTrackByRules.ValidationException exTrigger = 0;
                try
                {
                    // Validates the track-by entries and fills dTrackBys and m_Tran. On failure,
                    // exTrigger names the field at fault so focus can be sent back to it.
                    trackrules.ProcessTrackBys(WtFormType.Receive, m_Item, POEdit.Text.Trim(), DateCodeEdit.Text.Trim(), SerialNumberEdit.Text.Trim(), LotEdit.Text.Trim(), "", "", "", ref dTrackBys, m_Tran, ref exTrigger);
                }
                catch (Exception ex)
                {
                    OnDisplayError(ex);
                    // Rolls back and returns, and the finally block still releases the focus lock.
                    trans.Rollback();
                    switch (exTrigger)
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
                    return;
                }

                WtQuantityRules qtyrules = new WtQuantityRules();
                // ProcessQuantity takes m_Tran by ref and fills it from the quantity text for the
                // Receive form.
                qtyrules.ProcessQuantity(WtFormType.Receive, m_Item, 0x0, QuantityEdit.Text.Trim(), ref m_Tran);
                
                //Consolidated Receive with only 1 UOM input wherein the item doesn't have breakdowns.
                if (!WtReceiveRules.HasBreakdowns(m_Item)
                    && m_Uom != null
                    && m_Uom.UomId != m_Item.BaseUomId)
                {
                    // For example, 3 entered in a unit with QtyEaches 12 records 36, and the
                    // transaction cost becomes that unit's price.
                    m_Tran.Quantity = m_Tran.Quantity * m_Uom.QtyEaches;
                    m_Tran.TransCost = m_Uom.Price;
                }


                List<string> lstGenSNs = new List<string>();
                // For auto-numbered serial items, one serial is generated per unit of quantity, so
                // 5 received yields a list of 5 generated numbers.
                if (m_Item.AutoSerialNumber && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber))
                {
                    int num = 0;
                    try { num = Convert.ToInt32(m_Tran.Quantity); }
                    catch (Exception) { throw new Exception("** Auto Generated Serial Numbers must be whole quantities."); }
                    lstGenSNs = WtItemRules.GetGeneratedSerialNumber(m_Item.ItemId, num);
                }

                WtReceiveRules receiverule = new WtReceiveRules(m_Item.ItemId, dTrackBys, 
                    m_Uom.UomId, m_PurchaseOrder.OrderId, m_Uom.OrderLineId, CurrentRefNumber, m_Tran,
                    lstGenSNs);

                // Over-receipt handling follows m_nAllowOverReceive. "1" asks the user and rolls
                // back on No. "0" rolls back after an error message. Any other value goes on to
                // the commit.
                if (receiverule.CheckIsOverReceive(trans, m_Uom))
                {
                    if (m_nAllowOverReceive.Equals("1"))
                    {
                        Cursor.Current = Cursors.Default;
                        if (WtMobileUtility.YesNoMessageBox(WtLanguageStrings.MOBILEINVENTORY_PPC_WARNING_OVER_RECEIVED, Text) == DialogResult.No)
                        {
                            trans.Rollback();
                            return;
                        }
                        else
                        {
                            Cursor.Current = Cursors.WaitCursor;
                        }
                    }
                    else if (m_nAllowOverReceive.Equals("0"))
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_OVER_RECEIVED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                        trans.Rollback();
                        return;
                    }
                }
                
                if (receiverule.CommitReceive(trans))
                {
                    trans.Commit();
                    // After the commit the reference is dropped, so neither catch below can roll
                    // back a committed receipt.
                    trans = null;
                    // With the item box editable and a serial-tracked item, the field pinned by
                    // PopulateItemQtyField is released for the next entry. That is the serial
                    // field for auto-numbered items and the quantity field otherwise.
                    if (!ItemEdit.ReadOnly
                        && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber))
                    {
                        if (m_Item.AutoSerialNumber
                            && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber))
                        {
                            // PopulateItemQtyField removed this handler. Removing and then adding
                            // leaves exactly one subscription whether or not it was present.
                            SerialNumberLabel.Click -= new EventHandler(this.LabelClick);
                            SerialNumberLabel.Click += new EventHandler(this.LabelClick);
                            PinLabel(SerialNumberLabel, false);
                            SerialNumberEdit.Text = "";
                        }
                        else
                        {
                            QuantityLabel.Click -= new EventHandler(this.LabelClick);
                            QuantityLabel.Click += new EventHandler(this.LabelClick);
                            PinLabel(QuantityLabel, false);
                        }
                    }
                    OnSubmit();

                    // An editable item box clears the unit list for the next item. A read-only one
                    // keeps the list and refreshes the completed quantity text instead.
                    if (!ItemEdit.ReadOnly)
                    {
                        ResetLineItems();
                    }
                    else
                    {
                        CompletedQtyLabel.Text = WtReceiveRules.GetLineSpecs(m_Uom.UomId, m_Item, m_PurchaseOrder.OrderId);
                    }
                    
                }
                else
                    trans.Rollback();
            }
            catch (Pelmevia.Mobile.PPC.Utility.ApiException apiEx)
            {
                // API errors are reported the same way as other failures, after the cursor is
                // reset.
                Cursor.Current = Cursors.Default;
                OnDisplayError(apiEx);
                if (trans != null)
                    trans.Rollback();
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                OnDisplayError(ex);
            }
            finally
            {
                m_bFocusLocked = false;
            }
        }
        
		private void OKButton_Click(object sender, System.EventArgs e)
		{
            ClickOKButton();
        }

        /// <summary>
        /// Connects to the printer, fills the transaction label template from the current box text
        /// and the given description, prints the copies and disconnects. The item id placeholder
        /// receives the same item text as the item number. A failed connection shows a message.
        /// </summary>
        private void OnPrintLabel(int nCopy, string sItemDesc)
        {
            try
            {
                if (WtPrinterCommand.ConnectPrinter() > 0)
                {
                    WtPrinterZPLTemplate myTemplate = new WtPrinterZPLTemplate();
                    myTemplate.PrintTemplateFile = WtPrinterZPLTemplate.ADDTRANLABELTEMPLATEFILE;
                    myTemplate.LoadTemplate();
                    myTemplate.Reload();

                    String sItemNumber = ItemEdit.Text.Trim();

                    String sItemId = ItemEdit.Text.Trim();
                    String sLocation = LocationEdit.Text.Trim();
                    String sSerialNo = SerialNumberEdit.Text.Trim();
                    String sSite = SiteEdit.Text.Trim();
                    String sLot = LotEdit.Text.Trim();
                    String sDateCode = DateCodeEdit.Text.Trim();

                    myTemplate.SetValue("#ITEMNUMBER#", sItemNumber);
                    myTemplate.SetValue("#DESC#", sItemDesc);
                    myTemplate.SetValue("#ITEMID#",sItemId);
                    myTemplate.SetValue("#SERIALNO#", sSerialNo);
                    myTemplate.SetValue("#SITE#", sSite);
                    myTemplate.SetValue("#LOCATION#", sLocation);
                    myTemplate.SetValue("#LOT#", sLot);
                    myTemplate.SetValue("#DATECODE#", sDateCode);


                    // The pause runs between copies, not after the last one: 3 copies print with
                    // two 3-second waits.
                    for (int i = 0; i < nCopy; i++)
                    {
                        WtPrinterCommand.PrintWString(myTemplate.GetString(), myTemplate.GetString().Length);
                        if ( i < (nCopy - 1))
                            Thread.Sleep(3000);
                    }
                    
                    WtPrinterCommand.DisconnectPrinter();
                }
                else
                {
                    WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_PRINTER_CONNECT_FAILED, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
            }
            catch (Exception ex)
            {
                OnDisplayError(ex);
            }
        }

        #endregion

        /// <summary>
        /// A selection makes the tapped row's unit current and collapses the panel with its specs.
        /// The base unit id is passed here, while LoadLineItems passes 0. When the selection
        /// empties, the current unit is kept.
        /// </summary>
        private void SearchListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SearchListView.SelectedIndices != null
                && SearchListView.SelectedIndices.Count > 0)
            {
                int index = SearchListView.SelectedIndices[0];
                ListViewItem item = SearchListView.Items[index];
                m_Uom = (WtUom)item.Tag;
                panel1.Collapse(WtReceiveRules.GetUOMBriefSpecs(m_Uom.UomId, m_Item.ItemId, m_Item.BaseUomId));
                CompletedQtyLabel.Text = WtReceiveRules.GetLineSpecs(m_Uom.UomId, m_Item, m_PurchaseOrder.OrderId);
                ControlRegainFocus();
            }            
        }
        /// <summary>
        /// Fills SiteEdit with the item's primary site when no site is chosen yet, falling back to
        /// the default site. Focus goes to SiteEdit before the text is set, so SiteEdit_Validating
        /// later looks up and fills the location. Errors are ignored.
        /// </summary>
        protected void SetupPrimaryLocation()
        {
            if (!m_bSetUpPrimaryLocation)
            {
                m_bSetUpPrimaryLocation = true;
                return;
            }
            int siteId = 0;
            string locCode = "";

            try
            {
                WtItemRules itemRules = new WtItemRules();
                if (m_Item == null || m_Item.ItemId == 0)
                    return;

                siteId = (m_Site == null || m_Site.SiteId == 0)
                     ? WtPpcUtility.DefaultSite
                     : m_Site.SiteId;

                // The site id goes in by ref and may come back changed. The location code found
                // here is not written to LocationEdit.
                WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref siteId, ref locCode);

                if (m_Site == null || m_Site.SiteId == 0)
                {
                    if (siteId > 0)
                    {
                        m_Site = WtSiteRules.GetSite(siteId);
                    }
                }

                if (m_Site != null && m_Site.SiteId > 0)
                {
                    if (!SiteEdit.ReadOnly)
                    {
                        SiteEdit.Focus();
                        SiteEdit.Text = m_Site.SiteName;
                    }
                }
                else
                {
                    if (!SiteEdit.ReadOnly)
                    {
                        SiteEdit.Text = string.Empty;
                        SetFocusAfter(ItemEdit);
                    }
                }

                // With both site and location hidden, focus moves straight to the next available
                // box.
                if (!SiteEdit.Visible && !LocationEdit.Visible)
                    SetFocusOnNextAvailControl(false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the default site into m_Site and SiteEdit, leaving the box empty when none is
        /// found. Exceptions are ignored, so a failed lookup keeps whatever m_Site held before.
        /// </summary>
        protected void SetupDefaultSiteInfo()
        {
            try
            {
                m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
                SiteEdit.Text = (m_Site == null) ? "" : m_Site.SiteName;
            }
            catch (Exception)
            {
            }

        }
        #region Serial Number/Qty autogenerate function
        /// <summary>
        /// For items tracked by serial or licence plate number, this pins the field the user should
        /// not change. A manual-serial item gets quantity 1 with the quantity field pinned. Any
        /// other such item gets placeholder text in the serial box, with that field pinned and its
        /// label detached from LabelClick.
        /// </summary>
        protected void PopulateItemQtyField(WtItem recItem, Control ctrQty)
        {
            try
            {
                if (WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.SerialNumber)
                    || WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.LicensePlateNumber))
                {
                    if (!m_Item.AutoSerialNumber && WtTrackByRules.IsTrackBy(m_Item, WtTrackbyTypeId.SerialNumber))
                    {
                        ctrQty.Text = "1";
                        PinLabel(QuantityLabel, true);
                    }
                    else
                    {
                        SerialNumberEdit.Text = "**Auto Gen.";
                        PinLabel(SerialNumberLabel, true);
                        SerialNumberLabel.Click -= new EventHandler(this.LabelClick);
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        /// <summary>
        /// When the serial already exists for the item, the serial and, if exactly one detail row
        /// comes back, its site and location are written into the boxes. The same trackby_value
        /// column then goes to the date code and lot boxes when they are tracked, visible and
        /// editable. Errors are logged.
        /// </summary>
        protected void PopulateItemTrackBys(WtItem item, string sSerialNum)
        {
            try
            {
                int intSid = 0;
                if (WtTrackByRules.SerialNumberExists(item.ItemId, sSerialNum, ref intSid))
                {
                    SerialNumberEdit.Text = sSerialNum;

                    Pelmevia.DataAccess.SqlCe.WtSqlResults results = WtTrackByRules.GetTrackByDetails(item.ItemId, intSid);

                    if (results.GetRowCount() == 1)
                    {
                        SiteEdit.Text = results.GetValueAsString("site_name", 0);
                        LocationEdit.Text = results.GetValueAsString("location_code", 0);

                        if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.DateCode)
                            && DateCodeEdit != null
                            && DateCodeEdit.Visible
                            && !DateCodeEdit.ReadOnly)
                        {
                            DateCodeEdit.Text = results.GetValueAsString("trackby_value", 0);
                        }
                        if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.Lot)
                            && LotEdit != null
                            && LotEdit.Visible
                            && !LotEdit.ReadOnly)
                        {
                            LotEdit.Text = results.GetValueAsString("trackby_value", 0);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "PopulateItemTrackBys: "+e.Message);
            }
        }

        /// <summary>
        /// Finds the ControlList entry whose label was tapped and calls the ToggleLabel overload
        /// for that field's controls. Labels not named here are handled by the entry's control
        /// type. Exceptions are swallowed.
        /// </summary>
        protected void LabelClick(object sender, System.EventArgs e)
        {
            try
            {
                // PinLabel and ResetPinning call this directly with a label as sender and null
                // event args.
                ClickableLabel myLabel = (ClickableLabel)sender;
                    for (int i = 0; i < ControlList.Count; i++)
                    {
                        WtControl wtControl = ControlList[i];

                        ClickableLabel lbl = (ClickableLabel)wtControl.LabelControlObj;
                        if (myLabel.Equals(lbl))
                        {
                            
                            #region Item Label
                            if (myLabel.Equals(ItemNumberLabel))
                            {
                                ToggleLabel(lbl, ItemEdit, ItemInfoLabel);
                            }
                            #endregion
                            #region Kit Item Number Label
                            else if (myLabel.Equals(KitItemNumberLabel))
                            {
                                ToggleLabel(lbl, KitItemEdit, KitItemInfoLabel);
                            }
                            #endregion
                            #region Po Label
                            else if (myLabel.Equals(POLabel))
                            {
                                ToggleLabel(lbl, POEdit, POInfoLabel);
                            }
                            #endregion
                            else if (myLabel.Equals(OrderLabel))
                            {
                                ToggleLabel(lbl, OrderEdit, OrderInfoLabel);
                            }

                            #region Site Label
                            else if (myLabel.Equals(SiteLabel))
                            {
                                ToggleLabel(lbl, SiteEdit, SiteInfoLabel);
                            }
                            #endregion
                            #region Location Label
                            else if (myLabel.Equals(LocationLabel))
                            {
                                ToggleLabel(lbl, LocationEdit, LocationInfoLabel);
                            }
                            #endregion
                            #region Supplier Label
                            else if (myLabel.Equals(SupplierLabel))
                            {
                                ToggleLabel(lbl, SupplierEdit, SupplierInfoLabel);
                            }
                            #endregion
                            #region Customer Label
                            else if (myLabel.Equals(CustomerLabel))
                            {
                                ToggleLabel(lbl, CustomerEdit, CustomerInfoLabel);
                            }
                            #endregion
                            #region From Site Label
                            else if (myLabel.Equals(FromSiteLabel))
                            {
                                ToggleLabel(lbl, FromSiteEdit, FromSiteInfoLabel);
                            }
                            #endregion
                            #region To Site Label
                            else if (myLabel.Equals(ToSiteLabel))
                            {
                                ToggleLabel(lbl, ToSiteEdit, ToSiteInfoLabel);
                            }
                            #endregion
                            #region From Location Label
                            else if (myLabel.Equals(FromLocationLabel))
                            {
                                ToggleLabel(lbl, FromLocationEdit, FromLocationInfoLabel);
                            }
                            #endregion
                            #region To Location Label
                            else if (myLabel.Equals(ToLocationLabel))
                            {
                                ToggleLabel(lbl, ToLocationEdit, ToLocationInfoLabel);
                            }
                            #endregion
                            else if (myLabel.Equals(ReasonLabel))
                            {
                                ToggleLabel(lbl, ReasonEdit, ReasonInfoLabel);
                            }
                            else if (myLabel.Equals(DateOptionLabel))
                            {
                                ToggleLabel(lbl, DueDatePicker);
                            }
                            else if (myLabel.Equals(DueDateOptionLabel))
                            {
                                ToggleLabel(lbl, DueDatePicker, DueDateTypeCombo);
                            }
                            else if (myLabel.Equals(QuantityLabel))
                            {
                                ToggleLabel(lbl, QuantityEdit, ComputationInfoLabel, false);
                            }
                            else
                            {
                                #region Switch Case flow
                                // Matching uses the simple runtime class name. A control whose
                                // class has another name falls to the default case and nothing is
                                // toggled.
                                switch (wtControl.ControlObj.GetType().Name)
                                {

                                    case "ComboBox":
                                        ComboBox cb = (ComboBox)wtControl.ControlObj;
                                        ToggleLabel(lbl, cb);
                                        break;
                                    case "NumericUpDown":
                                        NumericUpDown nud = (NumericUpDown)wtControl.ControlObj;
                                        ToggleLabel(lbl, nud);
                                        break;

                                    case "CheckBox":
                                        CheckBox chkbox = (CheckBox)wtControl.ControlObj;
                                        ToggleLabel(lbl, chkbox);
                                        break;

                                    case "DateTimePicker":
                                        Pelmevia.Mobile.CustomControl.DateTimePicker dtp = (Pelmevia.Mobile.CustomControl.DateTimePicker)wtControl.ControlObj;
                                        ToggleLabel(lbl, dtp);
                                        break;

                                    case "TextBox":
                                        TextBox tb = (TextBox)wtControl.ControlObj;
                                        ImageButton ib = (ImageButton)wtControl.InfoControlObj;
                                        ToggleLabel(lbl, tb, ib);
                                        break;

                                    default:
                                        break;
                                }

                                #endregion
                            }
                        }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Silver background is read as pinned. The label is toggled only when its state differs
        /// from the one asked for, so asking for the current state twice does nothing.
        /// </summary>
        protected void PinLabel(ClickableLabel lbl, bool bPinned)
        {
            bool currentlyPinned = (lbl.BackColor == Color.Silver);

            if (currentlyPinned != bPinned)
                LabelClick(lbl, null);
        }
        /// <summary>
        /// Toggles each pinned entry through LabelClick so that its label and control leave the
        /// pinned state the same way a tap would.
        /// </summary>
        protected void ResetPinning()
        {
            try
            {
                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl wtControl1 = ControlList[i];
                    if (wtControl1.CtlPinned)
                    {
                        Object obj1 = wtControl1.LabelControlObj;
                        LabelClick(obj1, null);
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Decides whether the current item's type may be used on the given form. The first special
        /// type id passes only Ship and Remove, so Receive always rejects it. The second pair
        /// passes Receive and Ship, and all other types pass only when inventoried. A rejection
        /// shows the type name and returns focus to ItemEdit.
        /// </summary>
        protected bool PreCheckItemType(WtFormType form)
        {
            bool breturn = false;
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
                                breturn = true;
                                break;
                            default:
                                breturn = false;
                                break;
                        }
                    }
                    else if (m_Item.ItemTypeId == 2147483636
                        || m_Item.ItemTypeId == 2147483639)
                    {
                        switch (form)
                        {
                            case WtFormType.Receive:
                            case WtFormType.Ship:
                                breturn = true;
                                break;
                            default:
                                breturn = false;
                                break;
                        }
                    }
                    else
                    {
                        breturn = m_Item.Inventoried;
                    }
                    if (!breturn)
                    {
                        String smsg = String.Format(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_TYPE_NOT_ALLOW, WtPpcUtility.GetItemTypeName(m_Item.ItemTypeId));
                        WtMobileUtility.ShowMessageBox(smsg, Text);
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
                breturn = false;
            }
            return breturn;
        }

        #region Focus Events
        /// <summary>
        /// The indices set in these handlers match each box's position in ControlList.
        /// </summary>
        private void POEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(0);
        }

        private void ItemEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(1);
        }
        private void SiteEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(2);
        }
        private void LocationEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(3);
        }

        private void SerialNumberEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(4);
        }
        private void LotEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(5);
        }
        private void DateCodeEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(6);
        }
        private void QuantityEdit_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(7);
        }
        #endregion

        /// <summary>
        /// Index 8 follows the eight boxes registered in ControlList.
        /// </summary>
        protected void NumOfReceipt_GotFocus(object sender, System.EventArgs e)
        {
            Set_gnCurrentControl(8);
        }

        /// <summary>
        /// Seeds the picker from DateCodeEdit using the current culture, or today when the text
        /// does not parse. A change of value raises ValueChanged, which rewrites DateCodeEdit in
        /// the client format and marks it valid.
        /// </summary>
        protected void DateCodePicker_GotFocus(object sender, EventArgs e)
        {
            try
            {
                DateTime dt = DateTime.Parse(DateCodeEdit.Text);
                DateCodePicker.Value = dt;
            }
            catch (Exception) 
            {
                DateCodePicker.Value = DateTime.Today;
            }
        }

        /// <summary>
        /// Only the date part is kept. Any picked date counts as a valid date code for
        /// ClickOKButton.
        /// </summary>
        protected void DateCodePicker_ValueChanged(object sender, EventArgs e)
        {
            DateCodeEdit.Text = DateCodePicker.Value.Date.ToString(WtPpcUtility.ClientDateCodeFormat);
            m_validDateCode = true;
        }
    }
}
