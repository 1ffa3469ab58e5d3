/*
 * Shows a two-level, collapsible menu in an owner-drawn list. Callers add top-level items to a
 * full list. RefreshListForVisibleItems flattens that list into a visible list, adding an item's
 * sub-items only while the item is open. The base list reads the visible list through BaseItems,
 * and drawing and selection look rows up there by index. Tapping a top-level row toggles it and
 * rebuilds the rows. Tapping a sub-item rebuilds the rows and raises the base selection event.
 * AddItem does not rebuild, so RefreshListForVisibleItems must run before new items show.
 */
using System;
using System.Collections.Generic;
using OpenNETCF.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

namespace Pelmevia.Mobile.CustomControl
{
    public class ExpandableMenu : OwnerDrawnList
    {
        /// <summary>
        /// Rows in display order: each top-level item, followed by its sub-items while it is open.
        /// The list control's row indexes are indexes into this list.
        /// </summary>
        List<ExpandableMenuBaseItem> m_listVisibleItems;
        /// <summary>
        /// Top-level items in insertion order; sub-items live inside each item, not here.
        /// </summary>
        private List<ExpandableMenuItem> m_listFullItems;
        /// <summary>
        /// Indent in pixels at 96 DPI, scaled by the screen DPI when drawing.
        /// </summary>
        private const int DRAW_OFFSET = 12;

        public Color FontColor { get; set; }
        public Color HighlightItemColor { get; set; }
        public Color SeparatorLineColor { get; set; }
        public Color ArrowColor { get; set; }

        public ExpandableMenu()
        {
            m_listVisibleItems = new List<ExpandableMenuBaseItem>();
            m_listFullItems = new List<ExpandableMenuItem>();

            ShowScrollbar = true;
            FontColor = Color.WhiteSmoke;
            HighlightItemColor = Color.Blue;
            SeparatorLineColor = Color.Gray;
            ArrowColor = Color.Gold;
            ItemHeight = 34;
        }

        /// <summary>
        /// Gives the base class the visible list as its item source, creating the list if it is
        /// null.
        /// </summary>
        protected override IList BaseItems
        {
            get 
            {
                if (m_listVisibleItems == null)
                {
                    m_listVisibleItems = new List<ExpandableMenuBaseItem>();
                }

                return m_listVisibleItems;
            }
        }

        /// <summary>
        /// Each call appends, so the visible list matches the full list only when it was cleared
        /// first, as RefreshListForVisibleItems does.
        /// </summary>
        protected override object BuildItemForRow(object row)
        {
            m_listVisibleItems.Add((ExpandableMenuBaseItem)row);
            return row;
        }

        protected override void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            ExpandableMenuBaseItem item;

            // An index outside the visible list draws nothing.
            if (e.Index > -1 && e.Index < m_listVisibleItems.Count)
            {
                item = m_listVisibleItems[e.Index];
            }
            else
            {
                return;
            }

            // At 192 DPI the ratio is 2, so the 12-pixel offset becomes 24.
            float fRatio = e.Graphics.DpiX / 96f;
            int drawOffset = (int)(DRAW_OFFSET * fRatio);
            Rectangle rectDrawRegion = e.Bounds;
            rectDrawRegion.X += drawOffset;

            Font font = new Font(Font.Name, Font.Size, FontStyle.Bold);
            // Sub-items get half an offset of extra indent and regular weight; top-level rows stay
            // bold.
            if (item.IsSubItem)
            {
                rectDrawRegion.X += drawOffset / 2;
                font = new Font(Font.Name, Font.Size, FontStyle.Regular);
            }

            Brush drawingBrush;
            // The comparison is exact, so Selected combined with any other state flag gets the
            // normal background.
            if (e.State == DrawItemState.Selected)
            {
                e.DrawBackground(HighlightItemColor);
                drawingBrush = new SolidBrush(FontColor);
            }
            else
            {
                e.DrawBackground(BackColor);

                if (BackgroundImage != null)
                {
                    // Draws the strip of the background image that lies behind this row, one pixel
                    // lower, so the image looks continuous across rows.
                    Rectangle rectResizedSource = new Rectangle(0, rectDrawRegion.Y, Width, rectDrawRegion.Height);
                    e.Graphics.DrawImage(BackgroundImage, 0, rectDrawRegion.Y + 1, rectResizedSource, GraphicsUnit.Pixel);
                }

                drawingBrush = new SolidBrush(FontColor);
            }

            if (item.Icon != null)
            {
                ImageAttributes ia = new ImageAttributes();
                
                // The icon's top-left pixel sets the transparent colour, and every pixel of that
                // exact colour is skipped.
                Color colorChangeRequired = item.Icon.GetPixel(0, 0);
                ia.SetColorKey(colorChangeRequired, colorChangeRequired);                

                Size sizeIcon = new Size(item.Icon.Width, item.Icon.Height);

                // Icons taller than three quarters of the row shrink with their aspect ratio kept.
                // A 40x40 icon in a 34-pixel row scales by 25.5/40 and floors to 25x25.
                if (sizeIcon.Height > rectDrawRegion.Height * 0.75)
                {
                    double fScale = ((double)rectDrawRegion.Height * 0.75) / (double)sizeIcon.Height;
                    sizeIcon.Height = (int)Math.Floor((double)sizeIcon.Height * fScale);
                    sizeIcon.Width = (int)Math.Floor((double)sizeIcon.Width * fScale);
                }

                // Centres the icon vertically at the current indent; the source is the whole
                // bitmap.
                Rectangle rectResizedSource = new Rectangle(rectDrawRegion.X, rectDrawRegion.Y + ((rectDrawRegion.Height - sizeIcon.Height) / 2), sizeIcon.Width, sizeIcon.Height);
                e.Graphics.DrawImage(item.Icon, rectResizedSource, 0, 0, item.Icon.Width, item.Icon.Height, GraphicsUnit.Pixel, ia);

                // Text starts after the icon plus half an indent.
                rectDrawRegion.X += sizeIcon.Width + (drawOffset / 2);
            }


            SizeF text = e.Graphics.MeasureString(item.Text, font);
            
            // Centres the text vertically by its measured height.
            Rectangle rectTextRegion = new Rectangle(rectDrawRegion.X, rectDrawRegion.Y + (rectDrawRegion.Height - (int)text.Height) / 2, rectDrawRegion.Width, (int)text.Height);
            e.Graphics.DrawString(item.Text, font, drawingBrush, rectTextRegion);

            if (drawingBrush != null)
            {
                drawingBrush.Dispose();
            }

            // Only top-level rows get a bottom separator and an arrow near the right edge.
            if (!item.IsSubItem)
            {
                e.Graphics.DrawLine(new Pen(SeparatorLineColor), 2, rectDrawRegion.Bottom, rectDrawRegion.Width - 4, rectDrawRegion.Bottom);

                Point[] points = new Point[3];
                
                // The arrow is two lines through three points, xshift apart, at mid-row. At 96 DPI
                // xshift is 4, so the arrow spans Width-16 to Width-8. The middle point rises by
                // xshift when the item is open and drops by xshift when it is closed.
                int xshift = drawOffset / 3;
                int yshift;
                yshift = e.Bounds.Bottom;
                points[0] = new Point(e.Bounds.Width - drawOffset - xshift, yshift - (e.Bounds.Height / 2));
                points[1] = new Point(e.Bounds.Width - drawOffset, yshift - (e.Bounds.Height / 2));
                if (item.IsOpen)
                {
                    points[1].Y -= (xshift);
                }
                else
                {
                    points[1].Y += (xshift);
                }
                points[2] = new Point(e.Bounds.Width - drawOffset + xshift, yshift - (e.Bounds.Height / 2));

                // Moves the whole arrow 2 pixels against the direction of its tip.
                if (item.IsOpen)
                {
                    points[0].Y += 2;
                    points[1].Y += 2;
                    points[2].Y += 2;
                }
                else
                {
                    points[0].Y -= 2;
                    points[1].Y -= 2;
                    points[2].Y -= 2;
                }

                e.Graphics.DrawLine(new Pen(ArrowColor), points[0].X, points[0].Y, points[1].X, points[1].Y);
                e.Graphics.DrawLine(new Pen(ArrowColor), points[1].X, points[1].Y, points[2].X, points[2].Y);

            }
            
            base.OnDrawItem(sender, e);
        }

        /// <summary>
        /// Returns the top-left pixel colour of a Bitmap copy of the image.
        /// </summary>
        private Color BackgroundImageColor(Image image)
        {
            Bitmap bitmap = new Bitmap(image);
            return bitmap.GetPixel(0, 0);
        }
        
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // -1 means nothing is selected, which includes the reset at the end of this method.
            if (SelectedIndex == -1)
            {
                return;
            }

            ExpandableMenuBaseItem item = GetSelectedItem();
            if (item == null)
            {
                return;
            }
            // Rebuilding for a sub-item leaves the rows unchanged, so SelectedIndex still points
            // to it when handlers call GetSelectedItem.
            if (item.IsSubItem)
            {
                this.RefreshListForVisibleItems();
                base.OnSelectedIndexChanged(e);
            }
            else
            {
                // A top-level tap only expands or collapses the item; the base selection event is
                // not raised.
                item.IsOpen = !item.IsOpen;
                this.RefreshListForVisibleItems();
            }

            // Clearing the selection lets a later tap on the same row change the index again.
            SelectedIndex = -1;
        }

        #region public functions

        /// <summary>
        /// The new item appears only after the next RefreshListForVisibleItems.
        /// </summary>
        public void AddItem(ExpandableMenuItem item)
        {
            m_listFullItems.Add(item);
        }

        /// <summary>
        /// Empties both lists without redrawing.
        /// </summary>
        public void ClearItems()
        {
            m_listFullItems.Clear();
            m_listVisibleItems.Clear();
        }

        /// <summary>
        /// Items A (open, with a1 and a2) and B (closed, with b1) give the rows A, a1, a2, B.
        /// Refresh then repaints the list.
        /// </summary>
        public void RefreshListForVisibleItems()
        {
            BaseItems.Clear();
            foreach (ExpandableMenuItem item in m_listFullItems)
            {
                this.BuildItemForRow(item);
                if (item.IsOpen && item.SubItems.Count > 0)
                {
                    foreach (ExpandableMenuSubItem subitem in item.SubItems)
                    {
                        this.BuildItemForRow(subitem);
                    }
                }
            }

            Refresh();
        }

        /// <summary>
        /// Returns null when no row is selected or the index is out of range.
        /// </summary>
        public ExpandableMenuBaseItem GetSelectedItem()
        {
            if (SelectedIndex >= 0 && SelectedIndex < m_listVisibleItems.Count)
            {
                return m_listVisibleItems[SelectedIndex];
            }

            return null;
        }

        #endregion
        
    }
}
