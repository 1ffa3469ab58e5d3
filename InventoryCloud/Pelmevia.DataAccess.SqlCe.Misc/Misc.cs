// Pelmevia.DataAccess.SqlCe.Misc: WtLangaugeStrings (Pelmevia.Generated) imports this namespace and uses nothing
// from it, so it only needs to exist.
namespace Pelmevia.DataAccess.SqlCe.Misc
{
    /// <summary>
    /// Keep this empty type so the namespace still exists.
    /// </summary>
    internal static class NamespaceHome
    {
    }
}
