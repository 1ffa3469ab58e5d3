/*
 * Builds the text of a stored procedure call: the procedure name, a space, then one @name=value
 * pair per parameter, joined by a comma and space in the order added. The text, char and date
 * overloads ask for quotes and the numeric ones do not; all funnel into the object overload. Byte
 * arrays are written inline as hex, which is why this class reports no binary data and returns no
 * parameter table.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// One call argument; AddQuotes decides whether ToSqlString wraps the rendered value in single
    /// quotes.
    /// </summary>
    public struct WtSpParm
    {
        public string ParmName;
        public bool AddQuotes;
        public object Value;
    }

    /// <summary>
    /// Summary description for WtStoredProc.
    /// </summary>
    public class WtStoredProc : WtSqlBase
    {
        private ArrayList m_alParms = new ArrayList();
        private string m_strProcName;

        public String ProcName
        {
            get { return m_strProcName; }
            set { m_strProcName = value; }
        }

        public void AddParm(string strParmName, object objValue, bool bAddQuotes )
        {
            WtSpParm parm = new WtSpParm();
            parm.AddQuotes = bAddQuotes;
            parm.ParmName = strParmName;
            parm.Value = objValue;
            // A null value becomes the bare word null, so AddParm("Note", null, true) renders
            // @Note=null; it also keeps Value non-null for the GetType call in ToSqlString.
            if(parm.Value == null)
            {
                parm.Value = "null";
                parm.AddQuotes = false;
            }
            m_alParms.Add(parm);
        }

        public void AddParm(string strParmName, char cValue)
        {
            AddParm(strParmName, cValue, true);
        }

        public void AddParm(string strParmName, string strValue)
        {
            AddParm(strParmName, strValue, true);
        }

        public void AddParm(string strParmName, DateTime dtValue)
        {
            AddParm(strParmName, dtValue, true);
        }

        public void AddParm(string strParmName, int nValue)
        {
            AddParm(strParmName, nValue, false);
        }

        public void AddParm(string strParmName, long lValue)
        {
            AddParm(strParmName, lValue, false);
        }

        public void AddParm(string strParmName, System.Double dblValue)
        {
            AddParm(strParmName, dblValue, false);
        }

        public void AddParm(string strParmName, Decimal dValue)
        {
            AddParm(strParmName, dValue, false);
        }

        public override bool bHasBinaryData()
        {
            return false;
        }                                                   // END of bHasBinaryData()

        public override Hashtable GetParmList()
        {
            return null;
        }                                                   // END of GetParmList()

        public override string ToSqlString()
        {
            SetToUsCulture();
            bool bFirst = true;
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(m_strProcName);
            sbSql.Append(" ");

            foreach(WtSpParm parm in m_alParms)
            {
                if(!bFirst) sbSql.Append(", ");
                bFirst = false;

                // Names work with or without the leading @: Id and @Id both render as @Id.
                if(!parm.ParmName.StartsWith("@"))
                    sbSql.Append("@");

                sbSql.Append(parm.ParmName);

                sbSql.Append("=");

                if(parm.AddQuotes)
                    sbSql.Append("'");

                // Each byte becomes two uppercase hex digits after 0x, so {10, 255} renders as
                // 0x0AFF; quotes are still added when AddQuotes is set.
                if(parm.Value.GetType().FullName.Equals("System.Byte[]"))
                {
                    byte[] bytArray = (byte[])parm.Value;
                    sbSql.Append("0x");
                    for(int loop = 0; loop < bytArray.Length; loop++)
                        sbSql.Append(bytArray[loop].ToString("X2"));
                }
                else
                {
					// The invariant culture renders a double 2.5 as 2.5; the text then passes
					// through FixQuotes.
					sbSql.Append(FixQuotes(Convert.ToString(parm.Value, CultureInfo.InvariantCulture)));
				}
				
                if(parm.AddQuotes)
                    sbSql.Append("'");
            }               // END of foreach
            ResetCulture();
            return sbSql.ToString();
        }                                               // END of ToSqlString()

    }
}
