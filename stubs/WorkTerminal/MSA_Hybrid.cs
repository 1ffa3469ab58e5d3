// Stand-in for the WorkTerminal MSA_Hybrid scanner SDK. PelmeviaReader imports the namespace and uses nothing from
// it, so it only needs to exist.
namespace WorkTerminal.MSA_Hybrid
{
    internal static class NamespaceHome
    {
    }
}
