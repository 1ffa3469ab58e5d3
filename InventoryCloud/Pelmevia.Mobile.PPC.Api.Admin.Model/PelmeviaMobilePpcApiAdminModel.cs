// WtShipRules imports Pelmevia.Mobile.PPC.Api.Admin.Model and uses nothing from it: this gives the namespace a home.
namespace Pelmevia.Mobile.PPC.Api.Admin.Model
{
    /// <summary>
    /// Empty on purpose; it exists so this namespace is declared.
    /// </summary>
    internal static class NamespaceHome
    {
    }
}
