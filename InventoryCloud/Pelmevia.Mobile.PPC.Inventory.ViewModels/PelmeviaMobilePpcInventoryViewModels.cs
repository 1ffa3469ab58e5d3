// WtReceiveRules imports Pelmevia.Mobile.PPC.Inventory.ViewModels and uses nothing from it: this gives the namespace a home.
namespace Pelmevia.Mobile.PPC.Inventory.ViewModels
{
    /// <summary>
    /// Keep this type here. A using directive for a namespace that declares no type does not
    /// compile.
    /// </summary>
    internal static class NamespaceHome
    {
    }
}
