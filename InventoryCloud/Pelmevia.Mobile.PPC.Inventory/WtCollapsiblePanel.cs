using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Pelmevia.Mobile.CustomControl;

namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// Header-only panel that switches between a collapsed height (header bar) and a remembered
    /// expanded height, drawing its own header and arrow in OnPaint.
    /// </summary>
    public class WtCollapsiblePanel : UserControl
    {
        #region ConstantVariables
        public class Const
        {
            public static Size DropArrowSize = new Size(14, 8);
            public static int HeaderFontPointSize = 8;
            public static Point HeaderDetailTrianglePt = new Point(10, 8);
            public static int MinimumLeftTextAlignment = 20;
            public static int HeaderDefaultHeight = 20;
            public static string FontName = "Arial";
        }
        #endregion

        #region PublicEnum
        /// <summary>
        /// Enumeration for the states the panel maybe in
        /// </summary>
        public enum WtCollapsiblePanelState
        {
            Expanded,
            Collapsed
        }
        #endregion

        #region Public Property
        /// <summary>
        /// Clickable panel area
        /// </summary>
        public bool WtPanelClickable
        {
            get { return m_WtPanelClickable; }
            set { m_WtPanelClickable = value; }
        }
        /// <summary>
        /// Get the current panel state -> panel is expaanded or collapsed
        /// </summary>
        public WtCollapsiblePanelState WtPanelState
        {
            get {return m_panelState;}
        }
        /// <summary>
        /// Get or set the header text being displayed for the panel
        /// </summary>
        public string WtHeaderText
        {
            get { return m_wtHeaderText;}
            set { m_wtHeaderText = value;}
        }
        /// <summary>
        /// Get or set the header caption being displayed for the panel
        /// </summary>
        public string WtHeaderInfoCaption
        {
            get { return m_wtHeaderCaption; }
            set { m_wtHeaderCaption = value; }
        }
        /// <summary>
        /// Get or set the expanded height of the panel
        /// </summary>
        public int WtExpandableHeight
        {
            get { return m_wtExpandableHeight;}
            set { m_wtExpandableHeight = value;}
        }
        /// <summary>
        /// Get or set the control collapsed height
        /// </summary>
        public int WtCollapsibleHeight
        {
            get { return m_wtWtCollapsibleHeight;}
            set { m_wtWtCollapsibleHeight = value;}
        }
        /// <summary>
        /// gets or sets a flag indicating whether this widget should be pinned
        /// </summary>
        public bool WtPinned
        {
            get { return m_bPinned; }
            set { m_bPinned = value; }
        }
       #endregion

        #region Private Class Variables
        private bool m_WtPanelClickable = true;
        /// <summary>
        /// Expanded is the enum's first value, so a new panel starts in the Expanded state.
        /// </summary>
        private WtCollapsiblePanelState m_panelState;
        private string m_wtHeaderText = "";
        private string m_wtHeaderCaption = "* Details";
        private int m_wtExpandableHeight;
        private int m_wtWtCollapsibleHeight;
        private bool m_bPinned = false;
        private int m_HeightExpanded;
        /// <summary>
        /// Stays 0 until the first Collapse, so a panel that has never collapsed paints no header
        /// bar.
        /// </summary>
        private int m_HeightCollapsed;
        #endregion
        

        #region Public Methods
        /// <summary>
        /// Collapses the panel
        /// </summary>
        public void Collapse()
        {
            // only remember the expanded height if the panel is expanded when the event fires
            if (WtPanelState == WtCollapsiblePanelState.Expanded)
            {
                // determine if the height of the expanded state is 0
                if (WtExpandableHeight == 0)
                {
                    // use the visible height of the panel's height
                    m_HeightExpanded = this.Size.Height;
                }
                // use the user defined WtExpandableHeight
                else 
                {
                    m_HeightExpanded = WtExpandableHeight;
                }
            }
            // determine the collapsed height of the widget
            if (WtCollapsibleHeight != 0)
            {
                m_HeightCollapsed = WtCollapsibleHeight;
            }
            else
            {
                // With no WtCollapsibleHeight set, the collapsed panel is 20 pixels high, just the
                // header.
                m_HeightCollapsed = Const.HeaderDefaultHeight;
            }

            // Only the height changes; the width set by the layout is kept.
            this.Size = new Size(this.Width, m_HeightCollapsed);
            m_panelState = WtCollapsiblePanelState.Collapsed;
            this.Refresh();
        }

        public void Collapse(string sel)
        {
            this.Collapse();
            // The text is set after Collapse, whose Refresh drew the old text, so this panel is
            // refreshed a second time.
            this.WtHeaderText = sel;
            this.Refresh();
        }
        /// <summary>
        /// Expands the panel
        /// </summary>
        public void Expand()
        {
            // When expanding from collapsed with no WtExpandableHeight, the height remembered by
            // Collapse is reused. Only if nothing was remembered does the current height stand in.
            if (this.WtPanelState == WtCollapsiblePanelState.Collapsed)
            {
                // determine if the height of the expanded state is 0
                if (WtExpandableHeight == 0)
                {
                    // keep the remembered expanded height when there is one
                    if (m_HeightExpanded == 0)
                    {
                        m_HeightExpanded = this.Size.Height;
                    }
                }
                // use the user defined ExpandableHeight
                else 
                {
                    m_HeightExpanded = WtExpandableHeight;
                }
            }
            else if (m_HeightExpanded == 0)
            {
                // the panel is already expanded, keep its visible height
                m_HeightExpanded = this.Size.Height;
            }
            // A panel expanded before any Collapse with no WtExpandableHeight keeps its current
            // height here.
            this.Size = new Size(this.Width, m_HeightExpanded);
            m_panelState = WtCollapsiblePanelState.Expanded;
            this.Invalidate();
            this.Refresh();
        }

        public void SetPin(bool bPin)
        {
            WtPinned = bPin;
            this.Refresh();
        }
        public void TogglePin()
        {
            this.SetPin(!WtPinned);
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Flips the clicked label's flag. The panel is pinned only when every hooked label is
        /// flagged, and is unpinned as soon as any one is not.
        /// </summary>
        private void OnTogglePin(object sender, EventArgs e)
        {
            try
            {
                ClickableLabel tg = (ClickableLabel)sender;
                // Throws if the sender is not a key, for example a label hooked by an earlier
                // SetPinControlHook call and dropped by Clear. The catch below then ignores the
                // click.
                bool bState = PinStates[tg];
                PinStates[tg] = !bState;

                // Stops at the first unflagged label. bNoPin stays true only if all flags are set.
                var enumerator = PinStates.GetEnumerator();
                bool bNoPin = true;
                while (enumerator.MoveNext())
                {
                    if (!enumerator.Current.Value)
                    {
                        this.SetPin(false);
                        bNoPin = false;
                        break;
                    }
                }
                if (bNoPin)
                {
                    this.SetPin(true);
                }
            }
            catch (Exception)
            {
                // A failed cast or lookup leaves the pin state unchanged.
                return;
            }

        }

        Dictionary<ClickableLabel, bool> PinStates = new Dictionary<ClickableLabel, bool>();
        /// <summary>
        /// Every label starts unflagged. Handlers added by earlier calls are not removed. A label
        /// listed twice gets two handlers, so one click flips it twice.
        /// </summary>
        public void SetPinControlHook(List<ClickableLabel> listPinningControls)
        {
            PinStates.Clear();
            foreach (var tr in listPinningControls)
            {
                tr.Click += new EventHandler(this.OnTogglePin);
                PinStates[tr] = false;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Paints the user control
        /// </summary>
        /// <param name="e">Paint event emitted through the parent when the control is to be painted</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gx = e.Graphics;
            // header Brush
            SolidBrush hdrBrush = null;
            // background brush
            SolidBrush backBrush = new SolidBrush(Color.WhiteSmoke);
            // arrow brush
            SolidBrush arrowBrush = new SolidBrush(Color.Blue);
            // font brush
            SolidBrush fontBrush = new SolidBrush(Color.Black);
            Font headerFont = new Font(Const.FontName, Const.HeaderFontPointSize, FontStyle.Bold);
            Point[] pt = new Point[3];

            //determine the current state of the panel
            switch (WtPanelState)
            {
                case WtCollapsiblePanelState.Expanded:
                    hdrBrush = new SolidBrush(SystemColors.ControlLight);
                    //determine the current drawing point of the arrow
                    pt[0].X = Const.HeaderDetailTrianglePt.X;
                    // Expanded arrow points down. For example, (10,12), (17,12) and (13,16) form a
                    // triangle 7 wide and 4 high.
                    pt[0].Y = Const.HeaderDetailTrianglePt.Y + Const.DropArrowSize.Height / 2;
                    pt[1].X = pt[0].X + Const.DropArrowSize.Width / 2;
                    pt[1].Y = pt[0].Y;
                    pt[2].X = pt[0].X + Const.DropArrowSize.Width / 4;
                    pt[2].Y = pt[0].Y + Const.DropArrowSize.Height / 2;
                    break;
                case WtCollapsiblePanelState.Collapsed:
                    //determine if the control is pinned
                    if (!WtPinned)
                    {
                        hdrBrush = new SolidBrush(Color.WhiteSmoke);
                    }
                    else
                    {
                        hdrBrush = new SolidBrush(Color.Silver);
                    }

                    //determine the current drawing point of the arrow
                    pt[0].X = Const.HeaderDetailTrianglePt.X;
                    pt[0].Y = Const.HeaderDetailTrianglePt.Y;
                    // Collapsed arrow points right. For example, (10,8), (14,12) and (10,16) form
                    // a triangle 4 wide and 8 high.
                    pt[1].X = pt[0].X + Const.DropArrowSize.Width / 4 + 1;
                    pt[1].Y = pt[0].Y + Const.DropArrowSize.Height / 2;
                    pt[2].X = pt[0].X ;
                    pt[2].Y = pt[0].Y + Const.DropArrowSize.Height;
                    break;
            }

            // display the background surface
            gx.FillRectangle(backBrush, 0, 0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
            // display the header bar
            gx.FillRectangle(hdrBrush, 0, 0, e.ClipRectangle.Width - 1, m_HeightCollapsed);
            // The 1-pixel border is drawn after both fills so neither covers it.
            gx.DrawRectangle(new Pen(SystemColors.Control, 1f), 0, 0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);


            //display the user define text
            Size szText = gx.MeasureString(WtHeaderText, headerFont).ToSize();
            // Right-aligns the text with a 4-pixel margin. For example, a width of 200 and text 60
            // wide give x = 136. When the text is within 20 pixels of the full width, x is fixed
            // at 20.
            gx.DrawString(WtHeaderText, headerFont, fontBrush, this.Width - szText.Width < Const.MinimumLeftTextAlignment ? Const.MinimumLeftTextAlignment : this.Width - szText.Width - 4, 5);
            //display the user define text
            gx.DrawString(WtHeaderInfoCaption, headerFont, fontBrush, Const.MinimumLeftTextAlignment, 5);
            // display the panel's state arrow
            gx.FillPolygon(arrowBrush, pt);


            // deallocate resources
            hdrBrush.Dispose();
            backBrush.Dispose();
            arrowBrush.Dispose();
            fontBrush.Dispose();
            headerFont.Dispose();

            // call the base method
            base.OnPaint(e);
        }
        // WtCollapsible pannel onclick event delegate
        protected override void OnClick(EventArgs e)
        {
            // determine if this pannel is clickable
            if (m_WtPanelClickable == true)
            {
                // expand a collapsed panel that is not pinned, otherwise collapse it
                if (this.WtPinned == false && this.WtPanelState == WtCollapsiblePanelState.Collapsed)
                {
                    // A pinned panel never expands by click. Clicking it while collapsed goes to
                    // the else branch and collapses it again. When the panel is not clickable,
                    // base.OnClick is skipped, so Click subscribers are not notified.
                    this.Expand();
                }
                else
                {
                    this.Collapse();
                }
                // call the base on click method
                base.OnClick(e);
            }
        }
        #endregion
    }
}
