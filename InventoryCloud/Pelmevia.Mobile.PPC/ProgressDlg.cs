using System;
using System.Drawing;
using System.Windows.Forms;
using Pelmevia.Mobile;
using Pelmevia.Mobile.Utility;
using Microsoft.WindowsCE.Forms;

namespace Pelmevia.Mobile.PPC
{
    /// <summary>
    /// Dialog showing the status of a running operation.
    /// </summary>
    public class ProgressDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label StatusLabel;

        public ProgressDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.StatusLabel = new System.Windows.Forms.Label();
            this.StatusLabel.Location = new System.Drawing.Point(8, 8);
            this.StatusLabel.Size = new System.Drawing.Size(232, 88);
			// 
			// ProgressDlg
			//
			this.ClientSize = new System.Drawing.Size(242, 104);
			this.Controls.Add(StatusLabel);
			this.Load += new System.EventHandler(this.ProgressDlg_Load);
		}
		#endregion

		private void LoadLanguageStrings()
		{
			// Starts blank; text appears only after the first UpdateProgress call.
			StatusLabel.Text = "";

		}

        private void ProgressDlg_Load(object sender, System.EventArgs e)
        {
			// no min or max buttons
			this.MinimizeBox = false;
			this.MaximizeBox = false;

			WtMobileUtility.CenterForm(this);

			LoadLanguageStrings();

			// On an unrecognized platform the dialog is maximized instead of keeping its 242x104
			// client size.
			if (SystemSettings.Platform == WinCEPlatform.Unknown)
			{
				this.WindowState = FormWindowState.Maximized;
			}

        }
        public void UpdateProgress(string status)
        {
            StatusLabel.Text = status;
            // Refresh repaints at once, so the new status shows even while the caller keeps the UI
            // thread busy with the operation.
            this.Refresh();
        }
        public void CloseForm()
        {
            this.Close();
        }
    }
}
