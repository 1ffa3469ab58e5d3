/////////////////////////////////////////////////////////////////////////////
//  File:   dbaccess/WtSqlTypes.cs
//
//  Synopsis:
//      This file contains classes to support dynamic sql statements.
//
/////////////////////////////////////////////////////////////////////////////
using System;
using System.Data.SqlServerCe;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Data.SqlTypes;

namespace Pelmevia.DataAccess.SqlCe
{
	/// <summary>
	/// abstract base class for all of the sql calls.
	/// </summary>
	public abstract class WtSqlBase
	{
		/// <summary>
		/// ToSqlString
		/// 
		/// Called to get a string.
		/// </summary>
		/// <returns>the sql string</returns>
		public abstract string ToSqlString();

		/// <summary>
		/// bHasBinaryData and GetParmList together let ExecuteSql choose the parameterised path.
		/// </summary>
		public abstract bool bHasBinaryData();
		public abstract Hashtable GetParmList();

		/// <summary>
		/// ExecuteSql
		/// 
		/// utility function to save the step of having to create the WtSqlConnect in
		/// every call.
		/// </summary>
		/// <returns>returns a WtSqlResults object</returns>
		public WtSqlResults ExecuteSql()        
		{ 
			// The "is" test also matches classes derived from WtSqlInsert. All other statements
			// always run as plain text.
			if (this is WtSqlInsert)
			{
				if (bHasBinaryData())
				{
					return WtDbConnectionMgr.ExecuteSqlWithParameters(ToSqlString(), GetParmList()); 
				}
				else
				{
					return WtDbConnectionMgr.ExecuteSql(ToSqlString()); 
				}
			}
			else
			{
				return WtDbConnectionMgr.ExecuteSql(ToSqlString()); 
			}
		}

		public string Alias(string sName, string sAlias)
		{
			// Alias("Qty", "i") gives "i.Qty".
			return sAlias + "." + sName;
		}

		/// <summary>
		/// ExecuteSql
		/// 
		/// utility function to save the step of having to create the WtSqlConnect in
		/// every call.
		/// </summary>
		/// <returns>returns a WtSqlResults object</returns>
		public WtSqlResults ExecuteSql(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
		{ 
			// This overload always sends plain text. A parameter list is never passed here.
			return WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, ToSqlString()); 
		}

		/// <summary>
		/// FixQuotes
		/// 
		/// Replaces single ' with '' for string sql columns.
		/// Used internally by the AddWhereCriteria.
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static string FixQuotes(string str)
		{
			// Null is passed through unchanged.
			if (str == null)
			{
				return str;
			}
			// Each single quote is doubled, so it's becomes it''s and the value stays inside one
			// SQL string literal.
			str = str.Replace("'", "''");
			
			return str;
		}

		private static Boolean m_bIsUsCulture = false;
		private static CultureInfo m_CultureInfo = null;
		private static CultureInfo m_UsCultureInfo = new CultureInfo(1033);

		public static void SetToUsCulture()
		{
		}
		
		public static void ResetCulture()
		{
		}
	}

	/// <summary>
	/// abstract sql select class used by the update, delete and select sql classes.
	/// </summary>
	public abstract class WtSqlWhere : WtSqlBase
	{
		public static bool ADD_QUOTES = true;
		public static bool NO_QUOTES  = false;
		
		private ArrayList m_alFromTables  = new ArrayList();
		private ArrayList m_alWhereValues = new ArrayList();

		/// <summary>
		/// AddFromTable
		/// 
		/// adds a table to the from list in the sql query.
		/// </summary>
		/// <param name="strTable">name of table</param>
		/// <param name="sAlias">short unique name for the table</param>
		public void AddFromTable(string strTable, string sAlias)
		{
			// Table and alias are joined by a space: ("Items", "i") gives "Items i".
			string sFromTable = strTable + " " + sAlias;

			AddFromTable(sFromTable);
		}

		/// <summary>
		/// AddFromTable
		/// 
		/// adds a table to the from list in the sql query.
		/// </summary>
		/// <param name="strTable">name of table</param>
		public void AddFromTable(string strTable)
		{
			m_alFromTables.Add(strTable);
		}

		/// <summary>
		/// AddWhereCriteria
		/// 
		/// Adds a where criteria to the sql object.
		/// </summary>
		/// <param name="strColumnName">name of column in the table objects</param>
		/// <param name="strOperator">the SQL operator (=, >=, <, !=, etc.)</param>
		/// <param name="strValue">string value (if date, should be yyyyMMdd)</param>
		/// <param name="bAddQuotes">ADD_QUOTES or NO_QUOTES (some datatypes do not require quotes)</param>
		public void AddWhereCriteria(string strColumnName, string strOperator, string strValue, bool bAddQuotes)
		{ 
			StringBuilder sbWhere = new StringBuilder();
			
			sbWhere.Append(strColumnName);
			sbWhere.Append(" ");
			sbWhere.Append(strOperator);
			sbWhere.Append(" ");
			// Only the value is quote-escaped. The column name and operator are inserted exactly
			// as given.
			if (bAddQuotes == true)
				sbWhere.Append("'");
			sbWhere.Append(WtSqlBase.FixQuotes(strValue));
			if (bAddQuotes == true)
				sbWhere.Append("'");

			m_alWhereValues.Add(sbWhere.ToString());
		}
		
		public void AddWhereCriteria(string strColumnName, string strOperator, bool bValue)
		{ 
			// Booleans compare against "T" and "F", the values WtSqlInsert stores.
			if (bValue == true)
				AddWhereCriteria(strColumnName, strOperator, "T", ADD_QUOTES);
			else
				AddWhereCriteria(strColumnName, strOperator, "F", ADD_QUOTES);
		}
		public void AddWhereCriteria(string strColumnName, string strOperator, char cValue) 
				{ AddWhereCriteria(strColumnName, strOperator, cValue.ToString(), ADD_QUOTES); }
		public void AddWhereCriteria(string strColumnName, string strOperator, string strValue) 
				{ AddWhereCriteria(strColumnName, strOperator, strValue, ADD_QUOTES); }
		/// <summary>
		/// Integers go through ToString with no culture argument. Double, float and decimal use
		/// invariant culture, so "." is always the separator.
		/// </summary>
		public void AddWhereCriteria(string strColumnName, string strOperator, int nValue) 
				{ AddWhereCriteria(strColumnName, strOperator, nValue.ToString(), NO_QUOTES); }
		public void AddWhereCriteria(string strColumnName, string strOperator, double dblValue) 
				{ AddWhereCriteria(strColumnName, strOperator, dblValue.ToString(CultureInfo.InvariantCulture), NO_QUOTES); }
		public void AddWhereCriteria(string strColumnName, string strOperator, long lValue) 
				{ AddWhereCriteria(strColumnName, strOperator, lValue.ToString(), NO_QUOTES); }
		public void AddWhereCriteria(string strColumnName, string strOperator, float fValue) 
				{ AddWhereCriteria(strColumnName, strOperator, fValue.ToString(CultureInfo.InvariantCulture), NO_QUOTES); }
		public void AddWhereCriteria(string strColumnName, string strOperator, decimal dValue) 
		{ 
			SetToUsCulture();
			AddWhereCriteria(strColumnName, strOperator, dValue.ToString(CultureInfo.InvariantCulture), NO_QUOTES);
			ResetCulture();
		}
		public void AddWhereCriteria(string strColumnName, string strOperator, System.DateTime dValue) 
		{
			// Under the US culture, LCID 1033, the default ToString is kept. Other cultures switch
			// to the fixed month-first format that inserts and updates use.
			string sValue = dValue.ToString();
			//
			// US Dates and group by date queries have problems with datetime parts.
			//
			if (System.Globalization.CultureInfo.CurrentCulture.LCID != 1033)
			{
				sValue = dValue.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
			}
			AddWhereCriteria(strColumnName, strOperator, sValue, ADD_QUOTES);
		}
		

		/// <summary>
		/// AddWhereCriteria
		/// 
		/// Adds a where criteria to the sql object.
		/// </summary>
		/// <param name="strColumnName">name of column in the table objects</param>
		/// <param name="strOperator">the SQL operator (IN, NOT IN, )</param>
		/// <param name="alValues">array list of where statement parts</param>
		/// <param name="bAddQuotes">true if the values need single quotes</param>
		public void AddWhereCriteria(string strColumnName, string strOperator, ArrayList alValues, bool bAddQuotes)
		{
			bool bFirst = true;

			StringBuilder sbWhere = new StringBuilder();
			
			sbWhere.Append(strColumnName);
			sbWhere.Append(" ");
			sbWhere.Append(strOperator);
			sbWhere.Append(" (");
			
			// Each element is written with its ToString. Values 1 and 2 with NO_QUOTES and "IN"
			// give "Id IN (1, 2 )". An empty list gives "Id IN ( )".
			foreach(object sVal in alValues )
			{
				if (!bFirst)
				{
					sbWhere.Append(", ");
				}
				bFirst = false;
				if (bAddQuotes == true)
					sbWhere.Append("'");
				sbWhere.Append(WtSqlBase.FixQuotes(sVal.ToString()));
				if (bAddQuotes == true)
					sbWhere.Append("'");
			}
			sbWhere.Append(" )");
			m_alWhereValues.Add(sbWhere.ToString());
		}
		
		/// <summary>
		/// AddWhereCriteria
		/// </summary>
		/// <param name="strWhere">adds the string to the where clause - must include any punctuation needed.</param>
		public void AddWhereCriteria(string strWhere)
		{
			// The string is stored verbatim and joined to the other criteria with " and ".
			m_alWhereValues.Add(strWhere);
		}
		
		/// <summary>
		/// GetFromString
		/// 
		/// Used by the ToSqlString function of the inherited classes.
		/// </summary>
		/// <returns>the from clause for the sql string.</returns>
		public string GetFromString()
		{
			bool bFirst = true;

			StringBuilder sbFrom = new StringBuilder();
			
			// The leading space lets this follow the select list directly. With no tables, only "
			// from " is returned.
			sbFrom.Append(" from ");
			
			foreach(string strFromTable in m_alFromTables)
			{
				if (!bFirst)
				{
					sbFrom.Append(", ");
				}
				bFirst = false;

				sbFrom.Append(strFromTable);
			}
			
			return sbFrom.ToString();
		}
		
		/// <summary>
		/// GetWhereString
		/// 
		/// Used by the ToSqlString of the inherited classes.
		/// </summary>
		/// <returns>the where criteria string</returns>
		public string GetWhereString()
		{
			// With no criteria this returns an empty string, so no where keyword is written. Two
			// criteria give " where a = 1 and b = 'x'".
			bool bFirst = true;

			StringBuilder sbWhere = new StringBuilder("");
			
			foreach(string strWhereValue in m_alWhereValues)
			{
				if (bFirst)
				{
					sbWhere.Append(" where ");
				}
				else
				{
					sbWhere.Append(" and ");
				}
				bFirst = false;

				sbWhere.Append(strWhereValue);
			}

			return sbWhere.ToString();
		}
	}

	/// <summary>
	/// manages a sql select statement.
	/// </summary>
	///
	public class WtSqlSelect : WtSqlWhere
	{
		private ArrayList	m_alSelectColumns = new ArrayList();
		private string		m_strOrderBy = "";
		private string		m_strGroupBy = "";
		private string		m_strHaving  = "";
		private bool		m_bDistinct;
		private int			m_nMaxRows;


		public bool Distinct
		{
			get{ return m_bDistinct;}
			set{ m_bDistinct = value;}
		}

		public int MaxRows
		{
			get{ return m_nMaxRows;}
			set{ m_nMaxRows = value;}
		}

		/// <summary>
		/// AddSelectColumn
		/// 
		/// adds a column to the select list.
		/// </summary>
		/// <param name="strColumnName">name of column from a table</param>
		public void AddSelectColumn(string strColumnName)
		{
			m_alSelectColumns.Add(strColumnName);
		}

		/// <summary>
		/// InsertSelectColumn
		/// 
		/// inserts a column into the select list at the given position.
		/// </summary>
		/// <param name="strColumnName">name of column from a table</param>
		/// <param name="nCol">position in the select list</param>
		public void InsertSelectColumn(string strColumnName, int nCol)
		{
			// Later columns shift right by one. ArrayList throws ArgumentOutOfRangeException when
			// nCol is negative or greater than the count.
			m_alSelectColumns.Insert(nCol, strColumnName);
		}

		/// <summary>
		/// GetSelectColumns
		/// </summary>
		/// <returns>the list of select columns</returns>
		public ArrayList GetSelectColumns()
		{
			return m_alSelectColumns;
		}
		
		/// <summary>
		/// OrderBy
		/// 
		/// Sets the order by clause.
		/// </summary>
		/// <param name="strOrderBy">name of sort by column.</param>
		public void SetOrderBy(string strOrderBy)
		{
			m_strOrderBy = strOrderBy;
		}

		/// <summary>
		/// GroupBy
		/// </summary>
		/// <param name="strGroupBy">group by clause string</param>
		public void SetGroupBy(string strGroupBy)
		{
			m_strGroupBy = strGroupBy;
		}

		/// <summary>
		/// Having
		/// </summary>
		/// <param name="strHaving">having clause string</param>
		public void SetHaving(string strHaving)
		{
			m_strHaving = strHaving;
		}
		
		/// <summary>
		/// A select never carries binary parameters, so ExecuteSql always sends it as plain text.
		/// </summary>
		public override bool bHasBinaryData() { return false; }
		public override Hashtable GetParmList() { return null; }

		/// <summary>
		/// ToSqlString
		/// 
		/// Called to get a string.
		/// </summary>
		/// <returns>the sql string</returns>
		public override string ToSqlString()
		{
			//
			// Build the entire sql string
			//
			bool bFirst = true;
			
			SetToUsCulture();

			StringBuilder sbSelect = new StringBuilder();
									
			sbSelect.Append("select ");

			if (this.m_bDistinct == true)
				sbSelect.Append(" distinct ");

			// A limit is added only when MaxRows is above 0. For 50 the text becomes "select  top
			// (50) ...".
			if (m_nMaxRows > 0)
			{
				sbSelect.Append(" top (");
				sbSelect.Append(m_nMaxRows);
				sbSelect.Append(") ");
			}
			
			// Select-list order sets the column indexes that WtSqlResults exposes.
			foreach(string strSelectColumn in this.m_alSelectColumns)
			{
				if (!bFirst)
				{
					sbSelect.Append(", ");
				}
				bFirst = false;
				sbSelect.Append(strSelectColumn);
			}
			
			sbSelect.Append(this.GetFromString());
			sbSelect.Append(this.GetWhereString());
			
			// Clauses always follow the fixed order from, where, group by, having, order by. Empty
			// strings are skipped.
			if (m_strGroupBy.Length > 0)
			{
				sbSelect.Append(" group by ");
				sbSelect.Append(m_strGroupBy);
			}

			if (m_strHaving.Length > 0)
			{
				sbSelect.Append(" having ");
				sbSelect.Append(m_strHaving);
			}

			if (m_strOrderBy.Length > 0)
			{
				sbSelect.Append(" order by ");
				sbSelect.Append(m_strOrderBy);
			}
			ResetCulture();
			
			return sbSelect.ToString();
		}
		
		
	}
}
