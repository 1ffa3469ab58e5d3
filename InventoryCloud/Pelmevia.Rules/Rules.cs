// Pelmevia.Rules: WtCustomerRules imports this namespace and uses nothing from it, so it only needs to exist.
namespace Pelmevia.Rules
{
    internal static class NamespaceHome
    {
    }
}
