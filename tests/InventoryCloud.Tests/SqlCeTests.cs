/*
 * Checks the WtSqlInsert, WtSqlSelect, WtSqlUpdate and WtSqlDelete builders against a fresh
 * database. OpenDatabase creates a temporary file with a sites table through Mono.Data.Sqlite and
 * opens that same file as a SqlCeConnection. Insert and SelectSites wrap the builders, and the
 * tests run them inside a committed transaction, a rolled-back one, or none. The last test runs
 * under a culture that writes decimals with a comma.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using System.Data.SqlServerCe;
using Mono.Data.Sqlite;
using Pelmevia.DataAccess.SqlCe;
using Xunit;

namespace InventoryCloud.Tests
{
    public class SqlCeTests
    {
        static SqlCeConnection OpenDatabase()
        {
            // A random file name on each call gives every test its own database.
            string sFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sdf");
            using (SqliteConnection create = new SqliteConnection("Data Source=" + sFile))
            {
                create.Open();
                using (SqliteCommand command = new SqliteCommand("create table sites (site_id int primary key, site_name nvarchar(100), qty float)", create))
                {
                    command.ExecuteNonQuery();
                }
            }
            SqlCeConnection cn = new SqlCeConnection("Data Source=" + sFile);
            cn.Open();
            return cn;
        }

        /// <summary>
        /// Every row gets qty 2.5; trans may be null, as in the culture test, to insert outside a
        /// transaction.
        /// </summary>
        static void Insert(SqlCeConnection cn, SqlCeTransaction trans, int nId, string sName)
        {
            WtSqlInsert insert = new WtSqlInsert();
            insert.SetTableName("sites");
            insert.AddColumnValue("site_id", nId);
            insert.AddColumnValue("site_name", sName);
            insert.AddColumnValue("qty", 2.5m);
            insert.ExecuteSql(cn, trans);
        }

        static WtSqlResults SelectSites(SqlCeConnection cn, int nMaxRows)
        {
            WtSqlSelect select = new WtSqlSelect();
            select.AddSelectColumn("site_id");
            select.AddSelectColumn("site_name");
            select.AddSelectColumn("qty");
            select.AddFromTable("sites");
            select.SetOrderBy("site_id");
            // MaxRows 1 returns only the lowest site_id. The tests pass 0 where they read every
            // row, and after the delete one row still comes back with 0.
            select.MaxRows = nMaxRows;
            return select.ExecuteSql(cn, null);
        }

        [Fact]
        public void RecordIsInsertedSelectedUpdatedAndDeletedInCommittedTransaction()
        {
            using (SqlCeConnection cn = OpenDatabase())
            {
                SqlCeTransaction trans = cn.BeginTransaction();
                Insert(cn, trans, 1, "Main");
                Insert(cn, trans, 2, "North");
                trans.Commit();

                // Two rows were committed, but MaxRows 1 leaves only site 1, Main, with its qty of
                // 2.5.
                WtSqlResults results = SelectSites(cn, 1);
                Assert.Equal(1, results.RowCount);
                Assert.Equal(1, results.GetValueAsInt("site_id", 0));
                Assert.Equal("Main", results.GetValueAsString("site_name", 0));
                Assert.Equal(2.5m, results.GetValueAsDecimal("qty", 0));

                WtSqlUpdate update = new WtSqlUpdate();
                update.SetTableName("sites");
                update.AddColumnValue("site_name", "Central");
                update.AddWhereCriteria("site_id", "=", 1);
                update.ExecuteSql(cn, null);
                // Row 0 is site 1 because SelectSites orders by site_id.
                Assert.Equal("Central", SelectSites(cn, 0).GetValueAsString("site_name", 0));

                WtSqlDelete delete = new WtSqlDelete();
                delete.SetTableName("sites");
                delete.AddWhereCriteria("site_id", "=", 1);
                delete.ExecuteSql(cn, null);
                results = SelectSites(cn, 0);
                Assert.Equal(1, results.RowCount);
                Assert.Equal(2, results.GetValueAsInt("site_id", 0));
            }
        }

        [Fact]
        public void RolledBackTransactionLeavesNothing()
        {
            using (SqlCeConnection cn = OpenDatabase())
            {
                SqlCeTransaction trans = cn.BeginTransaction();
                Insert(cn, trans, 1, "Main");
                trans.Rollback();
                Assert.Equal(0, SelectSites(cn, 0).RowCount);
            }
        }

        [Fact]
        public void UnderACultureWithADecimalCommaNumbersStillGoIntoTheSqlWithAPoint()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (SqlCeConnection cn = OpenDatabase())
                {
                    Insert(cn, null, 1, "Main");

                    WtSqlUpdate update = new WtSqlUpdate();
                    update.SetTableName("sites");
                    update.AddColumnValue("qty", 3.5m);
                    // The update changes the row only if this 2.5 criterion matches the stored
                    // qty. Reading back 3.5 therefore shows both numbers reached the database
                    // correctly under de-DE, where 2.5 formats as 2,5.
                    update.AddWhereCriteria("qty", "=", 2.5m);
                    update.ExecuteSql(cn, null);

                    Assert.Equal(3.5m, SelectSites(cn, 0).GetValueAsDecimal("qty", 0));
                }
            }
            finally
            {
                // The culture is restored in finally, so German formatting does not carry over to
                // later code on this thread even if an assertion fails.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
