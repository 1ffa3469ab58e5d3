using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Inventory;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// The app update: with a newer app on the server, a log-on offers it; Yes downloads the CAB behind the progress
    /// dialog, which rejects a file whose checksum does not match, and a good download ends the main menu with the
    /// upgrade result.
    /// </summary>
    public class AppUpdateTests
    {
        /// <summary>
        /// Stands in for a download spoilt on the way: once the server has answered the CAB's size and checksum, its
        /// CAB changes to other bytes of the same size.
        /// </summary>
        class SpoilCabAfterMetaInfo : StringWriter
        {
            /// <summary>
            /// Only WriteLine(string) is overridden and the base is not called, so nothing is
            /// stored. Other writes fall through to StringWriter.
            /// </summary>
            public string CabFile;

            public override void WriteLine(string sLine)
            {
                if (sLine.Contains("meta-info"))
                {
                    // Zero bytes of the same length keep the size the server reported but no
                    // longer match the checksum.
                    File.WriteAllBytes(CabFile, new byte[new FileInfo(CabFile).Length]);
                }
            }
        }

        /// <summary>
        /// Logs on as admin through the Logon screen's OK, answering Yes to every question; onProgress, when given,
        /// acts on the progress dialog and closes it. Returns the texts of the questions and messages.
        /// </summary>
        static List<string> LogOn(string sServerUrl, Action<ApiSyncProgress> onProgress = null)
        {
            Logon logon = new Logon();
            TestSupport.Field<TextBox>(logon, "ServerUrlEdit").Text = sServerUrl;
            TestSupport.Field<TextBox>(logon, "DeviceNameEdit").Text = "dev1";
            TestSupport.Field<TextBox>(logon, "LogonEdit").Text = "admin";
            TestSupport.Field<TextBox>(logon, "PasswordEdit").Text = "admin";
            Action ok = () => TestSupport.Call(logon, "ClickOKButton");
            // With onProgress given, OK is wrapped so that onProgress runs once the progress
            // dialog is shown.
            return TestSupport.AnswerMessageBoxes("Yes", onProgress == null ? ok : () => TestSupport.WhenShown(onProgress, ok));
        }

        [Fact]
        public void YesToTheOfferDownloadsTheCabRejectingABadChecksumAndAGoodOneEndsTheProgramWithTheUpgrade()
        {
            using (LoggedOnProgram program = new LoggedOnProgram("admin", "admin", false))
            {
                string sCabFile = Path.Combine(program.Server.DataFolder, "InventoryCloud.cab");
                byte[] cab = new byte[50000];
                // The fixed seed gives the same random bytes on every run, and they differ from
                // the zeros the spoil writes.
                new Random(20).NextBytes(cab);
                File.WriteAllBytes(sCabFile, cab);
                // Before a newer version is set, a log-on asks nothing.
                Assert.Empty(LogOn(program.Server.Url));
                program.Server.NewestAppVersion = "1.5";
                try
                {
                    program.Server.Log = new SpoilCabAfterMetaInfo { CabFile = sCabFile };
                    string sStatus = null;
                    List<string> messages = LogOn(program.Server.Url, dialog =>
                    {
                        // The download runs until the dialog shows its message and its Close button.
                        Button close = TestSupport.Field<Button>(dialog, "btnClose");
                        Label status = TestSupport.Field<Label>(dialog, "lblStatus");
                        // The download runs while the dialog is shown, so DoEvents lets it
                        // progress. The loop gives up after 20 seconds.
                        for (DateTime end = DateTime.Now.AddSeconds(20); !(close.Visible && status.Text.Length > 0) && DateTime.Now < end; )
                        {
                            Application.DoEvents();
                        }
                        sStatus = status.Text;
                        TestSupport.Click(dialog, "btnClose_Click");
                    });
                    Assert.Equal(new[] { "This device is running version 1.4, but the latest version is 1.5.\n\nPlease download the updated cab file." }, messages);
                    Assert.Equal("Downloaded file is corrupt. Please try again.", sStatus);
                    Assert.False(WtPpcUtility.UpgradeDownloaded);

                    program.Server.Log = null;
                    // The spoil has overwritten the server's CAB, so the expected bytes are read
                    // again from the file as it is now.
                    cab = File.ReadAllBytes(sCabFile);
                    // The second log-on gets the same offer as the first.
                    Assert.Equal(messages, LogOn(program.Server.Url));
                    Assert.True(WtPpcUtility.UpgradeDownloaded);
                    Assert.Equal(cab, File.ReadAllBytes(WtPpcUtility.PPC_CAB_FILE_PATH));
                    MainForm main = new MainForm();
                    main.ShowDialog();
                    // With an upgrade downloaded, the main menu ends at once with UpgradeApp.
                    Assert.Equal(MainForm.MainFormResult.UpgradeApp, main.Result);
                }
                finally
                {
                    // UpgradeDownloaded is static and is reset so that later tests do not start
                    // with it set.
                    WtPpcUtility.UpgradeDownloaded = false;
                }
            }
        }
    }
}
