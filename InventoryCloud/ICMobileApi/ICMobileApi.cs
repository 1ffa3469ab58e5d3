// ICMobileApi: SearchForm imports this namespace and uses nothing from it, so it only needs to exist.
namespace ICMobileApi
{
    /// <summary>
    /// Holds no members; its only job is to give the ICMobileApi namespace a type so the import
    /// resolves.
    /// </summary>
    internal static class NamespaceHome
    {
    }
}
