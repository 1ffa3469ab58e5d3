// ItemForm imports PelmeviaCeDb and uses nothing from it: this gives the namespace a home.
namespace PelmeviaCeDb
{
    internal static class NamespaceHome
    {
    }
}
