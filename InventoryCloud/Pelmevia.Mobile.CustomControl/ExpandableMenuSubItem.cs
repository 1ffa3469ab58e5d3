/*
 * Second-level menu row. Every constructor sets IsSubItem, so the menu indents it, draws it
 * without an arrow or separator, and raises selection for it.
 */
namespace Pelmevia.Mobile.CustomControl
{
    public class ExpandableMenuSubItem : ExpandableMenuBaseItem
    {
        public ExpandableMenuSubItem()
        {
            IsSubItem = true;
        }

        public ExpandableMenuSubItem(string sText)
        {
            IsSubItem = true;
            Tag = sText;
            Text = sText;
        }

        public ExpandableMenuSubItem(string sText, System.Drawing.Bitmap bIcon): this(sText)
        {
            Icon = bIcon;
        }
    }
}
