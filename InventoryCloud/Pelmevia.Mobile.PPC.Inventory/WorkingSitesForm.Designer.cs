namespace Pelmevia.Mobile.PPC.Inventory
{
    partial class WorkingSitesForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Label lblCountSelected;
        private System.Windows.Forms.ListView lvSites;
        private System.Windows.Forms.TextBox txtSearch;
        private Pelmevia.Mobile.CustomControl.ImageButton btnSearch;
        private Pelmevia.Mobile.CustomControl.ImageButton btnOK;
        private Pelmevia.Mobile.CustomControl.ImageButton btnCancel;
        private System.Windows.Forms.Button btnDeselectAll;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkingSitesForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.lblCountSelected = new System.Windows.Forms.Label();
            this.lvSites = new System.Windows.Forms.ListView();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.btnOK = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.btnCancel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Regular);
            this.lblInstructions.Location = new System.Drawing.Point(15, 5);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(217, 36);
            this.lblInstructions.Text = "** Select Working Sites";
            // 
            // lblCountSelected
            // 
            this.lblCountSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCountSelected.Location = new System.Drawing.Point(15, 350);
            this.lblCountSelected.Name = "lblCountSelected";
            this.lblCountSelected.Size = new System.Drawing.Size(137, 20);
            this.lblCountSelected.Text = "** # Sites Selected";
            // 
            // lvSites
            // 
            this.lvSites.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvSites.CheckBoxes = true;
            this.lvSites.FullRowSelect = true;
            this.lvSites.Location = new System.Drawing.Point(15, 73);
            this.lvSites.Name = "lvSites";
            this.lvSites.Size = new System.Drawing.Size(217, 240);
            this.lvSites.TabIndex = 2;
            this.lvSites.View = System.Windows.Forms.View.Details;
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(15, 45);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(176, 23);
            this.txtSearch.TabIndex = 5;
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            // 
            // btnSearch
            // 
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.Location = new System.Drawing.Point(194, 45);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.NotificationNumber = 0;
            this.btnSearch.Size = new System.Drawing.Size(24, 21);
            this.btnSearch.TabIndex = 8;
            this.btnSearch.Text = "Search";
            this.btnSearch.ToolTip = "";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.Location = new System.Drawing.Point(166, 346);
            this.btnOK.Name = "btnOK";
            this.btnOK.NotificationNumber = 0;
            this.btnOK.Size = new System.Drawing.Size(28, 28);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.ToolTip = "";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(204, 346);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NotificationNumber = 0;
            this.btnCancel.Size = new System.Drawing.Size(28, 28);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ToolTip = "";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeselectAll.Location = new System.Drawing.Point(15, 318);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(100, 20);
            this.btnDeselectAll.TabIndex = 13;
            this.btnDeselectAll.Text = "Uncheck all";
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // WorkingSitesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(250, 382);
            this.ControlBox = false;
            this.Controls.Add(this.btnDeselectAll);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.lvSites);
            this.Controls.Add(this.lblCountSelected);
            this.Controls.Add(this.lblInstructions);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkingSitesForm";
            this.Text = "WorkingSitesForm";
            this.ResumeLayout(false);
        }
    }
}
