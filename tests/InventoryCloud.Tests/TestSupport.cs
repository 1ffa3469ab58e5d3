extern alias server;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

using System.Windows.Forms;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Pelmevia.Mobile.PPC.Inventory;
using Pelmevia.Mobile.PPC.Inventory.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// The server stand-in started in this process on a free port with a fresh data folder, and the program logged
    /// on to it the way Logon does (MobileApi.Login, the user's privileges, MobileApi.DownloadDatabase,
    /// WtPpcUtility.SetupDatabaseConnection), with WtPpcUtility.AppPath in a fresh folder. Dispose closes the
    /// database, stops the server and deletes both folders.
    /// </summary>
    public sealed class LoggedOnProgram : IDisposable
    {
        /// <summary>Starts the server and, unless bLogOn is false, logs on as sUser.</summary>
        public LoggedOnProgram(string sUser = "admin", string sPassword = "admin", bool bLogOn = true)
        {
            // Port 0 makes the OS pick a free port; the probe is stopped so the server can bind
            // that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new server::InventoryCloudServer.Server(nPort, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            Server.Start();

            AppFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(AppFolder);
            // The separator is appended here, since AppFolder itself has none.
            WtPpcUtility.AppPath = AppFolder + Path.DirectorySeparatorChar;
            WtConfigData.CreateAppConfigFileIfNeeded();
            // Without a log-on, the server and app folder exist but no database or user is set.
            if (!bLogOn)
            {
                return;
            }

            MobileApi.ServerUrl = Server.Url;
            // Login must come first: the privileges call and the download both use the logged-in
            // user's id and session.
            Assert.True(MobileApi.Login(sUser, sPassword));
            UserPrivilegeModel privileges = new PublicUsersApi(MobileApi.ApiClient).PublicUsersGetUserPrivileges(MobileApi.ApiClient.LoggedInUserId).Data;
            // The path is set before the download, which writes the database there.
            WtPpcUtility.DatabaseFilePath = Path.Combine(Path.Combine(AppFolder, "Database"), "InventoryCloud.sdf");
            Assert.True(MobileApi.DownloadDatabase(true));
            Assert.True(WtPpcUtility.SetupDatabaseConnection(true));

            WtPpcUtility.UserLoggedOn = new WtCurrentUser();
            WtPpcUtility.UserLoggedOn.UserID = MobileApi.ApiClient.LoggedInUserId;
            // RoleId is nullable; .Value throws when the server sends none.
            WtPpcUtility.UserLoggedOn.RoleId = privileges.RoleId.Value;
            WtPpcUtility.UserLoggedOn.UserName = sUser;
            WtPpcUtility.SetUserWorkingSites(MobileApi.ApiClient.LoggedInUserId, privileges.WorkingSites);
            Assert.True(WtPpcUtility.SetUserSecurityPrivileges(privileges));
        }

        /// <summary>The server stand-in.</summary>
        public server::InventoryCloudServer.Server Server { get; private set; }

        /// <summary>The program's folder (WtPpcUtility.AppPath): AppConfig.xml and Database\InventoryCloud.sdf.</summary>
        public string AppFolder { get; private set; }

        /// <summary>Waits for the delta sync a log-on starts in the background (WtSyncRules.HiddenDownload) to end.</summary>
        public static void JoinBackgroundSync()
        {
            // workerThread is null when no background sync was started.
            System.Threading.Thread worker = (System.Threading.Thread)typeof(WtSyncRules).GetField("workerThread", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            if (worker != null)
            {
                worker.Join();
            }
        }

        /// <summary>The server's quantity on hand of an item at a location (all track-by values).</summary>
        public double OnHand(int nItemId, int nLocationId)
        {
            // TOTAL gives 0.0 rather than NULL when no row matches, so an item never stocked at a
            // location reads 0. It sums every track-by row.
            return Server.Query("SELECT TOTAL(total_qty) AS qty FROM item_inventory WHERE item_id = @p0 AND location_id = @p1", nItemId, nLocationId)[0].Double("qty");
        }

        public void Dispose()
        {
            // The background sync is joined before the database it may be using is closed. The
            // user is cleared so the next test starts logged off.
            JoinBackgroundSync();
            WtPpcUtility.CloseDatabaseConnection();
            WtPpcUtility.UserLoggedOn = null;
            // The server is stopped before its data folder is deleted.
            Server.Stop();
            Directory.Delete(Server.DataFolder, true);
            Directory.Delete(AppFolder, true);
        }
    }

    /// <summary>
    /// Driving the program's screens from a test: open a modal screen and act on it, close the message boxes a
    /// handler shows (reading their texts), and reach a form's private handlers and controls.
    /// </summary>
    public static class TestSupport
    {
        /// <summary>
        /// Runs open (which shows a form of type T modally, e.g. form.ShowDialog() or a menu click); once the form is
        /// visible, calls whileShown with it on this thread, inside the form's modal loop. whileShown must close the
        /// form (e.g. through its OK or Cancel handler). Fails when no such form was shown.
        /// </summary>
        public static void WhenShown<T>(Action<T> whileShown, Action open) where T : Form
        {
            bool bShown = false;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // The first visible form of type T is taken, so a T that is still hidden is not
                // picked up.
                T form = OpenForms().OfType<T>().FirstOrDefault(f => f.Visible);
                if (bShown || form == null)
                {
                    return;
                }
                // Set and stopped before whileShown runs, because whileShown runs nested loops in
                // which the timer could tick again and call it a second time.
                bShown = true;
                timer.Stop();
                whileShown(form);
            };
            timer.Start();
            try
            {
                open();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.True(bShown, typeof(T).Name + " was not shown");
        }

        /// <summary>
        /// Runs action on this thread, closing every message box it shows (as if its first button were pressed);
        /// returns the texts of those message boxes in order.
        /// </summary>
        public static List<string> CloseMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // OpenForms returns a copy, so closing a box inside the loop is allowed.
                foreach (Form form in OpenForms())
                {
                    // Mono's MessageBox is a form of its own, MessageBox.MessageBoxForm, holding the text in msgbox_text.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null && form.Visible)
                    {
                        texts.Add((string)text.GetValue(form));
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>
        /// Runs action on this thread, answering every message box it shows with the button whose text is sButton
        /// (e.g. "Yes"); returns the texts of those message boxes in order.
        /// </summary>
        public static List<string> AnswerMessageBoxes(string sButton, Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in OpenForms())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    // A box without a button of that text is left open.
                    Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == sButton);
                    if (text != null && form.Visible && button != null)
                    {
                        texts.Add((string)text.GetValue(form));
                        button.PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>Calls a method of target by name, private ones too (e.g. a form's "OKButton_Click").</summary>
        public static object Call(object target, string sMethod, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Unwrapped so the test sees the handler's own exception, not the reflection
                // wrapper.
                throw ex.InnerException;
            }
        }

        /// <summary>Clicks a form's button through its private Click handler, e.g. Click(form, "FindButton_Click").</summary>
        public static void Click(Form form, string sHandler)
        {
            // The form itself is passed as the sender.
            Call(form, sHandler, form, EventArgs.Empty);
        }

        /// <summary>Reads a field of target by name, private ones too (e.g. a form's controls).</summary>
        public static T Field<T>(object target, string sField)
        {
            // Base types are walked because GetField does not return private fields declared on a
            // base class.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(sField, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, sField);
        }

        /// <summary>The texts of a list view's rows.</summary>
        public static List<string> Rows(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(item => item.Text).ToList();
        }

        static List<Form> OpenForms()
        {
            return Application.OpenForms.Cast<Form>().ToList();
        }
    }
}
