// ItemForm imports Pelmevia.Mobile.PPC.Inventory.Proxy and uses nothing from it: this gives the namespace a home.
namespace Pelmevia.Mobile.PPC.Inventory.Proxy
{
    /// <summary>
    /// Empty on purpose; it exists so this namespace is declared.
    /// </summary>
    internal static class NamespaceHome
    {
    }
}
