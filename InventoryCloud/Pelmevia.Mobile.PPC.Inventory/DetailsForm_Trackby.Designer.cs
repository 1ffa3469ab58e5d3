namespace Pelmevia.Mobile.PPC.Inventory
{
    partial class DetailsForm_Trackby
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailsForm_Trackby));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.FilterTextLabel = new System.Windows.Forms.Label();
            this.TrackbyListView = new System.Windows.Forms.ListView();
            this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.LotHeader = new System.Windows.Forms.ColumnHeader();
            this.DateCodeHeader = new System.Windows.Forms.ColumnHeader();
            this.SerialNumberHeader = new System.Windows.Forms.ColumnHeader();
            this.QuantityHeader = new System.Windows.Forms.ColumnHeader();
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
            // TrackbyListView
            // 
            this.TrackbyListView.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.TrackbyListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TrackbyListView.FullRowSelect = true;
            this.TrackbyListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.TrackbyListView.Location = new System.Drawing.Point(3, 57);
            this.TrackbyListView.Name = "TrackbyListView";
            this.TrackbyListView.Size = new System.Drawing.Size(222, 194);
            this.TrackbyListView.TabIndex = 44;
            this.TrackbyListView.View = System.Windows.Forms.View.Details;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
            this.CloseButton.Location = new System.Drawing.Point(197, 257);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.NotificationNumber = 0;
            this.CloseButton.Size = new System.Drawing.Size(28, 28);
            this.CloseButton.TabIndex = 43;
            this.CloseButton.Text = "*Reset";
            this.CloseButton.ToolTip = "";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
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
            this.SerialNumberHeader.Text = "* Serial Number";
            this.SerialNumberHeader.Width = 160;
            // 
            // QuantityHeader
            // 
            this.QuantityHeader.Text = "* Quantity";
            this.QuantityHeader.Width = 160;
            // 
            // DetailsForm_Trackby
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(228, 288);
            this.Controls.Add(this.FilterTextLabel);
            this.Controls.Add(this.TrackbyListView);
            this.Controls.Add(this.CloseButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailsForm_Trackby";
            this.Text = "* Trackby";
            this.Load += new System.EventHandler(this.DetailsForm_Trackby_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label FilterTextLabel;
        private System.Windows.Forms.ListView TrackbyListView;
        protected Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
        private System.Windows.Forms.ColumnHeader LotHeader;
        private System.Windows.Forms.ColumnHeader DateCodeHeader;
        private System.Windows.Forms.ColumnHeader SerialNumberHeader;
        private System.Windows.Forms.ColumnHeader QuantityHeader;
    }
}
