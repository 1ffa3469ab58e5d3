/*
 * A Windows Forms control that draws a bitmap as a pressable button, with a pushed look, a grayed
 * image when disabled, an optional numeric badge and a tooltip text box. Mouse down and up flip
 * the pushed flag and invalidate, and OnPaint then rebuilds the whole face in a cached offscreen
 * bitmap before copying it to the screen in one draw. The image is scaled to fit with its aspect
 * ratio kept, centered, and drawn with its top-left pixel color treated as transparent. The
 * tooltip box is built on the first paint that has tooltip text, added to the parent, and shown
 * only while the button is pushed.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Pelmevia.Mobile.CustomControl
{
    public class ImageButton : Control
    {
        private Image m_image = null;
        private bool m_bPushed = false;
        /// <summary>
        /// Created once in ShowToolTip and reused; its text and size are set only then, so later
        /// ToolTip changes do not reach it.
        /// </summary>
        private TextBox m_txtBoxToolTip = null;
        /// <summary>
        /// Created at the client size seen on the first paint and reused by every later paint.
        /// </summary>
        private Bitmap m_bmpOffscreen;
        /// <summary>
        /// Zero means no badge; the setter invalidates so the badge redraws at once.
        /// </summary>
        private uint m_nNotificationNumber = 0;
        private string m_toolTip = string.Empty;

        public string ToolTip
        {
            get
            {
                return m_toolTip;
            }
            set
            {
                m_toolTip = value;
            }
        }
        public Image Image
        {
            get { return m_image; }
            // Unlike NotificationNumber, this setter does not invalidate, so a new image shows on
            // the next repaint.
            set { m_image = value; }
        }
        public uint NotificationNumber
        {
            get { return m_nNotificationNumber; }
            set { m_nNotificationNumber = value; Invalidate(); }
        }

        public ImageButton()
        {
            m_bPushed = false;
            m_nNotificationNumber = 0;
            Size = new Size(21, 21);
        }

        /// <summary>
        /// Draws two blue diagonals forming an X: for i from 1 to 9 it sets pixels (i, i) and (10 -
        /// i, i).
        /// </summary>
        private Bitmap GetDummyBitmap()
        {
            Bitmap bitmap = new Bitmap(10, 10);
            for (int i = 1; i < 10; i++)
            {
                bitmap.SetPixel(i, i, Color.Blue);
                bitmap.SetPixel(10 - i, i, Color.Blue);
            }
            return bitmap;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_bmpOffscreen == null)
            {
                m_bmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);
            }
            Graphics g = Graphics.FromImage(m_bmpOffscreen);
            g.Clear(this.BackColor);
            Rectangle rectImage;
            Brush backBrush;

            if (!m_bPushed)
            {
                // Unpushed, the face takes the parent's background color so it blends in; pushed,
                // it turns light gray.
                backBrush = new SolidBrush(Parent.BackColor);
            }
            else
            {
                backBrush = new SolidBrush(Color.LightGray);
            }
            g.FillRectangle(backBrush, ClientRectangle);
            if (m_image != null)
            {
                float scale = e.Graphics.DpiX / 96f;

                // Fits by the smaller ratio, e.g. 21x21 client and 42x30 image give fw 0.5 and fh
                // 0.7, so the rectangle is 21x15 and Y centers to (21 - 15) / 2 = 3.
                double fw = (double)ClientSize.Width / (double)m_image.Width;
                double fh = (double)ClientSize.Height / (double)m_image.Height;
                Rectangle rcImage;
                if (fw < fh)
                {
                    rcImage = new Rectangle(0, 0, ClientSize.Width, (int)(m_image.Height * fw));
                }
                else
                {
                    rcImage = new Rectangle(0, 0, (int)(m_image.Width * fh), ClientSize.Height);
                }

                int X = (Width - rcImage.Width) / 2;
                int Y = (Height - rcImage.Height) / 2;
                rectImage = new Rectangle(X, Y, rcImage.Width, rcImage.Height);

                // A one-pixel shift down and right gives the pressed look.
                if (m_bPushed)
                {
                    rectImage.X += 1;
                    rectImage.Y += 1;
                }
                // A Bitmap copy lets MakeGrayscale and the color lookup work whatever Image type
                // was assigned; it is disposed at the end.
                Bitmap bitmap = new Bitmap(m_image);
                Image imageToDraw = bitmap;
                if (!Enabled)
                {
                    imageToDraw = MakeGrayscale(bitmap);
                }

                ImageAttributes attr = new ImageAttributes();
                // Every pixel exactly matching the top-left pixel's color is skipped when drawing.
                Color imagecolor = BackgroundImageColor(imageToDraw);
                attr.SetColorKey(imagecolor, imagecolor);

                g.DrawImage(imageToDraw, rectImage, 0, 0, imageToDraw.Width, imageToDraw.Height, GraphicsUnit.Pixel, attr);
                // The badge is drawn only here, so it appears only when an image is set.
                ShowNotificationNumber(g, rectImage);
                attr.Dispose();
                // Only a grayscale copy is a separate object needing its own disposal.
                if (imageToDraw != bitmap)
                {
                    imageToDraw.Dispose();
                }
                bitmap.Dispose();
            }
            if (m_bPushed)
            {
                Rectangle rectFrame;
                rectFrame = ClientRectangle;
                // Shrinking by one keeps DrawRectangle's right and bottom edges inside the client
                // area.
                rectFrame.Width -= 1;
                rectFrame.Height -= 1;

                g.DrawRectangle(new Pen(Color.Black), rectFrame);
            }
            ShowToolTip(m_bPushed, e);
            // The finished frame goes to the screen in one draw, which with the empty background
            // override avoids flicker.
            e.Graphics.DrawImage(m_bmpOffscreen, 0, 0);
            base.OnPaint(e);
        }

        private void ShowToolTip(bool show, PaintEventArgs e)
        {
            if (!string.IsNullOrEmpty(m_toolTip))
            {
                if (m_txtBoxToolTip == null)
                {
                    m_txtBoxToolTip = new TextBox();
                    m_txtBoxToolTip.Font = new Font("Arial", 7, FontStyle.Regular);
                    m_txtBoxToolTip.Text = m_toolTip;
                    m_txtBoxToolTip.ReadOnly = true;

                    float scale = e.Graphics.DpiX / 96f;
                    SizeF textSize = e.Graphics.MeasureString(m_txtBoxToolTip.Text, m_txtBoxToolTip.Font);

                    // Pads the measured text by 8 and 2 pixels at 96 DPI, so 40x12 text gives a
                    // 48x14 box.
                    m_txtBoxToolTip.Size = new Size((int)textSize.Width + (int)(8 * scale), (int)(textSize.Height) + (int)(2 * scale));

                    // Sits just above the button, overlapping it by one pixel.
                    m_txtBoxToolTip.Location = new Point(Left, Top - m_txtBoxToolTip.Height + 1);
                    // Shifts left by the overflow past the parent's right edge, then clamps to the
                    // left edge.
                    if (m_txtBoxToolTip.Right > this.Parent.Width)
                    {
                        m_txtBoxToolTip.Left = this.Left - (m_txtBoxToolTip.Right - this.Parent.Width);
                    }
                    if (m_txtBoxToolTip.Left < 0)
                    {
                        m_txtBoxToolTip.Left = 0;
                    }
                    m_txtBoxToolTip.BackColor = Color.WhiteSmoke;

                    if (Parent != null)
                    {
                        Parent.Controls.Add(m_txtBoxToolTip);
                    }
                }

                if (m_txtBoxToolTip != null)
                {
                    if (show)
                    {
                        m_txtBoxToolTip.Visible = true;
                        m_txtBoxToolTip.BringToFront();
                    }
                    else
                    {
                        m_txtBoxToolTip.Visible = false;
                        m_txtBoxToolTip.SendToBack();
                    }
                }
            }
        }

        private void ShowNotificationNumber(Graphics graphics, Rectangle imageSize)
        {
            if (m_nNotificationNumber > 0)
            {
                Font font = new Font("Arial", 7, FontStyle.Regular);
                SizeF textSize = graphics.MeasureString(m_nNotificationNumber.ToString(), font);
                float scale = graphics.DpiX / 96f;
                // Right-aligned at the top; at 96 DPI, 10x12 text gives a 16x16 box at X = 21 - 16
                // = 5 on a 21-pixel control.
                Rectangle rectText = new Rectangle(ClientRectangle.Width - (int)(textSize.Width + 6 * scale), 0, (int)(textSize.Width + 6 * scale), (int)(textSize.Height + 4 * scale));

                graphics.FillRectangle(new SolidBrush(Color.Tomato), rectText);
                graphics.DrawString(m_nNotificationNumber.ToString(), font, new SolidBrush(Color.White), rectText.X + (rectText.Width - textSize.Width) / 2, rectText.Y + (rectText.Height - textSize.Height) / 2);
            }
        }

        /// <summary>
        /// OnPaint fills the entire client area itself, so erasing first would only add flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Do not paint background
        }

        /// <summary>
        /// Press and release only toggle the flag; all drawing happens in OnPaint.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_bPushed = true;
            this.Invalidate();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_bPushed = false;
            this.Invalidate();
        }

        /// <summary>
        /// Copies into a Bitmap so GetPixel can read the top-left pixel, then releases the copy.
        /// </summary>
        private Color BackgroundImageColor(Image image)
        {
            using (Bitmap bitmap = new Bitmap(image))
            {
                return bitmap.GetPixel(0, 0);
            }
        }

        protected Bitmap MakeGrayscale(Bitmap original)
        {
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            for (int y = 0; y < newBitmap.Height; y++)
            {
                for (int x = 0; x < newBitmap.Width; x++)
                {
                    Color c = original.GetPixel(x, y);

                    // The weights sum to 1, so gray stays in 0 to 255; pure red gives (int)76.245
                    // = 76. FromArgb with three values makes each pixel opaque.
                    int grayScale = (int)((c.R * 0.299) + (c.G * 0.587) + (c.B * 0.114));

                    newBitmap.SetPixel(x, y, Color.FromArgb(grayScale, grayScale, grayScale));
                }
            }
            return (newBitmap);
        }
    }
}
