using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace Pelmevia.Mobile.PPC.Inventory
{
	/// <summary>
	/// Summary description for FromLocationForm.
	/// </summary>
	partial class FromLocationForm
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private Pelmevia.Mobile.CustomControl.ImageButton OKButton;
        protected System.Windows.Forms.TextBox SiteEdit;
        protected System.Windows.Forms.TextBox LocationEdit;
        protected Pelmevia.Mobile.CustomControl.ImageButton SiteInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel LocationLabel;
        protected Pelmevia.Mobile.CustomControl.ClickableLabel SiteLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton LocationInfoLabel;
        protected Pelmevia.Mobile.CustomControl.ImageButton CloseButton;
        private System.Windows.Forms.Label InstructionLabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FromLocationForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.OKButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.SiteEdit = new System.Windows.Forms.TextBox();
			this.LocationEdit = new System.Windows.Forms.TextBox();
			this.SiteInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.LocationLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.SiteLabel = new Pelmevia.Mobile.CustomControl.ClickableLabel();
			this.LocationInfoLabel = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.CloseButton = new Pelmevia.Mobile.CustomControl.ImageButton();
			this.InstructionLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.Image = ((System.Drawing.Image)(resources.GetObject("OKButton.Image")));
			this.OKButton.Location = new System.Drawing.Point(163, 140);
			this.OKButton.Name = "OKButton";
			this.OKButton.NotificationNumber = 0;
			this.OKButton.Size = new System.Drawing.Size(28, 28);
			this.OKButton.TabIndex = 28;
			this.OKButton.Text = "*OK";
			this.OKButton.ToolTip = "";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// SiteEdit
			// 
			this.SiteEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.SiteEdit.Location = new System.Drawing.Point(94, 89);
			this.SiteEdit.Name = "SiteEdit";
			this.SiteEdit.Size = new System.Drawing.Size(104, 23);
			this.SiteEdit.TabIndex = 29;
			this.SiteEdit.GotFocus += new System.EventHandler(this.SiteEdit_GotFocus);
			this.SiteEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.SiteEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SiteEdit_Validating);
			// 
			// LocationEdit
			// 
			this.LocationEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.LocationEdit.Location = new System.Drawing.Point(94, 111);
			this.LocationEdit.Name = "LocationEdit";
			this.LocationEdit.Size = new System.Drawing.Size(104, 23);
			this.LocationEdit.TabIndex = 30;
			this.LocationEdit.GotFocus += new System.EventHandler(this.LocationEdit_GotFocus);
			this.LocationEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProcessKeyPress);
			this.LocationEdit.Validating += new System.ComponentModel.CancelEventHandler(this.LocationEdit_Validating);
			// 
			// SiteInfoLabel
			// 
			this.SiteInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SiteInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.SiteInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("SiteInfoLabel.Image")));
			this.SiteInfoLabel.Location = new System.Drawing.Point(199, 88);
			this.SiteInfoLabel.Name = "SiteInfoLabel";
			this.SiteInfoLabel.NotificationNumber = 0;
			this.SiteInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.SiteInfoLabel.TabIndex = 31;
			this.SiteInfoLabel.TabStop = false;
			this.SiteInfoLabel.ToolTip = "";
			this.SiteInfoLabel.Click += new System.EventHandler(this.SiteInfoLabel_Click);
			// 
			// LocationLabel
			// 
			this.LocationLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LocationLabel.FontName = "Tahoma";
			this.LocationLabel.FontSize = 9F;
			this.LocationLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.LocationLabel.Location = new System.Drawing.Point(6, 111);
			this.LocationLabel.Name = "LocationLabel";
			this.LocationLabel.Size = new System.Drawing.Size(86, 22);
			this.LocationLabel.TabIndex = 32;
			this.LocationLabel.TabStop = false;
			this.LocationLabel.Text = "*Location:";
			this.LocationLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// SiteLabel
			// 
			this.SiteLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SiteLabel.FontName = "Tahoma";
			this.SiteLabel.FontSize = 9F;
			this.SiteLabel.FontStyle = System.Drawing.FontStyle.Regular;
			this.SiteLabel.Location = new System.Drawing.Point(6, 89);
			this.SiteLabel.Name = "SiteLabel";
			this.SiteLabel.Size = new System.Drawing.Size(86, 22);
			this.SiteLabel.TabIndex = 33;
			this.SiteLabel.TabStop = false;
			this.SiteLabel.Text = "*Site:";
			this.SiteLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// LocationInfoLabel
			// 
			this.LocationInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.LocationInfoLabel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.LocationInfoLabel.Image = ((System.Drawing.Image)(resources.GetObject("LocationInfoLabel.Image")));
			this.LocationInfoLabel.Location = new System.Drawing.Point(199, 110);
			this.LocationInfoLabel.Name = "LocationInfoLabel";
			this.LocationInfoLabel.NotificationNumber = 0;
			this.LocationInfoLabel.Size = new System.Drawing.Size(24, 20);
			this.LocationInfoLabel.TabIndex = 34;
			this.LocationInfoLabel.TabStop = false;
			this.LocationInfoLabel.ToolTip = "";
			this.LocationInfoLabel.Click += new System.EventHandler(this.LocationInfoLabel_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
			this.CloseButton.Location = new System.Drawing.Point(197, 140);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.NotificationNumber = 0;
			this.CloseButton.Size = new System.Drawing.Size(28, 28);
			this.CloseButton.TabIndex = 36;
			this.CloseButton.Text = "*Close";
			this.CloseButton.ToolTip = "";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// InstructionLabel
			// 
			this.InstructionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.InstructionLabel.Location = new System.Drawing.Point(3, 0);
			this.InstructionLabel.Name = "InstructionLabel";
			this.InstructionLabel.Size = new System.Drawing.Size(221, 85);
			this.InstructionLabel.Text = "Please specify the from location or cancel the transaction.";
			// 
			// FromLocationForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(228, 171);
			this.Controls.Add(this.InstructionLabel);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.SiteEdit);
			this.Controls.Add(this.LocationEdit);
			this.Controls.Add(this.SiteInfoLabel);
			this.Controls.Add(this.LocationLabel);
			this.Controls.Add(this.SiteLabel);
			this.Controls.Add(this.LocationInfoLabel);
			this.Controls.Add(this.OKButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FromLocationForm";
			this.Text = "FromLocationForm";
			this.Load += new System.EventHandler(this.FromLocationForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
