// StageForm imports Pelmevia.Mobile.PPC.SystemAdmin.Rules and uses nothing from it: this gives the namespace a home.
namespace Pelmevia.Mobile.PPC.SystemAdmin.Rules
{
    /// <summary>
    /// Keep even though empty: a using directive for a namespace with no types does not compile.
    /// </summary>
    internal static class NamespaceHome
    {
    }
}
