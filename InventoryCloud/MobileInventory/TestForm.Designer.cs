namespace MobileInventory
{
    partial class TestForm
    {
        private System.ComponentModel.IContainer components;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestForm));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this._CloseButton = new System.Windows.Forms.Button();
            this._OKButton = new System.Windows.Forms.Button();
            this._ResetButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.wtCollapsiblePanel2 = new Pelmevia.Mobile.PPC.Inventory.WtCollapsiblePanel();
            this.SearchListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.wtCollapsiblePanel1 = new Pelmevia.Mobile.PPC.Inventory.WtCollapsiblePanel();
            this._ItemNumberLabel = new System.Windows.Forms.Label();
            this._ItemEdit = new System.Windows.Forms.TextBox();
            this._ItemInfoLabel = new System.Windows.Forms.Label();
            this._SiteLabel = new System.Windows.Forms.Label();
            this._SiteEdit = new System.Windows.Forms.TextBox();
            this._SiteInfoLabel = new System.Windows.Forms.Label();
            this._LocationLabel = new System.Windows.Forms.Label();
            this._SerialNumberEdit = new System.Windows.Forms.TextBox();
            this._LocationEdit = new System.Windows.Forms.TextBox();
            this._SerialNumberLabel = new System.Windows.Forms.Label();
            this._LocationInfoLabel = new System.Windows.Forms.Label();
            this._LotEdit = new System.Windows.Forms.TextBox();
            this._DateCodeLabel = new System.Windows.Forms.Label();
            this._LotLabel = new System.Windows.Forms.Label();
            this._DateCodeEdit = new System.Windows.Forms.TextBox();
            this._PalletEdit = new System.Windows.Forms.TextBox();
            this._PalletLabel = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.wtCollapsiblePanel2.SuspendLayout();
            this.wtCollapsiblePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.Images.Clear();
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            // 
            // _CloseButton
            // 
            this._CloseButton.Location = new System.Drawing.Point(157, 247);
            this._CloseButton.Name = "_CloseButton";
            this._CloseButton.Size = new System.Drawing.Size(57, 22);
            this._CloseButton.TabIndex = 73;
            this._CloseButton.Text = "**Close";
            // 
            // _OKButton
            // 
            this._OKButton.Location = new System.Drawing.Point(96, 247);
            this._OKButton.Name = "_OKButton";
            this._OKButton.Size = new System.Drawing.Size(57, 22);
            this._OKButton.TabIndex = 72;
            this._OKButton.Text = "**OK";
            // 
            // _ResetButton
            // 
            this._ResetButton.Location = new System.Drawing.Point(3, 247);
            this._ResetButton.Name = "_ResetButton";
            this._ResetButton.Size = new System.Drawing.Size(28, 28);
            this._ResetButton.TabIndex = 71;
            this._ResetButton.Text = "**Reset";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.wtCollapsiblePanel2);
            this.panel2.Controls.Add(this.wtCollapsiblePanel1);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(236, 241);
            // 
            // wtCollapsiblePanel2
            // 
            this.wtCollapsiblePanel2.Controls.Add(this.SearchListView);
            this.wtCollapsiblePanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.wtCollapsiblePanel2.Location = new System.Drawing.Point(0, 20);
            this.wtCollapsiblePanel2.Name = "wtCollapsiblePanel2";
            this.wtCollapsiblePanel2.Size = new System.Drawing.Size(236, 20);
            this.wtCollapsiblePanel2.Click += new System.EventHandler(this.wtCollapsiblePanel2_Click);
            // 
            // SearchListView
            // 
            this.SearchListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.SearchListView.Columns.Add(this.columnHeader1);
            this.SearchListView.Columns.Add(this.columnHeader2);
            this.SearchListView.Columns.Add(this.columnHeader3);
            this.SearchListView.Columns.Add(this.columnHeader4);
            this.SearchListView.Columns.Add(this.columnHeader5);
            this.SearchListView.Columns.Add(this.columnHeader6);
            this.SearchListView.Columns.Add(this.columnHeader7);
            this.SearchListView.Columns.Add(this.columnHeader8);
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
            this.SearchListView.Size = new System.Drawing.Size(237, 171);
            this.SearchListView.TabIndex = 4;
            this.SearchListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "**Item #";
            this.columnHeader1.Width = 60;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "**Site";
            this.columnHeader2.Width = 60;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "**Loc";
            this.columnHeader3.Width = 60;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "**DateCode";
            this.columnHeader4.Width = 60;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "**Pallet";
            this.columnHeader5.Width = 60;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "**Lot";
            this.columnHeader6.Width = 60;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "**Serial";
            this.columnHeader7.Width = 60;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "**Quantity";
            this.columnHeader8.Width = 60;
            // 
            // wtCollapsiblePanel1
            // 
            this.wtCollapsiblePanel1.Controls.Add(this._ItemNumberLabel);
            this.wtCollapsiblePanel1.Controls.Add(this._ItemEdit);
            this.wtCollapsiblePanel1.Controls.Add(this._ItemInfoLabel);
            this.wtCollapsiblePanel1.Controls.Add(this._SiteLabel);
            this.wtCollapsiblePanel1.Controls.Add(this._SiteEdit);
            this.wtCollapsiblePanel1.Controls.Add(this._SiteInfoLabel);
            this.wtCollapsiblePanel1.Controls.Add(this._LocationLabel);
            this.wtCollapsiblePanel1.Controls.Add(this._SerialNumberEdit);
            this.wtCollapsiblePanel1.Controls.Add(this._LocationEdit);
            this.wtCollapsiblePanel1.Controls.Add(this._SerialNumberLabel);
            this.wtCollapsiblePanel1.Controls.Add(this._LocationInfoLabel);
            this.wtCollapsiblePanel1.Controls.Add(this._LotEdit);
            this.wtCollapsiblePanel1.Controls.Add(this._DateCodeLabel);
            this.wtCollapsiblePanel1.Controls.Add(this._LotLabel);
            this.wtCollapsiblePanel1.Controls.Add(this._DateCodeEdit);
            this.wtCollapsiblePanel1.Controls.Add(this._PalletEdit);
            this.wtCollapsiblePanel1.Controls.Add(this._PalletLabel);
            this.wtCollapsiblePanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.wtCollapsiblePanel1.Location = new System.Drawing.Point(0, 0);
            this.wtCollapsiblePanel1.Name = "wtCollapsiblePanel1";
            this.wtCollapsiblePanel1.Size = new System.Drawing.Size(236, 20);
            this.wtCollapsiblePanel1.Click += new System.EventHandler(this.wtCollapsiblePanel1_Click);
            // 
            // _ItemNumberLabel
            // 
            this._ItemNumberLabel.Location = new System.Drawing.Point(3, 32);
            this._ItemNumberLabel.Name = "_ItemNumberLabel";
            this._ItemNumberLabel.Size = new System.Drawing.Size(87, 20);
            this._ItemNumberLabel.Text = "**Item #:";
            // 
            // _ItemEdit
            // 
            this._ItemEdit.Location = new System.Drawing.Point(97, 29);
            this._ItemEdit.Name = "_ItemEdit";
            this._ItemEdit.Size = new System.Drawing.Size(118, 23);
            this._ItemEdit.TabIndex = 63;
            // 
            // _ItemInfoLabel
            // 
            this._ItemInfoLabel.Location = new System.Drawing.Point(220, 29);
            this._ItemInfoLabel.Name = "_ItemInfoLabel";
            this._ItemInfoLabel.Size = new System.Drawing.Size(15, 20);
            this._ItemInfoLabel.Text = "i";
            // 
            // _SiteLabel
            // 
            this._SiteLabel.Location = new System.Drawing.Point(3, 57);
            this._SiteLabel.Name = "_SiteLabel";
            this._SiteLabel.Size = new System.Drawing.Size(87, 20);
            this._SiteLabel.Text = "**Site:";
            // 
            // _SiteEdit
            // 
            this._SiteEdit.Location = new System.Drawing.Point(97, 53);
            this._SiteEdit.Name = "_SiteEdit";
            this._SiteEdit.Size = new System.Drawing.Size(118, 23);
            this._SiteEdit.TabIndex = 64;
            // 
            // _SiteInfoLabel
            // 
            this._SiteInfoLabel.Location = new System.Drawing.Point(220, 53);
            this._SiteInfoLabel.Name = "_SiteInfoLabel";
            this._SiteInfoLabel.Size = new System.Drawing.Size(15, 20);
            this._SiteInfoLabel.Text = "i";
            // 
            // _LocationLabel
            // 
            this._LocationLabel.Location = new System.Drawing.Point(3, 81);
            this._LocationLabel.Name = "_LocationLabel";
            this._LocationLabel.Size = new System.Drawing.Size(87, 20);
            this._LocationLabel.Text = "**Location:";
            // 
            // _SerialNumberEdit
            // 
            this._SerialNumberEdit.Location = new System.Drawing.Point(97, 173);
            this._SerialNumberEdit.Name = "_SerialNumberEdit";
            this._SerialNumberEdit.Size = new System.Drawing.Size(118, 23);
            this._SerialNumberEdit.TabIndex = 69;
            // 
            // _LocationEdit
            // 
            this._LocationEdit.Location = new System.Drawing.Point(97, 77);
            this._LocationEdit.Name = "_LocationEdit";
            this._LocationEdit.Size = new System.Drawing.Size(118, 23);
            this._LocationEdit.TabIndex = 65;
            // 
            // _SerialNumberLabel
            // 
            this._SerialNumberLabel.Location = new System.Drawing.Point(3, 177);
            this._SerialNumberLabel.Name = "_SerialNumberLabel";
            this._SerialNumberLabel.Size = new System.Drawing.Size(87, 20);
            this._SerialNumberLabel.Text = "**SN:";
            // 
            // _LocationInfoLabel
            // 
            this._LocationInfoLabel.Location = new System.Drawing.Point(220, 77);
            this._LocationInfoLabel.Name = "_LocationInfoLabel";
            this._LocationInfoLabel.Size = new System.Drawing.Size(15, 20);
            this._LocationInfoLabel.Text = "i";
            // 
            // _LotEdit
            // 
            this._LotEdit.Location = new System.Drawing.Point(97, 149);
            this._LotEdit.Name = "_LotEdit";
            this._LotEdit.Size = new System.Drawing.Size(118, 23);
            this._LotEdit.TabIndex = 68;
            // 
            // _DateCodeLabel
            // 
            this._DateCodeLabel.Location = new System.Drawing.Point(3, 105);
            this._DateCodeLabel.Name = "_DateCodeLabel";
            this._DateCodeLabel.Size = new System.Drawing.Size(87, 20);
            this._DateCodeLabel.Text = "**Date Code:";
            // 
            // _LotLabel
            // 
            this._LotLabel.Location = new System.Drawing.Point(3, 153);
            this._LotLabel.Name = "_LotLabel";
            this._LotLabel.Size = new System.Drawing.Size(87, 20);
            this._LotLabel.Text = "**Lot:";
            // 
            // _DateCodeEdit
            // 
            this._DateCodeEdit.Location = new System.Drawing.Point(97, 101);
            this._DateCodeEdit.Name = "_DateCodeEdit";
            this._DateCodeEdit.Size = new System.Drawing.Size(118, 23);
            this._DateCodeEdit.TabIndex = 66;
            // 
            // _PalletEdit
            // 
            this._PalletEdit.Location = new System.Drawing.Point(97, 125);
            this._PalletEdit.Name = "_PalletEdit";
            this._PalletEdit.Size = new System.Drawing.Size(118, 23);
            this._PalletEdit.TabIndex = 67;
            // 
            // _PalletLabel
            // 
            this._PalletLabel.Location = new System.Drawing.Point(3, 129);
            this._PalletLabel.Name = "_PalletLabel";
            this._PalletLabel.Size = new System.Drawing.Size(87, 20);
            this._PalletLabel.Text = "**Pallet:";
            // 
            // TestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this._CloseButton);
            this.Controls.Add(this._OKButton);
            this.Controls.Add(this._ResetButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestForm";
            this.Text = "TestForm";
            this.Load += new System.EventHandler(this.TestForm_Load);
            this.panel2.ResumeLayout(false);
            this.wtCollapsiblePanel2.ResumeLayout(false);
            this.wtCollapsiblePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.ImageList imageList1;
        private Pelmevia.Mobile.PPC.Inventory.WtCollapsiblePanel wtCollapsiblePanel2;
        private System.Windows.Forms.ListView SearchListView;
        private System.Windows.Forms.Label _ItemInfoLabel;
        private System.Windows.Forms.Button _CloseButton;
        private System.Windows.Forms.Button _OKButton;
        private System.Windows.Forms.Button _ResetButton;
        private System.Windows.Forms.TextBox _SerialNumberEdit;
        private System.Windows.Forms.Label _SerialNumberLabel;
        private System.Windows.Forms.TextBox _LotEdit;
        private System.Windows.Forms.Label _LotLabel;
        private System.Windows.Forms.TextBox _PalletEdit;
        private System.Windows.Forms.Label _PalletLabel;
        private System.Windows.Forms.TextBox _DateCodeEdit;
        private System.Windows.Forms.Label _DateCodeLabel;
        private System.Windows.Forms.Label _LocationInfoLabel;
        private System.Windows.Forms.TextBox _LocationEdit;
        private System.Windows.Forms.Label _LocationLabel;
        private System.Windows.Forms.Label _SiteInfoLabel;
        private System.Windows.Forms.TextBox _SiteEdit;
        private System.Windows.Forms.Label _SiteLabel;
        private System.Windows.Forms.TextBox _ItemEdit;
        private System.Windows.Forms.Label _ItemNumberLabel;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private Pelmevia.Mobile.PPC.Inventory.WtCollapsiblePanel wtCollapsiblePanel1;
        private System.Windows.Forms.Panel panel2;
    }
}
