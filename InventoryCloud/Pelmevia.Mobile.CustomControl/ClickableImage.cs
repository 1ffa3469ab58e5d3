using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Pelmevia.Mobile.CustomControl
{
	/// <summary>
	/// Class that is used to display an image and to process a click event associated with that image.
	/// </summary>
	public class ClickableImage : ClickableLabel
	{
		/// <summary>
		/// Image that is displayed on the control
		/// </summary>
		private Image m_image;

		/// <summary>
		/// Setter and Getter for the image.
		/// </summary>
		public Image ImageContent
		{
			set
			{
				this.m_image = value;
			}

			get
			{
				return this.m_image;
			}
		}

        public bool ResizeImageToFit;

		public ClickableImage()
			: base()
		{
			this.ResizeImageToFit = false;
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			if (this.m_image != null)
			{
				// The image is already the size of the Control
				if (!this.ResizeImageToFit)
				{
					// Parts beyond the control's bounds are clipped.
					pe.Graphics.DrawImage(this.m_image, 0, 0);
				}
				else // The image is stretched to the size of the Control
				{
					// Stretches the whole image to the control's size without keeping its aspect
					// ratio.
					pe.Graphics.DrawImage(this.m_image, new Rectangle(0, 0, Width, Height),
						new Rectangle(0, 0, m_image.Width, m_image.Height), GraphicsUnit.Pixel);
				}
			}
			// Runs after the image is drawn, so whatever the base class paints appears over it.
			base.OnPaint(pe);
		}
	}
}
