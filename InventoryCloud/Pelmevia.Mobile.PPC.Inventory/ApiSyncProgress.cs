/*
 * Shows a small, always-on-top status window for a sync operation, with a title, connection line,
 * operation name, status text, progress bar and optional Retry, Close and Cancel buttons. Callers
 * set the public properties and then call UpdateProgress to push them onto the controls. Every
 * screen update goes through Control.Invoke, with the value passed as the delegate's sender and
 * cast back in a private handler, so callers on another thread can drive it. Button clicks are
 * handed to the caller through the three Action fields.
 */
using System;
using System.Windows.Forms;

namespace Pelmevia.Mobile.PPC.Inventory
{
    public class ApiSyncProgress : Form
    {
        private System.ComponentModel.IContainer components;
        private ProgressBar progressPercent;
        private Label lblStatus;
        private Button btnClose;
        private Button btnRetry;
        private Label lblConnected;
        private Label lblOperationName;
        private Button btnCancel;
        private Panel panel1;

        /// <summary>
        /// Callbacks for the buttons, each given the clicked Button as its argument; a null field
        /// means the click only does what the handler itself does.
        /// </summary>
        public Action<object> m_OnRetry;
        public Action<object> m_OnClose;
        public Action<object> m_OnCancel;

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
            this.progressPercent = new ProgressBar();
            this.lblStatus = new Label();
            this.btnClose = new Button();
            this.btnRetry = new Button();
            this.lblConnected = new Label();
            this.lblOperationName = new Label();
            this.btnCancel = new Button();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressPercent
            // 
            this.progressPercent.Location = new System.Drawing.Point(1, 129);
            this.progressPercent.Name = "progressPercent";
            this.progressPercent.Size = new System.Drawing.Size(230, 30);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(1, 73);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(230, 50);
            this.lblStatus.Text = "***Progress***";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(159, 182);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(72, 20);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnRetry
            // 
            this.btnRetry.Location = new System.Drawing.Point(81, 182);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(72, 20);
            this.btnRetry.TabIndex = 3;
            this.btnRetry.Text = "Retry";
            this.btnRetry.Click += new EventHandler(this.btnRetry_Click);
            // 
            // lblConnected
            // 
            this.lblConnected.Location = new System.Drawing.Point(1, 0);
            this.lblConnected.Name = "lblConnected";
            this.lblConnected.Size = new System.Drawing.Size(230, 20);
            this.lblConnected.Text = "***Status***";
            // 
            // lblOperationName
            // 
            this.lblOperationName.Location = new System.Drawing.Point(1, 21);
            this.lblOperationName.Name = "lblOperationName";
            this.lblOperationName.Size = new System.Drawing.Size(230, 35);
            this.lblOperationName.Text = "***Operation Name***";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(1, 182);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 20);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.panel1.Controls.Add(this.lblConnected);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.lblOperationName);
            this.panel1.Controls.Add(this.btnRetry);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.progressPercent);
            this.panel1.Location = new System.Drawing.Point(3, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 210);
            // 
            // ApiSyncProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "IPSyncMobileProgress";
            this.Text = "Status";
            this.TopMost = true;
            this.Load += new EventHandler(this.IPSyncMobileProgress_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Plain auto-properties: setting them changes nothing on screen until UpdateProgress runs,
        /// or InitialSetupUI for Title.
        /// </summary>
        public string Title { get; set; }
        public string ProgressText { get; set; }
        public int ProgressPercent { get; set; }
        public string OperationProgressName { get; set; }
        public string ConnectionStatus { get; set; }

        public ApiSyncProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Title survives into Load, but Load overwrites ProgressText with "Please wait...", so
        /// sProgressText is not what first appears.
        /// </summary>
        public ApiSyncProgress(String sTitle, String sProgressText)
        {
            this.Title = sTitle;
            this.ProgressText = sProgressText;
            InitializeComponent();
        }

        private void IPSyncMobileProgress_Load(object sender, EventArgs e)
        {
            // A null or empty title falls back to "Status"; for example, new ApiSyncProgress(null,
            // "x") shows "Status" in the caption.
            Title = String.IsNullOrEmpty(Title) ? "Status" : Title;
            ProgressText = "Please wait...";
            ProgressPercent = 0;

            ConnectionStatus = String.Empty;
            OperationProgressName = String.Empty;

            // All three buttons start hidden until the caller reveals them with ShowRetry,
            // ShowClose or ShowCancel.
            btnRetry.Visible = false;
            btnClose.Visible = false;
            btnCancel.Visible = false;

            InitialSetupUI();
            UpdateProgress();
        }

        private void InitialSetupUI()
        {
            this.Invoke(new EventHandler(UpdateTitleUI), Title, EventArgs.Empty);
        }

        public void UpdateProgress()
        {
            // Invoke runs each handler on the control's UI thread and waits for it, so the four
            // values are on screen when this returns.
            this.progressPercent.Invoke(new EventHandler(UpdateProgressUI), ProgressPercent, EventArgs.Empty);
            this.lblStatus.Invoke(new EventHandler(UpdateLblStatusUI), ProgressText, EventArgs.Empty);
            this.lblConnected.Invoke(new EventHandler(UpdateLblConnectedUI), ConnectionStatus, EventArgs.Empty);
            this.lblOperationName.Invoke(new EventHandler(UpdateLblOperationNameUI), OperationProgressName, EventArgs.Empty);
        }

        private void UpdateProgressUI(Object sender, EventArgs args)
        {
            // The range is never changed here, so it stays at the ProgressBar default of 0 to 100,
            // and a value outside it makes the setter throw ArgumentOutOfRangeException.
            progressPercent.Value = (int)sender;
        }

        private void UpdateLblStatusUI(Object sender, EventArgs args)
        {
            lblStatus.Text = (string)sender;
        }

        private void UpdateLblConnectedUI(Object sender, EventArgs args)
        {
            lblConnected.Text = (string)sender;
        }

        private void UpdateLblOperationNameUI(Object sender, EventArgs args)
        {
            lblOperationName.Text = (string)sender;
        }

        private void UpdateTitleUI(Object sender, EventArgs args)
        {
            this.Text = (string)sender;
        }

        public void ShowRetry(bool bShow)
        {
            this.btnRetry.Invoke(new EventHandler(MakeRetryVisible), bShow, EventArgs.Empty);
        }

        private void MakeRetryVisible(Object sender, EventArgs  args)
        {
            this.btnRetry.Visible = (bool)sender;
        }

        public void ShowClose(bool bShow)
        {
            this.btnRetry.Invoke(new EventHandler(MakeCloseVisible), bShow, EventArgs.Empty);
        }

        private void MakeCloseVisible(Object sender, EventArgs args)
        {
            this.btnClose.Visible = (bool)sender;
        }

        public void ShowCancel(bool bShow)
        {
            this.btnCancel.Invoke(new EventHandler(MakeCancelVisible), bShow, EventArgs.Empty);
        }

        private void MakeCancelVisible(Object sender, EventArgs args)
        {
            this.btnCancel.Visible = (bool)sender;
        }

        public void CloseDialog(DialogResult dialogRes)
        {
            this.Invoke(new EventHandler(DoCloseDialog), dialogRes, EventArgs.Empty);
        }

        private void DoCloseDialog(Object sender, EventArgs args)
        {
            // DialogResult is set before Close, so a caller that opened the form with ShowDialog
            // receives this value.
            this.DialogResult = (DialogResult)sender;
            this.Close();
        }

        private void btnRetry_Click(object sender, EventArgs e)
        {
            if (m_OnRetry != null)
            {
                m_OnRetry(sender);
            }
        }

        /// <summary>
        /// Runs the caller's callback first and then closes the form, whereas Retry and Cancel only
        /// run their callbacks and leave the form open.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (m_OnClose != null)
            {
                m_OnClose(sender);
            }

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (m_OnCancel != null)
            {
                m_OnCancel(sender);
            }
        }
    }
}
