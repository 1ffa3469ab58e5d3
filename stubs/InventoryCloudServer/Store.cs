// Stand-in for the tenant's InventoryCloud server: its store, a SQLite file in the data folder made from the
// program's schema (InventoryCloud.sql), the server's own tables (ServerTables.sql) and the seed data (seed.sql).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace InventoryCloudServer
{
    /// <summary>
    /// One row of a query: column name to value (DBNull becomes null), with converting getters.
    /// </summary>
    public class Row : Dictionary<string, object>
    {
        /// <summary>Creates an empty row whose column names are compared without case.</summary>
        public Row() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        /// <summary>The column as an int (0 when null).</summary>
        public int Int(string sColumn)
        {
            object value = this[sColumn];
            return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The column as a double (0 when null).</summary>
        public double Double(string sColumn)
        {
            object value = this[sColumn];
            return value == null ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The column as a string (null when null).</summary>
        public string Text(string sColumn)
        {
            object value = this[sColumn];
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The column as a date (null when null or empty).</summary>
        public DateTime? Date(string sColumn)
        {
            object value = this[sColumn];
            if (value == null || value is string && ((string)value).Length == 0)
            {
                return null;
            }
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            return DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>The column as a flag: true for 'T', '1', 'Y' or 'True'.</summary>
        public bool Flag(string sColumn)
        {
            string sValue = Text(sColumn);
            return sValue == "T" || sValue == "1" || sValue == "Y" || string.Equals(sValue, "True", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// The server's SQLite store: one connection, one transaction per request, statements with parameters @p0, @p1 ...
    /// </summary>
    public class Store : IDisposable
    {
        /// <summary>The format dates are stored in.</summary>
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        static readonly Regex s_createTable = new Regex(@"^\s*CREATE\s+TABLE\s+(?:IF\s+NOT\s+EXISTS\s+)?[\[""]?(\w+)", RegexOptions.IgnoreCase);

        SqliteConnection m_cn;
        SqliteTransaction m_trans;

        /// <summary>
        /// Opens the store file, creating it when absent from the schema, the server tables and the seed data found
        /// in sProgramFolder; fnPrepare runs on a new store after the tables exist and before the seed data.
        /// </summary>
        public Store(string sFile, string sProgramFolder, Action<Store> fnPrepare)
        {
            FileName = sFile;
            SchemaFile = Path.Combine(sProgramFolder, "InventoryCloud.sql");
            SchemaTables = new List<string>();
            foreach (string sStatement in SplitStatements(File.ReadAllText(SchemaFile)))
            {
                Match match = s_createTable.Match(sStatement);
                if (match.Success)
                {
                    SchemaTables.Add(match.Groups[1].Value);
                }
            }

            bool bNew = !File.Exists(sFile);
            m_cn = new SqliteConnection("Data Source=" + sFile);
            m_cn.Open();
            if (bNew)
            {
                Begin();
                RunFile(SchemaFile);
                RunFile(Path.Combine(sProgramFolder, "ServerTables.sql"));
                fnPrepare(this);
                RunFile(Path.Combine(sProgramFolder, "seed.sql"));
                Commit();
            }
        }

        /// <summary>The store's file.</summary>
        public string FileName { get; private set; }

        /// <summary>The program's schema file (InventoryCloud.sql).</summary>
        public string SchemaFile { get; private set; }

        /// <summary>The tables of the program's schema, in the schema's order.</summary>
        public List<string> SchemaTables { get; private set; }

        /// <summary>Splits a SQL file into its statements (ended by ';', outside quotes; '--' comments dropped).</summary>
        public static List<string> SplitStatements(string sSql)
        {
            List<string> statements = new List<string>();
            StringBuilder sbStatement = new StringBuilder();
            bool bInQuote = false;
            for (int i = 0; i < sSql.Length; i++)
            {
                char c = sSql[i];
                if (!bInQuote && c == '-' && i + 1 < sSql.Length && sSql[i + 1] == '-')
                {
                    while (i < sSql.Length && sSql[i] != '\n')
                    {
                        i++;
                    }
                    sbStatement.Append('\n');
                    continue;
                }
                if (c == '\'')
                {
                    bInQuote = !bInQuote;
                }
                if (c == ';' && !bInQuote)
                {
                    if (sbStatement.ToString().Trim().Length > 0)
                    {
                        statements.Add(sbStatement.ToString().Trim());
                    }
                    sbStatement.Length = 0;
                    continue;
                }
                sbStatement.Append(c);
            }
            if (sbStatement.ToString().Trim().Length > 0)
            {
                statements.Add(sbStatement.ToString().Trim());
            }
            return statements;
        }

        /// <summary>Runs every statement of a SQL file, one by one.</summary>
        public void RunFile(string sFile)
        {
            foreach (string sStatement in SplitStatements(File.ReadAllText(sFile)))
            {
                Execute(sStatement);
            }
        }

        /// <summary>Begins the request's transaction.</summary>
        public void Begin()
        {
            m_trans = m_cn.BeginTransaction();
        }

        /// <summary>Commits the request's transaction.</summary>
        public void Commit()
        {
            if (m_trans != null)
            {
                m_trans.Commit();
                m_trans = null;
            }
        }

        /// <summary>Rolls the request's transaction back, if one is open.</summary>
        public void Rollback()
        {
            if (m_trans != null)
            {
                m_trans.Rollback();
                m_trans = null;
            }
        }

        SqliteCommand Command(string sSql, object[] args)
        {
            SqliteCommand command = new SqliteCommand(sSql, m_cn, m_trans);
            for (int i = 0; i < args.Length; i++)
            {
                object value = args[i];
                if (value is DateTime)
                {
                    value = ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
                }
                else if (value is bool)
                {
                    value = (bool)value ? "T" : "F";
                }
                command.Parameters.Add(new SqliteParameter("@p" + i, value ?? DBNull.Value));
            }
            return command;
        }

        /// <summary>Runs a statement; returns the number of rows changed.</summary>
        public int Execute(string sSql, params object[] args)
        {
            using (SqliteCommand command = Command(sSql, args))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Runs a query and returns its first column of its first row (null when none).</summary>
        public object Scalar(string sSql, params object[] args)
        {
            using (SqliteCommand command = Command(sSql, args))
            {
                object value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>Runs a query and returns its first column of its first row as an int (0 when none).</summary>
        public int ScalarInt(string sSql, params object[] args)
        {
            object value = Scalar(sSql, args);
            return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Runs a query and returns its rows.</summary>
        public List<Row> Query(string sSql, params object[] args)
        {
            List<Row> rows = new List<Row>();
            using (SqliteCommand command = Command(sSql, args))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Row row = new Row();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>Runs a query and returns its first row (null when none).</summary>
        public Row QueryRow(string sSql, params object[] args)
        {
            List<Row> rows = Query(sSql, args);
            return rows.Count > 0 ? rows[0] : null;
        }

        /// <summary>The next free id of a table: the highest id plus one.</summary>
        public int NextId(string sTable, string sIdColumn)
        {
            return ScalarInt("SELECT COALESCE(MAX(" + sIdColumn + "), 0) + 1 FROM " + sTable);
        }

        /// <summary>A server setting (null when not set).</summary>
        public string GetSetting(string sName)
        {
            object value = Scalar("SELECT value FROM settings WHERE name = @p0", sName);
            return value == null ? null : value.ToString();
        }

        /// <summary>Sets a server setting.</summary>
        public void SetSetting(string sName, string sValue)
        {
            Execute("INSERT OR REPLACE INTO settings (name, value) VALUES (@p0, @p1)", sName, sValue);
        }

        /// <summary>Closes the store.</summary>
        public void Dispose()
        {
            Rollback();
            if (m_cn != null)
            {
                m_cn.Close();
                m_cn.Dispose();
                m_cn = null;
            }
        }
    }
}
