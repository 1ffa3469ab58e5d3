// Stand-in for OpenNETCF.Windows.Forms.OwnerDrawnList: a list control whose rows the subclass draws in OnDrawItem;
// a click selects the row under the pointer and raises OnSelectedIndexChanged; ShowScrollbar adds a vertical scroll
// bar when the rows do not fit.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms
{
    /// <summary>
    /// The row at pointer height Y is (Y + scroll value) / ItemHeight, so with ItemHeight 16 and
    /// the bar at 32, a click at Y 10 selects row 2; a click below the last row changes nothing.
    /// Painting fills the background, then calls OnDrawItem only for rows whose bounds reach into
    /// 0..Height, shifted up by the bar's value when the bar is shown.
    /// </summary>
    public enum DrawItemState
    {
        None = 0,
        Selected = 1
    }

    public class DrawItemEventArgs : EventArgs
    {
        public DrawItemEventArgs(Graphics graphics, Rectangle bounds, int index, DrawItemState state)
        {
            Graphics = graphics;
            Bounds = bounds;
            Index = index;
            State = state;
        }

        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public int Index { get; private set; }
        public DrawItemState State { get; private set; }

        public void DrawBackground(Color color)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                Graphics.FillRectangle(brush, Bounds);
            }
        }
    }

    public abstract class OwnerDrawnList : Control
    {
        private readonly ArrayList m_items = new ArrayList();
        private readonly VScrollBar m_scrollBar = new VScrollBar();
        private int m_nSelectedIndex = -1;
        private int m_nItemHeight = 16;

        public event EventHandler SelectedIndexChanged;

        protected OwnerDrawnList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            m_scrollBar.Dock = DockStyle.Right;
            m_scrollBar.Visible = false;
            m_scrollBar.ValueChanged += delegate { Invalidate(); };
            Controls.Add(m_scrollBar);
        }

        protected virtual IList BaseItems
        {
            get { return m_items; }
        }

        protected abstract object BuildItemForRow(object row);

        public bool ShowScrollbar { get; set; }

        public int ItemHeight
        {
            get { return m_nItemHeight; }
            set { m_nItemHeight = value; Invalidate(); }
        }

        public int SelectedIndex
        {
            get { return m_nSelectedIndex; }
            set
            {
                if (m_nSelectedIndex != value)
                {
                    m_nSelectedIndex = value;
                    Invalidate();
                    OnSelectedIndexChanged(EventArgs.Empty);
                }
            }
        }

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, e);
            }
        }

        protected virtual void OnDrawItem(object sender, DrawItemEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int nRows = BaseItems.Count;
            bool bScroll = ShowScrollbar && nRows * m_nItemHeight > Height;
            m_scrollBar.Visible = bScroll;
            m_scrollBar.Maximum = Math.Max(0, nRows * m_nItemHeight - Height + m_nItemHeight);
            m_scrollBar.LargeChange = m_nItemHeight;
            m_scrollBar.SmallChange = m_nItemHeight;
            int nOffset = bScroll ? m_scrollBar.Value : 0;
            int nWidth = bScroll ? Width - m_scrollBar.Width : Width;
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            for (int i = 0; i < nRows; i++)
            {
                Rectangle bounds = new Rectangle(0, i * m_nItemHeight - nOffset, nWidth, m_nItemHeight);
                if (bounds.Bottom >= 0 && bounds.Top <= Height)
                {
                    OnDrawItem(this, new DrawItemEventArgs(e.Graphics, bounds, i, i == m_nSelectedIndex ? DrawItemState.Selected : DrawItemState.None));
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int nOffset = m_scrollBar.Visible ? m_scrollBar.Value : 0;
            int nIndex = (e.Y + nOffset) / m_nItemHeight;
            if (nIndex >= 0 && nIndex < BaseItems.Count)
            {
                SelectedIndex = nIndex;
            }
        }
    }
}
