// Stand-in for the tenant's InventoryCloud server: log-on, token refresh, user privileges, device names, app versions
// and the app update file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        const string InvalidLogon = "Invalid user name or password.";

        /// <summary>
        /// Log-on: a good user name and password get a new token. Never an HTTP error (the client would recurse):
        /// a bad log-on is a 200 with NotValidUser and an ErrorDescription.
        /// </summary>
        [ServerPath("account/login", Anonymous = true)]
        object Login(Call call)
        {
            MobileLoginModel login;
            try
            {
                login = call.Read<MobileLoginModel>();
            }
            catch (Exception)
            {
                login = new MobileLoginModel();
            }
            Row account = m_store.QueryRow("SELECT user_id, password FROM accounts WHERE user_logon = @p0 COLLATE NOCASE", login.UserName ?? "");
            if (account == null || account.Text("password") != (login.Password ?? ""))
            {
                return new MobileLoginResultModel { ValidateLoginStatus = LoginValidateStatus.NotValidUser, ErrorDescription = InvalidLogon };
            }
            string sUserId = account.Text("user_id");
            return new MobileLoginResultModel { Token = IssueToken(sUserId), UserId = sUserId, ValidateLoginStatus = LoginValidateStatus.ValidUser };
        }

        /// <summary>
        /// Token refresh: a live bearer token gets a new one; otherwise a 200 with an ErrorDescription (the client then
        /// logs on again).
        /// </summary>
        [ServerPath("account/refresh-token", Anonymous = true)]
        object RefreshToken(Call call)
        {
            string sUserId = UserOfToken(call.Token);
            if (sUserId == null)
            {
                return new MobileLoginResultModel { ValidateLoginStatus = LoginValidateStatus.NotAuthenticated, ErrorDescription = "The token is invalid or has expired." };
            }
            return new MobileLoginResultModel { Token = IssueToken(sUserId), UserId = sUserId, ValidateLoginStatus = LoginValidateStatus.ValidUser };
        }

        /// <summary>The user's role and working sites ("" or comma-separated site ids). No messages on success.</summary>
        [ServerPath("users/get-user-privileges")]
        object GetUserPrivileges(Call call)
        {
            Row account = m_store.QueryRow("SELECT role_id, working_sites FROM accounts WHERE user_id = @p0", call.Query("userId") ?? "");
            if (account == null)
            {
                throw new BusinessException("User not found.", WtResultCode.USER_RETRIEVE_ERROR);
            }
            return Reply<PelmeviaResultOfUserPrivilegeModel>(new UserPrivilegeModel { RoleId = account.Int("role_id"), WorkingSites = account.Text("working_sites") ?? "" });
        }

        /// <summary>The app version the log-on gate accepts.</summary>
        [ServerPath("mobiledata/get-supported-app-version")]
        object GetSupportedAppVersion(Call call)
        {
            return Reply<PelmeviaResultOfString>(m_store.GetSetting("supported_app_version") ?? "");
        }

        /// <summary>The newest app version the server offers as an update.</summary>
        [ServerPath("batch/get-supported-app-version")]
        object GetNewestAppVersion(Call call)
        {
            return Reply<PelmeviaResultOfString>(m_store.GetSetting("newest_app_version") ?? "");
        }

        /// <summary>
        /// Device registration: a name free or already held by this device UUID is registered to it (QueryStatus 0);
        /// a name held by another device gets QueryStatus 3 and a free name to suggest.
        /// </summary>
        [ServerPath("mobiledata/is-device-name-unique")]
        object IsDeviceNameUnique(Call call)
        {
            DeviceQueryModel query = call.Read<DeviceQueryModel>();
            string sName = (query.DeviceName ?? "").Trim();
            string sUuid = query.DeviceUUID ?? "";
            if (sName.Length == 0)
            {
                return Reply<PelmeviaResultOfDeviceQueryResultModel>(new DeviceQueryResultModel { QueryStatus = (int)WtResultCode.LEGACY_EMPTY_DEVICE_NAME, ErrorMessage = "The device name is empty." });
            }
            if (DeviceNameHeldByOther(sName, sUuid))
            {
                string sSuggestion;
                int n = 1;
                do
                {
                    sSuggestion = sName + n;
                    n++;
                }
                while (DeviceNameHeldByOther(sSuggestion, sUuid));
                return Reply<PelmeviaResultOfDeviceQueryResultModel>(new DeviceQueryResultModel { QueryStatus = 3, SuggestedDeviceName = sSuggestion, ErrorMessage = "" });
            }
            m_store.Execute("INSERT OR REPLACE INTO devices (device_uuid, device_name, device_type, device_category, registered_date) VALUES (@p0, @p1, @p2, @p3, @p4)",
                sUuid, sName, query.DeviceType, query.DeviceCategory, DateTime.UtcNow);
            return Reply<PelmeviaResultOfDeviceQueryResultModel>(new DeviceQueryResultModel { QueryStatus = 0, ErrorMessage = "" });
        }

        bool DeviceNameHeldByOther(string sName, string sUuid)
        {
            return m_store.ScalarInt("SELECT COUNT(*) FROM devices WHERE device_name = @p0 COLLATE NOCASE AND device_uuid <> @p1", sName, sUuid) > 0;
        }

        string CabFile
        {
            get { return Path.Combine(DataFolder, "InventoryCloud.cab"); }
        }

        /// <summary>
        /// Size and MD5 (lower-case hex) of the app update file InventoryCloud.cab in the data folder; size 0 when
        /// there is none (the client reads a bare PelmeviaFileMeta and takes a size of 0 as no update information).
        /// </summary>
        [ServerPath("batch/get-windows-mobile-app-cab-file-meta-info")]
        object GetCabFileMetaInfo(Call call)
        {
            if (!File.Exists(CabFile))
            {
                return new PelmeviaFileMeta { FileSize = 0, FileCheckSum = "" };
            }
            byte[] content = ReadCabFile();
            StringBuilder sbChecksum = new StringBuilder();
            using (MD5 md5 = MD5.Create())
            {
                foreach (byte b in md5.ComputeHash(content))
                {
                    sbChecksum.Append(b.ToString("x2"));
                }
            }
            return new PelmeviaFileMeta { FileSize = content.Length, FileCheckSum = sbChecksum.ToString() };
        }

        /// <summary>The app update file InventoryCloud.cab of the data folder, as raw bytes.</summary>
        [ServerPath("batch/get-windows-mobile-app-cab-file")]
        object GetCabFile(Call call)
        {
            return ReadCabFile();
        }

        byte[] ReadCabFile()
        {
            if (!File.Exists(CabFile))
            {
                throw new BusinessException("No app update is available.", WtResultCode.DEVICE_DOWNLOAD_FILE_NOT_FOUND);
            }
            return File.ReadAllBytes(CabFile);
        }
    }
}
