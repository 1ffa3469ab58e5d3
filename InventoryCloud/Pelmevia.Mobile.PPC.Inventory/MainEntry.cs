/*
 * Starts the handheld inventory app and, when asked, launches an upgrade package on the way out.
 * Main first checks that the install folder recorded in the registry matches the folder the app
 * runs from. It then creates the Log, Database and Pictures folders and the config file, and
 * routes database logging to the app log. It refuses to start if another instance is found. After
 * a successful logon it shows the main form, and that form's result tells CloseApp whether to
 * start the CAB package before exiting.
 */
using System;
using System.Windows.Forms;
using WtPpcUtility = Pelmevia.Mobile.PPC.Utility.WtPpcUtility;
using WtConfigData = Pelmevia.Mobile.PPC.Utility.WtConfigData;
using WtDbConnectionMgr = Pelmevia.DataAccess.SqlCe.WtDbConnectionMgr;
using PelmeviaLogger = Pelmevia.Utility.PelmeviaLogger;

namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// MainEntry starts this app That's all!
    /// </summary>
    public class MainEntry
    {
        /// <summary>
        /// Description for Main.
        /// </summary>
        static void Main()
        {
            // Main() isn't in a try/catch, so the following variable
            // must be declared (and assigned) here rather than within the try below.
            MainForm.MainFormResult result = MainForm.MainFormResult.CloseApp;

            // Any exception in this block is only shown to the user, and Main then falls through
            // to CloseApp with result still CloseApp, so a failed start never triggers the
            // upgrade.
            try
			{
				#region LoadData
                // The wait cursor stays up through setup and is reset to Default in the finally
                // block on every path, including early returns.
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // [key].Replace("\0", "") is to remove junk from registry reading.
                Pelmevia.Utility.PelmeviaRegistry.RootKey baseKey = Pelmevia.Utility.PelmeviaRegistry.RootNameToValue("HKEY_LOCAL_MACHINE");
                int key = Pelmevia.Utility.PelmeviaRegistry.OpenKey(baseKey, "\\SOFTWARE\\Apps\\Pelmevia InventoryCloud");
                // A key of 0 means the open failed, so the whole location check is skipped and
                // startup continues.
                if (key != 0)
                {
                    string sDatabaseLocation = Pelmevia.Utility.PelmeviaRegistry.QueryValueString(key, "InstallDir").Replace("\0", "");
                    // The trailing separator is added so that a stored "\Program Files\X" compares
                    // as "\Program Files\X\". The comparison that follows is case-sensitive.
                    if (!sDatabaseLocation.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        sDatabaseLocation += System.IO.Path.DirectorySeparatorChar;
                    }

                    // On a mismatch the registry is rewritten to AppPath and Main returns before
                    // any folder setup or logon. Because of this return, CloseApp is never
                    // reached, so the user must start the app again.
                    if (!sDatabaseLocation.Equals(WtPpcUtility.AppPath))
                    {
                        // re-register the new application's install root directory to Registry
                        Pelmevia.Utility.PelmeviaRegistry.SetValue(key, "InstallDir", WtPpcUtility.AppPath);
                        Mobile.Utility.WtMobileUtility.HandleException(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_DATABASE_REGISTED_NEW_LOCATION,
                            Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);

                        Pelmevia.Utility.PelmeviaRegistry.CloseKey(ref key);

                        // don't proceed
                        return;
                    }
                    // The key is also closed on the matching path, so every branch that opened it
                    // closes it.
                    Pelmevia.Utility.PelmeviaRegistry.CloseKey(ref key);
                }

                // Only the instance check below clears this flag, so the test right after it is
                // always true when reached.
                bool bKeepRunning = true;

                // make sure all needed files will be in the right place
                string logPath = System.IO.Path.Combine(WtPpcUtility.AppPath, @"Log\");
                // The folders are created before the config file and log file so that later writes
                // find their directories.
                if (!System.IO.Directory.Exists(logPath))
                {
                    System.IO.Directory.CreateDirectory(logPath);
                }

                string queryPath = System.IO.Path.Combine(WtPpcUtility.AppPath, @"Database\");
                if (!System.IO.Directory.Exists(queryPath))
                {
                    System.IO.Directory.CreateDirectory(queryPath);
                }

                string picPath = System.IO.Path.Combine(WtPpcUtility.AppPath, @"Pictures\");
                if (!System.IO.Directory.Exists(picPath))
                {
                    System.IO.Directory.CreateDirectory(picPath);
                }

                // This runs before WtConfigData.LogLevel is read in the next steps.
                WtConfigData.CreateAppConfigFileIfNeeded();

                // Create log file
                PelmeviaLogger.LogFileName = System.IO.Path.Combine(logPath, "InventoryLog.txt");
                PelmeviaLogger.LogLevel = WtConfigData.LogLevel;

                // set logger for database connection
                WtDbConnectionMgr.SetLogger(new Pelmevia.Utility.PelmeviaLoggerDelegate(MyDbLogger));

                if (bKeepRunning)
                {
                    try
                    {
                        int numberOfInstance = 0;
                        // The count includes this process when its name matches. For example, one
                        // other running copy gives a count of 2, which stops startup.
                        foreach (Pelmevia.Mobile.PPC.PelmeviaCeProcess oProcess in Pelmevia.Mobile.PPC.PelmeviaCeProcess.GetProcesses())
                        {
                            if (oProcess.ProcessName.StartsWith("InventoryCloud"))
                            {
                                numberOfInstance++;
                            }
                        }

                        if (numberOfInstance > 1)
                        {
                            bKeepRunning = false;
                            Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_ALREADY_RUNNING,
                                Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_TITLE);
                        }
                    }
                    catch (Exception ex)
                    {
                        // prevent cause of app start failure
                        bKeepRunning = false;
                        // A failure while listing processes also blocks startup instead of letting
                        // the app run unchecked.
                        Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(ex.Message, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_MAIN_TITLE);
                    }
                }
                #endregion

                // Returning here skips CloseApp, and no database connection has been closed.
                if (!bKeepRunning)
                {
                    // don't proceed
                    return;
                }

                Pelmevia.Mobile.PPC.Logon oLogon = new Pelmevia.Mobile.PPC.Logon();

				// Any result other than OK skips the main form and goes straight to disposing the
				// logon dialog and closing the database.
				if (oLogon.ShowDialog() == DialogResult.OK)
				{
                    Cursor.Current = Cursors.WaitCursor;
                    Cursor.Show();

                    // If OK was returned but no user is set, no main form is shown and result
                    // stays CloseApp.
                    if (WtPpcUtility.UserLoggedOn != null)
                    {
                        // Application features are loaded before MainForm is constructed.
                        WtPpcUtility.GetApplicationFeatures();
						MainForm oMain = new MainForm();
						
						oMain.ShowDialog();
                        // The result is read before Dispose so it stays available for the CloseApp
                        // call.
                        result = oMain.Result;
                        oMain.Dispose();
					}
				}

				if (oLogon != null)
				{
					oLogon.Dispose();
					oLogon = null;
				}

                WtPpcUtility.CloseDatabaseConnection();
			}
			catch(Exception ex)
			{
                // Only a message is shown; execution continues to CloseApp below.
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(ex.Message, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Only UpgradeApp asks CloseApp to start the CAB package.
            MainEntry.CloseApp(result == MainForm.MainFormResult.UpgradeApp);
		}

        /// <summary>
        /// Same as Mobile Client's DB logger.
        /// </summary>
        public static void MyDbLogger(Pelmevia.Utility.WtLogLevel loglevel, string text)
        {
            // This is the delegate target handed to WtDbConnectionMgr. It forwards the level and
            // text unchanged.
            PelmeviaLogger.Log(loglevel, text);
        }

        /// <summary>
        /// Reads the data install folder from the connection file in the given install path.
        /// </summary>
        private static string GetDataInstallPath(string sAppInstallPath)
        {
            // The empty string is returned for an empty path, a missing file, empty content, a
            // missing folder or any exception.
            string sOut = "";
            try
            {
                string sInstallPath = sAppInstallPath;
                if (sInstallPath != "")
                {
                    string sConnectionFile = "connection.cfg";
                    // The file name is appended directly, so the path must already end with a
                    // separator, e.g. "\App\" gives "\App\connection.cfg".
                    System.IO.FileInfo fileObj = new System.IO.FileInfo(sInstallPath.ToString() + sConnectionFile);
                    if (fileObj.Exists)
                    {
                        System.IO.StreamReader sr = fileObj.OpenText();
                        string value = sr.ReadToEnd();
                        sr.Close();
                        if (value != "")
                        {
                            // Everything after the last backslash is dropped: "\Data\inv.sdf"
                            // becomes "\Data\". Content with no backslash leaves the result empty.
                            int index = value.LastIndexOf("\\");
                            if (index >= 0)
                            {
                                sOut = value.Substring(0, index + 1);
                                // The comparison ignores case. A folder equal to the install path
                                // is returned without checking that it exists; a different folder
                                // must exist, or the result is cleared.
                                if (string.Compare(sOut, sAppInstallPath, true) != 0)
                                {
                                    System.IO.DirectoryInfo folderObj = new System.IO.DirectoryInfo(sOut);
                                    if (!folderObj.Exists)
                                    {
                                        sOut = "";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch{}

            return sOut;
        }

        /// <summary>
        /// Closes the MobileInventoryControl
        /// </summary>
        public static void CloseApp(bool bInstallNewCAB)
        {
            try
            {
                PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.High, "Closing MobileInventoryPPC.. ");
                WtPpcUtility.CloseDatabaseConnection();

                // The package is started only when an upgrade was requested and the CAB file is
                // present.
                if ((bInstallNewCAB == true) && (System.IO.File.Exists(WtPpcUtility.PPC_CAB_FILE_PATH) == true))
                {
                    System.Diagnostics.Process oProcess = new System.Diagnostics.Process();
                    oProcess.StartInfo.FileName = WtPpcUtility.PPC_CAB_FILE_PATH;
                    // Shell execute lets the system open the CAB through its file association.
                    oProcess.StartInfo.UseShellExecute = true;
                    oProcess.Start();
                }

                // Exit is requested after the installer process is started, without waiting for
                // it.
                Application.Exit();
            }
            catch (Exception ex)
            {
                // A failure here is shown to the user, and Application.Exit is then skipped.
                Pelmevia.Mobile.Utility.WtMobileUtility.HandleException(ex.Message, Pelmevia.Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
            }
        }
    }
}
