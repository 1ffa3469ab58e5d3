// PelmeviaMobile.Core: WtCustomerRules imports this namespace and uses nothing from it, so it only needs to exist.
namespace PelmeviaMobile.Core
{
    internal static class NamespaceHome
    {
    }
}
