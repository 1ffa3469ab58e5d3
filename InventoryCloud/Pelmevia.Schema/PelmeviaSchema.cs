// GenericForm imports Pelmevia.Schema and uses nothing from it: this gives the namespace a home.
namespace Pelmevia.Schema
{
    internal static class NamespaceHome
    {
    }
}
