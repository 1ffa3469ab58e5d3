// WtCheckinRules and WtSignatureRules import Pelmevia.Language and use nothing from it: this gives the namespace a home.
namespace Pelmevia.Language
{
    /// <summary>
    /// Internal and empty, so it adds nothing public. If no other type declares this namespace,
    /// removing it breaks the imports that name it.
    /// </summary>
    internal static class NamespaceHome
    {
    }
}
