/*
 * Stores app settings as child elements of one XML file in the application folder and exposes them
 * through static properties. Every getter reloads the file and reads one named child element, and
 * typed helpers turn its text into a bool, int or DateTime, falling back to false, 0 or null.
 * Every setter loads, changes and saves the whole file, but only if the file already exists, so
 * CreateAppConfigFileIfNeeded must run before any setting can persist. Per-user working sites are
 * kept in repeated elements keyed by a user id attribute. Errors are logged and swallowed rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Pelmevia.Utility;

namespace Pelmevia.Mobile.PPC.Utility
{
    /// <summary>
    /// The class holds nothing in memory; the file on disk is the only store, so two reads can
    /// return different values if the file changes between them.
    /// </summary>
    public class WtConfigData
    {
        /// <summary>
        /// The tag constants below name direct children of the root element, and the file path is
        /// rebuilt from WtPpcUtility.AppPath on each access.
        /// </summary>
        public const string CONFIG_FILE_NAME = "AppConfig.xml";
        public const string CONFIG_TAG_SERVER_URL = "ServerUrl";
        public const string CONFIG_TAG_TENANT_NAME = "TenantName";
        public const string CONFIG_TAG_SECURED = "Secured";
        public const string CONFIG_TAG_DATABASE_PATH = "DatabasePath";
        public const string CONFIG_TAG_DEVICE_NAME = "DeviceName";
        public const string CONFIG_TAG_LAST_DOWNLOAD = "LastDownload";
        public const string CONFIG_TAG_LOG_LEVEL = "LogLevel";
        public const string CONFIG_TAG_MINUTES_TO_REFRESH_CACHE = "MinutesToRefreshCache";
        public const string CONFIG_TAG_USER_WORKING_SITES = "UserWorkingSites";
        public const string CONFIG_TAG_USER_ID = "UserId";

        public static string ServerUrl
        {
            get { return GetElementValueFromConfig(CONFIG_TAG_SERVER_URL); }
            set { SetElementValueInConfig(CONFIG_TAG_SERVER_URL, value); }
        }

        public static string TenantName
        {
            get { return GetElementValueFromConfig(CONFIG_TAG_TENANT_NAME); }
            set { SetElementValueInConfig(CONFIG_TAG_TENANT_NAME, value); }
        }

        public static bool Secured
        {
            // bool.ToString writes True or False, which bool.Parse reads back; a missing or
            // unparsable value reads as false.
            get { return GetElementBoolValueFromConfig(CONFIG_TAG_SECURED); }
            set { SetElementValueInConfig(CONFIG_TAG_SECURED, value.ToString()); }
        }

        public static string DatabasePath
        {
            get { return GetElementValueFromConfig(CONFIG_TAG_DATABASE_PATH); }
            set { SetElementValueInConfig(CONFIG_TAG_DATABASE_PATH, value); }
        }

        public static string DeviceName
        {
            get { return GetElementValueFromConfig(CONFIG_TAG_DEVICE_NAME); }
            set { SetElementValueInConfig(CONFIG_TAG_DEVICE_NAME, value); }
        }

        public static DateTime? LastDownload
        {
            // Reads as null when the element is missing or its text does not parse.
            get { return GetElementDateTimeFromConfig(CONFIG_TAG_LAST_DOWNLOAD); }
            set
            {
                // Assigning null leaves the stored value unchanged rather than clearing it. The
                // value is written in the current culture's format and read back with
                // DateTime.Parse, so both sides rely on the same culture.
                if (value.HasValue)
                    SetElementValueInConfig(CONFIG_TAG_LAST_DOWNLOAD, value.Value.ToString());
            }
        }

        public static int LogLevel
        {
            get { return GetElementIntValueFromConfig(CONFIG_TAG_LOG_LEVEL); }
            set { SetElementValueInConfig(CONFIG_TAG_LOG_LEVEL, value.ToString()); }
        }

        public static int MinutesToRefreshCache
        {
            get
            {
                // A missing, unparsable, zero or negative value all arrive here as 0 or less and
                // fall back to the default. For example, a stored "0" or "-5" gives 720, while
                // "30" gives 30.
                int minutes = GetElementIntValueFromConfig(CONFIG_TAG_MINUTES_TO_REFRESH_CACHE);
                if (minutes <= 0)
                    return int.Parse(GetDefaultConfigValue(CONFIG_TAG_MINUTES_TO_REFRESH_CACHE));
                return minutes;
            }
        }

        /// <summary>
        /// Returns the text of the first UserWorkingSites element whose UserId attribute exactly
        /// equals sUserId (case-sensitive). It returns an empty string when there is no match, the
        /// file is missing or loading fails. A null or empty id never matches, because the
        /// attribute must be non-empty.
        /// </summary>
        public static string GetUserWorkingSites(string sUserId)
        {
            string workingSites = string.Empty;
            try
            {
                string configPath = Path.Combine(WtPpcUtility.AppPath, CONFIG_FILE_NAME);
                if (File.Exists(configPath))
                {
                    XElement root = XElement.Load(configPath);
                    if (root != null)
                    {
                        IEnumerable<XElement> siteElements = root.Elements(CONFIG_TAG_USER_WORKING_SITES);
                        if (siteElements != null)
                        {
                            foreach (XElement siteElement in siteElements)
                            {
                                XAttribute userAttribute = siteElement.Attribute(CONFIG_TAG_USER_ID);
                                if (userAttribute != null && !string.IsNullOrEmpty(userAttribute.Value) && userAttribute.Value == sUserId)
                                {
                                    workingSites = siteElement.Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "GetUserWorkingSites(): " + ex.Message);
            }
            return workingSites;
        }

        /// <summary>
        /// Replaces a user's entry by removing the first matching element and appending a new one
        /// with the given id and text at the end of the root, then saving the file. Nothing happens
        /// when the file does not exist.
        /// </summary>
        public static void SetUserWorkingSites(string sUserId, string sWorkingSites)
        {
            try
            {
                string configPath = Path.Combine(WtPpcUtility.AppPath, CONFIG_FILE_NAME);
                if (File.Exists(configPath))
                {
                    XElement root = XElement.Load(configPath);
                    if (root != null)
                    {
                        IEnumerable<XElement> siteElements = root.Elements(CONFIG_TAG_USER_WORKING_SITES);
                        if (siteElements != null)
                        {
                            // Count() and ElementAt re-run the lazy query on each call, so the
                            // break right after Remove is needed because removing an element
                            // changes what the query yields.
                            for (int i = 0; i < siteElements.Count(); i++)
                            {
                                XAttribute userAttribute = siteElements.ElementAt(i).Attribute(CONFIG_TAG_USER_ID);
                                if (userAttribute != null && !string.IsNullOrEmpty(userAttribute.Value) && userAttribute.Value == sUserId)
                                {
                                    siteElements.ElementAt(i).Remove();
                                    break;
                                }
                            }
                        }
                        XElement newElement = new XElement(CONFIG_TAG_USER_WORKING_SITES);
                        // XLinq's SetAttributeValue adds no attribute for a null value, so a null
                        // id produces an entry that no lookup can find.
                        newElement.SetAttributeValue(CONFIG_TAG_USER_ID, sUserId);
                        newElement.SetValue(sWorkingSites);
                        root.Add(newElement);
                        root.Save(Path.Combine(WtPpcUtility.AppPath, CONFIG_FILE_NAME));
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "SetUserWorkingSites(): " + ex.ToString());
            }
        }

        /// <summary>
        /// Writes an empty root element only when no file exists; an existing file is left as it
        /// is, even if it cannot be parsed.
        /// </summary>
        public static void CreateAppConfigFileIfNeeded()
        {
            try
            {
                string configPath = Path.Combine(WtPpcUtility.AppPath, CONFIG_FILE_NAME);
                if (!File.Exists(configPath))
                {
                    XElement root = new XElement("InventoryCloudConfig");
                    root.Save(configPath);
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "CreateAppConfigFileIfNeeded(): " + ex.Message);
            }
        }

        /// <summary>
        /// Empty or missing text gives false without logging; text that bool.Parse rejects, such as
        /// "yes", is logged and also gives false.
        /// </summary>
        private static bool GetElementBoolValueFromConfig(string elementName)
        {
            bool result = false;
            string value = GetElementValueFromConfig(elementName);
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    result = bool.Parse(value);
                }
                catch (Exception ex)
                {
                    PelmeviaLogger.Log(WtLogLevel.Error, "GetElementBoolValueFromConfig(): " + ex.Message);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Missing text gives 0. Text that int.Parse rejects, such as "abc" or a number beyond the
        /// int range, is logged and also gives 0, so callers cannot tell a stored 0 from a bad
        /// value.
        /// </summary>
        private static int GetElementIntValueFromConfig(string elementName)
        {
            int result = 0;
            string value = GetElementValueFromConfig(elementName);
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    result = int.Parse(value);
                }
                catch (Exception ex)
                {
                    PelmeviaLogger.Log(WtLogLevel.Error, "GetElementIntValueFromConfig(): " + ex.Message);
                    result = 0;
                }
            }
            return result;
        }

        private static DateTime? GetElementDateTimeFromConfig(string elementName)
        {
            DateTime? result = null;
            string value = GetElementValueFromConfig(elementName);
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    result = DateTime.Parse(value);
                }
                catch (Exception ex)
                {
                    PelmeviaLogger.Log(WtLogLevel.Error, "GetElementDateTimeFromConfig(): " + ex.Message);
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the first direct child of the root with that name, and XElement.Value joins all of
        /// its descendant text. A missing file or element gives an empty string without logging,
        /// while a load error is logged and also gives an empty string.
        /// </summary>
        private static string GetElementValueFromConfig(string elementName)
        {
            string value = string.Empty;
            try
            {
                string configPath = Path.Combine(WtPpcUtility.AppPath, CONFIG_FILE_NAME);
                if (File.Exists(configPath))
                {
                    XElement root = XElement.Load(configPath);
                    if (root != null)
                    {
                        XElement element = root.Element(elementName);
                        if (element != null)
                            value = element.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "GetElementValueFromConfig(): " + ex.Message);
            }
            return value;
        }

        /// <summary>
        /// XElement.SetElementValue updates the first child with that name and adds one if it is
        /// absent. A null value removes that child instead, so assigning null to a string property
        /// deletes its entry. The whole file is rewritten on every call.
        /// </summary>
        private static void SetElementValueInConfig(string elementName, string elementValue)
        {
            try
            {
                string configPath = Path.Combine(WtPpcUtility.AppPath, CONFIG_FILE_NAME);
                if (File.Exists(configPath))
                {
                    XElement root = XElement.Load(configPath);
                    if (root != null)
                    {
                        root.SetElementValue(elementName, elementValue);
                        root.Save(Path.Combine(WtPpcUtility.AppPath, CONFIG_FILE_NAME));
                    }
                }
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "SetElementValueInConfig(): " + ex.ToString());
            }
        }

        /// <summary>
        /// Unlike the readers above, this returns null rather than an empty string when the child
        /// is absent.
        /// </summary>
        private static string GetValueFromXElement(XElement xEle, string sElement)
        {
            XElement element = xEle.Element(sElement);
            if (element != null)
                return element.Value;
            return null;
        }

        /// <summary>
        /// Only the cache refresh tag has a default, "720"; any other name returns an empty string.
        /// </summary>
        public static string GetDefaultConfigValue(string sConfigElementName)
        {
            string defaultValue = "";
            switch (sConfigElementName)
            {
                case CONFIG_TAG_MINUTES_TO_REFRESH_CACHE:
                    defaultValue = "720";
                    break;
            }
            return defaultValue;
        }
    }
}
