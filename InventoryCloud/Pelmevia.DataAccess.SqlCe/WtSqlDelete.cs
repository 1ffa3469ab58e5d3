/*
 * Renders a delete statement from the inherited table name followed by the inherited where text;
 * any column values added through the inherited add methods are ignored.
 */
using System.Text;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Summary description for WtSqlDelete.
    /// </summary>
    public class WtSqlDelete : WtSqlInsert
    {
        public override string ToSqlString()
        {
            SetToUsCulture();
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("delete from ");
            sbSql.Append(m_strTableName);
            sbSql.Append(" ");
            sbSql.Append(GetWhereString());
            ResetCulture();
            return sbSql.ToString();
        }
    }
}
