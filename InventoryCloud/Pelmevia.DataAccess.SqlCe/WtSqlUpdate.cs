/*
 * Renders an update statement: the inherited columns become comma-separated name = value pairs
 * after set, followed by a space and the inherited where text. Quoting, date formatting and
 * invariant-culture conversion follow the insert rules, but there is no binary branch, so every
 * value, byte arrays included, is written through Convert.ToString.
 */
using System;
using System.Globalization;
using System.Text;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Summary description for WtSqlUpdate.
    /// </summary>
    public class WtSqlUpdate : WtSqlInsert
    {
        public override string ToSqlString()
        {
            SetToUsCulture();
            StringBuilder sbSql = new StringBuilder();

            bool bFirst = true;
            sbSql.Append("update ");
            sbSql.Append(m_strTableName);
            sbSql.Append(" set ");

            //
            // First go through the columns
            foreach(WtColumn col in m_alFields)
            {
                if(!bFirst)sbSql.Append(",");
                bFirst = false;
                sbSql.Append(col.strColumnName);
                sbSql.Append(" = ");

                // A value added as the unquoted text null, as WtTableObject does for cleared
                // columns, renders as name = null.
                if(col.nDataType == WtTableObject.DbStringType)
                    sbSql.Append("'");

                if(col.objCurrentValue is System.DateTime)
                {
                    DateTime dt = Convert.ToDateTime(col.objCurrentValue);
                    string sDateTime = dt.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                    sbSql.Append(FixQuotes(sDateTime));
                }
                else
					sbSql.Append(FixQuotes(Convert.ToString(col.objCurrentValue, CultureInfo.InvariantCulture)));

                if(col.nDataType == WtTableObject.DbStringType)
                    sbSql.Append("'");
            }                                               // END of foreach

            sbSql.Append(" ");

            sbSql.Append(GetWhereString());

            return sbSql.ToString();
        }                                               // END of ToSqlString()
    }
}
