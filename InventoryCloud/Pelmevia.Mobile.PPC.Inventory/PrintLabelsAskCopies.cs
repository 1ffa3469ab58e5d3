/*
 * A modal dialog that asks how many copies of each label to print. Load applies the shared form
 * setup and replaces the designer's placeholder texts with language strings. The key handler
 * filters what can be typed, and OK copies the chosen count into CopyOfLabel before closing with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Pelmevia.Mobile.Controls;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.PPC.Inventory
{
    public partial class PrintLabelsAskCopies : Form
    {
        /// <summary>
        /// Starts at 1, matching the control's minimum, and keeps that value when the dialog is
        /// cancelled.
        /// </summary>
        public int CopyOfLabel = 1;

        public PrintLabelsAskCopies()
        {
            InitializeComponent();
        }

        private void PrintLabelsAskCopies_Load(object sender, EventArgs e)
        {
            Pelmevia.Mobile.Utility.WtMobileUtility.InitializeForm(this);

            LoadLanguageStrings();
        }

        private void LoadLanguageStrings()
        {
            //Set common language strings
            lblInstruction.Text = WtLanguageStrings.MOBILEINVENTORY_PPC_PRINT_LABEL_COPIES;
            btnOK.Text = WtLanguageStrings.OK_BUTTON;
            btnCancel.Text = WtLanguageStrings.CANCEL_BUTTON;
        }

        private void nudCopy_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A decimal point is always swallowed, and so is a 0 while the value is 0, so only
            // whole counts can be typed.
            if (e.KeyChar == '.')
            {
                e.Handled = true;            
            }
            else if (nudCopy.Value == 0 && e.KeyChar == '0')
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The cast drops any fraction, and the control's range of 1 to 99999 fits in an int.
            CopyOfLabel = (int) nudCopy.Value;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }

}
