/*
 * Draws a label-like control itself: an optional black border, then its Text placed by
 * TextAlignment in a font built from the three font fields. After that, labelPaint handlers run
 * with the same paint arguments, so they draw over the text, and then the base paint runs. A click
 * runs labelClick handlers before the base click handling. SetOnClickEvent and RemoveOnClickEvent
 * attach one handler at a time to the standard Click event, tracked by OnClickEventSet.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelmevia.Mobile.CustomControl
{
	public class ClickableLabel : Control
	{
		private BorderStyle borderStyle;
		private Color backColor = System.Drawing.Color.Silver;

		private ContentAlignment textAlignment = ContentAlignment.MiddleLeft;
		private FontStyle fontStyle;
		private string fontName = "Arial";
		private float fontSize = 8;

		private EventHandler labelClickDelegate;
		private PaintEventHandler labelPaintDelegate;
		/// <summary>
		/// True while a handler added by SetOnClickEvent is attached.
		/// </summary>
		public bool OnClickEventSet = new bool();
		/// <summary>
		/// Subscribers are kept in labelClickDelegate, which OnClick invokes before the base click
		/// handling.
		/// </summary>
		public event EventHandler labelClick
		{
			add
			{
				labelClickDelegate = (EventHandler)(labelClickDelegate + value);
			}
			remove
			{
				labelClickDelegate = (EventHandler)(labelClickDelegate - value);
			}
		}
		public event PaintEventHandler labelPaint
		{
			add
			{
				labelPaintDelegate = (PaintEventHandler)(labelPaintDelegate + value);
			}
			remove
			{
				labelPaintDelegate = (PaintEventHandler)(labelPaintDelegate - value);
			}
		}

		public ClickableLabel()
			: base()
		{
		}

		public BorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}
		public string FontName
		{
			get { return this.fontName; }
			set { this.fontName = value; }
		}
		public float FontSize
		{
			get { return this.fontSize; }
			set { this.fontSize = value; }
		}
		public FontStyle FontStyle
		{
			get { return this.fontStyle; }
			set { this.fontStyle = value; }
		}
		public ContentAlignment TextAlignment
		{    // provides access to the object's internal alignment variable
			get { return textAlignment; }
			set
			{
				textAlignment = value;
				Invalidate();   // tells form to redraw this control
			}
		}
		public override Color BackColor
		{
			get { return backColor; }
			set
			{
				backColor = value;
				Invalidate();
			}
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics gx = pe.Graphics;
			Pen myPen = new Pen(Color.Black);
			SolidBrush textBrush = new SolidBrush(this.ForeColor);
			// A new font is built on each paint, so font changes show on the next repaint; their
			// setters do not call Invalidate.
			System.Drawing.Font textFont = new Font(this.fontName, this.fontSize, this.fontStyle);
			// draw border
			if (BorderStyle == BorderStyle.FixedSingle)
			{
				// Width - 1 and Height - 1 keep the right and bottom lines inside the control.
				gx.DrawRectangle(myPen, 0, 0, this.Width - 1, this.Height - 1);
			}
			else if (BorderStyle == BorderStyle.Fixed3D)
			{
				gx.DrawRectangle(myPen, this.ClientRectangle);
			}
			
			// Any alignment not listed draws no text; top and middle cases share the same vertical
			// centering.
			switch (textAlignment)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
					// text arrangement - center
					SizeF textSize = gx.MeasureString(Text, textFont);
					// For Width 100 and a measured text width of 40, x = (100 - 40) / 2 = 30.
					gx.DrawString(Text, textFont, textBrush, (Width - textSize.Width) / 2,
						(Height - textSize.Height) / 2);
					break;
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
					//text arrangement - left
					gx.DrawString(Text, textFont, textBrush, 2,
						(Height - gx.MeasureString(Text, textFont).Height) / 2);
					break;
				case ContentAlignment.MiddleRight:
					// text arrangement - right
					gx.DrawString(Text, textFont, textBrush, Width - gx.MeasureString(Text, textFont).Width - 2,
						(Height - gx.MeasureString(Text, textFont).Height) / 2);
					break;
			}

			// dispose of objects
			myPen.Dispose();
			textBrush.Dispose();
			textFont.Dispose();
			
			if (labelPaintDelegate != null)
			{
				labelPaintDelegate(this, pe);
			}
			base.OnPaint(pe);
		}

		protected override void OnClick(EventArgs e)
		{
			if (labelClickDelegate != null)
			{
				labelClickDelegate(this, e);
			}
			base.OnClick(e);
		}

		public void SetOnClickEvent(EventHandler OnClick)
		{
			// A second call while a handler is attached is ignored, even with a different handler.
			if (!OnClickEventSet)
			{
				this.Click += OnClick;
				this.OnClickEventSet = true;
			}
		}
		public void RemoveOnClickEvent(EventHandler OnClick)
		{
			// The flag is cleared whenever it was set, whichever handler is passed.
			if (OnClickEventSet)
			{
				this.Click -= OnClick;
				OnClickEventSet = false;
			}
		}
	}
}
