/*
 * Shows a form for entering a source site and a destination site, and pre-fills the source from a
 * stored default. The constructor builds the controls, registers the two site text boxes in the
 * inherited ControlList, wires OK and Cancel, and opens the shared WtPpcUtility connection. On
 * load, a default site id is chosen and, if the user may access it, the source box gets that
 * site's name. Each lookup button opens a SearchForm seeded with its box's text and copies back
 * the chosen value. Focus on either box reports its ControlList index to the base form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Utility;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.CustomControl;
using System.Data.SqlServerCe;
using OpenNETCF.Windows.Forms;
using Pelmevia.Mobile.PPC;

namespace Pelmevia.Mobile.PPC.Inventory
{
	public class SiteConfigForm : ScannableBaseForm
	{
        private System.Windows.Forms.Label SourceSiteLabel;
        private System.Windows.Forms.TextBox SourceSiteEdit;
        private System.Windows.Forms.TextBox DestSiteEdit;
        private Pelmevia.Mobile.CustomControl.ImageButton ButtonCancel;
        private Pelmevia.Mobile.CustomControl.ImageButton ButtonOk;
        private Pelmevia.Mobile.CustomControl.ImageButton SourceSiteLookup;
        private Pelmevia.Mobile.CustomControl.ImageButton DestinationSiteLookup;
        private System.Windows.Forms.Label DestSiteLabel;

		#region <Constructor>

		public SiteConfigForm()
		{
            Constructor();
		}

        /// <summary>
        /// The order matters: InitializeComponent must create the controls before
        /// InitializeControlArray and InitializeFormBeforeLoad use them.
        /// </summary>
        public void Constructor()
        {
            InitializeComponent();

            //
            // Add any constructor code after InitializeComponent call
            //
            LoadLanguageStrings();

            InitializeControlArray();

            InitializeFormBeforeLoad();
        }
		#endregion

        #region Internal Methods

        private void InitializeFormBeforeLoad()
        {
            this.ButtonOk.Click += new EventHandler(this.ButtonOk_Click);
            this.ButtonCancel.Click += new EventHandler(this.ButtonCancel_Click);

            // make sure DB connection state is open
            if (WtPpcUtility.cn.State != ConnectionState.Open)
            {
                WtPpcUtility.cn.Open();
            }
        }

        /// <summary>
        /// Cancel only closes the form and keeps nothing typed into the boxes.
        /// </summary>
        protected override void ClickCancelButton()
        {
            base.Close();
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // OK goes through the inherited ClickOKButton, so all OK handling lives in the base
            // form.
            ClickOKButton();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            ClickCancelButton();
        }

        public void LoadLanguageStrings()
        {
        }

        /// <summary>
        /// Handles the source lookup button, which is wired at runtime in InitializeControlArray.
        /// The trimmed box text seeds the search, and the box is left unchanged unless the search
        /// returns OK.
        /// </summary>
        protected void label1_Click(object sender, EventArgs e)
        {
            SearchForm searchFormObj = new SearchForm(this.SourceSiteEdit.Text.Trim(), WtObjectType.Site);

            if (searchFormObj.ShowDialog() == DialogResult.OK)
            {
                this.SourceSiteEdit.Text = searchFormObj.SelectedValue;
            }
        }

        /// <summary>
        /// Handles the destination lookup button in the same way as the source lookup.
        /// </summary>
        protected void label2_Click(object sender, EventArgs e)
        {
            SearchForm searchFormObj = new SearchForm(this.DestSiteEdit.Text.Trim(), WtObjectType.Site);

            if (searchFormObj.ShowDialog() == DialogResult.OK)
            {
                this.DestSiteEdit.Text = searchFormObj.SelectedValue;
            }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// The list is cleared first so a second call adds no duplicates. The source entry is added
        /// first (index 0) and the destination second (index 1), which the GotFocus handlers depend
        /// on.
        /// </summary>
        private void InitializeControlArray()
        {
            this.ControlList.Clear();
            WtControl oControl = new WtControl();

            oControl.ControlObj = this.SourceSiteEdit;
            oControl.LabelControlObj = this.SourceSiteLabel;
            oControl.InfoControlObj = this.SourceSiteLookup;

            this.SourceSiteLabel.BackColor = Color.WhiteSmoke;
            this.SourceSiteLookup.Click += new System.EventHandler(this.label1_Click);
            this.SourceSiteLookup.BackColor = Color.WhiteSmoke;
            // These settings replace the designer's "*i" text at runtime.
            this.SourceSiteLookup.Text = "i";
            this.SourceSiteLookup.Width = 24; 
      
            oControl.CtlEnabled = true;
            oControl.CtlPinned = false;
            oControl.CtlName = "SourceSiteEdit";
            
            ControlList.Add(oControl);

            // A fresh WtControl is needed because the first instance is already in the list, and
            // reusing it would overwrite that entry.
            oControl = new WtControl();

            oControl.ControlObj = this.DestSiteEdit;
            oControl.LabelControlObj = this.DestSiteLabel;
            oControl.InfoControlObj = this.DestinationSiteLookup;

            this.DestinationSiteLookup.Click += new System.EventHandler(this.label2_Click);
            this.DestinationSiteLookup.BackColor = Color.WhiteSmoke;
            this.DestinationSiteLookup.Text = "i";
            this.DestinationSiteLookup.Width = 24; 

            this.DestSiteLabel.BackColor = Color.WhiteSmoke;

            oControl.CtlEnabled = true;
            oControl.CtlPinned = false;
            oControl.CtlName = "DestSiteEdit";
            ControlList.Add(oControl);

        }

        #endregion

        #region Dispose

        protected override void Dispose( bool disposing )
        {
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support : modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteConfigForm));
            this.SourceSiteLabel = new System.Windows.Forms.Label();
            this.DestSiteLabel = new System.Windows.Forms.Label();
            this.SourceSiteEdit = new System.Windows.Forms.TextBox();
            this.DestSiteEdit = new System.Windows.Forms.TextBox();
            this.ButtonCancel = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.ButtonOk = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SourceSiteLookup = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.DestinationSiteLookup = new Pelmevia.Mobile.CustomControl.ImageButton();
            this.SuspendLayout();
            // 
            // SourceSiteLabel
            // 
            this.SourceSiteLabel.Location = new System.Drawing.Point(3, 41);
            this.SourceSiteLabel.Name = "SourceSiteLabel";
            this.SourceSiteLabel.Size = new System.Drawing.Size(112, 20);
            this.SourceSiteLabel.Text = "*Source Site:";
            // 
            // DestSiteLabel
            // 
            this.DestSiteLabel.Location = new System.Drawing.Point(3, 129);
            this.DestSiteLabel.Name = "DestSiteLabel";
            this.DestSiteLabel.Size = new System.Drawing.Size(112, 20);
            this.DestSiteLabel.Text = "*Destination Site:";
            // 
            // SourceSiteEdit
            // 
            this.SourceSiteEdit.Location = new System.Drawing.Point(3, 64);
            this.SourceSiteEdit.Name = "SourceSiteEdit";
            this.SourceSiteEdit.Size = new System.Drawing.Size(198, 23);
            this.SourceSiteEdit.TabIndex = 5;
            this.SourceSiteEdit.GotFocus += new System.EventHandler(this.SourceSiteEdit_GotFocus);
            this.SourceSiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // DestSiteEdit
            // 
            this.DestSiteEdit.Location = new System.Drawing.Point(3, 152);
            this.DestSiteEdit.Name = "DestSiteEdit";
            this.DestSiteEdit.Size = new System.Drawing.Size(198, 23);
            this.DestSiteEdit.TabIndex = 4;
            this.DestSiteEdit.GotFocus += new System.EventHandler(this.DestSiteEdit_GotFocus);
            this.DestSiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("ButtonCancel.Image")));
            this.ButtonCancel.Location = new System.Drawing.Point(203, 264);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.NotificationNumber = 0;
            this.ButtonCancel.Size = new System.Drawing.Size(28, 28);
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.Text = "*Cancel";
            this.ButtonCancel.ToolTip = "";
            // 
            // ButtonOk
            // 
            this.ButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOk.Image = ((System.Drawing.Image)(resources.GetObject("ButtonOk.Image")));
            this.ButtonOk.Location = new System.Drawing.Point(169, 264);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.NotificationNumber = 0;
            this.ButtonOk.Size = new System.Drawing.Size(28, 28);
            this.ButtonOk.TabIndex = 2;
            this.ButtonOk.Text = "*Ok";
            this.ButtonOk.ToolTip = "";
            // 
            // SourceSiteLookup
            // 
            this.SourceSiteLookup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.SourceSiteLookup.Image = ((System.Drawing.Image)(resources.GetObject("SourceSiteLookup.Image")));
            this.SourceSiteLookup.Location = new System.Drawing.Point(207, 64);
            this.SourceSiteLookup.Name = "SourceSiteLookup";
            this.SourceSiteLookup.NotificationNumber = 0;
            this.SourceSiteLookup.Size = new System.Drawing.Size(24, 20);
            this.SourceSiteLookup.TabIndex = 1;
            this.SourceSiteLookup.Text = "*i";
            this.SourceSiteLookup.ToolTip = "";
            // 
            // DestinationSiteLookup
            // 
            this.DestinationSiteLookup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.DestinationSiteLookup.Image = ((System.Drawing.Image)(resources.GetObject("DestinationSiteLookup.Image")));
            this.DestinationSiteLookup.Location = new System.Drawing.Point(207, 152);
            this.DestinationSiteLookup.Name = "DestinationSiteLookup";
            this.DestinationSiteLookup.NotificationNumber = 0;
            this.DestinationSiteLookup.Size = new System.Drawing.Size(24, 20);
            this.DestinationSiteLookup.TabIndex = 0;
            this.DestinationSiteLookup.Text = "*i";
            this.DestinationSiteLookup.ToolTip = "";
            // 
            // SiteConfigForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(234, 295);
            this.Controls.Add(this.DestinationSiteLookup);
            this.Controls.Add(this.SourceSiteLookup);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.DestSiteEdit);
            this.Controls.Add(this.SourceSiteEdit);
            this.Controls.Add(this.DestSiteLabel);
            this.Controls.Add(this.SourceSiteLabel);
            this.Name = "SiteConfigForm";
            this.Text = "*Site Configuration";
            this.Load += new System.EventHandler(this.SiteConfigForm_Load);
            this.ResumeLayout(false);

        }
		#endregion

        private void label1_ParentChanged(object sender, EventArgs e)
        {
            WtMobileUtility.HandleException("goto Sites - Source", "");
        }

        private void label2_ParentChanged(object sender, EventArgs e)
        {
            WtMobileUtility.HandleException("goto Sites - Dest", "");
        }

        /// <summary>
        /// Any exception in the lookup is swallowed, which leaves the source box empty, but focus
        /// and maximizing still run afterward.
        /// </summary>
        private void SiteConfigForm_Load(object sender, EventArgs e)
        {
            try
            {
                WtMobileUtility.InitializeAutoScaleSettings(this);

                WtParms parms = new WtParms();

                if (parms.Retrieve())
                {
                    // Zero means no default. Example: DefaultSiteId 7 gives 7; if DefaultSiteId is
                    // 0 and DefaultSite is 3, GetSite(3) supplies the id when a site comes back.
                    int dSiteId = 0;

                    if (parms.DefaultSiteId > 0)
                    {
                        dSiteId = parms.DefaultSiteId;
                    }
                    else if (WtPpcUtility.DefaultSite > 0)
                    {
                        WtSite site = WtSiteRules.GetSite(WtPpcUtility.DefaultSite);

                        if (site != null)
                        {
                            dSiteId = site.SiteId;
                        }
                    }

                    // A default that the user has no access to is ignored, and the box stays
                    // empty.
                    if (dSiteId > 0 && WtSiteRules.HaveAccessTo(dSiteId))
                    {
                        WtSite site = new WtSite();

                        // site_id is registered as the key so Retrieve looks the site up by
                        // SiteId.
                        site.AddKeyField("site_id");
                        site.SiteId = dSiteId;

                        if (site.Retrieve())
                        {
                            this.SourceSiteEdit.Text = site.SiteName;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Moving focus here fires SourceSiteEdit_GotFocus, which selects ControlList index 0.
            SourceSiteEdit.Focus();

            if (SystemSettings.Platform == WinCEPlatform.PocketPC)
            {
                // Maximizing happens only on the PocketPC platform; other platforms keep the
                // designed 234x295 size.
                this.WindowState = FormWindowState.Maximized;
            }
        }

        private void SourceSiteEdit_GotFocus(object sender, EventArgs e)
        {
            // Index 0 matches the source entry's position in ControlList.
            Set_gnCurrentControl(0);
        }

        private void DestSiteEdit_GotFocus(object sender, EventArgs e)
        {
            // Index 1 matches the destination entry's position in ControlList.
            Set_gnCurrentControl(1);
        }
  }
}
