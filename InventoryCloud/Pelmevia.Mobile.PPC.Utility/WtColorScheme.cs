/*
 * A static set of named colors. Each getter builds a new Color from fixed red, green and blue
 * components on every access, and the class stores no state.
 */
using System.Drawing;

namespace Pelmevia.Mobile.PPC.Utility
{
    public class WtColorScheme
    {
        public static Color MainBackGroundBlue { get { return Color.FromArgb(18, 117, 193); } }
        public static Color LightBlueHighlight { get { return Color.FromArgb(15, 160, 254); } }
        public static Color LightWhite { get { return Color.FromArgb(245, 245, 245); } }
        public static Color DarkerGray { get { return Color.FromArgb(85, 85, 85); } }
        public static Color Orangy { get { return Color.FromArgb(251, 168, 28); } }
    }
}
