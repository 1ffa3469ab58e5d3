/*
 * Looks up sites in the local SQL CE store while applying the logged-on user's role. Users without
 * all-site access see only the site ids that GetINSecureSites reads from role_sites for their
 * RoleId. GetSite, HaveAccessTo and SiteExists check membership in that id list before or while
 * querying. When no local row matches, SiteExists searches the public sites web API for the exact
 * name and then calls WtSyncRules.HiddenDownload. ProcessSite chains the blank, length and
 * existence checks on a site name and turns each failure into an exception with a localized
 * message.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtSiteRules
    {
        public WtSiteRules()
        {
        }

        /// <summary>
        /// Returns null when a restricted user's role has no sites or lacks this one. Otherwise it
        /// builds a WtSite keyed on the id and loads it. Any exception is swallowed, so the caller
        /// gets whatever recSite held at that moment: null, or the partly loaded object if Retrieve
        /// threw.
        /// </summary>
        public static WtSite GetSite(int siteId)
        {
            WtSite recSite = null;

            try
            {
                if (!Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite)
                {                    
                    ArrayList arrSites = GetINSecureSites();
                    if (arrSites.Count == 0 || !arrSites.Contains(siteId))
                        return recSite;
                }

                recSite = new WtSite();
                recSite.AddKeyField(WtSite.cnSiteId);
                recSite.SiteId = siteId;

                recSite.Retrieve();
            }
            catch (Exception)
            {
            }

            return recSite;
        }

        /// <summary>
        /// Validates the site name
        /// </summary>
        /// <param name="siteId">The name of the site</param>
        /// <returns>If validation passes (true), if fails (false)</returns>
        public static bool SiteValid(string siteId)
        {
            // Length is measured after trimming, so the accepted range is 1 to 50 characters: "  "
            // fails, a 50-character name passes and 51 fails. A null argument throws
            // NullReferenceException from Trim.
            if (siteId.Trim().Length > 0 && siteId.Trim().Length <= 50)
                return true;

            return false;
        }

        /// <summary>
        /// Retrieves the site given the site name
        /// </summary>
        /// <param name="siteName">The name of the site</param>
        /// <returns>WtSite object</returns>
        public static WtSite SiteExists(string siteName, bool bUseRestrictions)
        {
            // Returns null when nothing matches anywhere. It also returns null when
            // bUseRestrictions is set for a restricted user whose role has no sites, and in that
            // case no web lookup is made.
            WtSite recSite = null;

            try
            {
                // This select only decides whether a matching row exists; the full record is
                // loaded separately by name further down.
                WtSqlSelect opSelect = new WtSqlSelect();
                opSelect.AddFromTable(WtSite.dbTableName);
                opSelect.AddSelectColumn(WtSite.cnSiteId);
                opSelect.AddWhereCriteria(WtSite.cnSiteName, "=", siteName.Trim());

                if (!Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite && bUseRestrictions == true)
                {
                    ArrayList arrSites = GetINSecureSites();
                    
                    if (arrSites.Count == 0)
                        return recSite;

                    // Restricts the match to the role's site ids; otherwise site_id > 0 is used,
                    // so the local lookup skips rows with a zero or negative id.
                    opSelect.AddWhereCriteria("site_id", " IN ", arrSites, false);
                }
                else
                    opSelect.AddWhereCriteria("site_id", " > ", 0);

                WtSqlResults srsResults = opSelect.ExecuteSql();
                if (srsResults != null)
                {
                    if (srsResults.RowCount > 0)
                    {
                        recSite = new WtSite();
                        recSite.ClearKeys();
                        recSite.AddKeyField(WtSite.cnSiteName);
                        recSite.SiteName = siteName.Trim();
                        recSite.Retrieve(Utility.WtPpcUtility.cn, null);
                    }
                }

                // Falls back to an exact-name search through the public sites API when the local
                // query found nothing. The site built from the response carries only an id and a
                // name, and the role restriction is not applied to it.
                if (srsResults == null || srsResults.RowCount == 0 || recSite == null)
                {
                    IO.Swagger.Api.PublicSitesApi opApi = new IO.Swagger.Api.PublicSitesApi(MobileApi.ApiClient);

                    IO.Swagger.Model.PelmeviaResultOfSiteListModel result = opApi.PublicSitesGetExactSiteMobile(new IO.Swagger.Model.SearchStringBaseModel() { SearchString = siteName.Trim(), IsExactMatch = true });

                    if (result != null)
                    {
                        if (result.Data != null || result.Messages != null)
                        {
                            if (result.Data.SiteId != null && result.Data.SiteId > 0)
                            {
                                // SiteId is already known to be positive here, so the 0 fallback
                                // never takes effect.
                                recSite = new WtSite() { SiteId = result.Data.SiteId.HasValue ? result.Data.SiteId.GetValueOrDefault() : 0, SiteName = result.Data.SiteName };
                                WtSyncRules.HiddenDownload();
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
            }

            return recSite;
        }

        /// <summary>
        /// Grants access at once to all-site users; otherwise it checks membership in the role's
        /// site list. ArrayList.Contains compares boxed ints by value, so the int argument matches
        /// the ints GetINSecureSites stores. Any exception yields false.
        /// </summary>
        public static bool HaveAccessTo(int nSiteId)
        {
            bool bAccessGranted = false;
            try
            {
                if (!Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite)
                {
                    ArrayList arrSites = GetINSecureSites();                    
                    bAccessGranted = arrSites.Contains(nSiteId);
                }
                else
                    bAccessGranted = true;
            }
            catch (Exception)
            {
            }
            return bAccessGranted;
        }

        /// <summary>
        /// To retrieve one record from the sites table
        /// </summary>
        /// <returns>WtSite object</returns>
        public static WtSite GetASite()
        {
            // Asks GetSitesN for at most one row and returns it, or null when the user can see no
            // site.
            List<WtSite> arrSite = GetSitesN(1);

            if (arrSite.Count > 0)
              return arrSite[0];
            return null;
        }

        /// <summary>
        /// Reads the id and name of the sites the user can see, joining role_sites on the user's
        /// RoleId when the user lacks all-site access. MaxRows caps the result at nTopCount rows.
        /// Each row becomes a WtSite through WtSite.PopulateObject, in query order.
        /// </summary>
        public static List<WtSite> GetSitesN(int nTopCount)
        {
            List<WtSite> arrSite = new List<WtSite>();

            int nRoleId = Utility.WtPpcUtility.UserLoggedOn.RoleId;

            WtSqlSelect opSelect = new WtSqlSelect();

            opSelect.AddFromTable("sites");
            opSelect.AddSelectColumn("sites.site_id");
            opSelect.AddSelectColumn("sites.site_name");

            if (!Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite)
            {
                opSelect.AddFromTable("role_sites");

                opSelect.AddWhereCriteria("role_sites.site_id", "=", "sites.site_id", false);
                opSelect.AddWhereCriteria("role_sites.role_id", "=", nRoleId);
            }

            opSelect.MaxRows = nTopCount;

            WtSqlResults srsResults = opSelect.ExecuteSql();

            for (int i = 0; i < srsResults.GetRowCount(); i++)
            {
                WtSite opSite = Pelmevia.Generated.WtSite.PopulateObject(srsResults, i);

                arrSite.Add(opSite);
            }

            return arrSite;
        }

        /// <summary>
        /// Retrieves the list of sites from the sites table
        /// </summary>
        /// <returns>List of WtSite objects</returns>
        public List<WtSite> GetSites()
        {
            return GetSitesN(0);
        }


        public static WtSite ProcessSite(string siteName)
        {
            // The checks run in this order so that an all-blank name reports the blank-site
            // message rather than the invalid message SiteValid would also trigger. Existence is
            // checked with role restrictions on, so a site outside the user's role is reported as
            // not existing.
            WtSite recSite = null;

            if (siteName.Trim().Equals(string.Empty))
            {
                throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_BLANK);
            }

            if (!SiteValid(siteName))
            {
                throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTVALID);
            }

            if ((recSite = WtSiteRules.SiteExists(siteName, true)) == null)
            {
                throw new Exception(Mobile.Resources.WtLanguageStrings.MOBILEINVENTORY_PPC_SITE_NOTEXISTS);
            }

            return recSite;
        }


        /// <summary>
        /// Returns the ids of the sites linked to the logged-on user's role through role_sites, as
        /// boxed ints; for all-site users it returns every site id. Callers in this class use it
        /// only for restricted users, where an empty list means no site is accessible.
        /// </summary>
        public static ArrayList GetINSecureSites()
        {
            ArrayList arrSites = new ArrayList(); ;
            int nRoleId = Utility.WtPpcUtility.UserLoggedOn.RoleId;
            
            WtSqlSelect opSelect = new WtSqlSelect();

            opSelect.AddFromTable("sites");
            opSelect.AddSelectColumn("sites.site_id");

            if (!Utility.WtPpcUtility.UserLoggedOn.CanAccessAllSite)
            {
                opSelect.AddFromTable("role_sites");

                opSelect.AddWhereCriteria("role_sites.site_id", "=", "sites.site_id", false);
                opSelect.AddWhereCriteria("role_sites.role_id", "=", nRoleId);
            }

            WtSqlResults srsResults = opSelect.ExecuteSql();

            for (int i = 0; i < srsResults.GetRowCount(); i++)
            {
                int nSiteId = srsResults.GetValueAsInt("site_id", i);
                arrSites.Add(nSiteId);
            }

            return arrSites;
        }

    }
}
