/*
 * Holds one database row in memory as named columns, tracks which columns changed since the last
 * load, and turns that state into insert, update, delete and select statements run through
 * WtDbConnectionMgr. A derived type registers columns with AddField, key columns with AddKeyField
 * and the table with SetTableName before other calls. Retrieve selects by key and hands the row to
 * Populate, which sets each value through SetFieldValue and then snapshots them with ClearDirty;
 * later SetFieldValue calls compare against that snapshot, and GetUpdateString writes only dirty
 * columns.
 */
using System;
using System.Collections;
using System.Data.SqlServerCe;
using System.Text;
using Pelmevia.Utility;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Being a struct, a copy read from the table must be stored back by name for any change to
    /// last; objOldValue is the value captured by the last ClearDirty.
    /// </summary>
    public struct WtColumn
    {
        public string strColumnName;
        public int nDataType;
        public bool bIsPassword;
        public bool bIsDirty;
        public object objCurrentValue;
        public object objOldValue;
    }

    /// <summary>
    /// Summary description for WtTableObject.
    /// </summary>
    public class WtTableObject
    {
        public const int DbStringType = 0;
        public const int DbIntType = 1;
        public const int DbDecimalType = 2;
        public const int DbDateType = 3;
        public const int DbBoolType = 4;
        public const int DbByteArraryType = 5;

        private string m_strTableName;
        private bool m_bHasIdentity;
        /// <summary>
        /// Name to WtColumn, matched by exact case-sensitive name; an unregistered name unboxes
        /// null, which throws.
        /// </summary>
        private Hashtable m_htFields = new Hashtable();
        /// <summary>
        /// Registration order, used where statement column order matters, since the hashtable has
        /// none.
        /// </summary>
        private ArrayList m_alColumnNames = new ArrayList();
        private ArrayList m_alKeyFields = new ArrayList();
        private bool m_bThrowRetrieveError = true;
        private bool m_bTrimStrings = true;

        public WtTableObject()
        {
        }

        /// <summary>
        /// When true, the default, SetFieldValue trims values stored in string columns.
        /// </summary>
        public bool TrimStrings
        {
            get { return m_bTrimStrings; }
            set { m_bTrimStrings = value; }
        }

        /// <summary>
        /// When true, the default, Retrieve throws if the key selects more than one row; when false
        /// the first row is used.
        /// </summary>
        public bool ShouldThrowRetrieveError
        {
            get { return m_bThrowRetrieveError; }
            set { m_bThrowRetrieveError = value; }
        }

        public void ClearKeys()
        {
            m_alKeyFields.Clear();
        }

        /// <summary>
        /// Goes through toTable's SetFieldValue, so toTable needs the same column names registered,
        /// applies its own bool and trim rules, and judges dirtiness against its own old values.
        /// </summary>
        protected void CopyFields(WtTableObject toTable)
        {
            IDictionaryEnumerator en = m_htFields.GetEnumerator();

            while(en.MoveNext())
            {
                WtColumn col = (WtColumn ) en.Value;
                toTable.SetFieldValue(col.strColumnName, col.objCurrentValue);
            }
        }

        public void SetIdentity( bool bHasIdentity)
        {
            m_bHasIdentity = bHasIdentity;
        }

        public bool GetIdentity()
        {
            return m_bHasIdentity;
        }

        public void AddKeyField( string strColumnName)
        {
            m_alKeyFields.Add(strColumnName);
        }

        public void SetTableName(string strTableName)
        {
            m_strTableName = strTableName;
        }

        /// <summary>
        /// Null means a C# null or a DBNull; the null test must come first because GetDataType
        /// calls GetType on its argument.
        /// </summary>
        private bool IsNull(WtColumn fld)
        {
            if(fld.objCurrentValue == null)
                return true;
            if(GetDataType(fld.objCurrentValue).Equals("dbnull"))
                return true;

            return false;
        }

        public bool IsNull(string strColumnName)
        {
            WtColumn col = (WtColumn) m_htFields[strColumnName];
            return IsNull(col);
        }

        /// <summary>
        /// The column starts clean with no value; a duplicate name throws from Hashtable.Add before
        /// the name list is extended.
        /// </summary>
        protected void AddField( string strColumnName, int nDataType, bool bPassword)
        {
            WtColumn col = new WtColumn();
            col.strColumnName = strColumnName;
            col.nDataType = nDataType;
            col.bIsPassword = bPassword;
            col.bIsDirty = false;

            m_htFields.Add(strColumnName, col);
            m_alColumnNames.Add(strColumnName);
        }

        /// <summary>
        /// The int and long getters return 0 for null or DBNull and otherwise convert, so a stored
        /// text 12 reads as 12.
        /// </summary>
        public int GetFieldValueAsInt(string strColumnName)
        {
            WtColumn col = (WtColumn) m_htFields[strColumnName];

            if(IsNull(col))
                return 0;
            
            return Convert.ToInt32(col.objCurrentValue);
        }                                           // END of GetFieldValueAsInt()

        public long GetFieldValueAsLong(string strColumnName)
        {
            WtColumn col = (WtColumn) m_htFields[strColumnName];

            if(IsNull(col))
                return 0;
            
            return Convert.ToInt64(col.objCurrentValue);
        }                                           // END of GetFieldValueAsLong()

        public string GetFieldValueAsString(string strColumnName)
        {
            WtColumn col = (WtColumn) m_htFields[strColumnName];
            
            if(IsNull(col))
                return "";
            
            // A plain cast: null reads as an empty string but a non-string value throws; with
            // TrimStrings on, values set on a string column are already text.
            return (string)col.objCurrentValue;
        }                                    // END of GetFieldValueAsString

        public bool GetFieldValueAsBool(string strColumnName)
        {
            WtColumn col = (WtColumn) m_htFields[strColumnName];
            
            if(IsNull(col))
                return false;

            // Only the exact text T or 1 reads as true; t, True, or a boxed true stored in a
            // non-bool column read as false.
            if(string.Compare(col.objCurrentValue.ToString(), "T", false) != 0 &&
                string.Compare(col.objCurrentValue.ToString(), "1", false) != 0)
                return false;
            
            return true;
        }                                       // END of GetFieldValueAsBool()

        public System.Decimal GetFieldValueAsDecimal(string strColumnName)
        {
			WtColumn col = (WtColumn) m_htFields[strColumnName];

            if(IsNull(col))
                return 0.0m;

            // Goes through the value's text, so both ToString and ToDecimal use the current thread
            // culture.
            string s = col.objCurrentValue.ToString();
            return System.Convert.ToDecimal(s);
        }                                       // END of GetFieldValueAsDecimal

        public System.DateTime GetFieldValueAsDateTime(string strColumnName)
        {
            WtColumn col = (WtColumn) m_htFields[strColumnName];

            // Null reads as DateTime.MinValue, the default that GetInsertString skips and
            // GetUpdateString writes as null.
            if(IsNull(col))
                return new System.DateTime();

            return (System.DateTime) col.objCurrentValue;
        }                                       // END of GetFieldValueAsDateTime

        public System.DateTime? GetFieldValueAsNullableDateTime(string strColumnName)
        {
            WtColumn col = (WtColumn) m_htFields[strColumnName];

            if(IsNull(col))
                return null;

            return (System.DateTime) col.objCurrentValue;
        }                                       // END of GetFieldValueAsNullableDateTime

        public byte[] GetFieldValueAsByteArray(string strColumnName)
        {
            WtColumn col = (WtColumn) m_htFields[strColumnName];
            
            if(IsNull(col))
                return new byte[0];

            return (byte[]) col.objCurrentValue;
        }                                       // END of GetFieldValueAsByteArray

        public void SetFieldValue(string strColumnName, object objValue)
        {
            // Works on a copy of the struct; every path below ends by storing it back under the
            // same name.
            WtColumn col = (WtColumn) m_htFields[strColumnName];
            
            //
            // Convert bools to T & F.
            if(col.nDataType == DbBoolType)
            {
                // Booleans become T or F so the bool getter and bool key criteria see text; other
                // values such as 1 are kept as given.
                if(objValue is Boolean)
                {
                    bool boolVal = (bool)objValue;
                    if(boolVal)
                        objValue = "T";
                    else
                        objValue = "F";
                }
            }
            else if(col.nDataType == DbStringType && objValue != null && TrimStrings)
            {
                // Any non-null value, a number included, becomes its trimmed text; a DBNull
                // becomes an empty string because DBNull.ToString returns empty, so IsNull then
                // reports false.
                objValue = objValue.ToString().Trim();
            }

            col.objCurrentValue = objValue;
            // Null set over a null snapshot clears the flag.
            if(col.objCurrentValue == null && col.objOldValue == null)
            {
                col.bIsDirty = false;
                m_htFields[strColumnName]= col;
                return;
            }

            if(col.objCurrentValue is System.DateTime &&
                PelmeviaDateTime.IsNullDate((System.DateTime)col.objCurrentValue) &&
                col.objOldValue is System.DBNull)
            {
                col.bIsDirty = false;
                m_htFields[strColumnName]= col;
                return;
            }               // END of IsNullDate

            // Past this point the flag is only raised, never lowered: setting A to B and back to A
            // stays dirty until ClearDirty. Equals also compares types, so int 5 over long 5
            // counts as a change. A DateTime that IsNullDate accepts over a null snapshot leaves
            // the flag as it was.
            if(col.objCurrentValue != null && col.objOldValue == null)
            {
                //
                // unless we are adding a null date, this is dirty
                if(col.objCurrentValue is System.DateTime && 
                    !PelmeviaDateTime.IsNullDate((System.DateTime)col.objCurrentValue))
                    col.bIsDirty = true;
                else if(!(col.objCurrentValue is System.DateTime))
                    col.bIsDirty = true;
            }
            else if(col.objCurrentValue == null && col.objOldValue != null)
            {
                col.bIsDirty = true;
            }
            else if(!col.objCurrentValue.Equals(col.objOldValue))
                col.bIsDirty = true;

            m_htFields[strColumnName]= col;
        }

        /// <summary>
        /// The current value becomes the old value and the flag clears, so later changes are
        /// measured from this point.
        /// </summary>
        public void ClearDirty()
        {
            foreach( string strName in m_alColumnNames)
            {
                WtColumn col = (WtColumn) m_htFields[strName];
                col.bIsDirty = false;
                col.objOldValue = col.objCurrentValue;
                m_htFields[col.strColumnName] = col;
            }
        }                                               // END of ClearDirty() 

        public void ClearDirty(string strColumnName)
        {
            WtColumn col = (WtColumn)m_htFields[strColumnName];
            col.bIsDirty = false;
            col.objOldValue = col.objCurrentValue;
            m_htFields[col.strColumnName] = col;
        }

        public void NullColumn(string strColumnName)
        {
            SetFieldValue(strColumnName, null);
        }

        public bool IsDirty()
        {
            IDictionaryEnumerator en = m_htFields.GetEnumerator();

            while(en.MoveNext())
            {
                WtColumn col = (WtColumn ) en.Value;
                if(col.bIsDirty)
                    return true;
            }

            return false;
        }                                                   // END of IsDirty()

        /// <summary>
        /// Lower-cased short type name, such as int32, string or dbnull; obj must not be null.
        /// </summary>
        public static string GetDataType(object obj)
        {
			string s = obj.GetType().Name.ToLower();
			return s;
        }                                                   // END of GetDataType()

        /// <summary>
        /// Returns true only if the results have rows and at least one column is registered;
        /// ClearDirty runs even with no rows, so current values become the snapshot either way.
        /// </summary>
        public bool Populate(WtSqlResults sqlResults, int nRow)
        {
            bool bRetVal = false;

            if(sqlResults.GetRowCount() > 0)
            {
                for(int loop = 0; loop < m_alColumnNames.Count; loop ++)
                {
                    string strColName = (String)m_alColumnNames[loop];
                    object objVal = sqlResults.GetValueAsObject(strColName, nRow);
                    // Widening to int keeps the (int) unboxing in AddKeyFieldsToSqlObject from
                    // throwing on a smallint key and lets Equals match int values.
                    if(objVal is short)
                    {
                        short shortVal = (short)objVal;
                        int nVal = shortVal;
                        objVal = nVal;
                    }
                    SetFieldValue(strColName,  objVal);
                    bRetVal = true;
                }           // END of for loop
            }

            ClearDirty();

            return bRetVal;
        }                                               // END of Populate()

        /// <summary>
        /// Uses registration order and leaves out null or DBNull columns and date columns holding
        /// the default DateTime; string, date and bool values are quoted, other types written bare.
        /// </summary>
        public string GetInsertString()
        {

            WtSqlInsert sql = new WtSqlInsert();
            sql.SetTableName(m_strTableName);

            foreach( string strName in m_alColumnNames)
            {

                bool bQuotes = false;
                WtColumn col = (WtColumn) m_htFields[strName];
                if(col.objCurrentValue != null && 
                    !GetDataType(col.objCurrentValue).Equals("dbnull"))
                {
                    if(col.nDataType == DbDateType)
                    {
                        DateTime dt = (DateTime)col.objCurrentValue;
                        if(dt.CompareTo(new DateTime())==0)
                            continue;
                    }

                    if(col.nDataType == DbStringType ||
                        col.nDataType == DbDateType ||
                        col.nDataType == DbBoolType)
                        bQuotes = true;

                    sql.AddColumnValue(col.strColumnName, col.objCurrentValue, bQuotes);
                }
            }

            StringBuilder sbVal = new StringBuilder(sql.ToSqlString());
            if(GetIdentity())
            {
                sbVal.Append(";select @@IDENTITY as 'Identity'");
            }

			return sbVal.ToString();
        }

        /// <summary>
        /// Criteria use current values, so a key changed since the last load is matched by its new
        /// value. Bool keys pass their T or F text, and byte-array keys add nothing. A null in an
        /// int, decimal or date key, or a boxed type that differs from the cast, throws.
        /// </summary>
        private void AddKeyFieldsToSqlObject(WtSqlWhere sql)
        {
            foreach(string strName in m_alKeyFields)
            {
                WtColumn col = (WtColumn)m_htFields[strName];

                if(col.nDataType == DbStringType)
                    sql.AddWhereCriteria(strName, "=", (string)col.objCurrentValue);
                else if(col.nDataType == DbIntType)
                    sql.AddWhereCriteria(strName, "=", (int)col.objCurrentValue);
                else if(col.nDataType == DbDecimalType)
                    sql.AddWhereCriteria(strName, "=", (decimal)col.objCurrentValue);
                else if(col.nDataType == DbDateType)
                    sql.AddWhereCriteria(strName, "=", (DateTime)col.objCurrentValue);
                else if(col.nDataType == DbBoolType)
                    sql.AddWhereCriteria(strName, "=", (string)col.objCurrentValue);
            }
        }

        /// <summary>
        /// Only dirty columns are written, then the key criteria; the dirty flags stay set
        /// afterwards until ClearDirty.
        /// </summary>
        public string GetUpdateString()
        {
            WtSqlUpdate sql = new WtSqlUpdate();
            sql.SetTableName(m_strTableName);

            foreach(string strColName in m_alColumnNames)
            {
                bool bQuotes = false;
                WtColumn col = (WtColumn) m_htFields[strColName];

                if(col.bIsDirty)
                {
                    if(col.nDataType == DbDateType && col.objCurrentValue is DateTime)
                    {
                        // The default DateTime is nulled only in this local struct copy, so the
                        // stored value is unchanged while the column is written as null.
                        DateTime dt = (DateTime)col.objCurrentValue;
                        //
                        // if they are passing in a date that is set
                        // to default of 1/1/0001 12:00:00 AM, then they
                        // really mean to set the date to null.
                        //
                        if(dt.CompareTo(new DateTime())==0)
                            col.objCurrentValue = null;
                    }

                    if(col.nDataType == DbStringType ||
                        col.nDataType == DbDateType ||
                         col.nDataType == DbBoolType)
                        bQuotes = true;

                    // Null and DBNull are passed as the unquoted text null, giving name = null.
                    if(col.objCurrentValue == null || 
                        (WtTableObject.GetDataType(col.objCurrentValue).Equals("dbnull")))
                    {
                        sql.AddColumnValue(col.strColumnName, "null", false);
                    }
                    else if(col.nDataType == DbDateType)
                    {
                        sql.AddColumnValue(col.strColumnName, (DateTime)col.objCurrentValue);
                    }
                    else
                        sql.AddColumnValue(col.strColumnName, col.objCurrentValue, bQuotes);
                }
            }           // END of foreach

            AddKeyFieldsToSqlObject(sql);

            return sql.ToSqlString();
        }                                               // END of GetUpdateString

        /// <summary>
        /// Only the table name and key criteria are used; column values play no part.
        /// </summary>
        public string GetDeleteString()
        {
            WtSqlDelete sql = new WtSqlDelete();
            sql.SetTableName(m_strTableName);
            AddKeyFieldsToSqlObject(sql);

            return sql.ToSqlString();
        }                                               // END of GetDeleteString

        protected WtSqlSelect GetRetrieveSql()
        {
            WtSqlSelect sql = new WtSqlSelect();
            sql.AddFromTable(m_strTableName);
            sql.AddSelectColumn("*");
            AddKeyFieldsToSqlObject(sql);
            return sql;
        }                                               // END of GetRetrieveSql()
      
        /// <summary>
        /// Throws before loading when several rows match and ShouldThrowRetrieveError is set;
        /// returns false when nothing matched.
        /// </summary>
        public bool Retrieve()
        {
            WtSqlResults sqlRes = WtDbConnectionMgr.ExecuteSql(GetRetrieveSql());
            if(ShouldThrowRetrieveError && sqlRes.GetRowCount() > 1)
            {
                throw new WtDbException(1003);
            }
            return Populate(sqlRes, 0);
        }                                               // END of Retrieve()

        public bool Retrieve(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
			WtSqlResults sqlRes=null;
			// A null connection runs the statement text without one; otherwise it runs on the
			// given connection and transaction.
			if (sqlConn==null)
			{
	            sqlRes = WtDbConnectionMgr.ExecuteSql(GetRetrieveSql().ToSqlString());
			}
			else
			{
				sqlRes = WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql().ToSqlString());
			}

            if(ShouldThrowRetrieveError && sqlRes.GetRowCount() > 1)
            {
                throw new WtDbException(1003);
            }
            return Populate(sqlRes, 0);
        }                                               // END of Retrieve()


		/// <summary>
		/// Nothing is executed when no column is dirty.
		/// </summary>
		public void Update()
		{
			if (IsDirty())
			{
				WtDbConnectionMgr.ExecuteSql(GetUpdateString());
			}
		}                                               // END of Update()

		public void Update(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{
			if (IsDirty())
			{
				if (sqlConn == null)
					WtDbConnectionMgr.ExecuteSql(GetUpdateString());
				else
					WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetUpdateString());
			}
		}                                               // END of Update()

        public void Delete()
        {
            WtDbConnectionMgr.ExecuteSql(GetDeleteString());
        }                                               // END of Delete()

        public void Delete(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
			if (sqlConn==null)
				WtDbConnectionMgr.ExecuteSql(GetDeleteString());
			else
				WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetDeleteString());
        }                                               // END of Delete()

        /// <summary>
        /// The results include the identity select when SetIdentity(true) was called.
        /// </summary>
        public WtSqlResults Insert()
        {
            return WtDbConnectionMgr.ExecuteSql(GetInsertString());
        }                                               // END of Insert()

        public WtSqlResults Insert(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
			if (sqlConn==null)
				return WtDbConnectionMgr.ExecuteSql(GetInsertString());
			else
				return WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetInsertString());
        }                                               // END of Insert()

        /// <summary>
        /// Only string values reach PelmeviaCrypt; null or any other type yields an empty string,
        /// and Decrypt keeps the same rule.
        /// </summary>
        protected string Encrypt(object obj)
        {
            if(obj is string)
               return PelmeviaCrypt.Encrypt( obj.ToString());

            return "";
        }

        protected string Decrypt(object obj)
        {
            if(obj is string)
                return PelmeviaCrypt.Decrypt( obj.ToString());

            return "";
        }

    }           // END of class WtTableObject
}
