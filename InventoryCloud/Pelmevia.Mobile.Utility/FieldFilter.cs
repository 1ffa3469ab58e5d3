/*
 * Declares FilterType with explicit values 1 to 4, so default(FilterType), which is 0, matches no
 * named member.
 */
using System.Windows.Forms;

namespace Pelmevia.Mobile.Utility
{
    public enum FilterType
    {
        ALL = 1,
        SPECIFY_RANGE = 2,
        NONE = 3,
        ASSET_ASSOCIATED = 4
    }
}
