using System;
using System.IO;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Utility;

namespace Pelmevia.Mobile.PPC.Inventory
{
    /// <summary>
    /// The connection to the tenant's InventoryCloud server: the API client of the logged-on user and the
    /// download of the device database.
    /// </summary>
    public static class MobileApi
    {
        /// <summary>
        /// Gets or sets the server's address.
        /// </summary>
        public static string ServerUrl { get; set; }

        /// <summary>
        /// Gets or sets this device's name, as registered with the server.
        /// </summary>
        public static string DeviceName { get; set; }

        /// <summary>
        /// Gets or sets the API client, logged on as the user.
        /// </summary>
        public static PelmeviaApiClient ApiClient { get; set; }

        /// <summary>
        /// Logs the user on to the server: the client logs on with its first call.
        /// </summary>
        /// <returns>false, after showing why, when the log-on fails.</returns>
        public static bool Login(string sUserName, string sPassword)
        {
            try
            {
                ApiClient = new PelmeviaApiClient(ServerUrl, sUserName, sPassword);
                // This is the client's first call, so the log-on happens here and bad credentials
                // fail in this method. Only success matters; the returned version is not used.
                new PublicMobileDataApi(ApiClient).PublicMobileDataGetSupportedAppVersion("windowsmobile");
                return true;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "MobileApi.Login(): " + ex.ToString());
                WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                return false;
            }
        }

        /// <summary>
        /// Downloads the whole device database from the server. With bSwapDB the local file is replaced at once;
        /// otherwise the download waits beside it until ReplaceDb swaps it in.
        /// </summary>
        public static bool DownloadDatabase(bool bSwapDB)
        {
            try
            {
                PublicMobileSyncApi api = new PublicMobileSyncApi(ApiClient);
                PelmeviaResultOfFileDownloadResultModel result = api.PublicMobileSyncDownloadICSDFDatabase(new ClientDBRequestModel());
                // A reply without a file counts as a failure and leaves the local database
                // untouched.
                if (result == null || result.Data == null || result.Data.FileContent == null)
                {
                    PelmeviaLogger.Log(WtLogLevel.Error, "MobileApi.DownloadDatabase(): no file in the reply");
                    return false;
                }

                // Creates the database folder so the write succeeds on first run. The download
                // goes to a file beside the database in that folder.
                Directory.CreateDirectory(Path.GetDirectoryName(WtPpcUtility.DatabaseFilePath));
                File.WriteAllBytes(DownloadedFilePath, result.Data.FileContent);
                // Records when the file arrived, even when the swap waits for ReplaceDb.
                WtConfigData.LastDownload = DateTime.Now;
                if (bSwapDB)
                {
                    ReplaceDb();
                }
                return true;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "MobileApi.DownloadDatabase(): " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Swaps a database downloaded in the background in for the local one and reconnects.
        /// </summary>
        public static void ReplaceDb()
        {
            // Nothing waits to be swapped in, so a second call does nothing.
            if (!File.Exists(DownloadedFilePath))
            {
                return;
            }
            // Remembers whether a connection was open, so it is reopened only in that case.
            bool bConnected = WtPpcUtility.cn != null;
            // The open connection holds the database file, so it is closed before the file is
            // deleted.
            WtPpcUtility.CloseDatabaseConnection();
            // File.Move throws when the target exists, so the old file goes first.
            File.Delete(WtPpcUtility.DatabaseFilePath);
            File.Move(DownloadedFilePath, WtPpcUtility.DatabaseFilePath);
            WtPpcUtility.DatabaseReplaced = true;
            if (bConnected)
            {
                WtPpcUtility.SetupDatabaseConnection(false);
            }
        }

        private static string DownloadedFilePath
        {
            // A database at X.sdf downloads to X.sdf.download.
            get { return WtPpcUtility.DatabaseFilePath + ".download"; }
        }
    }
}
