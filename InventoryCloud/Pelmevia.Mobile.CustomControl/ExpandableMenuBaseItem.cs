/*
 * Row data shared by items and sub-items; the menu reads these flags when drawing and selecting.
 */
namespace Pelmevia.Mobile.CustomControl
{
    public class ExpandableMenuBaseItem
    {
        public object Tag { get; set; }
        public string Text { get; set; }
        public bool IsSubItem { get; set; }
        public bool IsOpen { get; set; }
        public System.Drawing.Bitmap Icon { get; set; }
    }
}
