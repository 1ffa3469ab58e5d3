/////////////////////////////////////////////////////////////////////////////
//  File:   dbaccess/WtDbSqlTypes.cs
//
//  Synopsis:
//      This file contains classes to support dynamic sql statements.
//
/////////////////////////////////////////////////////////////////////////////
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections;
using System.Globalization;
using Pelmevia.Utility;

namespace Pelmevia.DataAccess.SqlCe
{
	/// <summary>
	/// Manages configuration and other setup things.
	/// </summary>
	public class WtDbConnectionMgr
	{
		/// <summary>
		/// Comma-separated lists of column type codes that GetColumnType matches against the xtype
		/// value it reads from syscolumns; each list is searched as a plain substring, so the order
		/// of the tests in GetColumnType decides which category wins when a code appears in more
		/// than one list.
		/// </summary>
		private const string STR_INTEGER_DATA_TYPES = "48,52,56";
		private const string STR_REAL_DATA_TYPES = "55,59,60,62,63,106,108,122";
		private const string STR_DATE_DATA_TYPES = "61";
		private const string STR_BOOL_DATA_TYPES = "175";

		/// <summary>
		/// Category codes returned by GetColumnType; callers compare against these, so the numeric
		/// values must stay stable.
		/// </summary>
		public const int TYPE_IS_NUMBER			= 0;
		public const int TYPE_IS_STRING			= 1;
		public const int TYPE_IS_DATETIME		= 2;
		public const int TYPE_IS_BOOL			= 3;
		public const int TYPE_IS_DECIMAL		= 4;

        /// <summary>
        /// The delegate is stored in a static field shared by every caller in the process; until it
        /// is set, Log silently drops all messages.
        /// </summary>
        public static void SetLogger(PelmeviaLoggerDelegate logger) { m_Logger = logger; }

		public static SqlCeConnection GetSqlCeConnection()
		{
			// Uses the class-wide static connection string, so ConnectionString must be set before
			// this is called.
			return GetSqlCeConnection(m_strConnectionString);
		}
		public static SqlCeConnection GetSqlCeConnection(string strConnectionString)
		{
			// The connection is returned already open and the caller owns it and must close it; if
			// Open throws, no connection object escapes.
			SqlCeConnection sqlConnect = new SqlCeConnection(strConnectionString);
			sqlConnect.Open();

			return sqlConnect;
		}

		public static void SetAnsiWarning(SqlCeConnection sqlConn, bool bSetAnsiWarningOn)
		{
			// Runs on the caller's connection and leaves it open; the setting applies only to that
			// connection.
			SqlCeCommand sqlCommand = sqlConn.CreateCommand();

			if (bSetAnsiWarningOn)
			{
				sqlCommand.CommandText = "set ansi_warnings on";
			}
			else
			{
				sqlCommand.CommandText = "set ansi_warnings off";
			}
			sqlCommand.ExecuteNonQuery();
		}
		
		public static string CurrentDateTimeFormat()
		{
			// Derives the order of day, month and year from the current culture, so the result
			// changes with the thread's culture; the format string is passed to set dateformat.
			string strPattern = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
			string strSeparator = DateTimeFormatInfo.CurrentInfo.DateSeparator;
			//
			// Get the first letter.
			//
			string strFirst = strPattern.Substring(0,1);
			// Example: ShortDatePattern "dd/MM/yyyy" with separator "/" gives first letter "d",
			// the separator is found at 2, the letter at 3 is "M", so the result is "dmy";
			// "M/d/yyyy" gives "mdy".
			string strSql = "";

			strFirst = strFirst.ToLower();
			if (strFirst.CompareTo("d") == 0)
			{
				strSql = "d";
				//
				// The next letter is m or y
				//
				int nNextSep = strPattern.IndexOf(strSeparator);
				// Reads only the first letter after the first separator; the third component is
				// implied by the other two.
				string strNext = strPattern.Substring(nNextSep+strSeparator.Length, 1);
				strNext = strNext.ToLower();
				if (strNext.CompareTo("m") == 0)
				{
					strSql += "my";
				}
				else if (strNext.CompareTo("y") == 0)
				{
					strSql += "ym";
				}
				else
				{
					// On an unexpected letter an error is logged and a fixed fallback suffix is
					// appended instead of throwing.
					Log(WtLogLevel.error, "Could not set the date format. d??");
					strSql += "m";
				}
			}
			else if (strFirst.CompareTo("m") == 0)
			{
				strSql = "m";
				//
				// The next letter is d or y
				//
				int nNextSep = strPattern.IndexOf(strSeparator);
				string strNext = strPattern.Substring(nNextSep+strSeparator.Length, 1);
				strNext = strNext.ToLower();
				if (strNext.CompareTo("d") == 0)
				{
					strSql += "dy";
				}
				else if (strNext.CompareTo("y") == 0)
				{
					strSql += "yd";
				}
				else
				{
					Log(WtLogLevel.error, "Could not set the date format. m??");
					strSql += "my";
				}
			}
			else if (strFirst.CompareTo("y") == 0)
			{
				strSql = "y";
				//
				// The next letter is d or m
				//
				int nNextSep = strPattern.IndexOf(strSeparator);
				string strNext = strPattern.Substring(nNextSep+strSeparator.Length, 1);
				strNext = strNext.ToLower();
				if (strNext.CompareTo("d") == 0)
				{
					strSql += "dm";
				}
				else if (strNext.CompareTo("m") == 0)
				{
					strSql += "md";
				}
				else
				{
					Log(WtLogLevel.error, "Could not set the date format. y??");
					strSql += "my";
				}
			}
			else
			{
				Log(WtLogLevel.error, "Could not set the date format. ???");
				// A pattern starting with any other letter falls back to month-day-year order.
				strSql += "mdy";
			}

			return strSql;
		}
		
		public static void SetDateFormat(SqlCeConnection sqlConn)
		{
			SqlCeCommand sqlCommand = sqlConn.CreateCommand();

			// Affects only this connection, so it has to be issued on the same connection that
			// later runs the date-dependent statements.
			sqlCommand.CommandText = "set dateformat " + CurrentDateTimeFormat();
			sqlCommand.ExecuteNonQuery();
		}
		
		public static WtSqlResults ExecuteSql(string strConnectionString, string strDatabaseName, string strSql)
		{
			SqlCeConnection sqlConnect = null;
			WtSqlResults wtResults = null;

			try
			{
				// Opens a private connection for this one statement; the finally block closes it
				// whether or not the query throws.
				sqlConnect = GetSqlCeConnection(strConnectionString);
				wtResults = ExecuteSql(sqlConnect, null, strSql);
			}
			finally
			{
				if (sqlConnect != null && sqlConnect.State == System.Data.ConnectionState.Open)
				{
					sqlConnect.Close();
				}
			}

			return wtResults;
		}
		
		public static WtSqlResults ExecuteSqlWithParameters(string strConnectionString, string strDatabaseName, string strSql, Hashtable htParameters)
		{
			SqlCeConnection sqlConnect = null;
			WtSqlResults wtResults = null;

			try
			{
				sqlConnect = GetSqlCeConnection(strConnectionString);
				// Same open-run-close pattern as ExecuteSql, but the connection is switched to the
				// master database before closing when it is still open.
				wtResults = ExecuteSqlWithParameters(sqlConnect, null, strSql, htParameters);
			}
			finally
			{
				if (sqlConnect != null)
				{
					if (sqlConnect.State == System.Data.ConnectionState.Open)
						sqlConnect.ChangeDatabase("master");
					sqlConnect.Close();
				}
			}

			return wtResults;
		}
		
		public static WtSqlResults ExecuteSql(SqlCeConnection sqlConn, SqlCeTransaction sqlTran, string strSql)
		{
			WtSqlResults wtResults = null;
			
			try
			{
				// Elapsed time covers execution and buffering of all rows into WtSqlResults, not
				// just the server call.
				DateTime dtStart = DateTime.Now;
				
				Log(WtLogLevel.debug, strSql);
				using (SqlCeCommand sqlCommand = new SqlCeCommand(strSql, sqlConn))
				{
					if (sqlTran != null)
						sqlCommand.Transaction = sqlTran;

					using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader( ))
					{
						
						// All rows are copied into memory here, so the reader can be closed and
						// the results stay usable after the connection closes.
						wtResults = new WtSqlResults(sqlReader);
						
						sqlReader.Close( );
					}
				}

				DateTime dtStop = DateTime.Now;
				TimeSpan tsElasped = dtStop.Subtract(dtStart);
				
				System.Text.StringBuilder sbTiming = new System.Text.StringBuilder();
				sbTiming.Append("Rows: ");
				sbTiming.Append(wtResults.GetRowCount().ToString().PadLeft(4, ' '));
				sbTiming.Append("  MS: ");
				// Milliseconds is the millisecond component of the span (0 to 999), so a 1.25
				// second query logs 250.
				sbTiming.Append(tsElasped.Milliseconds.ToString().PadLeft(4, ' '));
				sbTiming.Append(" SQL: ");
				sbTiming.Append(strSql);
				Log(WtLogLevel.notify, sbTiming.ToString());
			}
			catch (SqlCeException ex)
		    {
				Log(WtLogLevel.error, "Error executing sql statment: " + strSql);
				Log(WtLogLevel.error, ex.ToString( ));
				Log(WtLogLevel.error, ex.Message);
				
				// Only SqlCeException is wrapped, as WtDbException with code
				// WT_DBERROR_SQL_PROBLEM and the original as inner exception; other exceptions
				// reach the caller unchanged.
				throw (new WtDbException(WtDbException.WT_DBERROR_SQL_PROBLEM, "Error executing sql statement", ex));
			}

			return wtResults;
		}

		public static WtSqlResults ExecuteSqlWithParameters(
			SqlCeConnection sqlConn, 
			SqlCeTransaction sqlTran, 
			string strSql, 
			Hashtable htParameters)
		{
			WtSqlResults wtResults = null;
			
			try
			{
				DateTime dtStart = DateTime.Now;
				
				Log(WtLogLevel.debug, strSql);
				SqlCeCommand sqlCommand = new SqlCeCommand(strSql, sqlConn);
				if(sqlTran != null)
					sqlCommand.Transaction = sqlTran;

				if (htParameters != null)
				{
					IDictionaryEnumerator e = htParameters.GetEnumerator();
					while (e.MoveNext()) 
					{
						// Every Hashtable value is cast to byte[], so any other value type throws
						// InvalidCastException, which is not wrapped.
						byte[] baData = (byte[])e.Value;
						string strParameter = e.Key.ToString();
						if (!strParameter.StartsWith("@"))
						{
							// Keys without a leading "@" get a prefix, e.g. key "1" becomes
							// "@WtBinaryParm1"; the SQL text must use that name.
							strParameter = "@WtBinaryParm" + strParameter;
						}
						// Each parameter is typed Image with its size set to the array length.
						sqlCommand.Parameters.Add(strParameter, SqlDbType.Image, baData.Length).Value = baData;
					}
					SqlCeDataReader sqlReader = sqlCommand.ExecuteReader( );
					
					wtResults = new WtSqlResults(sqlReader);
					
					sqlReader.Close( );

					DateTime dtStop = DateTime.Now;
					TimeSpan tsElasped = dtStop.Subtract(dtStart);
				
					System.Text.StringBuilder sbTiming = new System.Text.StringBuilder();
					sbTiming.Append("Rows: ");
					sbTiming.Append(wtResults.GetRowCount().ToString().PadLeft(4, ' '));
					sbTiming.Append("  MS: ");
					sbTiming.Append(tsElasped.Milliseconds.ToString().PadLeft(4, ' '));
					sbTiming.Append(" SQL: ");
					sbTiming.Append(strSql);
					Log(WtLogLevel.notify, sbTiming.ToString());
				}
				else
				{
					Log(WtLogLevel.error, "Failed to retrieve parameters for sql statement: " + strSql);
					// A null parameter table is reported with WtDbException; it is not a
					// SqlCeException, so it passes straight through the catch below.
					throw (new WtDbException(WtDbException.WT_DBERROR_SQL_PROBLEM));
				}
			}
			catch (SqlCeException ex)
		    {
				Log(WtLogLevel.error, "Error executing sql statment: " + strSql);
				Log(WtLogLevel.error, ex.ToString( ));
				
				throw (new WtDbException(WtDbException.WT_DBERROR_SQL_PROBLEM, "Error executing sql statement", ex));
			}

			return wtResults;
		}
		
		public static void ExecuteNonQuery(string strConnectionString, string strDatabaseName, string str)
		{
			SqlCeConnection sqlConnect = null;

			try
			{
				// The inner overload closes this connection itself because no transaction is
				// passed, so the finally here finds it already closed.
				sqlConnect = GetSqlCeConnection(strConnectionString);
				ExecuteNonQuery(sqlConnect, null, str);
			}
			finally
			{
				if (sqlConnect != null)
				{
					if (sqlConnect.State == System.Data.ConnectionState.Open)
						sqlConnect.ChangeDatabase("master");
					sqlConnect.Close();
				}
			}
		}
		
		public static void ExecuteNonQuery(SqlCeConnection sqlConn, SqlCeTransaction sqlTran, string str)
		{
			try
			{
				Log(WtLogLevel.debug, str);
				
				SqlCeCommand sqlCommand = new SqlCeCommand(str, sqlConn);
				if(sqlTran != null)
					sqlCommand.Transaction = sqlTran;
				sqlCommand.ExecuteNonQuery();
				
				Log(WtLogLevel.notify, str);
			}
			catch (SqlCeException ex)
		    {
				Log(WtLogLevel.error, "Error executing sql statment: " + str);
				
				throw (new WtDbException(WtDbException.WT_DBERROR_SQL_PROBLEM, "Error executing sql statement", ex));
			}
			finally
			{
				// Without a transaction this closes the caller's connection after a single
				// statement; with a transaction the connection stays open so further statements
				// and the commit can use it.
				if (sqlConn != null && sqlTran == null)
				{
					if (sqlConn.State == System.Data.ConnectionState.Open)
						sqlConn.ChangeDatabase("master");
					sqlConn.Close();
				}
			}
		}

		public static WtSqlResults ExecuteSql(WtSqlBase sql)
		{ 
			// Runs on a new connection built from the static ConnectionString.
			return ExecuteSql(sql.ToSqlString()); 
		}
		
		public static WtSqlResults ExecuteSql(SqlCeConnection sqlConn, SqlCeTransaction sqlTran, WtSqlBase sql)
		{
			// A null connection means open-and-close a fresh one; the transaction is then ignored.
			if (sqlConn == null)
			{
				return ExecuteSql(sql);
			}
			
			return ExecuteSql(sqlConn, sqlTran, sql.ToSqlString());
		}
		
		public static void Log(WtLogLevel level, string str)
		{
			// Reads the static logger on every call, so messages go to whatever delegate is
			// current at that moment.
			if (m_Logger != null) m_Logger(level, str); 
		}

		public static WtSqlResults ExecuteSql(string strSql)
		{
			// Uses the static defaults, so any thread changing ConnectionString or DatabaseName
			// changes the target of these calls.
			return ExecuteSql(m_strConnectionString, m_strDatabaseName, strSql);
		}
		
		public static WtSqlResults ExecuteSqlWithParameters(string strSql, Hashtable htParameters)
		{
			return ExecuteSqlWithParameters(m_strConnectionString, m_strDatabaseName, strSql, htParameters);
		}
		
		private static string m_strConnectionString = 
				"data source=(local);initial catalog=master;persist security info=False;user id=sa;workstation id=Example Workstation;packet size=4096";
		private static string m_strDatabaseName = "mi3";
		private static bool m_bSetAnsiWarningOn = true;

		public static string ConnectionString
		{
			get { return m_strConnectionString; }
			set 
			{
				// A new value is logged at notify level only when it differs from the current one;
				// the assignment happens either way.
				if (!m_strConnectionString.Equals(value))
				{
					Log(WtLogLevel.notify, value);
				}
				m_strConnectionString = value; 
			}
		}

		public static string DatabaseName
		{
			get { return m_strDatabaseName; }
			set { m_strDatabaseName = value; }
		}
        
		public static bool SetAnsiWarningOn
		{
			get { return m_bSetAnsiWarningOn; }
			set { m_bSetAnsiWarningOn = value; }
		}
		
        static PelmeviaLoggerDelegate m_Logger = null;

		public static int GetColumnType(string sTable, string sColumn)
		{
			// Table and column names are embedded as SQL literals with single quotes doubled, e.g.
			// "o'x" becomes "o''x".
			string sql = "select c.xtype from syscolumns c where id = object_id('";
			sql += WtSqlBase.FixQuotes(sTable);
			sql += "') and c.name = '";
			sql += WtSqlBase.FixQuotes(sColumn);
			sql += "'";

            // TYPE_IS_STRING is what callers get for an unknown column, an empty xtype, a code in
            // none of the lists, or any failure.
            int iColumnType = TYPE_IS_STRING;	// default is string

			try
			{
				// Goes through the static connection, so it inspects whichever database
				// ConnectionString points at.
				WtSqlResults wtResults = ExecuteSql(sql);
				if (wtResults.GetRowCount() > 0)
				{
					// Only the first row is read; the later tests run in order, so integer beats
					// decimal, then date, then bool.
					string sType = wtResults.GetValueAsString("xtype", 0);
					if (sType.Length > 0)
					{
						if (STR_INTEGER_DATA_TYPES.IndexOf(sType.ToString(), 0, WtDbConnectionMgr.STR_INTEGER_DATA_TYPES.Length) >= 0)
						{
                            iColumnType = WtDbConnectionMgr.TYPE_IS_NUMBER;
						}
						else if (STR_REAL_DATA_TYPES.IndexOf(sType.ToString(), 0, WtDbConnectionMgr.STR_REAL_DATA_TYPES.Length) >= 0)
						{
							iColumnType = WtDbConnectionMgr.TYPE_IS_DECIMAL;
						}
						else if (STR_DATE_DATA_TYPES.IndexOf(sType.ToString(), 0, WtDbConnectionMgr.STR_DATE_DATA_TYPES.Length) >= 0)
						{
							iColumnType = WtDbConnectionMgr.TYPE_IS_DATETIME;
						}
						else if (STR_BOOL_DATA_TYPES.IndexOf(sType.ToString(), 0, WtDbConnectionMgr.STR_BOOL_DATA_TYPES.Length) >= 0)
						{
							iColumnType = WtDbConnectionMgr.TYPE_IS_BOOL;
						}

					}
				}
			}
			catch (Exception)
			{
			}

			// The empty catch above swallows every exception, including connection and SQL
			// failures, so errors show only in the log written by ExecuteSql.
			return iColumnType;
		}
	}

}
