// Stand-in for the sz.WindowsCE.Forms device library. WtCustomerRules imports the namespace and uses nothing from
// it, so it only needs to exist.
namespace sz.WindowsCE.Forms
{
    internal static class NamespaceHome
    {
    }
}
