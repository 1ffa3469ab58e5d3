/*
 * Drives a handheld data-entry screen for a stage transaction, where the user enters a request
 * number, an item, a from and to site and location, lot, date code, serial number and quantity.
 * The constructor builds the controls, loads label captions from the local label table, and
 * registers the fields in ControlList in screen order. Only then does it reset the screen, because
 * the reset walks that list. When the item box loses focus, the item is looked up and the track-by
 * field layout and quantity are adjusted. Info buttons open a SearchForm and raise bInfoClicked
 * while the dialog is open, so focus changes during the dialog do not trigger that lookup. Tapping
 * a label toggles whether its field is pinned. OnSubmit clears every field that is not pinned and
 * focuses the first one it cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data.SqlServerCe;
using OpenNETCF.Windows.Forms;

using Pelmevia.Mobile;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.Utility;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.UserAdmin.Rules;
using Pelmevia.Mobile.PPC.SystemAdmin.Rules;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// Relies on members inherited from ScannableBaseForm, such as ControlList, gnCurrentControl,
    /// Set_gnCurrentControl, ProcessKeyPress, ToggleLabel and the SetFocus helpers. This class
    /// supplies the stage-specific fields and their ordering.
    /// </summary>
    public class StageForm : Pelmevia.Mobile.PPC.ScannableBaseForm
    {
        private WtTran m_Tran;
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
        /// SetupPrimaryLocation returns without doing anything while this is null or its ItemId is
        /// 0.
        /// </summary>
        protected WtItem m_Item = new WtItem();
        /// <summary>
        /// Holds the from-site. SetupDefaultSiteInfo loads it from the default site,
        /// FromLocationInfoLabel_Click replaces it with the site named in FromSiteEdit, and
        /// SetupPrimaryLocation reads it, so whichever of these ran last decides its value.
        /// </summary>
        protected WtSite m_Site = new WtSite();
        /// <summary>
        /// Holds the destination site. ToLocationInfoLabel_Click replaces it with the site named in
        /// ToSiteEdit, while SetupDefaultSiteInfo only copies its name into ToSiteEdit and never
        /// reloads it.
        /// </summary>
        protected WtSite m_ToSite = new WtSite();
        protected WtFormType m_InventoryFormType;
        protected bool m_bCanNew;
        protected bool m_bRefreshed;
        protected Dictionary<int, string> m_TrackbyValueList = new Dictionary<int, string>();
        /// <summary>
        /// Acts as a one-shot suppression flag. When set to false, the next SetupPrimaryLocation
        /// call skips its work and sets the flag back to true, so later calls run normally.
        /// </summary>
        protected bool m_bSetUpPrimaryLocation = true;
        #region Designer's
        #region Controls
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
        protected Pelmevia.Mobile.CustomControl.ImageButton OKButton;
        protected Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
        protected Pelmevia.Mobile.CustomControl.ImageButton ResetButton;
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
        #endregion

        public static System.Data.SqlServerCe.SqlCeConnection cn;

        public StageForm()
        {
            Constructor();
        }
        /// <summary>
        /// InitializeComponent must come first because every later step touches the controls.
        /// InitializeControlArray must come before OnReset because ResetPinning and
        /// SetTrackByFieldVisAndLoc both walk ControlList.
        /// </summary>
        private void Constructor()
        {
            InitializeComponent();
            LoadLanguageStrings();
            InitializeControlArray();
            OnReset();
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// Clears the entry fields back to blank, refills the from-site with the default site, and
        /// sends pinned labels back through LabelClick. It then lays the fields out as if no item
        /// were chosen and puts the cursor on the request number.
        /// </summary>
        protected void OnReset()
        {
            ItemEdit.Text = "";
            FromSiteEdit.Text = "";
            ToSiteEdit.Text = "";
            FromLocationEdit.Text = "";
            ToLocationEdit.Text = "";
            LotEdit.Text = "";
            DateCodeEdit.Text = "";
            SerialNumberEdit.Text = "";
            QuantityEdit.Text = "";
            RequestNumberEdit.Text = "";
            // Runs after the clears above, so the from-site box ends up showing the default site's
            // name rather than staying blank.
            SetupDefaultSiteInfo(WtFormType.Stage);
            // Runs before the layout call below, so the pinned state is handled before
            // SetTrackByFieldVisAndLoc repositions the fields.
            ResetPinning();
            // Uses a freshly created WtItem, so the field visibility is computed for an item with
            // no track-by settings. The layout is anchored at RequestNumberEdit's position, the
            // top row of the form.
            WtItem recItem = new WtItem();
            WtPpcUtility.SetTrackByFieldVisAndLoc
                (
                    RequestNumberEdit.Location,
                    ControlList,
                    (int)WtFormType.Stage,
                    recItem
                );
            // Moves focus and records index 0 together, matching what RequestNumberEdit_GotFocus
            // records, so gnCurrentControl agrees with the field that holds focus.
            RequestNumberEdit.Focus();
            Set_gnCurrentControl(0);

        }
        /// <summary>
        /// Creates only the controls this screen shows. Labels sit at x 5 and are 86 pixels wide,
        /// edit boxes sit at x 93, and rows are 22 pixels apart starting at y 0. Every edit box
        /// sends its keys to ProcessKeyPress and reports focus to its GotFocus handler. The other
        /// declared controls are left unassigned here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StageForm));
            this.ItemNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.FromLocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ToLocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.FromSiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ToSiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.LotLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.DateCodeLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.SerialNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.QuantityLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.RequestNumberLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
            this.ItemEdit = new System.Windows.Forms.TextBox();
            this.FromSiteEdit = new System.Windows.Forms.TextBox();
            this.ToSiteEdit = new System.Windows.Forms.TextBox();
            this.FromLocationEdit = new System.Windows.Forms.TextBox();
            this.ToLocationEdit = new System.Windows.Forms.TextBox();
            this.LotEdit = new System.Windows.Forms.TextBox();
            this.DateCodeEdit = new System.Windows.Forms.TextBox();
            this.SerialNumberEdit = new System.Windows.Forms.TextBox();
            this.QuantityEdit = new System.Windows.Forms.TextBox();
            this.RequestNumberEdit = new System.Windows.Forms.TextBox();
            this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ResetButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ItemInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.FromSiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ToSiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.FromLocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ToLocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SuspendLayout();
            // 
            // ItemNumberLabel
            // 
            this.ItemNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ItemNumberLabel.FontName = "Tahoma";
            this.ItemNumberLabel.FontSize = 9F;
            this.ItemNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ItemNumberLabel.Location = new System.Drawing.Point(5, 22);
            this.ItemNumberLabel.Name = "ItemNumberLabel";
            this.ItemNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.ItemNumberLabel.TabIndex = 7;
            this.ItemNumberLabel.Text = "* Item #:";
            this.ItemNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FromLocationLabel
            // 
            this.FromLocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FromLocationLabel.FontName = "Tahoma";
            this.FromLocationLabel.FontSize = 9F;
            this.FromLocationLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.FromLocationLabel.Location = new System.Drawing.Point(5, 66);
            this.FromLocationLabel.Name = "FromLocationLabel";
            this.FromLocationLabel.Size = new System.Drawing.Size(86, 22);
            this.FromLocationLabel.TabIndex = 10;
            this.FromLocationLabel.Text = "*From Loc:";
            this.FromLocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ToLocationLabel
            // 
            this.ToLocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ToLocationLabel.FontName = "Tahoma";
            this.ToLocationLabel.FontSize = 9F;
            this.ToLocationLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ToLocationLabel.Location = new System.Drawing.Point(5, 110);
            this.ToLocationLabel.Name = "ToLocationLabel";
            this.ToLocationLabel.Size = new System.Drawing.Size(86, 22);
            this.ToLocationLabel.TabIndex = 11;
            this.ToLocationLabel.Text = "*To Loc:";
            this.ToLocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FromSiteLabel
            // 
            this.FromSiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FromSiteLabel.FontName = "Tahoma";
            this.FromSiteLabel.FontSize = 9F;
            this.FromSiteLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.FromSiteLabel.Location = new System.Drawing.Point(5, 44);
            this.FromSiteLabel.Name = "FromSiteLabel";
            this.FromSiteLabel.Size = new System.Drawing.Size(86, 22);
            this.FromSiteLabel.TabIndex = 24;
            this.FromSiteLabel.Text = "*From Site:";
            this.FromSiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ToSiteLabel
            // 
            this.ToSiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ToSiteLabel.FontName = "Tahoma";
            this.ToSiteLabel.FontSize = 9F;
            this.ToSiteLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.ToSiteLabel.Location = new System.Drawing.Point(5, 88);
            this.ToSiteLabel.Name = "ToSiteLabel";
            this.ToSiteLabel.Size = new System.Drawing.Size(86, 22);
            this.ToSiteLabel.TabIndex = 25;
            this.ToSiteLabel.Text = "*To Site:";
            this.ToSiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LotLabel
            // 
            this.LotLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LotLabel.FontName = "Tahoma";
            this.LotLabel.FontSize = 9F;
            this.LotLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.LotLabel.Location = new System.Drawing.Point(5, 154);
            this.LotLabel.Name = "LotLabel";
            this.LotLabel.Size = new System.Drawing.Size(86, 22);
            this.LotLabel.TabIndex = 12;
            this.LotLabel.Text = "*Lot:";
            this.LotLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // DateCodeLabel
            // 
            this.DateCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DateCodeLabel.FontName = "Tahoma";
            this.DateCodeLabel.FontSize = 9F;
            this.DateCodeLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.DateCodeLabel.Location = new System.Drawing.Point(5, 176);
            this.DateCodeLabel.Name = "DateCodeLabel";
            this.DateCodeLabel.Size = new System.Drawing.Size(86, 22);
            this.DateCodeLabel.TabIndex = 13;
            this.DateCodeLabel.Text = "*Date Code:";
            this.DateCodeLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SerialNumberLabel
            // 
            this.SerialNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SerialNumberLabel.FontName = "Tahoma";
            this.SerialNumberLabel.FontSize = 9F;
            this.SerialNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.SerialNumberLabel.Location = new System.Drawing.Point(5, 132);
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.SerialNumberLabel.TabIndex = 14;
            this.SerialNumberLabel.Text = "*Serial#:";
            this.SerialNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // QuantityLabel
            // 
            this.QuantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.QuantityLabel.FontName = "Tahoma";
            this.QuantityLabel.FontSize = 9F;
            this.QuantityLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.QuantityLabel.Location = new System.Drawing.Point(5, 198);
            this.QuantityLabel.Name = "QuantityLabel";
            this.QuantityLabel.Size = new System.Drawing.Size(86, 22);
            this.QuantityLabel.TabIndex = 15;
            this.QuantityLabel.Text = "*Quantity:";
            this.QuantityLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // RequestNumberLabel
            // 
            this.RequestNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RequestNumberLabel.FontName = "Tahoma";
            this.RequestNumberLabel.FontSize = 9F;
            this.RequestNumberLabel.FontStyle = System.Drawing.FontStyle.Regular;
            this.RequestNumberLabel.Location = new System.Drawing.Point(5, 0);
            this.RequestNumberLabel.Name = "RequestNumberLabel";
            this.RequestNumberLabel.Size = new System.Drawing.Size(86, 22);
            this.RequestNumberLabel.TabIndex = 8;
            this.RequestNumberLabel.Text = "* Req #:";
            this.RequestNumberLabel.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ItemEdit
            // 
            this.ItemEdit.Location = new System.Drawing.Point(93, 22);
            this.ItemEdit.Name = "ItemEdit";
            this.ItemEdit.Size = new System.Drawing.Size(104, 23);
            this.ItemEdit.TabIndex = 6;
            this.ItemEdit.GotFocus += new System.EventHandler(this.ItemEdit_GotFocus);
            this.ItemEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.ItemEdit.LostFocus += new System.EventHandler(this.ItemEdit_LostFocus);
            // 
            // FromSiteEdit
            // 
            this.FromSiteEdit.Location = new System.Drawing.Point(93, 44);
            this.FromSiteEdit.Name = "FromSiteEdit";
            this.FromSiteEdit.Size = new System.Drawing.Size(104, 23);
            this.FromSiteEdit.TabIndex = 26;
            this.FromSiteEdit.GotFocus += new System.EventHandler(this.FromSiteEdit_GotFocus);
            this.FromSiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ToSiteEdit
            // 
            this.ToSiteEdit.Location = new System.Drawing.Point(93, 88);
            this.ToSiteEdit.Name = "ToSiteEdit";
            this.ToSiteEdit.Size = new System.Drawing.Size(104, 23);
            this.ToSiteEdit.TabIndex = 27;
            this.ToSiteEdit.GotFocus += new System.EventHandler(this.ToSiteEdit_GotFocus);
            this.ToSiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // FromLocationEdit
            // 
            this.FromLocationEdit.Location = new System.Drawing.Point(93, 66);
            this.FromLocationEdit.Name = "FromLocationEdit";
            this.FromLocationEdit.Size = new System.Drawing.Size(104, 23);
            this.FromLocationEdit.TabIndex = 16;
            this.FromLocationEdit.GotFocus += new System.EventHandler(this.FromLocationEdit_GotFocus);
            this.FromLocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ToLocationEdit
            // 
            this.ToLocationEdit.Location = new System.Drawing.Point(93, 110);
            this.ToLocationEdit.Name = "ToLocationEdit";
            this.ToLocationEdit.Size = new System.Drawing.Size(104, 23);
            this.ToLocationEdit.TabIndex = 17;
            this.ToLocationEdit.GotFocus += new System.EventHandler(this.ToLocationEdit_GotFocus);
            this.ToLocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // LotEdit
            // 
            this.LotEdit.Location = new System.Drawing.Point(93, 154);
            this.LotEdit.Name = "LotEdit";
            this.LotEdit.Size = new System.Drawing.Size(104, 23);
            this.LotEdit.TabIndex = 18;
            this.LotEdit.GotFocus += new System.EventHandler(this.LotEdit_GotFocus);
            this.LotEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // DateCodeEdit
            // 
            this.DateCodeEdit.Location = new System.Drawing.Point(93, 176);
            this.DateCodeEdit.Name = "DateCodeEdit";
            this.DateCodeEdit.Size = new System.Drawing.Size(104, 23);
            this.DateCodeEdit.TabIndex = 19;
            this.DateCodeEdit.GotFocus += new System.EventHandler(this.DateCodeEdit_GotFocus);
            this.DateCodeEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // SerialNumberEdit
            // 
            this.SerialNumberEdit.Location = new System.Drawing.Point(93, 132);
            this.SerialNumberEdit.Name = "SerialNumberEdit";
            this.SerialNumberEdit.Size = new System.Drawing.Size(104, 23);
            this.SerialNumberEdit.TabIndex = 20;
            this.SerialNumberEdit.GotFocus += new System.EventHandler(this.SerialNumberEdit_GotFocus);
            this.SerialNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // QuantityEdit
            // 
            this.QuantityEdit.Location = new System.Drawing.Point(93, 198);
            this.QuantityEdit.Name = "QuantityEdit";
            this.QuantityEdit.Size = new System.Drawing.Size(104, 23);
            this.QuantityEdit.TabIndex = 21;
            this.QuantityEdit.GotFocus += new System.EventHandler(this.QuantityEdit_GotFocus);
            this.QuantityEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // RequestNumberEdit
            // 
            this.RequestNumberEdit.Location = new System.Drawing.Point(93, 0);
            this.RequestNumberEdit.Name = "RequestNumberEdit";
            this.RequestNumberEdit.Size = new System.Drawing.Size(104, 23);
            this.RequestNumberEdit.TabIndex = 9;
            this.RequestNumberEdit.GotFocus += new System.EventHandler(this.RequestNumberEdit_GotFocus);
            this.RequestNumberEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            this.RequestNumberEdit.LostFocus += new System.EventHandler(this.RequestNumberEdit_LostFocus);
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
            this.CloseButton.TabIndex = 22;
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
            this.ResetButton.TabIndex = 23;
            this.ResetButton.Text = "*Reset";
            this.ResetButton.ToolTip = "";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // ItemInfoLabel
            // 
            this.ItemInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ItemInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ItemInfoLabel.Image")));
            this.ItemInfoLabel.Location = new System.Drawing.Point(201, 22);
            this.ItemInfoLabel.Name = "ItemInfoLabel";
            this.ItemInfoLabel.NotificationNumber = 0;
            this.ItemInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.ItemInfoLabel.TabIndex = 0;
            this.ItemInfoLabel.Text = "i";
            this.ItemInfoLabel.ToolTip = "";
            this.ItemInfoLabel.Click += new System.EventHandler(this.ItemInfoLabel_Click);
            // 
            // FromSiteInfoLabel
            // 
            this.FromSiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.FromSiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("FromSiteInfoLabel.Image")));
            this.FromSiteInfoLabel.Location = new System.Drawing.Point(201, 44);
            this.FromSiteInfoLabel.Name = "FromSiteInfoLabel";
            this.FromSiteInfoLabel.NotificationNumber = 0;
            this.FromSiteInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.FromSiteInfoLabel.TabIndex = 1;
            this.FromSiteInfoLabel.Text = "i";
            this.FromSiteInfoLabel.ToolTip = "";
            this.FromSiteInfoLabel.Click += new System.EventHandler(this.FromSiteInfoLabel_Click);
            // 
            // ToSiteInfoLabel
            // 
            this.ToSiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ToSiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ToSiteInfoLabel.Image")));
            this.ToSiteInfoLabel.Location = new System.Drawing.Point(201, 88);
            this.ToSiteInfoLabel.Name = "ToSiteInfoLabel";
            this.ToSiteInfoLabel.NotificationNumber = 0;
            this.ToSiteInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.ToSiteInfoLabel.TabIndex = 2;
            this.ToSiteInfoLabel.Text = "i";
            this.ToSiteInfoLabel.ToolTip = "";
            this.ToSiteInfoLabel.Click += new System.EventHandler(this.ToSiteInfoLabel_Click);
            // 
            // FromLocationInfoLabel
            // 
            this.FromLocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.FromLocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("FromLocationInfoLabel.Image")));
            this.FromLocationInfoLabel.Location = new System.Drawing.Point(201, 66);
            this.FromLocationInfoLabel.Name = "FromLocationInfoLabel";
            this.FromLocationInfoLabel.NotificationNumber = 0;
            this.FromLocationInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.FromLocationInfoLabel.TabIndex = 3;
            this.FromLocationInfoLabel.Text = "i";
            this.FromLocationInfoLabel.ToolTip = "";
            this.FromLocationInfoLabel.Click += new System.EventHandler(this.FromLocationInfoLabel_Click);
            // 
            // ToLocationInfoLabel
            // 
            this.ToLocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ToLocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("ToLocationInfoLabel.Image")));
            this.ToLocationInfoLabel.Location = new System.Drawing.Point(201, 110);
            this.ToLocationInfoLabel.Name = "ToLocationInfoLabel";
            this.ToLocationInfoLabel.NotificationNumber = 0;
            this.ToLocationInfoLabel.Size = new System.Drawing.Size(24, 20);
            this.ToLocationInfoLabel.TabIndex = 4;
            this.ToLocationInfoLabel.Text = "i";
            this.ToLocationInfoLabel.ToolTip = "";
            this.ToLocationInfoLabel.Click += new System.EventHandler(this.ToLocationInfoLabel_Click);
            // 
            // StageForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(228, 288);
            this.Controls.Add(this.ItemInfoLabel);
            this.Controls.Add(this.FromSiteInfoLabel);
            this.Controls.Add(this.ToSiteInfoLabel);
            this.Controls.Add(this.FromLocationInfoLabel);
            this.Controls.Add(this.ToLocationInfoLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.ItemEdit);
            this.Controls.Add(this.ItemNumberLabel);
            this.Controls.Add(this.RequestNumberLabel);
            this.Controls.Add(this.RequestNumberEdit);
            this.Controls.Add(this.FromLocationLabel);
            this.Controls.Add(this.ToLocationLabel);
            this.Controls.Add(this.LotLabel);
            this.Controls.Add(this.DateCodeLabel);
            this.Controls.Add(this.SerialNumberLabel);
            this.Controls.Add(this.QuantityLabel);
            this.Controls.Add(this.FromLocationEdit);
            this.Controls.Add(this.ToLocationEdit);
            this.Controls.Add(this.LotEdit);
            this.Controls.Add(this.DateCodeEdit);
            this.Controls.Add(this.SerialNumberEdit);
            this.Controls.Add(this.QuantityEdit);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.FromSiteLabel);
            this.Controls.Add(this.ToSiteLabel);
            this.Controls.Add(this.FromSiteEdit);
            this.Controls.Add(this.ToSiteEdit);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StageForm";
            this.Text = "* Stage";
            this.Load += new System.EventHandler(this.StageForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
        protected override void ClickOKButton()
        {

        }
        #region "Tasks UI Event Handler Procedures"
        /// <summary>
        /// Routes through the overridable ClickOKButton, so an override supplies whatever the OK
        /// action does.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            ClickOKButton();
        }
        /// <summary>
        /// Closing is the whole cancel action. The Close button goes through this override rather
        /// than calling Close directly.
        /// </summary>
        protected override void ClickCancelButton()
        {
            this.Close();
        }
        private void CloseButton_Click(object sender, EventArgs e)
        {
            ClickCancelButton();
        }
        private void ResetButton_Click(object sender, EventArgs e)
        {
            OnReset();
        }

        /// <summary>
        /// InitializeForm runs on every load. The item lookup runs only when the item box already
        /// holds non-blank text, so an empty form skips the database call.
        /// </summary>
        private void StageForm_Load(object sender, EventArgs e)
        {
            WtMobileUtility.InitializeForm(this);

            if (ItemEdit.Text.Trim() == "")
            {
                return;
            }
            OnItemRefresh();
        }

        #endregion


        /// <summary>
        /// Registers the fields in ControlList in this order: ReqNumber, ItemEdit, FromSiteEdit,
        /// FromLocationEdit, ToSiteEdit, ToLocationEdit, LotEdit, DateCodeEdit, SerialNumberEdit,
        /// QuantityEdit. Each entry pairs an edit box with its label, and with its info button
        /// where one exists. Every entry starts enabled and unpinned, and each label's Click is
        /// wired to LabelClick. The list is cleared first, so it holds only these entries.
        /// </summary>
        private void InitializeControlArray()
        {
            ControlList.Clear();

            WtControl wtControl = new WtControl();

            wtControl.ControlObj = (Control)RequestNumberEdit;
            wtControl.LabelControlObj = (Control)RequestNumberLabel;
            RequestNumberLabel.Click += new EventHandler(this.LabelClick);
            RequestNumberLabel.BackColor = Color.WhiteSmoke;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = "ReqNumber";
            ControlList.Add(wtControl);

            wtControl = new WtControl();

            wtControl.ControlObj = (Control)ItemEdit;
            wtControl.LabelControlObj = (Control)ItemNumberLabel;
            wtControl.InfoControlObj = (Control)ItemInfoLabel;

            ItemNumberLabel.Click += new EventHandler(this.LabelClick);
            ItemNumberLabel.BackColor = Color.WhiteSmoke;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = "ItemEdit";
            ControlList.Add(wtControl);

            // Moves the item info button to x 210, level with the top of the item box. With the
            // designer's ItemEdit at y 22, it lands at (210, 22).
            ItemInfoLabel.Location = new Point(210, ItemEdit.Bounds.Y);
            ItemInfoLabel.Text = "i";

            // The four site and location info buttons below are stacked at 24-pixel steps from
            // this y. With y 22 they land at 46, 70, 94 and 118.
            int itemInfoPosition = ItemEdit.Bounds.Y;


            //From Site
            wtControl = new WtControl();

            wtControl.ControlObj = (Control)FromSiteEdit;
            wtControl.LabelControlObj = (Control)FromSiteLabel;
            wtControl.InfoControlObj = (Control)FromSiteInfoLabel;

            FromSiteLabel.Click += new EventHandler(this.LabelClick);
            FromSiteLabel.BackColor = Color.WhiteSmoke;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = "FromSiteEdit";
            ControlList.Add(wtControl);

            // Here the step is 24. With itemInfoPosition 22, this button lands at (210, 46).
            FromSiteInfoLabel.Location = new Point(210, itemInfoPosition + 24);
            FromSiteInfoLabel.Text = "i";

            //From Location
            wtControl = new WtControl();

            wtControl.ControlObj = (Control)FromLocationEdit;
            wtControl.LabelControlObj = (Control)FromLocationLabel;
            wtControl.InfoControlObj = (Control)FromLocationInfoLabel;

            FromLocationLabel.Click += new EventHandler(this.LabelClick);
            FromLocationLabel.BackColor = Color.WhiteSmoke;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = "FromLocationEdit";
            ControlList.Add(wtControl);

            FromLocationInfoLabel.Location = new Point(210, itemInfoPosition + 48);
            FromLocationInfoLabel.Text = "i";

            //To Site
            wtControl = new WtControl();

            wtControl.ControlObj = (Control)ToSiteEdit;
            wtControl.LabelControlObj = (Control)ToSiteLabel;
            wtControl.InfoControlObj = (Control)ToSiteInfoLabel;

            ToSiteLabel.Click += new EventHandler(this.LabelClick);
            ToSiteLabel.BackColor = Color.WhiteSmoke;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = "ToSiteEdit";
            ControlList.Add(wtControl);

            ToSiteInfoLabel.Location = new Point(210, itemInfoPosition + 72);
            ToSiteInfoLabel.Text = "i";

            //To Location
            wtControl = new WtControl();

            wtControl.ControlObj = (Control)ToLocationEdit;
            wtControl.LabelControlObj = (Control)ToLocationLabel;
            wtControl.InfoControlObj = (Control)ToLocationInfoLabel;

            ToLocationLabel.Click += new EventHandler(this.LabelClick);
            ToLocationLabel.BackColor = Color.WhiteSmoke;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = "ToLocationEdit";
            ControlList.Add(wtControl);

            ToLocationInfoLabel.Location = new Point(210, itemInfoPosition + 96);
            ToLocationInfoLabel.Text = "i";



            //Lot
            wtControl = new WtControl();

            // Lot, date code, serial number and quantity have no info button, so InfoControlObj is
            // left unset for these entries.
            wtControl.ControlObj = (Control)LotEdit;
            wtControl.LabelControlObj = (Control)LotLabel;

            LotLabel.Click += new EventHandler(this.LabelClick);
            LotLabel.BackColor = Color.WhiteSmoke;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = "LotEdit";
            ControlList.Add(wtControl);

            //Date Code
            wtControl = new WtControl();

            wtControl.ControlObj = (Control)DateCodeEdit;
            wtControl.LabelControlObj = (Control)DateCodeLabel;

            DateCodeLabel.Click += new EventHandler(this.LabelClick);
            DateCodeLabel.BackColor = Color.WhiteSmoke;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = "DateCodeEdit";
            ControlList.Add(wtControl);

            //Serial Number
            wtControl = new WtControl();

            wtControl.ControlObj = (Control)SerialNumberEdit;
            wtControl.LabelControlObj = (Control)SerialNumberLabel;

            SerialNumberLabel.Click += new EventHandler(this.LabelClick);
            SerialNumberLabel.BackColor = Color.WhiteSmoke;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = "SerialNumberEdit";
            ControlList.Add(wtControl);


            //Quantity
            wtControl = new WtControl();

            wtControl.ControlObj = (Control)QuantityEdit;
            wtControl.LabelControlObj = (Control)QuantityLabel;

            QuantityLabel.Click += new EventHandler(this.LabelClick);
            QuantityLabel.BackColor = Color.WhiteSmoke;
            wtControl.CtlEnabled = true;
            wtControl.CtlPinned = false;
            wtControl.CtlName = "QuantityEdit";
            ControlList.Add(wtControl);
        }
        private void LoadLanguageStrings()
        {
            // Each SetLabelText call below looks up a caption for form Stage and the given field
            // code, and uses the language-string default when no row is found. The request number
            // label is looked up under the field code "orderno", with the PO caption as its
            // default.
            this.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_STAGE;

            //Set Labels
            SetLabelText(WtFormType.Stage, "orderno", ref RequestNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_PO_LABEL);

            SetLabelText(WtFormType.Stage, "item_number", ref ItemNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_LABEL);

            SetLabelText(WtFormType.Stage, "fromsite", ref FromSiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_FROMSITE_LABEL);

            SetLabelText(WtFormType.Stage, "fromlocation", ref FromLocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_FROMLOCATION_LABEL);

            SetLabelText(WtFormType.Stage, "tosite", ref ToSiteLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_TOSITE_LABEL);

            SetLabelText(WtFormType.Stage, "tolocation", ref ToLocationLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_TOLOCATION_LABEL);

            SetLabelText(WtFormType.Stage, "lot", ref LotLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_LOT_LABEL);

            SetLabelText(WtFormType.Stage, "date_code", ref DateCodeLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_DATECODE_LABEL);

            SetLabelText(WtFormType.Stage, "serial_no", ref SerialNumberLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_SN_LABEL);
            
            SetLabelText(WtFormType.Stage, "quantity", ref QuantityLabel, WtLanguageStrings.MOBILEINVENTORY_PPC_QUANTITY_LABEL);

            // Only tooltips are set here. The button Text values stay as set in
            // InitializeComponent.
            this.CloseButton.ToolTip = WtLanguageStrings.CLOSE_BUTTON;
            this.OKButton.ToolTip = WtLanguageStrings.OK_BUTTON;



        }
        #region "Rule Procedures"

        private void DescItemEdit_LostFocus(object sender, EventArgs e)
        {

        }


        #endregion


        private void RequestNumberEdit_LostFocus(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Stays true while an info dialog is open. OnItemRefresh returns at once while it is set,
        /// so the focus the dialog takes from ItemEdit does not fire an item lookup with
        /// half-chosen text.
        /// </summary>
        protected bool bInfoClicked = false;
        /// <summary>
        /// Opens a site search seeded with the current from-site text. The box is replaced only
        /// when the dialog returns OK, so a cancelled search keeps what was typed.
        /// </summary>
        protected void FromSiteInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;

            SearchForm recSearch = new SearchForm(this.FromSiteEdit.Text.Trim(), WtObjectType.Site);
            if (recSearch.ShowDialog() == DialogResult.OK)
            {
                this.FromSiteEdit.Text = recSearch.SelectedValue;
            }
            // Focus is restored before the flag is cleared, so any focus events raised by this
            // call still see bInfoClicked as true.
            this.FromSiteEdit.Focus();

            bInfoClicked = false;
        }

        protected void ToSiteInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;

            SearchForm recSearch = new SearchForm(this.ToSiteEdit.Text.Trim(), WtObjectType.Site);
            if (recSearch.ShowDialog() == DialogResult.OK)
            {
                this.ToSiteEdit.Text = recSearch.SelectedValue;
            }
            this.ToSiteEdit.Focus();

            bInfoClicked = false;
        }
        /// <summary>
        /// Limits the location search to the site named in FromSiteEdit. The site is resolved by
        /// name first, and m_Site is updated as a side effect.
        /// </summary>
        protected void FromLocationInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;

            // When the name matches no site, the result is an empty WtSite. The search then
            // receives that object's default SiteId instead of a null reference.
            m_Site = WtSiteRules.SiteExists(this.FromSiteEdit.Text.Trim(), true) ?? new WtSite();
            SearchForm recSearch = new SearchForm(m_Site.SiteId, this.FromLocationEdit.Text.Trim(), WtObjectType.Location);
            if (recSearch.ShowDialog() == DialogResult.OK)
            {
                this.FromLocationEdit.Text = recSearch.SelectedValue;
            }
            this.FromLocationEdit.Focus();

            bInfoClicked = false;
        }
        /// <summary>
        /// Mirrors the from-location search, but resolves the site named in ToSiteEdit and stores
        /// it in m_ToSite.
        /// </summary>
        protected void ToLocationInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;

            m_ToSite = WtSiteRules.SiteExists(this.ToSiteEdit.Text.Trim(), true) ?? new WtSite();
            SearchForm recSearch = new SearchForm(m_ToSite.SiteId, this.ToLocationEdit.Text.Trim(), WtObjectType.Location);
            if (recSearch.ShowDialog() == DialogResult.OK)
            {
                this.ToLocationEdit.Text = recSearch.SelectedValue;
            }
            this.ToLocationEdit.Focus();

            bInfoClicked = false;
        }

        /// <summary>
        /// Leaving the item box is the normal trigger for the item lookup. ItemInfoLabel_Click also
        /// calls this directly with null arguments.
        /// </summary>
        protected void ItemEdit_LostFocus(object sender, EventArgs e)
        {
            OnItemRefresh();
        }

        /// <summary>
        /// Looks up the typed item and, when it exists, re-lays out the track-by fields for that
        /// item, sets up the quantity field, and puts focus back where it was. Blank text, an open
        /// info dialog, or an unknown item all leave the screen unchanged.
        /// </summary>
        protected void OnItemRefresh()
        {
            if (!bInfoClicked)
            {

                if (ItemEdit.Text.Trim().Length > 0)
                {
                    try
                    {
                        WtItem recItem;
                        // A null result means no matching item, and the layout is left as it was.
                        if ((recItem = WtItemRules.ItemExist(ItemEdit.Text.Trim())) != null)
                        {
                            // The index is captured before the re-layout, so focus can be returned
                            // to the same position in ControlList afterwards.
                            int nCurrentControl = gnCurrentControl;
                            WtPpcUtility.SetTrackByFieldVisAndLoc
                                (
                                    RequestNumberEdit.Location,
                                    ControlList,
                                    (int)WtFormType.Stage,
                                    recItem
                                );
                            // Passes WtFormType.Stage, so for a serial- or plate-tracked item only
                            // the quantity text is set, and the quantity label is not changed or
                            // pinned.
                            PopulateItemQtyField(WtFormType.Stage, recItem, QuantityEdit);
                            SetFocusOnControl(nCurrentControl);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the lookup or layout is reported to the user with the
                        // database-error prefix instead of escaping the event handler.
                        WtMobileUtility.HandleException(WtLanguageStrings.MOBILEINVENTORY_PPC_DB_ERROR + ": " + ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                    }
                }
            }
        }

        /// <summary>
        /// After the item search closes, the flag is cleared and the lookup is run explicitly. This
        /// matters because the LostFocus raised while the dialog was open was ignored.
        /// </summary>
        protected void ItemInfoLabel_Click(object sender, EventArgs e)
        {
            bInfoClicked = true;

            SearchForm recSearch = new SearchForm(this.ItemEdit.Text.Trim(), WtObjectType.Item, WtFormType.Stage);
            if (recSearch.ShowDialog() == DialogResult.OK)
            {
                this.ItemEdit.Text = recSearch.SelectedValue;
            }
            this.ItemEdit.Focus();

            // The flag must be cleared before this explicit refresh, since OnItemRefresh returns
            // at once while bInfoClicked is true.
            bInfoClicked = false;
            ItemEdit_LostFocus(null, null);
        }
        /// <summary>
        /// Adjusts the quantity field to the item's tracking. For a serial- or
        /// license-plate-tracked item it forces the quantity to one, and for some forms it relabels
        /// or pins the quantity field. Any exception is ignored, leaving whatever was already set.
        /// </summary>
        protected void PopulateItemQtyField(WtFormType form, WtItem recItem, Control ctrQty)
        {
            try
            {
                // Such an item is handled one unit at a time. For example, an item tracked by
                // serial number on the Receive form gets quantity "1", the each-quantity caption,
                // and a pinned quantity label.
                if ((WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.SerialNumber)) || (WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.LicensePlateNumber)))
                {
                    ctrQty.Text = "1";
                    switch (form)
                    {
                        // Stage and Details keep only the forced quantity of one, with no change
                        // to the label.
                        case WtFormType.Stage:
                        case WtFormType.Details:
                            break;

                        case WtFormType.Audit:
                        case WtFormType.CheckIn:
                        case WtFormType.CheckOut:
                        case WtFormType.Move:
                        case WtFormType.Adjust:
                        case WtFormType.Add:
                        case WtFormType.Remove:
                            // Pinning keeps the forced quantity of one when OnSubmit clears the
                            // unpinned fields.
                            PinLabel(QuantityLabel, true);
                            break;
                        case WtFormType.Receive:
                            QuantityLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_EA_QUANTITY_LABEL;
                            PinLabel(QuantityLabel, true);
                            break;
                        case WtFormType.Ship:
                            QuantityLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_EA_QUANTITY_LABEL;
                            PinLabel(QuantityLabel, true);
                            break;
                    }
                }
                else
                {
                    // For an untracked item, only Receive and Ship change the caption. Receive
                    // shows the each caption when the item has breakdowns and the unit-of-measure
                    // caption otherwise. Other forms keep the current caption.
                    if (form == WtFormType.Receive)
                    {
                        if (WtReceiveRules.HasBreakdowns(recItem))
                        {
                            QuantityLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_EA_QUANTITY_LABEL;
                        }
                        else
                        {
                            QuantityLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_QUANTITY_LABEL;
                        }
                    }
                    else if (form == WtFormType.Ship)
                    {
                        QuantityLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_EA_QUANTITY_LABEL;
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Each GotFocus handler records the index of its field with Set_gnCurrentControl. The
        /// values run from 0 for the request number through 10 for quantity, with 9 used by
        /// PalletEdit_GotFocus.
        /// </summary>
        protected void RequestNumberEdit_GotFocus(object sender, EventArgs e)
        {
            this.Set_gnCurrentControl(0);
        }

        protected void ItemEdit_GotFocus(object sender, EventArgs e)
        {
            this.Set_gnCurrentControl(1);
        }
        protected void FromSiteEdit_GotFocus(object sender, EventArgs e)
        {
            this.Set_gnCurrentControl(2);
        }
        protected void FromLocationEdit_GotFocus(object sender, EventArgs e)
        {
            this.Set_gnCurrentControl(3);
        }
        protected void ToSiteEdit_GotFocus(object sender, EventArgs e)
        {
            this.Set_gnCurrentControl(4);
        }
        protected void ToLocationEdit_GotFocus(object sender, EventArgs e)
        {
            this.Set_gnCurrentControl(5);
        }
        protected void LotEdit_GotFocus(object sender, EventArgs e)
        {
            this.Set_gnCurrentControl(6);
        }
        protected void DateCodeEdit_GotFocus(object sender, EventArgs e)
        {
            this.Set_gnCurrentControl(7);
        }
        protected void SerialNumberEdit_GotFocus(object sender, EventArgs e)
        {
            this.Set_gnCurrentControl(8);
        }
        protected void PalletEdit_GotFocus(object sender, EventArgs e)
        {
            this.Set_gnCurrentControl(9);
        }
        protected void QuantityEdit_GotFocus(object sender, EventArgs e)
        {
            this.Set_gnCurrentControl(10);
        }

        /// <summary>
        /// Fills the site and location boxes from the current item's primary location, then moves
        /// focus past what was filled. The function returns early when suppressed by the one-shot
        /// flag or when no item is set. Any exception is ignored.
        /// </summary>
        protected void SetupPrimaryLocation(WtFormType form)
        {
            // Consumes the one-shot suppression: the flag is re-armed to true and this call does
            // nothing.
            if (!m_bSetUpPrimaryLocation)
            {
                m_bSetUpPrimaryLocation = true;
                return;
            }

            int nSiteId = 0;
            string sLocation = "";

            int nToSiteId = 0;
            string ToLocation = "";

            try
            {
                new WtItemRules();

                if (m_Item == null || m_Item.ItemId == 0)
                {
                    return;
                }
                // Starts from the known site, or from the default site when none is set. For
                // example, with m_Site.SiteId 0 and a DefaultSite of 3, the value 3 is passed in,
                // and GetItemPrimaryLoc may write a different site id and a location back through
                // the ref parameters.
                nSiteId = m_Site == null || m_Site.SiteId == 0 ? WtPpcUtility.DefaultSite : m_Site.SiteId;
                WtItemRules.GetItemPrimaryLoc(m_Item.ItemId, ref nSiteId, ref sLocation);
                // The site record is fetched only when none is held yet and the lookup produced a
                // positive id. An existing m_Site is never replaced here.
                if (m_Site == null || m_Site.SiteId == 0)
                {
                    if (nSiteId > 0)
                    {
                        m_Site = WtSiteRules.GetSite(nSiteId);
                    }
                }
                if (m_ToSite == null || m_ToSite.SiteId == 0)
                {
                    if (nToSiteId > 0)
                    {
                        m_ToSite = WtSiteRules.GetSite(nToSiteId);
                    }
                }

                // Single-site forms fill SiteEdit and LocationEdit, while Stage and Move fill the
                // from and to pairs. Other form types change nothing.
                switch (form)
                {
                    //Set up site
                    case WtFormType.Audit:
                    case WtFormType.CheckIn:
                    case WtFormType.CheckOut:
                    case WtFormType.Receive:
                    case WtFormType.Ship:
                    case WtFormType.Details:
                    case WtFormType.Adjust:
                    case WtFormType.Add:
                    case WtFormType.Remove:
                        // Read-only boxes are never overwritten. Focus moves past the location box
                        // when a primary location was found, and past the site box when it was
                        // not.
                        if (m_Site != null && m_Site.SiteId > 0)
                        {
                            if (!SiteEdit.ReadOnly)
                            {
                                this.SiteEdit.Text = m_Site.SiteName;
                            }
                            if (sLocation != "")
                            {
                                if (!LocationEdit.ReadOnly)
                                {
                                    LocationEdit.Text = sLocation;
                                }

                                SetFocusAfter(LocationEdit);
                            }
                            else
                            {
                                if (!LocationEdit.ReadOnly)
                                {
                                    this.LocationEdit.Text = "";
                                    SetFocusAfter(SiteEdit);
                                }
                            }
                        }
                        else
                        {
                            if (!SiteEdit.ReadOnly)
                            {
                                this.SiteEdit.Text = "";
                                SetFocusAfter(ItemEdit);
                            }
                        }

                        // When both the site and location boxes are hidden, focus is handed to the
                        // next available control instead.
                        if (!SiteEdit.Visible && !LocationEdit.Visible)
                        {
                            SetFocusOnNextAvailControl(false);
                        }
                        break;

                    //Set up from site, to site
                    case WtFormType.Stage:
                    case WtFormType.Move:

                        // The from-site and from-location boxes are filled only when a site with a
                        // non-zero id is known. The from-location receives the primary location,
                        // even when that location is empty.
                        if (m_Site != null && m_Site.SiteId != 0)
                        {
                            if (!FromSiteEdit.ReadOnly)
                            {
                                this.FromSiteEdit.Text = m_Site.SiteName;
                            }
                            if (!this.FromLocationEdit.ReadOnly)
                            {
                                this.FromLocationEdit.Text = sLocation;
                            }
                        }

                        // The to-site box takes m_ToSite's name whenever m_ToSite is not null. The
                        // to-location box receives the local ToLocation value.
                        if (m_ToSite != null)
                        {
                            if (!ToSiteEdit.ReadOnly)
                            {
                                this.ToSiteEdit.Text = m_ToSite.SiteName;
                            }

                            if (!this.ToLocationEdit.ReadOnly)
                            {
                                this.ToLocationEdit.Text = ToLocation;
                            }
                        }

                        // Unlike the single-site branch, focus always moves past the item box
                        // here, whatever was filled.
                        SetFocusAfter(ItemEdit);

                        break;

                    default:
                        break;
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Puts the default site into the site box, or into the from-site box for Stage and Move,
        /// clearing the box when the default site is not found. Any exception is ignored.
        /// </summary>
        protected void SetupDefaultSiteInfo(WtFormType form)
        {
            try
            {
                switch (form)
                {
                    //Set up site
                    case WtFormType.Audit:
                    case WtFormType.CheckIn:
                    case WtFormType.CheckOut:
                    case WtFormType.Receive:
                    case WtFormType.Ship:
                    case WtFormType.Details:
                    case WtFormType.Adjust:
                    case WtFormType.Add:
                    case WtFormType.Remove:

                        m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
                        this.SiteEdit.Text = (m_Site == null) ? "" : m_Site.SiteName;
                        break;

                    //Set up from and to site
                    case WtFormType.Stage:
                    case WtFormType.Move:
                        // Runs before m_Site is reloaded and uses m_ToSite as it stands, so a
                        // destination chosen earlier through the to-location search survives a
                        // reset.
                        this.ToSiteEdit.Text = (m_ToSite == null) ? "" : m_ToSite.SiteName;

                        // m_Site is replaced with the default site here, discarding any site
                        // picked through FromLocationInfoLabel_Click.
                        m_Site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);
                        this.FromSiteEdit.Text = (m_Site == null) ? "" : m_Site.SiteName;
                        break;

                    default:
                        break;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Sends each pinned entry's label through LabelClick, the same path a tap takes, so the
        /// base ToggleLabel handles the state change. Unpinned entries are skipped, and any
        /// exception stops the loop silently.
        /// </summary>
        protected void ResetPinning()
        {
            try
            {
                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl wtControl = ControlList[i];

                    if (wtControl.CtlPinned)
                    {
                        // LabelClick does not use its EventArgs, so passing null is acceptable.
                        object lblControl = wtControl.LabelControlObj;
                        LabelClick(lblControl, null);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Prepares the screen for the next entry. Every enabled, unpinned field other than a
        /// DateTimePicker is cleared: text boxes are emptied and combo boxes go back to their first
        /// item. Focus then goes to the first field that was cleared.
        /// </summary>
        protected void OnSubmit()
        {
            try
            {
                int nFocusCtrl = 0;
                bool bAnyUnpinned = false;

                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl wtControl = ControlList[i];

                    // Pinned fields keep their values between entries, and date pickers are never
                    // cleared.
                    if (wtControl.CtlEnabled && !wtControl.CtlPinned && !(wtControl.ControlObj is Pelmevia.Mobile.CustomControl.DateTimePicker))
                    {
                        if (wtControl.ControlObj is System.Windows.Forms.TextBox)
                        {
                            wtControl.ControlObj.Text = "";
                        }
                        else if (wtControl.ControlObj is System.Windows.Forms.ComboBox)
                        {
                            System.Windows.Forms.ComboBox ctlCboBox = wtControl.ControlObj as System.Windows.Forms.ComboBox;
                            // A combo box with no items is left alone, since index 0 would not
                            // exist.
                            if (ctlCboBox != null && ctlCboBox.Items.Count > 0)
                                ctlCboBox.SelectedIndex = 0;
                        }
                        // Only the first qualifying index is remembered. For example, with the
                        // request number pinned and the item unpinned, focus goes to index 1.
                        if (!bAnyUnpinned)
                        {
                            nFocusCtrl = i;
                            bAnyUnpinned = true;
                        }
                    }
                }
                if (bAnyUnpinned)
                {
                    WtControl wtControl = ControlList[nFocusCtrl];
                    // gnCurrentControl is set directly, before the focus call, so it already
                    // points at the field about to gain focus.
                    gnCurrentControl = nFocusCtrl;
                    wtControl.ControlObj.Focus();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Finds the ControlList entry that owns the tapped label and toggles it through the
        /// ToggleLabel overload suited to that field. Labels not in ControlList are ignored, and
        /// any cast or toggle failure is swallowed.
        /// </summary>
        protected void LabelClick(object sender, EventArgs e)
        {
            try
            {
                ClickableLabel lblSender = (ClickableLabel)sender;
                for (int i = 0; i < ControlList.Count; i++)
                {
                    WtControl wtControl = ControlList[i];
                    ClickableLabel lblCtrl = (ClickableLabel)wtControl.LabelControlObj;

                    // The known labels are matched first so that their own edit box and info
                    // button are passed. A label field that was never created is null and never
                    // equals the sender.
                    if (lblSender.Equals(lblCtrl))
                    {
                        if (lblSender.Equals(this.ItemNumberLabel))
                        {
                            ToggleLabel(lblCtrl, this.ItemEdit, this.ItemInfoLabel);
                        }
                        else if (lblSender.Equals(this.KitItemNumberLabel))
                        {
                            ToggleLabel(lblCtrl, this.KitItemEdit, this.KitItemInfoLabel);
                        }
                        else if (lblSender.Equals(this.POLabel))
                        {
                            ToggleLabel(lblCtrl, this.POEdit, this.POInfoLabel);
                        }

                        else if (lblSender.Equals(this.OrderLabel))
                        {
                            ToggleLabel(lblCtrl, this.OrderEdit, this.OrderInfoLabel);
                        }

                        else if (lblSender.Equals(this.SiteLabel))
                        {
                            ToggleLabel(lblCtrl, this.SiteEdit, this.SiteInfoLabel);
                        }
                        
                        else if (lblSender.Equals(this.LocationLabel))
                        {
                            ToggleLabel(lblCtrl, this.LocationEdit, this.LocationInfoLabel);
                        }

                        else if (lblSender.Equals(this.SupplierLabel))
                        {
                            ToggleLabel(lblCtrl, this.SupplierEdit, this.SupplierInfoLabel);
                        }

                        else if (lblSender.Equals(this.CustomerLabel))
                        {
                            ToggleLabel(lblCtrl, this.CustomerEdit, this.CustomerInfoLabel);
                        }

                        else if (lblSender.Equals(this.FromSiteLabel))
                        {
                            ToggleLabel(lblCtrl, this.FromSiteEdit, this.FromSiteInfoLabel);
                        }
                        else if (lblSender.Equals(this.ToSiteLabel))
                        {
                            ToggleLabel(lblCtrl, this.ToSiteEdit, this.ToSiteInfoLabel);
                        }
                        else if (lblSender.Equals(this.FromLocationLabel))
                        {
                            ToggleLabel(lblCtrl, this.FromLocationEdit, this.FromLocationInfoLabel);
                        }
                        else if (lblSender.Equals(this.ToLocationLabel))
                        {
                            ToggleLabel(lblCtrl, this.ToLocationEdit, this.ToLocationInfoLabel);
                        }
                        else if (lblSender.Equals(this.ReasonLabel))
                        {
                            ToggleLabel(lblCtrl, this.ReasonEdit, this.ReasonInfoLabel);
                        }
                        else if (lblSender.Equals(this.DateOptionLabel))
                        {
                            ToggleLabel(lblCtrl, this.DueDatePicker);
                        }
                        else if (lblSender.Equals(this.DueDateOptionLabel))
                        {
                            ToggleLabel(lblCtrl, this.DueDatePicker, this.DueDateTypeCombo);
                        }

                        else if (lblSender.Equals(this.QuantityLabel))
                        {
                            // Quantity is paired with ComputationInfoLabel and passes an extra
                            // false argument, unlike the other text fields.
                            ToggleLabel(lblCtrl, this.QuantityEdit, this.ComputationInfoLabel, false);
                        }
                        else
                        {
                            // This fallback switches on the control's exact runtime type name. A
                            // control whose class has any other name matches no case and is not
                            // toggled.
                            System.Reflection.MemberInfo mbrInfo = wtControl.ControlObj.GetType();
                            switch (mbrInfo.Name)
                            {
                                case "ComboBox":
                                    System.Windows.Forms.ComboBox ctlComboBox = (System.Windows.Forms.ComboBox)wtControl.ControlObj;
                                    ToggleLabel(lblCtrl, ctlComboBox);
                                    break;
                                case "NumericUpDown":
                                    System.Windows.Forms.NumericUpDown ctlNumericUpDown = (System.Windows.Forms.NumericUpDown)wtControl.ControlObj;
                                    ToggleLabel(lblCtrl, ctlNumericUpDown);
                                    break;
                                case "CheckBox":
                                    System.Windows.Forms.CheckBox ctlCheckBox = (System.Windows.Forms.CheckBox)wtControl.ControlObj;
                                    ToggleLabel(lblCtrl, ctlCheckBox);
                                    break;
                                case "DateTimePicker":
                                    Pelmevia.Mobile.CustomControl.DateTimePicker ctlDateTimePicker = (Pelmevia.Mobile.CustomControl.DateTimePicker)wtControl.ControlObj;
                                    ToggleLabel(lblCtrl, ctlDateTimePicker);
                                    break;

                                case "TextBox":
                                    System.Windows.Forms.TextBox ctlTextBox = (System.Windows.Forms.TextBox)wtControl.ControlObj;
                                    // Casts InfoControlObj to ImageButton. For entries registered
                                    // without an info button this yields null, which is passed
                                    // through as is.
                                    Pelmevia.Mobile.CustomControl.ImageButton ctlInfoButton = (Pelmevia.Mobile.CustomControl.ImageButton)wtControl.InfoControlObj;
                                    ToggleLabel(lblCtrl, ctlTextBox, ctlInfoButton);
                                    break;

                            }

                        }

                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Looks up the caption for a form id and field code pair in the label table. It uses the
        /// stored caption when a row is found, and the default caption when no row exists or the
        /// lookup throws.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref object ctrl, string sDefCaption)
        {
            WtLabel recLabel = new WtLabel();
            recLabel.AddKeyField("form_id");
            recLabel.FormId = (int)fType;
            recLabel.AddKeyField("field");
            try
            {
                recLabel.Field = sFieldCode;
                // Reads through WtPpcUtility.cn with no transaction, so each caption is a separate
                // standalone read.
                if (recLabel.Retrieve(WtPpcUtility.cn, (SqlCeTransaction)null))
                {
                    SetObjText(recLabel.Label, ref ctrl);
                }
                else
                {
                    SetObjText(sDefCaption, ref ctrl);
                }
            }
            catch (Exception)
            {
                SetObjText(sDefCaption, ref ctrl);
            }
        }
        /// <summary>
        /// Copies the label reference into an object local so it can be passed by ref to the object
        /// overload. SetObjText only sets Text on that same control, so the change still reaches
        /// the label.
        /// </summary>
        protected void SetLabelText(WtFormType fType, string sFieldCode, ref ClickableLabel ctrl, string sDefCaption)
        {
            object lbl = ctrl;
            SetLabelText(fType, sFieldCode, ref lbl, sDefCaption);
        }

        /// <summary>
        /// Sets Text on the object only when its runtime type name is exactly TextBox, Button or
        /// ClickableLabel. Anything else, including subclasses with other names, is left unchanged,
        /// and a null object throws inside the try and is ignored.
        /// </summary>
        public static void SetObjText(String sText, ref object obj)
        {
            try
            {
                Type type = obj.GetType();

                if (type.Name.Equals("TextBox"))
                {
                    System.Windows.Forms.TextBox txt = (System.Windows.Forms.TextBox)obj;
                    txt.Text = sText;
                }

                if (type.Name.Equals("Button"))
                {
                    System.Windows.Forms.Button txt = (System.Windows.Forms.Button)obj;
                    txt.Text = sText;
                }

                if (type.Name.Equals("ClickableLabel"))
                {
                    ClickableLabel lbl = (ClickableLabel)obj;
                    lbl.Text = sText;
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Treats a Silver background as the pinned state and goes through LabelClick only when the
        /// current state differs from the one requested. For example, asking to pin an already
        /// Silver label does nothing, which avoids toggling it back off.
        /// </summary>
        protected void PinLabel(ClickableLabel lbl, bool bPinned)
        {
            bool bCurPinned = (lbl.BackColor == Color.Silver);
            if (bCurPinned != bPinned)
            {
                LabelClick(lbl, null);
            }
        }
    }
}
