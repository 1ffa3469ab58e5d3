// Pelmevia.Mobile.PPC.Inventory.Objects: NewCustomer imports this namespace and uses nothing from it, so it only
// needs to exist.
namespace Pelmevia.Mobile.PPC.Inventory.Objects
{
    /// <summary>
    /// Empty on purpose; it exists so this namespace is declared.
    /// </summary>
    internal static class NamespaceHome
    {
    }
}
