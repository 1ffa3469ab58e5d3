// GenericForm imports Pelmevia.Mobile.Restful and uses nothing from it: this gives the namespace a home.
namespace Pelmevia.Mobile.Restful
{
    /// <summary>
    /// Empty on purpose: without a type here that import would not compile.
    /// </summary>
    internal static class NamespaceHome
    {
    }
}
