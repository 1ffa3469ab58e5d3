namespace Pelmevia.Mobile.PPC.Inventory
{
    partial class DetailsForm_Transactions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailsForm_Transactions));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.FilterTextLabel = new System.Windows.Forms.Label();
            this.TransactionListView = new System.Windows.Forms.ListView();
            this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.TransTypeHeader = new System.Windows.Forms.ColumnHeader();
            this.TransDateHeader = new System.Windows.Forms.ColumnHeader();
            this.SiteHeader = new System.Windows.Forms.ColumnHeader();
            this.LocationHeader = new System.Windows.Forms.ColumnHeader();
            this.QuantityHeader = new System.Windows.Forms.ColumnHeader();
            this.LotHeader = new System.Windows.Forms.ColumnHeader();
            this.DateCodeHeader = new System.Windows.Forms.ColumnHeader();
            this.SerialNumberHeader = new System.Windows.Forms.ColumnHeader();
            this.LicensePlateNumberHeader = new System.Windows.Forms.ColumnHeader();
            this.PreviousButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.NextButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SuspendLayout();
            // 
            // FilterTextLabel
            // 
            this.FilterTextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.FilterTextLabel.Location = new System.Drawing.Point(3, 0);
            this.FilterTextLabel.Name = "FilterTextLabel";
            this.FilterTextLabel.Size = new System.Drawing.Size(221, 54);
            this.FilterTextLabel.Text = "label1\r\nlabel2\r\nlabel3";
            // 
            // TransactionListView
            // 
            this.TransactionListView.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.TransactionListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TransactionListView.FullRowSelect = true;
            this.TransactionListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.TransactionListView.Location = new System.Drawing.Point(3, 57);
            this.TransactionListView.Name = "TransactionListView";
            this.TransactionListView.Size = new System.Drawing.Size(222, 194);
            this.TransactionListView.TabIndex = 45;
            this.TransactionListView.View = System.Windows.Forms.View.Details;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
            this.CloseButton.Location = new System.Drawing.Point(197, 257);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.NotificationNumber = 0;
            this.CloseButton.Size = new System.Drawing.Size(28, 28);
            this.CloseButton.TabIndex = 46;
            this.CloseButton.Text = "*Reset";
            this.CloseButton.ToolTip = "";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // TransTypeHeader
            // 
            this.TransTypeHeader.Text = "* Trans Type";
            this.TransTypeHeader.Width = 160;
            // 
            // TransDateHeader
            // 
            this.TransDateHeader.Text = "* Trans Date";
            this.TransDateHeader.Width = 160;
            // 
            // SiteHeader
            // 
            this.SiteHeader.Text = "* Site";
            this.SiteHeader.Width = 160;
            // 
            // LocationHeader
            // 
            this.LocationHeader.Text = "* Location";
            this.LocationHeader.Width = 160;
            // 
            // QuantityHeader
            // 
            this.QuantityHeader.Text = "* Quantity";
            this.QuantityHeader.Width = 160;
            // 
            // LotHeader
            // 
            this.LotHeader.Text = "* Lot";
            this.LotHeader.Width = 160;
            // 
            // DateCodeHeader
            // 
            this.DateCodeHeader.Text = "* Date Code";
            this.DateCodeHeader.Width = 160;
            // 
            // SerialNumberHeader
            // 
            this.SerialNumberHeader.Text = "* Serial";
            this.SerialNumberHeader.Width = 160;
            // 
            // LicensePlateNumberHeader
            // 
            this.LicensePlateNumberHeader.Text = "* LPN";
            this.LicensePlateNumberHeader.Width = 160;
            // 
            // PreviousButton
            // 
            this.PreviousButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PreviousButton.Image = ((System.Drawing.Image)(resources.GetObject("PreviousButton.Image")));
            this.PreviousButton.Location = new System.Drawing.Point(3, 257);
            this.PreviousButton.Name = "PreviousButton";
            this.PreviousButton.NotificationNumber = 0;
            this.PreviousButton.Size = new System.Drawing.Size(28, 28);
            this.PreviousButton.TabIndex = 48;
            this.PreviousButton.Text = "*Back";
            this.PreviousButton.ToolTip = "";
            this.PreviousButton.Click += new System.EventHandler(this.PreviousButton_Click);
            // 
            // NextButton
            // 
            this.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.NextButton.Image = ((System.Drawing.Image)(resources.GetObject("NextButton.Image")));
            this.NextButton.Location = new System.Drawing.Point(37, 257);
            this.NextButton.Name = "NextButton";
            this.NextButton.NotificationNumber = 0;
            this.NextButton.Size = new System.Drawing.Size(28, 28);
            this.NextButton.TabIndex = 49;
            this.NextButton.Text = "*Next";
            this.NextButton.ToolTip = "";
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // DetailsForm_Transactions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(228, 288);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.PreviousButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.TransactionListView);
            this.Controls.Add(this.FilterTextLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailsForm_Transactions";
            this.Text = "* Transactions";
            this.Load += new System.EventHandler(this.DetailsForm_Transactions_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label FilterTextLabel;
        private System.Windows.Forms.ListView TransactionListView;
        protected Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
        private System.Windows.Forms.ColumnHeader TransTypeHeader;
        private System.Windows.Forms.ColumnHeader TransDateHeader;
        private System.Windows.Forms.ColumnHeader SiteHeader;
        private System.Windows.Forms.ColumnHeader LocationHeader;
        private System.Windows.Forms.ColumnHeader QuantityHeader;
        private System.Windows.Forms.ColumnHeader LotHeader;
        private System.Windows.Forms.ColumnHeader DateCodeHeader;
        private System.Windows.Forms.ColumnHeader SerialNumberHeader;
        private System.Windows.Forms.ColumnHeader LicensePlateNumberHeader;
        protected Pelmevia.Mobile.CustomControl.ImageButton PreviousButton;
        protected Pelmevia.Mobile.CustomControl.ImageButton NextButton;
    }
}
