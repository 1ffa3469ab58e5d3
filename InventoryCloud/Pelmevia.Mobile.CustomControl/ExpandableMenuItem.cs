/*
 * Top-level menu row that owns its sub-items, which the menu shows only while IsOpen is true.
 */
using System.Collections.Generic;

namespace Pelmevia.Mobile.CustomControl
{
    public class ExpandableMenuItem : ExpandableMenuBaseItem
    {
        public ExpandableMenuItem(string sText)
        {
            Tag = sText;
            Text = sText;
            SubItems = new List<ExpandableMenuSubItem>();
        }

        public List<ExpandableMenuSubItem> SubItems { get; set; }
    }
}
