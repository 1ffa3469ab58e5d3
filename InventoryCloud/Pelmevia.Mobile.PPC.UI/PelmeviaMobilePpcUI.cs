// WtSyncRules imports Pelmevia.Mobile.PPC.UI and uses nothing from it: this gives the namespace a home.
namespace Pelmevia.Mobile.PPC.UI
{
    /// <summary>
    /// Keep even though empty: a using directive for a namespace with no types does not compile.
    /// </summary>
    internal static class NamespaceHome
    {
    }
}
