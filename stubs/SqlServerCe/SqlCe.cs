// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): the members the program calls, handing on to
// SQLite through Mono.Data.Sqlite. One SQLite connection per database file and thread is shared by every
// SqlCeConnection opened on it there, so a transaction begun on one connection also covers statements made through
// another on the same thread, and a transaction begun inside another nests as a savepoint. The only dialect
// translated is the "select [distinct] top (N)" that Pelmevia.DataAccess.SqlCe emits.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : Exception
    {
        public SqlCeException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>The SQLite connection that every SqlCeConnection to one file on one thread shares.</summary>
    internal class SharedConnection
    {
        static readonly Dictionary<string, SharedConnection> s_open = new Dictionary<string, SharedConnection>();
        readonly string m_sKey;
        internal SqliteConnection Sqlite;
        internal int Users;
        internal int Depth;

        SharedConnection(string sKey, string sFile)
        {
            m_sKey = sKey;
            Sqlite = new SqliteConnection("Data Source=" + sFile + ";Version=3;Journal Mode=WAL;");
            Sqlite.Open();
            Execute("PRAGMA busy_timeout=30000;");
        }

        internal static SharedConnection Acquire(string sFile)
        {
            string sKey = Path.GetFullPath(sFile) + "|" + Thread.CurrentThread.ManagedThreadId;
            lock (s_open)
            {
                SharedConnection shared;
                if (!s_open.TryGetValue(sKey, out shared))
                {
                    shared = new SharedConnection(sKey, sFile);
                    s_open.Add(sKey, shared);
                }
                shared.Users++;
                return shared;
            }
        }

        internal void Release()
        {
            lock (s_open)
            {
                if (--Users > 0)
                {
                    return;
                }
                s_open.Remove(m_sKey);
            }
            Sqlite.Close();
            Sqlite.Dispose();
        }

        internal void Execute(string sSql)
        {
            using (SqliteCommand command = new SqliteCommand(sSql, Sqlite))
            {
                command.ExecuteNonQuery();
            }
        }
    }

    public class SqlCeConnection : IDisposable
    {
        readonly string m_sFile;
        SharedConnection m_shared;

        public SqlCeConnection(string connectionString)
        {
            Match match = Regex.Match(connectionString ?? "", @"data\s*source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            m_sFile = match.Success ? match.Groups[1].Value.Trim().Trim('"', '\'') : "";
        }

        public ConnectionState State
        {
            get { return m_shared == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        internal SharedConnection Shared
        {
            get
            {
                if (m_shared == null)
                {
                    throw new InvalidOperationException("The connection is not open.");
                }
                return m_shared;
            }
        }

        public void Open()
        {
            if (m_shared != null)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            if (!File.Exists(m_sFile))
            {
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + m_sFile + " ]", null);
            }
            m_shared = SharedConnection.Acquire(m_sFile);
        }

        public void Close()
        {
            if (m_shared != null)
            {
                m_shared.Release();
                m_shared = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public void ChangeDatabase(string databaseName)
        {
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(Shared);
        }
    }

    public class SqlCeTransaction : IDisposable
    {
        readonly SharedConnection m_shared;
        readonly string m_sSavepoint;
        bool m_bDone;

        internal SqlCeTransaction(SharedConnection shared)
        {
            m_shared = shared;
            m_sSavepoint = "sp" + (++shared.Depth);
            shared.Execute("SAVEPOINT " + m_sSavepoint);
        }

        public void Commit()
        {
            End("RELEASE " + m_sSavepoint);
        }

        public void Rollback()
        {
            End("ROLLBACK TO " + m_sSavepoint + "; RELEASE " + m_sSavepoint);
        }

        public void Dispose()
        {
            if (!m_bDone)
            {
                Rollback();
            }
        }

        void End(string sSql)
        {
            if (m_bDone)
            {
                throw new InvalidOperationException("The transaction has already been committed or rolled back.");
            }
            m_bDone = true;
            m_shared.Depth--;
            m_shared.Execute(sSql);
        }
    }

    public class SqlCeParameter
    {
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class SqlCeParameterCollection
    {
        internal readonly List<SqlCeParameter> Items = new List<SqlCeParameter>();

        /// <summary>
        /// Unlike the real collection, which gives the new parameter this SqlDbType and size, this
        /// stub ignores both. SQLite binds the value by its runtime type, and nothing is padded or
        /// cut to the size.
        /// </summary>
        public SqlCeParameter Add(string parameterName, SqlDbType type, int size)
        {
            SqlCeParameter parameter = new SqlCeParameter { ParameterName = parameterName };
            Items.Add(parameter);
            return parameter;
        }
    }

    public class SqlCeCommand : IDisposable
    {
        static readonly Regex s_top = new Regex(@"^(\s*select\s+(?:distinct\s+)?)top\s*\(\s*(\d+)\s*\)", RegexOptions.IgnoreCase);
        readonly SqlCeConnection m_conn;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            m_conn = connection;
            Parameters = new SqlCeParameterCollection();
        }

        public string CommandText { get; set; }
        public SqlCeTransaction Transaction { get; set; }
        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Prepare())
            {
                return Run(() => command.ExecuteNonQuery());
            }
        }

        public SqlCeDataReader ExecuteReader()
        {
            SqliteCommand command = Prepare();
            return new SqlCeDataReader(command, Run(() => command.ExecuteReader()));
        }

        /// <summary>
        /// Empty here, unlike the real command, which frees its resources. The SQLite command made
        /// by ExecuteReader is disposed by the reader's Close instead.
        /// </summary>
        public void Dispose()
        {
        }

        SqliteCommand Prepare()
        {
            string sSql = CommandText;
            Match top = s_top.Match(sSql);
            if (top.Success)
            {
                sSql = top.Groups[1].Value + sSql.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[2].Value;
            }
            SqliteCommand command = new SqliteCommand(sSql, m_conn.Shared.Sqlite);
            foreach (SqlCeParameter parameter in Parameters.Items)
            {
                command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
            }
            return command;
        }

        static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }
    }

    /// <summary>Reads rows back with the CLR types SQL CE gives its column types (int, numeric, datetime, nvarchar).</summary>
    public class SqlCeDataReader : IDisposable
    {
        static readonly string[] s_dateFormats = { "MM/dd/yyyy HH:mm:ss", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd" };
        readonly SqliteCommand m_command;
        readonly SqliteDataReader m_reader;

        internal SqlCeDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            m_command = command;
            m_reader = reader;
        }

        public int FieldCount
        {
            get { return m_reader.FieldCount; }
        }

        public string GetName(int ordinal)
        {
            return m_reader.GetName(ordinal);
        }

        public bool Read()
        {
            return m_reader.Read();
        }

        public object GetValue(int ordinal)
        {
            if (m_reader.IsDBNull(ordinal))
            {
                return DBNull.Value;
            }
            string sType = (m_reader.GetDataTypeName(ordinal) ?? "").ToLowerInvariant();
            if (sType.Contains("date") || sType.Contains("time"))
            {
                // SQL CE hands back a datetime column as a DateTime. This stub parses the stored
                // text instead, so text in none of the listed formats throws a FormatException.
                return DateTime.ParseExact(m_reader.GetString(ordinal), s_dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
            }
            object value = m_reader.GetValue(ordinal);
            // This also matches bigint, smallint and tinyint. The real reader gives Int64, Int16
            // and Byte for those, but this stub gives Int32 for all of them, and Convert.ToInt32
            // throws OverflowException on a bigint value outside the Int32 range.
            if (sType.Contains("int"))
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            // In SQL CE, float reads back as Double and real as Single. This stub turns both into
            // Decimal, as it does numeric and money.
            if (sType.Contains("numeric") || sType.Contains("decimal") || sType.Contains("money") || sType.Contains("float") || sType.Contains("real"))
            {
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            if (sType.Contains("char") || sType.Contains("text"))
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (value is long)
            {
                return Convert.ToInt32(value);
            }
            if (value is double)
            {
                return Convert.ToDecimal(value);
            }
            return value;
        }

        public void Close()
        {
            m_reader.Close();
            m_command.Dispose();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
