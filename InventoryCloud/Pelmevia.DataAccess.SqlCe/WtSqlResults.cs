/////////////////////////////////////////////////////////////////////////////
//  File:   dbaccess/WtSqlResults.cs
//
//  Synopsis:
//      This file contains classes to support dynamic sql statements.
//      It holds the sql select results.
//
/////////////////////////////////////////////////////////////////////////////
using System;
using System.Collections;
using System.Data.SqlServerCe;
using Pelmevia.Utility;

namespace Pelmevia.DataAccess.SqlCe
{

	/// <summary>
	/// Manages the results from a select query.
	/// </summary>
	public class WtSqlResults
	{
        private ArrayList			m_alColumns;			// column names
        private ArrayList			m_alRows = new ArrayList();			// column data
        private Hashtable			m_htColumns = new Hashtable();
        private int					m_nRowCount = 0;
        private int					m_nColumnCount = 0;
		
		/// <summary>
		/// A null reader leaves zero rows and zero columns. m_alColumns stays null, but every index
		/// check fails before it is read.
		/// </summary>
		public WtSqlResults(SqlCeDataReader sqlReader)
		{
			//
			// not valid if returned null
			//
			if (sqlReader == null)
			{
				return;
			}
			//
			// Collect the column names
			//
			m_nColumnCount = sqlReader.FieldCount;
			// A result with no fields reads no rows.
			if (m_nColumnCount > 0)
			{
				m_alColumns = new ArrayList(m_nColumnCount);
				for (int i = 0; i < sqlReader.FieldCount; i++)
				{
					m_alColumns.Add(sqlReader.GetName(i));
					// For a duplicate column name, name lookups resolve to its first position.
					// Later duplicates can still be reached by index.
					if (!m_htColumns.ContainsKey(sqlReader.GetName(i)))
						m_htColumns.Add(sqlReader.GetName(i), i);
				}

				//
				// Collect the data
				//
				while (sqlReader.Read())
				{
					//
					// insert a row
					//
					ArrayList alRowData = new ArrayList(m_nColumnCount);

					for (int i = 0; i < m_nColumnCount; i++)
					{
						//
						// insert a column
						//
						object obj = sqlReader.GetValue(i);
						
						alRowData.Add(obj);
					}

					m_alRows.Add(alRowData);
					m_nRowCount++;
				}
			}
		}

		/// <summary>
		/// IsNull
		/// </summary>
		/// <param name="obj">true if the object is null</param>
		/// <returns></returns>
		private bool IsNull(object obj)
		{
			if (obj == null || obj is System.DBNull)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// GetRowCount
		/// </summary>
		/// <returns>the number of rows returned from the query</returns>
		public int GetRowCount()		{ return m_nRowCount; }
		public int RowCount
		{
			get { return m_nRowCount; }
		}
		
		public int ColumnCount
		{
			get { return m_nColumnCount; }
		}
		
		/// <summary>
		/// GetColumnCount
		/// </summary>
		/// <returns>the number of columns returned from the query</returns>
		public int GetColumnCount()	{ return m_nColumnCount; }
		
		/// <summary>
		/// GetColumnName
		/// </summary>
		/// <param name="nCol">col number to get the name of</param>
		/// <returns></returns>
		public string GetColumnName(int nCol)
		{
			if (nCol < 0 || nCol >= m_nColumnCount)
			{
				WtDbConnectionMgr.Log(WtLogLevel.error, "Column number not found: " + nCol);
				throw (new WtDbException(WtDbException.WT_DBERROR_INVALID_COLUMN));
			}
			return (string)m_alColumns[nCol];
		}
		
		/// <summary>
		/// GetValueAsObject
		/// </summary>
		/// <param name="strColumnName">name of the column</param>
		/// <param name="nRow">row of the returned query.</param>
		/// <returns>the value in the query for the column and row.</returns>
		public object GetValueAsObject(string strColumnName, int nRow)
		{
			// Hashtable string keys compare case-sensitively, so the name must match the reader's
			// column name exactly.
			if (!m_htColumns.ContainsKey(strColumnName))
			{
				Log(WtLogLevel.error, "Column name not found: " + strColumnName);
				throw (new WtDbException(WtDbException.WT_DBERROR_INVALID_COLUMN));
			}
			int nCol = (int)m_htColumns[strColumnName];
			return GetValueAsObject(nCol, nRow);
		}

		public decimal GetValueAsDecimal(int nCol, int nRow)
		{
			object obj = GetValueAsObject(nCol, nRow);

			// NULL reads as 0.
			if (IsNull(obj))
			{
				return 0.0M;
			}
			return Convert.ToDecimal(obj);
		}

		public int GetValueAsInt(int nCol, int nRow)
		{
			object obj = GetValueAsObject(nCol, nRow);

			if (IsNull(obj))
			{
				return 0;
			}
			// A boxed short cannot be unboxed straight to int, so it is widened first. Any other
			// boxed type except int throws InvalidCastException at the cast below.
			if (obj is System.Int16)
			{
				System.Int16 s16 = (System.Int16)obj;
				int i = s16;
				obj = i;
			}
			return (int)obj;
		}

		public System.DateTime GetValueAsDateTime(int nCol, int nRow)
		{
			object obj = GetValueAsObject(nCol, nRow);
			
			if (IsNull(obj))
			{
				// NULL reads as default(DateTime).
				return new DateTime();
			}
			return (DateTime)obj;
		}
		
		public bool GetValueAsBool(int nCol, int nRow)
		{
			object obj = GetValueAsObject(nCol, nRow);
			// NULL, "F", "0" and "FALSE" in any letter case read as false. Any other value, such
			// as "T" or "1", reads as true.
			if (IsNull(obj) ||
				obj.ToString().ToUpper().Equals("F") ||
				obj.ToString().ToUpper().Equals("0") ||
				obj.ToString().ToUpper().Equals("FALSE"))
			{
				return false;
			}
			return true;
		}
		public bool GetValueAsBool(string strColumnName, int nRow)
		{
			if (!m_htColumns.ContainsKey(strColumnName))
			{
				Log(WtLogLevel.error, "Column name not found: " + strColumnName);
				throw (new WtDbException(WtDbException.WT_DBERROR_INVALID_COLUMN));
			}
			int nCol = (int)m_htColumns[strColumnName];
			return GetValueAsBool(nCol, nRow);
		}
		public decimal GetValueAsDecimal(string strColumnName, int nRow)
		{
			if (!m_htColumns.ContainsKey(strColumnName))
			{
				Log(WtLogLevel.error, "Column name not found: " + strColumnName);
				throw (new WtDbException(WtDbException.WT_DBERROR_INVALID_COLUMN));
			}
			int nCol = (int)m_htColumns[strColumnName];
			return GetValueAsDecimal(nCol, nRow);
		}

		public int GetValueAsInt(string strColumnName, int nRow)
		{
			if (!m_htColumns.ContainsKey(strColumnName))
			{
				Log(WtLogLevel.error, "Column name not found: " + strColumnName);
				throw (new WtDbException(WtDbException.WT_DBERROR_INVALID_COLUMN));
			}
			int nCol = (int)m_htColumns[strColumnName];
			return GetValueAsInt(nCol, nRow);
		}

		public System.DateTime GetValueAsDateTime(string strColumnName, int nRow)
		{
			if (!m_htColumns.ContainsKey(strColumnName))
			{
				Log(WtLogLevel.error, "Column name not found: " + strColumnName);
				throw (new WtDbException(WtDbException.WT_DBERROR_INVALID_COLUMN));
			}
			int nCol = (int)m_htColumns[strColumnName];
			return GetValueAsDateTime(nCol, nRow);
		}

		/// <summary>
		/// GetValueAsObject
		/// </summary>
		/// <param name="nCol">column number in the query (first column is 0)</param>
		/// <param name="nRow">row number in the query (first row is 0)</param>
		/// <returns>the object specifed.</returns>
		public object GetValueAsObject(int nCol, int nRow)
		{
			// The column is checked before the row, so a call with both out of range reports an
			// invalid column.
			if (nCol < 0 || nCol >= m_nColumnCount)
			{
				WtDbConnectionMgr.Log(WtLogLevel.error, "Column number not found: " + nCol);
				throw (new WtDbException(WtDbException.WT_DBERROR_INVALID_COLUMN));
			}
			
			if (nRow < 0 || nRow >= m_nRowCount)
			{
				throw (new WtDbException(WtDbException.WT_DBERROR_INVALID_ROW));
			}
			
			// Each row holds exactly m_nColumnCount values, so a valid nCol always exists in it.
			ArrayList alRow = (ArrayList)m_alRows[nRow];
			return alRow[nCol];
		}
		
		/// <summary>
		/// GetValueAsString
		/// </summary>
		/// <param name="nCol">column number in the query</param>
		/// <param name="nRow">row number in the query</param>
		/// <returns>the string version of the object</returns>
		public string GetValueAsString(int nCol, int nRow)
		{
			object obj = GetValueAsObject(nCol, nRow);

			// Unlike the typed getters, NULL is not mapped here; the stored object's own ToString
			// is returned.
			return obj.ToString();
		}

		/// <summary>
		/// GetValueAsString
		/// </summary>
		/// <param name="strColumnName">name of the column to get the value from.</param>
		/// <param name="nRow">row number in the query</param>
		/// <returns>the string version of the object</returns>
		public string GetValueAsString(string strColumnName, int nRow)
		{
			object obj = GetValueAsObject(strColumnName, nRow);

			return obj.ToString();
		}
		
		/// <summary>
		/// GetValueAsByteArray
		/// </summary>
		/// <param name="nCol">column number in the query</param>
		/// <param name="nRow">row number in the query</param>
		/// <returns>the byte array version of the object</returns>
		public byte[] GetValueAsByteArray(int nCol, int nRow)
		{
			object obj = GetValueAsObject(nCol, nRow);

			if (IsNull(obj))
			{
				// NULL reads as a zero-length array, never as null.
				return new byte[0];
			}

			return (byte[])obj;
		}

		/// <summary>
		/// GetValueAsByteArray
		/// </summary>
		/// <param name="strColumnName">name of the column to get the value from.</param>
		/// <param name="nRow">row number in the query</param>
		/// <returns>the byte array version of the object</returns>
		public byte[] GetValueAsByteArray(string strColumnName, int nRow)
		{
			object obj = GetValueAsObject(strColumnName, nRow);

			if (IsNull(obj))
			{
				return new byte[0];
			}

			return (byte[])obj;
		}

		/// <summary>
		/// GetValueAsXML
		/// </summary>
		/// <param name="nCol">column number in the query</param>
		/// <param name="nRow">row number in the query</param>
		/// <returns>the XML version of the object</returns>
		public string GetValueAsXML(int nCol, int nRow)
		{
			object obj = GetValueAsObject(nCol, nRow);
			string sColName = GetColumnName(nCol);
			// The column name becomes the element name. Column Qty holding 5 gives "<Qty>5</Qty>".
			return ("<" + sColName + ">" + obj.ToString() + "</" + sColName + ">");
		}

		/// <summary>
		/// GetValueAsXML
		/// </summary>
		/// <param name="strColumnName">name of the column to get the value from.</param>
		/// <param name="nRow">row number in the query</param>
		/// <returns>the XML version of the object</returns>
		public string GetValueAsXML(string strColumnName, int nRow)
		{
			object obj = GetValueAsObject(strColumnName, nRow);
			return ("<" + strColumnName + ">" + obj.ToString() + "</" + strColumnName + ">");
		}

		private void Log(WtLogLevel level, string sMsg)
		{
			WtDbConnectionMgr.Log(level, sMsg);
		}
	}
}
