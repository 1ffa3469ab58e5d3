using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using IO.Swagger.Model;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Utility;

namespace Pelmevia.Mobile.PPC.Utility
{
    /// <summary>
    /// Application state shared by every screen: the local database connection, the logged-on user,
    /// the settings downloaded into the parms table, paths and formats.
    /// </summary>
    public static class WtPpcUtility
    {
        /// <summary>
        /// Item types a list can be limited to.
        /// </summary>
        public enum ListItemType
        {
            /// <summary>
            /// Shares Assembly's value, so a ListItemType can be cast to WtItemType directly.
            /// </summary>
            PartBuildable = WtItemType.Assembly
        }

        private static string m_sAppPath = AppDomain.CurrentDomain.BaseDirectory;
        private static string m_sDeviceUUID;
        private static List<int> m_listFeatures = new List<int>();

        #region Properties

        /// <summary>
        /// Gets or sets the program's folder, ending with a separator.
        /// </summary>
        public static string AppPath
        {
            get { return m_sAppPath; }
            set { m_sAppPath = value; }
        }

        /// <summary>
        /// Gets or sets the full path of the local database file.
        /// </summary>
        public static string DatabaseFilePath { get; set; }

        /// <summary>
        /// Gets or sets the connection to the local database that the screens share.
        /// </summary>
        public static SqlCeConnection cn { get; set; }

        /// <summary>
        /// Gets or sets the logged-on user.
        /// </summary>
        public static WtCurrentUser UserLoggedOn { get; set; }

        /// <summary>
        /// Gets or sets whether the local database file was swapped for a downloaded one.
        /// </summary>
        public static bool DatabaseReplaced { get; set; }

        /// <summary>
        /// Gets or sets whether a download is running.
        /// </summary>
        public static bool ActiveDownload { get; set; }

        /// <summary>
        /// Gets or sets whether temporary records wait to be sent.
        /// </summary>
        public static bool PendingTemp { get; set; }

        /// <summary>
        /// Gets or sets whether an app update (the CAB file) was downloaded: the main menu then ends the program with
        /// the upgrade result.
        /// </summary>
        public static bool UpgradeDownloaded { get; set; }

        /// <summary>
        /// Gets or sets the layout of the signature capture.
        /// </summary>
        public static string SignatureLayout { get; set; }

        /// <summary>
        /// Gets the format date codes are shown and typed in.
        /// </summary>
        public static string ClientDateCodeFormat
        {
            get { return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern; }
        }

        /// <summary>
        /// Gets the format date codes are sent to the server in.
        /// </summary>
        public static string ServerDateCodeFormat
        {
            get { return "yyyy-MM-dd"; }
        }

        /// <summary>
        /// Gets the path the downloaded app update (CAB file) is saved to.
        /// </summary>
        public static string PPC_CAB_FILE_PATH
        {
            // Gives <AppPath>\Download\InventoryCloud.cab.
            get { return Path.Combine(Path.Combine(AppPath, "Download"), "InventoryCloud.cab"); }
        }

        /// <summary>
        /// Gets the folder of the files exchanged with the server.
        /// </summary>
        public static string PPC_SYNC_PATH
        {
            // Ends with a separator, so callers can append a file name directly.
            get { return Path.Combine(AppPath, "Sync") + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// Gets the device's unique id (the preset id of the hardware id).
        /// </summary>
        public static string DeviceUUID
        {
            get
            {
                // Read once and cached. If the decode throws, whatever serial it left (empty
                // unless it set one) is cached, and later reads do not retry.
                if (m_sDeviceUUID == null)
                {
                    string sTerminal = "";
                    string sSerial = "";
                    try
                    {
                        DeviceInfo.DecodeHardwareProductID(ref sTerminal, ref sSerial);
                    }
                    catch (Exception ex)
                    {
                        PelmeviaLogger.Log(WtLogLevel.Error, "DeviceUUID: " + ex.Message);
                    }
                    m_sDeviceUUID = sSerial;
                }
                return m_sDeviceUUID;
            }
        }

        /// <summary>
        /// Gets the row version of the local data (the last delta applied).
        /// </summary>
        public static long? DataVersion
        {
            // Each of these settings queries the parms table again on every read. Read a setting
            // into a local before a loop.
            get { return RetriveParmsRecord().DataVersion; }
        }

        /// <summary>
        /// Gets the most changes a delta may hold before a full download is asked for.
        /// </summary>
        public static int? MaxDeltaDownload
        {
            get { return RetriveParmsRecord().MaxDeltaDownload; }
        }

        /// <summary>
        /// Gets the most rows a search lists.
        /// </summary>
        public static int MaxQuerySize
        {
            get
            {
                int nMax = RetriveParmsRecord().MaxQuerySize;
                // Zero or a negative value means unset and falls back to 500 rows.
                return nMax > 0 ? nMax : 500;
            }
        }

        /// <summary>
        /// Gets the default site.
        /// </summary>
        public static int DefaultSite
        {
            get { return RetriveParmsRecord().DefaultSiteId; }
        }

        /// <summary>
        /// Gets the decimal places of quantities.
        /// </summary>
        public static int DecimalPlaces
        {
            get { return RetriveParmsRecord().DecimalPlace; }
        }

        /// <summary>
        /// Gets whether audits hide the quantity on hand.
        /// </summary>
        public static bool PerformBlindAudit
        {
            get { return RetriveParmsRecord().PerformBlindAudit; }
        }

        /// <summary>
        /// Gets whether a signature is asked for: "yes", "no" or "ask".
        /// </summary>
        public static string RequireSignature
        {
            // A null setting becomes empty, so string comparisons on it never throw.
            get { return RetriveParmsRecord().RequireSignature ?? ""; }
        }

        /// <summary>
        /// Gets the next free id of the local trans table.
        /// </summary>
        public static int NextTransactionID
        {
            get
            {
                // The id is not reserved. Two callers that both read before either inserts get the
                // same id, so read it just before the insert. With ids 1 to 41 stored, the result
                // is 42.
                WtSqlSelect select = new WtSqlSelect();
                select.AddSelectColumn("max(id)");
                select.AddFromTable(WtTran.dbTableName);
                WtSqlResults results = select.ExecuteSql(cn, null);
                return results.GetValueAsInt(0, 0) + 1;
            }
        }

        #endregion

        #region Database

        /// <summary>
        /// Opens the shared connection to the local database file.
        /// </summary>
        /// <param name="bShowError">whether a failure is shown to the user</param>
        public static bool SetupDatabaseConnection(bool bShowError)
        {
            try
            {
                // Closing first lets the setup run again without leaving the previous connection
                // open.
                CloseDatabaseConnection();
                // Set globally before opening, so other code that opens its own connection reaches
                // the same file.
                WtDbConnectionMgr.ConnectionString = "Data Source=" + DatabaseFilePath;
                cn = new SqlCeConnection(WtDbConnectionMgr.ConnectionString);
                cn.Open();
                return true;
            }
            catch (Exception ex)
            {
                // On failure cn is null, never a half-open connection, so callers test cn for
                // null.
                cn = null;
                PelmeviaLogger.Log(WtLogLevel.Error, "SetupDatabaseConnection(): " + ex.ToString());
                if (bShowError)
                {
                    WtMobileUtility.HandleException(ex.Message, WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE);
                }
                return false;
            }
        }

        /// <summary>
        /// Closes the shared connection to the local database.
        /// </summary>
        public static void CloseDatabaseConnection()
        {
            if (cn != null)
            {
                cn.Close();
                // Nulled so that a second close, or a later setup, does nothing to a closed
                // object.
                cn = null;
            }
        }

        /// <summary>
        /// Reads the single row of the parms table, on a connection of its own (the background sync reads it too).
        /// </summary>
        public static WtParms RetriveParmsRecord()
        {
            WtParms parms = new WtParms();
            // Retrieve errors are not thrown, so every settings property gets an object back.
            // MaxQuerySize's fallback covers an unset value.
            parms.ShouldThrowRetrieveError = false;
            parms.Retrieve();
            return parms;
        }

        #endregion

        #region User

        /// <summary>
        /// Sets the logged-on user's working sites: the ones chosen on this device, else the ones the server keeps.
        /// </summary>
        public static void SetUserWorkingSites(string sUserId, string sWorkingSites)
        {
            string sChosenSites = WtConfigData.GetUserWorkingSites(sUserId);
            // Sites chosen on the device win, and an empty choice counts as none. A null server
            // list becomes empty. UserLoggedOn must be set before the call.
            UserLoggedOn.WorkingSites = string.IsNullOrEmpty(sChosenSites) ? (sWorkingSites ?? "") : sChosenSites;
        }

        /// <summary>
        /// Sets what the logged-on user may do from the privileges of the user's role in the local database.
        /// </summary>
        public static bool SetUserSecurityPrivileges(UserPrivilegeModel privileges)
        {
            try
            {
                WtCurrentUser user = UserLoggedOn;
                WtSqlSelect select = new WtSqlSelect();
                select.AddSelectColumn(WtRolePrivilege.cnFormId);
                select.AddSelectColumn(WtRolePrivilege.cnPrivilegeTypeId);
                select.AddFromTable(WtRolePrivilege.dbTableName);
                // A role id of null is queried as 0.
                select.AddWhereCriteria(WtRolePrivilege.cnRoleId, "=", privileges.RoleId ?? 0);
                WtSqlResults results = select.ExecuteSql(cn, null);

                List<long> listGranted = new List<long>();
                for (int i = 0; i < results.RowCount; i++)
                {
                    // Each grant becomes one key, form * 1000 + type. For example, Add (10251)
                    // with Allow (100) gives 10251100. Long keeps the product from overflowing int
                    // for form ids above about 2.1 million.
                    listGranted.Add((long)results.GetValueAsInt(0, i) * 1000 + results.GetValueAsInt(1, i));
                }
                Func<int, WtPrivilgeTypeId, bool> has = (nFormId, type) => listGranted.Contains((long)nFormId * 1000 + (int)type);

                user.CanAddInventory = has((int)WtFormType.Add, WtPrivilgeTypeId.Allow);
                user.CanRemove = has((int)WtFormType.Remove, WtPrivilgeTypeId.Allow);
                user.CanMove = has((int)WtFormType.Move, WtPrivilgeTypeId.Allow);
                user.CanAdjust = has((int)WtFormType.Adjust, WtPrivilgeTypeId.Allow);
                user.CanAudit = has((int)WtFormType.Audit, WtPrivilgeTypeId.Allow);
                user.CanBuild = has((int)WtFormType.Build, WtPrivilgeTypeId.Allow);
                user.CanReceive = has((int)WtFormType.Receive, WtPrivilgeTypeId.Allow);
                user.CanShip = has((int)WtFormType.Ship, WtPrivilgeTypeId.Allow);
                user.CanStage = has((int)WtFormType.Stage, WtPrivilgeTypeId.Allow);
                user.CanCheckIn = has((int)WtFormType.CheckIn, WtPrivilgeTypeId.Allow);
                user.CanCheckOut = has((int)WtFormType.CheckOut, WtPrivilgeTypeId.Allow);
                user.CanDetails = has((int)WtFormType.Details, WtPrivilgeTypeId.Allow);
                user.CanNewItem = has((int)WtFormType.NewItem, WtPrivilgeTypeId.Allow);
                user.CanEditItem = has((int)WtFormType.EditItem, WtPrivilgeTypeId.Allow);
                // Create rights come from WtFormId ids and need the Create privilege, not Allow.
                user.CanNewCustomer = has((int)WtFormId.Customer, WtPrivilgeTypeId.Create);
                user.CanNewManufacturer = has((int)WtFormId.Manufacturer, WtPrivilgeTypeId.Create);
                user.CanNewLocation = has((int)WtFormId.Location, WtPrivilgeTypeId.Create);
                user.CanNewSupplier = has((int)WtFormId.Supplier, WtPrivilgeTypeId.Create);
                user.CanNewDepartment = has((int)WtFormId.Department, WtPrivilgeTypeId.Create);

                WtRole role = new WtRole();
                role.AddKeyField(WtRole.cnRoleId);
                role.RoleId = privileges.RoleId ?? 0;
                role.ShouldThrowRetrieveError = false;
                // A failed or missing role read means no all-site access. RoleAccessAllSites is
                // read only after a successful retrieve.
                user.CanAccessAllSite = role.Retrieve(cn, null) && role.RoleAccessAllSites;

                // Cost visibility follows the tenant-wide parms setting, not the role.
                bool bShowCost = !RetriveParmsRecord().HideCost;
                user.CanShowCost = bShowCost;
                user.ShowAddCost = bShowCost;
                user.ShowReceiveCost = bShowCost;
                user.ShowPickPrice = bShowCost;
                return true;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "SetUserSecurityPrivileges(): " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Loads the language strings of the local database, which override the built-in English ones.
        /// </summary>
        public static void PopulateLanguageStrings()
        {
            // The new table is built apart and swapped in at the end, so a failing query leaves
            // the previous strings in place. With duplicate labels, the last row wins.
            System.Collections.Hashtable htStrings = new System.Collections.Hashtable();
            WtSqlSelect select = new WtSqlSelect();
            select.AddSelectColumn(WtLangaugeStrings.cnMsgLabel);
            select.AddSelectColumn(WtLangaugeStrings.cnMsgText);
            select.AddFromTable(WtLangaugeStrings.dbTableName);
            WtSqlResults results = select.ExecuteSql(cn, null);
            for (int i = 0; i < results.RowCount; i++)
            {
                htStrings[results.GetValueAsString(0, i)] = results.GetValueAsString(1, i);
            }
            WtLanguageStrings.m_htLanguageStrings = htStrings;
        }

        /// <summary>
        /// Loads the features the tenant has turned on.
        /// </summary>
        public static void GetApplicationFeatures()
        {
            // Cleared before the query, so a failing query leaves no features, or only part of
            // them.
            m_listFeatures.Clear();
            WtSqlSelect select = new WtSqlSelect();
            select.AddSelectColumn(WtFeature.cnFeatureId);
            select.AddFromTable(WtFeature.dbTableName);
            WtSqlResults results = select.ExecuteSql(cn, null);
            for (int i = 0; i < results.RowCount; i++)
            {
                m_listFeatures.Add(results.GetValueAsInt(0, i));
            }
        }

        #endregion

        #region Text and formats

        /// <summary>
        /// Gets a caption from the downloaded language strings, else the default.
        /// </summary>
        public static string GetLabel(string sKey, string sDefault)
        {
            string sText = WtLanguageStrings.FoundInHash(sKey);
            // An empty stored caption also falls back to the default.
            return sText.Length > 0 ? sText : sDefault;
        }

        /// <summary>
        /// Gets the name of an item type.
        /// </summary>
        public static string GetItemTypeName(int nItemTypeId)
        {
            // An id outside WtItemType is returned as its number, for example 5 gives "5".
            if (Enum.IsDefined(typeof(WtItemType), nItemTypeId))
            {
                return ((WtItemType)nItemTypeId).ToString();
            }
            return nItemTypeId.ToString();
        }

        /// <summary>
        /// Cuts a string to a length and, if asked, pads it to that length.
        /// </summary>
        public static string PrepString(string s, int len, bool pad)
        {
            // Null counts as empty. ("ABCDEF", 4, true) gives "ABCD", and ("AB", 4, true) gives
            // "AB" followed by two spaces. A negative len throws from Substring or PadRight.
            s = s ?? "";
            if (s.Length > len)
            {
                s = s.Substring(0, len);
            }
            return pad ? s.PadRight(len) : s;
        }

        /// <summary>
        /// Gets a number format with the given decimal places.
        /// </summary>
        public static NumberFormatInfo GetNumberFormatInfo(int nDecimalPlaces)
        {
            // Cloned because the current culture's format may be read-only, and changing it would
            // alter number display everywhere.
            NumberFormatInfo nfi = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            nfi.NumberDecimalDigits = nDecimalPlaces;
            nfi.CurrencyDecimalDigits = nDecimalPlaces;
            return nfi;
        }

        /// <summary>
        /// Formats a date as yyMMdd_HHmmss.
        /// </summary>
        public static string GetDateYYMMDD_HHMMSS(DateTime dt)
        {
            // Two-digit year, so names built from it sort by time only within one century.
            return dt.ToString("yyMMdd_HHmmss");
        }

        #endregion

        #region Layout

        /// <summary>
        /// Places a field's control at the anchor and its label at the label anchor, keeping the info button
        /// and the associated control on the same row, and shows and enables the field.
        /// </summary>
        public static void AnchorControl(WtControl ctl, Point anchor, Point anchorLabel)
        {
            // Taken before the move. Once Location is set, Top equals anchor.Y and the shift would
            // be 0.
            int nShift = anchor.Y - ctl.ControlObj.Top;
            ctl.ControlObj.Location = anchor;
            ctl.ControlObj.Visible = true;
            ctl.CtlEnabled = true;
            if (ctl.LabelControlObj != null)
            {
                ctl.LabelControlObj.Location = new Point(anchorLabel.X, anchorLabel.Y);
                ctl.LabelControlObj.Visible = true;
            }
            // Info and associated controls move by the same amount as the field, so they keep
            // their offset on the row.
            foreach (Control other in new Control[] { ctl.InfoControlObj, ctl.AssociatedControlObj })
            {
                if (other != null)
                {
                    other.Top += nShift;
                    other.Visible = true;
                }
            }
        }

        /// <summary>
        /// Repaints a field's controls.
        /// </summary>
        public static void RefreshControl(WtControl ctl)
        {
            foreach (Control c in new Control[] { ctl.ControlObj, ctl.LabelControlObj, ctl.InfoControlObj, ctl.AssociatedControlObj })
            {
                if (c != null)
                {
                    c.Refresh();
                }
            }
        }

        /// <summary>
        /// Shows the serial number, lot and date code fields only when the item is tracked by them, and lays
        /// the visible fields out one row after another from the anchor (the place of the first field laid out;
        /// the fields above it stay where they are).
        /// </summary>
        public static void SetTrackByFieldVisAndLoc(Point anchor, List<WtControl> ctrlList, int nFormType, WtItem item)
        {
            if (ctrlList.Count == 0)
            {
                return;
            }
            // Row height comes from the designer spacing of the first two fields. With a single
            // field, or fields not in ascending order, it falls back to the first field's height
            // plus 2.
            int nRowHeight = ctrlList.Count > 1 ? ctrlList[1].ControlObj.Top - ctrlList[0].ControlObj.Top : 0;
            if (nRowHeight <= 0)
            {
                nRowHeight = ctrlList[0].ControlObj.Height + 2;
            }
            Point anchorLabel = new Point(0, anchor.Y);
            int nAnchorTop = anchor.Y;
            foreach (WtControl ctl in ctrlList)
            {
                int nTrackbyTypeId = TrackbyTypeOfField(ctl.CtlName);
                // Fields that are not tracking fields are always candidates for layout.
                bool bVisible = nTrackbyTypeId == 0 || Inventory.Rules.WtTrackByRules.IsTrackBy(item, (WtTrackbyTypeId)nTrackbyTypeId);
                if (!bVisible)
                {
                    foreach (Control c in new Control[] { ctl.ControlObj, ctl.LabelControlObj, ctl.InfoControlObj, ctl.AssociatedControlObj })
                    {
                        if (c != null)
                        {
                            c.Visible = false;
                        }
                    }
                    // Disabled as well as hidden, which also keeps it out of the layout.
                    ctl.CtlEnabled = false;
                    continue;
                }
                // A non-tracking field already hidden and disabled stays out and takes no row.
                if (!ctl.CtlEnabled && nTrackbyTypeId == 0 && !ctl.ControlObj.Visible)
                {
                    continue;
                }
                // Fields above the anchor keep their place and take no row. The list must
                // therefore run top to bottom in screen order.
                if (ctl.ControlObj.Top < nAnchorTop)
                {
                    continue;
                }
                if (ctl.LabelControlObj != null)
                {
                    anchorLabel.X = ctl.LabelControlObj.Left;
                }
                // anchor is a copy of the caller's Point, since Point is a struct, so the caller's
                // value is unchanged.
                AnchorControl(ctl, new Point(ctl.ControlObj.Left, anchor.Y), anchorLabel);
                anchor.Y += nRowHeight;
                anchorLabel.Y += nRowHeight;
            }
        }

        private static int TrackbyTypeOfField(string sCtlName)
        {
            switch (sCtlName)
            {
                // These must match the control names exactly. A renamed control counts as
                // untracked and is always shown.
                case "SerialNumberEdit":	return (int)WtTrackbyTypeId.SerialNumber;
                case "LotEdit":				return (int)WtTrackbyTypeId.Lot;
                case "DateCodeEdit":		return (int)WtTrackbyTypeId.DateCode;
                default:					return 0;
            }
        }

        #endregion
    }
}
