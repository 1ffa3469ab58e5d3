// GenericForm imports Pelmevia.Mobile.WLPlatform and uses nothing from it: this gives the namespace a home.
namespace Pelmevia.Mobile.WLPlatform
{
    internal static class NamespaceHome
    {
    }
}
