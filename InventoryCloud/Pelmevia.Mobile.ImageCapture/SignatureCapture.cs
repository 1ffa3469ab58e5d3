using System;
using System.Drawing;
using System.Windows.Forms;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.ImageCapture
{
	/// <summary>
	/// Signature capture dialog: the signer draws with the stylus (or mouse) on a pad above a base line;
	/// the drawing is kept as a bitmap (TempSignature) until ClearSignature.
	/// </summary>
	public class SignatureCapture : Form
	{
		/// <summary>
		/// How the device is held while signing.
		/// </summary>
		public enum SignatureLayout
		{
			/// <summary>
			/// Names are matched case-insensitively by the constructor; any other layout string
			/// falls back to portrait.
			/// </summary>
			portrait = 0,
			landscape = 1,
			reverseportrait = 2,
			reverselandscape = 3
		}

		/// <summary>
		/// A fixed grey so RemoveBaseLineFromCapture can find the base line by exact colour match.
		/// </summary>
		private static readonly Color BaseLineColor = Color.FromArgb(255, 160, 160, 160);

		private SignatureLayout m_Layout = SignatureLayout.portrait;
		/// <summary>
		/// Changing SigWidth or SigHeight after construction sizes only the bitmap made by the next
		/// ClearSignature, not the pad or the dialog.
		/// </summary>
		private int m_nSigWidth = 230;
		private int m_nSigHeight = 150;
		private Bitmap m_Signature;
		private bool m_bSignatureDrawn = false;
		private bool m_bDrawing = false;
		private Point m_LastPoint;

		private SignaturePad SignaturePanel;
		private Button OKButton;
		private Button ClearButton;

		/// <summary>
		/// Full constructor.
		/// </summary>
		/// <param name="layout">the layout by name (a SignatureLayout member); portrait when empty or unknown</param>
		public SignatureCapture(string layout)
		{
			if (!string.IsNullOrEmpty(layout))
			{
				try
				{
					// A name that matches no member makes Enum.Parse throw, which is caught below.
					m_Layout = (SignatureLayout)Enum.Parse(typeof(SignatureLayout), layout, true);
				}
				catch (Exception)
				{
					m_Layout = SignatureLayout.portrait;
				}
			}
			// Must run before ClearSignature, which hands its bitmap to SignaturePanel.
			InitializeComponent();
			ClearSignature();
		}

		#region Accessors

		public SignatureLayout SigLayout
		{
			get { return m_Layout; }
			set { m_Layout = value; }
		}

		public int SigWidth
		{
			get { return m_nSigWidth; }
			set { m_nSigWidth = value; }
		}

		public int SigHeight
		{
			get { return m_nSigHeight; }
			set { m_nSigHeight = value; }
		}

		/// <summary>
		/// The drawing as captured, base line included.
		/// </summary>
		public Bitmap TempSignature
		{
			get { return m_Signature; }
			set { m_Signature = value; }
		}

		/// <summary>
		/// True once something has been drawn on the pad since the last ClearSignature.
		/// </summary>
		public bool IsSignatureDrawn
		{
			get { return m_bSignatureDrawn; }
			set { m_bSignatureDrawn = value; }
		}

		#endregion

		/// <summary>
		/// Blanks the pad: a white bitmap of SigWidth x SigHeight with its base line.
		/// </summary>
		public void ClearSignature()
		{
			m_Signature = new Bitmap(m_nSigWidth, m_nSigHeight);
			using (Graphics g = Graphics.FromImage(m_Signature))
			{
				g.Clear(Color.White);
				using (Pen pen = new Pen(BaseLineColor))
				{
					// With the default 230 x 150 pad the line runs from x 10 to 220 at y 112 (150
					// * 3 / 4).
					g.DrawLine(pen, 10, BaseLineY, m_nSigWidth - 10, BaseLineY);
				}
			}
			m_bSignatureDrawn = false;
			m_bDrawing = false;
			SignaturePanel.Image = m_Signature;
			SignaturePanel.Invalidate();
		}

		/// <summary>
		/// A copy of the capture with the pixels of the base line that the signature does not cover made white.
		/// </summary>
		public Bitmap RemoveBaseLineFromCapture(Bitmap capture)
		{
			Bitmap bmp = new Bitmap(capture);
			int nY = BaseLineY;
			// A capture shorter than the line's height is returned unchanged.
			if (nY < bmp.Height)
			{
				for (int x = 0; x < bmp.Width; x++)
				{
					// Only exact base-line grey is whitened, so black strokes crossing the line
					// stay.
					if (bmp.GetPixel(x, nY).ToArgb() == BaseLineColor.ToArgb())
					{
						bmp.SetPixel(x, nY, Color.White);
					}
				}
			}
			return bmp;
		}

		/// <summary>
		/// Shows the pad until the signer presses OK.
		/// </summary>
		public new void ShowDialog()
		{
			// The dialog result is dropped here; callers read DialogResult or IsSignatureDrawn
			// afterwards.
			base.ShowDialog();
		}

		private int BaseLineY
		{
			get { return m_nSigHeight * 3 / 4; }
		}

		private void InitializeComponent()
		{
			this.SignaturePanel = new SignaturePad();
			this.OKButton = new Button();
			this.ClearButton = new Button();
			this.SuspendLayout();
			// 
			// SignaturePanel
			// 
			this.SignaturePanel.BackColor = Color.White;
			this.SignaturePanel.Location = new Point(5, 5);
			this.SignaturePanel.Name = "SignaturePanel";
			this.SignaturePanel.Size = new Size(m_nSigWidth, m_nSigHeight);
			this.SignaturePanel.MouseDown += new MouseEventHandler(this.SignaturePanel_MouseDown);
			this.SignaturePanel.MouseMove += new MouseEventHandler(this.SignaturePanel_MouseMove);
			this.SignaturePanel.MouseUp += new MouseEventHandler(this.SignaturePanel_MouseUp);
			// 
			// OKButton
			// 
			this.OKButton.Location = new Point(m_nSigWidth - 75, m_nSigHeight + 12);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new Size(80, 24);
			this.OKButton.Text = WtLanguageStrings.OK_BUTTON;
			this.OKButton.Click += new EventHandler(this.OKButton_Click);
			// 
			// ClearButton
			// 
			this.ClearButton.Location = new Point(5, m_nSigHeight + 12);
			this.ClearButton.Name = "ClearButton";
			this.ClearButton.Size = new Size(80, 24);
			this.ClearButton.Text = WtLanguageStrings.RESET_BUTTON;
			this.ClearButton.Click += new EventHandler(this.ClearButton_Click);
			// 
			// SignatureCapture
			// 
			this.ClientSize = new Size(m_nSigWidth + 10, m_nSigHeight + 45);
			this.Controls.Add(this.SignaturePanel);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.ClearButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SignatureCapture";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = WtLanguageStrings.SIGNATURE_BUTTON;
			this.ResumeLayout(false);
		}

		private void SignaturePanel_MouseDown(object sender, MouseEventArgs e)
		{
			m_bDrawing = true;
			m_LastPoint = new Point(e.X, e.Y);
		}

		private void SignaturePanel_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_bDrawing)
			{
				Point point = new Point(e.X, e.Y);
				using (Graphics g = Graphics.FromImage(m_Signature))
				{
					using (Pen pen = new Pen(Color.Black, 2))
					{
						g.DrawLine(pen, m_LastPoint, point);
					}
				}
				m_LastPoint = point;
				m_bSignatureDrawn = true;
				SignaturePanel.Invalidate();
			}
		}

		private void SignaturePanel_MouseUp(object sender, MouseEventArgs e)
		{
			// Draws the last segment up to the release point before drawing stops; a release
			// without a press draws nothing.
			SignaturePanel_MouseMove(sender, e);
			m_bDrawing = false;
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			// A blank pad keeps the dialog open.
			if (!m_bSignatureDrawn)
			{
				MessageBox.Show(WtLanguageStrings.MOBILE_PPC_SIGNATURE_BLANK, Text);
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void ClearButton_Click(object sender, EventArgs e)
		{
			ClearSignature();
		}

		/// <summary>
		/// The pad: shows the capture bitmap without flicker.
		/// </summary>
		private class SignaturePad : Control
		{
			public Bitmap Image;

			public SignaturePad()
			{
				// Double buffering and skipping the background erase keep the repaint after every
				// stroke from flickering.
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				if (Image != null)
				{
					// Drawn unscaled at the origin, so the bitmap and the pad must share a size.
					e.Graphics.DrawImage(Image, 0, 0);
				}
				base.OnPaint(e);
			}
		}
	}
}
