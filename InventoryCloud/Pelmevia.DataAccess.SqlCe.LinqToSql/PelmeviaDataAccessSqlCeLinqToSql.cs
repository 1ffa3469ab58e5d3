// ItemForm imports Pelmevia.DataAccess.SqlCe.LinqToSql as the alias DLinq and uses nothing from it: this gives the namespace a home.
namespace Pelmevia.DataAccess.SqlCe.LinqToSql
{
    /// <summary>
    /// Keep this empty type. Deleting it can make the alias import of this namespace fail to
    /// compile.
    /// </summary>
    internal static class NamespaceHome
    {
    }
}
