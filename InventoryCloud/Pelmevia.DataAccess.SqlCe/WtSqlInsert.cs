/*
 * Collects column names and values in the order they are added and renders them as one insert
 * statement. Every AddColumnValue overload funnels into the object overload, whose only choice is
 * quoted or bare, while byte arrays take their own path as numbered parameters. ToSqlString and
 * GetParmList walk m_alFields in the same order, so the nth @WtBinaryParm placeholder and key n of
 * the parameter table always name the same column. WtSqlUpdate and WtSqlDelete derive from this
 * class and reuse its column list and table name.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Summary description for WtSqlInsert.
    /// </summary>
    public class WtSqlInsert : WtSqlWhere
    {
        /// <summary>
        /// Holds WtColumn structs in insertion order; only the name, nDataType and current value
        /// are filled, and nDataType records quoting or binary, not the real column type.
        /// </summary>
        protected ArrayList m_alFields = new ArrayList();
        protected string m_strTableName;

        public void SetTableName(string strTableName)
        {
            m_strTableName = strTableName;
        }

        public void AddColumnValue(string strColumnName, char cValue)
        {
            AddColumnValue(strColumnName, cValue, true);
        }

        public void AddColumnValue(string strColumnName, int nValue)
        {
            AddColumnValue(strColumnName, nValue, false); 
        }

        public void AddColumnValue(string strColumnName, System.Decimal dValue)
        {
            AddColumnValue(strColumnName, dValue, false); 
        }

        public void AddColumnValue(string strColumnName, DateTime dtValue)
        {
            AddColumnValue(strColumnName, dtValue, true); 
        }

        public void AddColumnValue(string strColumnName, string strValue)
        {
            AddColumnValue(strColumnName, strValue, true); 
        }

        public void AddColumnValue(string strColumnName, bool bValue)
        {
            string val = "F";
            if(bValue)val = "T";
            AddColumnValue(strColumnName, val, true); 
        }

        /// <summary>
        /// True marks the value DbStringType, so ToSqlString wraps it in single quotes; false marks
        /// it DbIntType and it is written bare, so a DateTime added with false appears formatted
        /// but unquoted.
        /// </summary>
        public void AddColumnValue(string strColumnName, object objValue, bool bAddQuotes)
        {
            WtColumn col = new WtColumn();
            col.strColumnName = strColumnName;
            col.nDataType = WtTableObject.DbIntType;

            if(bAddQuotes)col.nDataType = WtTableObject.DbStringType;

            col.objCurrentValue = objValue;
            m_alFields.Add(col);
        }

        /// <summary>
        /// This adds a column to the update, where the value is a byte array.  This allows
        /// you to add blobs, pictures, etc.
        /// </summary>
        /// <param name="strColumnName"></param>
        /// <param name="objValue"></param>
        public void AddBinaryColumnValue(string strColumnName, byte[] objValue)
        {
            WtColumn col = new WtColumn();
            col.strColumnName = strColumnName;
            col.nDataType = WtTableObject.DbByteArraryType;
            col.objCurrentValue = objValue;
            m_alFields.Add(col);
        }

        public override bool bHasBinaryData()
        {
            bool retVal = false;

            foreach(WtColumn col in m_alFields)
            {
                if(col.nDataType == WtTableObject.DbByteArraryType)
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }                                                   // END of bHasBinaryData()

        public override Hashtable GetParmList()
        {
            Hashtable hashTable = new Hashtable();
            int parmCount = 0;
            hashTable.Clear();
            // Keys are 1-based ints counted over binary columns only: columns Name, Photo (bytes),
            // Note, Scan (bytes) give {1: Photo's bytes, 2: Scan's bytes}; with no binary columns
            // the table is empty, not null.
            foreach(WtColumn col in m_alFields)
            {
                if(col.nDataType == WtTableObject.DbByteArraryType)
                {
                    parmCount ++;
                    hashTable.Add(parmCount, col.objCurrentValue);
                }
            }

            return hashTable;
        }                                                   // END of GetParmList()

        public override string ToSqlString()
        {
            StringBuilder sbSql = new StringBuilder();
            bool bFirst = true;

            sbSql.Append("insert into ");
            sbSql.Append(m_strTableName);
            sbSql.Append(" (");

            //
            // first get the list of fields
            foreach(WtColumn col in m_alFields)
            {
                if(!bFirst)sbSql.Append(",");
                bFirst = false;
                sbSql.Append(col.strColumnName); 
            }

            sbSql.Append(") values (");

            bFirst = true;
            int parmCount = 0;

            foreach(WtColumn col in m_alFields)
            {
                if(!bFirst)sbSql.Append(",");
                bFirst = false;

                if(col.nDataType == WtTableObject.DbStringType)
                    sbSql.Append("'");

                // The same count as GetParmList, so the example above renders Photo as
                // @WtBinaryParm1 and Scan as @WtBinaryParm2.
                if(col.nDataType == WtTableObject.DbByteArraryType)
                {
                    parmCount ++;
                    sbSql.Append("@WtBinaryParm" + parmCount.ToString());
                }
                else if(col.objCurrentValue is System.DateTime)
                {
                    // Month, day, year and 24-hour time under the invariant culture, so month 3,
                    // day 5 at 14:07:09 renders as 03/05, the four-digit year, then 14:07:09.
                    DateTime dt = Convert.ToDateTime(col.objCurrentValue);
                    string sDateTime = dt.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                    sbSql.Append(FixQuotes(sDateTime));
                }
				else
				{
					// The invariant culture keeps a decimal 1.5 as 1.5 whatever the thread
					// culture; the text then passes through FixQuotes.
					sbSql.Append(FixQuotes(Convert.ToString(col.objCurrentValue, CultureInfo.InvariantCulture)));
				}

                if(col.nDataType == WtTableObject.DbStringType)
                    sbSql.Append("'");
            }

            sbSql.Append(")");

            return sbSql.ToString();
        }                                               // END of ToSqlString()
    }
}
