using System;
using System.Windows.Forms;

namespace Pelmevia.Mobile.PPC.Inventory
{
    partial class PrintLabelsAskCopies
    {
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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.nudCopy = new System.Windows.Forms.NumericUpDown();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInstruction
            // 
            this.lblInstruction.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.lblInstruction.Location = new System.Drawing.Point(14, 4);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(193, 75);
            this.lblInstruction.Text = "** Enter the number of copies of each label you want. If you are printing more th" +
                "an one label, each one will print this number of copies.";
            // 
            // nudCopy
            // 
            this.nudCopy.Location = new System.Drawing.Point(49, 88);
            this.nudCopy.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudCopy.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCopy.Name = "nudCopy";
            this.nudCopy.Size = new System.Drawing.Size(125, 24);
            this.nudCopy.TabIndex = 2;
            this.nudCopy.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCopy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudCopy_KeyPress);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(152, 123);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(48, 20);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "** &Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(24, 123);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(48, 20);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "** &OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // PrintLabelsAskCopies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(223, 156);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.nudCopy);
            this.Controls.Add(this.lblInstruction);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "PrintLabelsAskCopies";
            this.Text = "PrintLabelsAskCopies";
            this.Load += new System.EventHandler(this.PrintLabelsAskCopies_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private System.Windows.Forms.Label lblInstruction;
        private System.Windows.Forms.NumericUpDown nudCopy;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
