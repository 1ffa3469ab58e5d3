/*
 * Drives the Logon screen's OK handler against program.Server and checks what a log-on leaves
 * behind. The tests cover the device database file, the logged-on user and the role's rights, the
 * messages that keep the screen open, and a second log-on that takes in changes made on the
 * server. LogOn fills the screen and collects the message box texts. Select reads one value back
 * from the device database.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Inventory;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// Logging on through the Logon screen's OK against the server stand-in: the database download, the user and
    /// the role's privileges, the error paths, and the delta sync of a second log-on.
    /// </summary>
    public class LogonTests
    {
        /// <summary>
        /// Sets the server URL, a fixed device name, the user and the password, then clicks OK. The
        /// list holds the texts of the message boxes closed during the click, so an empty list
        /// means the log-on showed no message.
        /// </summary>
        static List<string> LogOn(Logon logon, string sServerUrl, string sUser, string sPassword)
        {
            TestSupport.Field<TextBox>(logon, "ServerUrlEdit").Text = sServerUrl;
            TestSupport.Field<TextBox>(logon, "DeviceNameEdit").Text = "dev1";
            TestSupport.Field<TextBox>(logon, "LogonEdit").Text = sUser;
            TestSupport.Field<TextBox>(logon, "PasswordEdit").Text = sPassword;
            return TestSupport.CloseMessageBoxes(() => TestSupport.Call(logon, "ClickOKButton"));
        }

        /// <summary>
        /// Builds a one-column SELECT on the device database connection. sWhere is used as written,
        /// so "1 = 1" matches every row, and callers read row 0, column 0 of the result.
        /// </summary>
        static WtSqlResults Select(string sColumn, string sTable, string sWhere)
        {
            WtSqlSelect select = new WtSqlSelect();
            select.AddSelectColumn(sColumn);
            select.AddFromTable(sTable);
            select.AddWhereCriteria(sWhere);
            return select.ExecuteSql(WtPpcUtility.cn, null);
        }

        [Fact]
        public void LogOnDownloadsTheDatabaseAndAppliesTheRolePrivileges()
        {
            using (LoggedOnProgram program = new LoggedOnProgram("clerk", "clerk", false))
            {
                Logon logon = new Logon();
                // No message and a DialogResult of OK together mean the log-on succeeded.
                Assert.Empty(LogOn(logon, program.Server.Url, "clerk", "clerk"));

                Assert.Equal(DialogResult.OK, logon.DialogResult);
                Assert.StartsWith(program.AppFolder, WtPpcUtility.DatabaseFilePath);
                Assert.True(File.Exists(WtPpcUtility.DatabaseFilePath));
                Assert.Equal(2, Select("count(*)", "sites", "1 = 1").GetValueAsInt(0, 0));

                WtCurrentUser user = WtPpcUtility.UserLoggedOn;
                Assert.Equal("clerk", user.UserName);
                // The clerk's role limits the user to site 1 and grants only the add, remove, move
                // and details rights checked here.
                Assert.Equal("1", user.WorkingSites);
                Assert.True(user.CanAddInventory && user.CanRemove && user.CanMove && user.CanDetails);
                Assert.False(user.CanAdjust || user.CanAudit || user.CanReceive || user.CanShip || user.CanBuild || user.CanNewCustomer || user.CanAccessAllSite);
            }
        }

        [Fact]
        public void AnEmptyFieldOrAWrongPasswordKeepsTheLogonScreen()
        {
            using (LoggedOnProgram program = new LoggedOnProgram("admin", "admin", false))
            {
                Logon logon = new Logon();
                TestSupport.WhenShown<Logon>(form =>
                {
                    // An empty password gives exactly this one message and puts focus back in the
                    // password box.
                    Assert.Equal(new[] { "Please fill out Password." }, LogOn(form, program.Server.Url, "admin", ""));
                    Assert.True(TestSupport.Field<TextBox>(form, "PasswordEdit").Focused);

                    // A wrong password gives a single message that contains, rather than equals,
                    // this text.
                    List<string> messages = LogOn(form, program.Server.Url, "admin", "wrong");
                    Assert.Single(messages);
                    Assert.Contains("Invalid user name or password.", messages[0]);
                    // Closing the form ends ShowDialog with a result other than OK, as the show
                    // action asserts.
                    form.Close();
                }, () => Assert.NotEqual(DialogResult.OK, logon.ShowDialog()));

                // A refused log-on leaves no user logged on and no database file.
                Assert.Null(WtPpcUtility.UserLoggedOn);
                Assert.False(File.Exists(WtPpcUtility.DatabaseFilePath ?? ""));
            }
        }

        [Fact]
        public void SecondLogOnKeepsTheDatabaseAndAppliesTheServersChanges()
        {
            using (LoggedOnProgram program = new LoggedOnProgram("admin", "admin", false))
            {
                Assert.Empty(LogOn(new Logon(), program.Server.Url, "admin", "admin"));
                // Kept to show, after the second log-on, whether the database was downloaded
                // again.
                System.DateTime? firstDownload = WtConfigData.LastDownload;

                // Changed on the server since: a customer added, a site renamed, a customer deleted.
                new PublicCustomerApi(MobileApi.ApiClient).PublicCustomerPost(new CustomerModel { CustomerNumber = "CUST-777", CustomerFirstName = "Ann", CustomerLastName = "Lee" });
                program.Server.Query("UPDATE sites SET site_name = 'Main DC' WHERE site_id = 1");
                program.Server.Query("DELETE FROM customers WHERE customer_number = 'CUST-002'");

                Assert.Empty(LogOn(new Logon(), program.Server.Url, "admin", "admin"));
                // Waits for the background sync so that the queries below see its changes.
                LoggedOnProgram.JoinBackgroundSync();

                // LastDownload is unchanged, so the second log-on kept the existing database. Even
                // so, the added customer, the renamed site and the deleted customer all reached
                // it.
                Assert.Equal(firstDownload, WtConfigData.LastDownload);
                Assert.Equal(1, Select("count(*)", "customers", "customer_number = 'CUST-777'").GetValueAsInt(0, 0));
                Assert.Equal("Main DC", Select("site_name", "sites", "site_id = 1").GetValueAsString(0, 0));
                Assert.Equal(0, Select("count(*)", "customers", "customer_number = 'CUST-002'").GetValueAsInt(0, 0));
            }
        }
    }
}
