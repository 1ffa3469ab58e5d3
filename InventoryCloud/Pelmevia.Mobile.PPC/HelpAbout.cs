using System;
using System.Drawing;
using System.Windows.Forms;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;

namespace Pelmevia.Mobile.PPC
{
	/// <summary>
	/// About: the program's name, version, build and copyright.
	/// </summary>
	public class HelpAbout : Form
	{
		private Label AboutLabel;
		private Button OKButton;

		public HelpAbout()
		{
			InitializeComponent();
		}

		/// <summary>
		/// OK is also the AcceptButton, so Enter closes the dialog with DialogResult.OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.AboutLabel = new Label();
			this.OKButton = new Button();
			this.SuspendLayout();
			// 
			// AboutLabel
			// 
			this.AboutLabel.Location = new Point(8, 8);
			this.AboutLabel.Name = "AboutLabel";
			this.AboutLabel.Size = new Size(224, 200);
			this.AboutLabel.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_TITLE + "\n\n"
				+ WtLanguageStrings.APPLICATION_VERSIONNUMBER + " (" + WtLanguageStrings.APPLICATION_BUILDNUMBER + ")\n\n"
				+ WtLanguageStrings.MOBILEINVENTORY_PPC_HELP_COPYRIGHT;
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = DialogResult.OK;
			this.OKButton.Location = new Point(160, 216);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new Size(72, 24);
			this.OKButton.Text = WtLanguageStrings.OK_BUTTON;
			// 
			// HelpAbout
			// 
			this.AcceptButton = this.OKButton;
			this.ClientSize = new Size(240, 248);
			this.Controls.Add(this.AboutLabel);
			this.Controls.Add(this.OKButton);
			this.MaximizeBox = false;
			this.Name = "HelpAbout";
			this.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_MENU_ABOUT;
			this.ResumeLayout(false);
			WtMobileUtility.InitializeForm(this);
		}
	}
}
