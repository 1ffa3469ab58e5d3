/*
 * Validates, looks up, creates and exports inventory locations, using the device's local SQL CE
 * database through the shared connection WtPpcUtility.cn and the server's public REST API.
 * LocationExists checks the local table first and asks the server only on a local miss.
 * AddLocation registers a location on the server and then stores it locally with SyncStatus 1. The
 * two file writers emit the same comma-separated line (code, site, status), one appending a single
 * location and the other rewriting the whole table. After appending, AppendLocationToFile calls
 * ClearNewRecordBit to mark the stored row.
 */
using System;
using System.Text;
using Pelmevia.DataAccess;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using System.Data.SqlServerCe;
using System.IO;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using IO.Swagger.Api;
using IO.Swagger.Model;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
	public class WtLocationRules
    {
        public WtLocationRules()
        {
        }

        public static Boolean LocationValid(string LocationCode)
        {
            // Both checks use the trimmed code, so "  A12 " (length 3) passes, while an all-blank
            // code (length 0) or one over 31 characters fails. A null code throws from Trim.
            if (LocationCode.Trim().Length > 0 && LocationCode.Trim().Length <= 31)
            {
                return true;
            }
            else { return false; }
        }

        public static WtLocation LocationExists(int siteId, String locationCode, ref WtTrackby m_Lpn)
        {
            try
            {
                //  check if exists in device database first
                WtLocation loc = new WtLocation();
                // Keys decide which columns Retrieve matches on, so they are reset before they are
                // added.
                loc.ClearKeys();
                loc.AddKeyField("location_code");

                loc.LocationCode = locationCode.Trim();
                // A siteId of zero or less leaves site_id out of the key, so the lookup matches
                // the code in any site.
                if (siteId > 0)
                {
                    loc.AddKeyField("site_id");
                    loc.SiteId = siteId;
                }

                // A local hit returns the stored row without contacting the server.
                if (loc.Retrieve(WtPpcUtility.cn, null))
                {
                    return loc;
                }

                //if not there lookup on the server.
                
                PublicItemContainerApi itemapi = new PublicItemContainerApi(MobileApi.ApiClient);
                IO.Swagger.Model.SearchStringBaseModel sm = new IO.Swagger.Model.SearchStringBaseModel();
                sm.SearchString = locationCode.Trim();
                var get_result = itemapi.PublicItemContainerGetExactMatchLocationAndLPNMobile(sm);

                if (get_result != null)
                {
                    if (get_result.Data != null || get_result.Messages != null)
                    {
                        // Only the first server result is considered. It is accepted when it has a
                        // positive LocationId and either no site filter applies (siteId <= 0) or
                        // its SiteId equals siteId.
                        if (get_result.Data[0].LocationId.HasValue && get_result.Data[0].LocationId.Value > 0 && (siteId <= 0 || get_result.Data[0].SiteId == siteId))
                        {
                            loc = new WtLocation();
                            loc.SiteId = get_result.Data[0].SiteId.HasValue ? get_result.Data[0].SiteId.Value : 0;
                            loc.LocationId = get_result.Data[0].LocationId.HasValue ? get_result.Data[0].LocationId.Value : 0;
                            loc.LocationCode = get_result.Data[0].LocationCode;

                            // The location built here is not inserted locally by this method; it
                            // is returned after HiddenDownload runs.
                            WtSyncRules.HiddenDownload();

                            return loc;
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
            // Reached on a server miss, on a rejected first result, or after any exception, so
            // callers see null in every one of these cases.
            return null;
        }

        public static bool ClearNewRecordBit(WtLocation recLoc)
        {
            bool bRet = false;

            try
            {
                WtLocation updateLoc = new WtLocation();
                // Uses the same key rule as LocationExists: code always, and site only when SiteId
                // is positive.
                updateLoc.AddKeyField("location_code");
                updateLoc.LocationCode = recLoc.LocationCode;
                if (recLoc.SiteId > 0)
                {
                    updateLoc.AddKeyField("site_id");
                    updateLoc.SiteId = recLoc.SiteId;
                }
                if (updateLoc.Retrieve(WtPpcUtility.cn, null))
                {
                    // Key values are set back from recLoc after Retrieve so the Update targets the
                    // same row.
                    updateLoc.LocationCode = recLoc.LocationCode;
                    updateLoc.SiteId = recLoc.SiteId;
                    updateLoc.SyncStatus = 1;
                    updateLoc.Update(WtPpcUtility.cn, null);

                    // True only when the row was found and Update did not throw. A missing row or
                    // any exception leaves false.
                    bRet = true;
                }
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
            }

            return bRet;
        }

        public static void AppendLocationToFile(WtLocation recLoc, string sPath, string sFileName)
        {
            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                string nextLine;

                // The path and file name are joined directly, so sPath must already end with a
                // separator.
                string file = sPath + sFileName;
                // FileMode.Append creates the file if it does not exist and otherwise writes after
                // its existing lines.
                fs = new FileStream(file, FileMode.Append);
                sw = new StreamWriter(fs);

                StringBuilder sb = new StringBuilder();

                sb.Append(WtPpcUtility.PrepString(recLoc.LocationCode, 30, true));
                sb.Append(',');
                sb.Append(WtPpcUtility.PrepString(recLoc.SiteId.ToString(), 10, true));
                sb.Append(',');
                // The status written is recLoc's current value. ClearNewRecordBit below changes
                // only the stored row, through a separate object, so recLoc itself is unchanged.
                sb.Append(WtPpcUtility.PrepString(recLoc.SyncStatus.ToString(), 1, true));

                nextLine = sb.ToString();
                sw.WriteLine(nextLine);

                ClearNewRecordBit(recLoc);
            }
            catch (Exception exc)
            {
                string msg = exc.Message;
            }
            finally
            {
                //Close the file
                if (sw != null) sw.Close();
                // The writer is closed before the stream so its buffered text is flushed into the
                // still-open stream.
                if (fs != null) fs.Close();
            }
        }

        public static void DumpLocationsToFile(SqlCeTransaction trans, string sPath, string sFileName)
        {
            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                WtSqlSelect qry = new WtSqlSelect();
                qry.AddFromTable("locations");
                qry.AddSelectColumn("location_code");
                qry.AddSelectColumn("sync_status");
                qry.AddSelectColumn("site_id");
                // The query runs before the file is opened, so a query failure leaves any existing
                // file untouched.
                WtSqlResults r = qry.ExecuteSql(WtPpcUtility.cn, trans);

                string file = sPath + sFileName;
                // FileMode.Create truncates an existing file, so the output holds only the rows
                // from this query.
                fs = new FileStream(file, FileMode.Create);
                sw = new StreamWriter(fs);

                for (int c = 0; c < r.GetRowCount(); c++)
                {
                    StringBuilder sb = new StringBuilder();

                    sb.Append(WtPpcUtility.PrepString(r.GetValueAsString("location_code", c), 30, true));
                    sb.Append(',');
                    // Columns are written in the order code, site, status, matching
                    // AppendLocationToFile rather than the select order above.
                    sb.Append(WtPpcUtility.PrepString(r.GetValueAsString("site_id", c), 10, true));
                    sb.Append(',');
                    sb.Append(WtPpcUtility.PrepString(r.GetValueAsString("sync_status", c), 1, true));

                    string nextLine = sb.ToString();
                    sw.WriteLine(nextLine);
                }
            }
            catch (Exception exc)
            {
            }
            finally
            {
                //Close the file
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }
        }

        public static WtLocation AddLocation(int siteID, string locationCode)
        {
                //this should register the new location and save it locally.
                PublicLocationsApi logicapi = new PublicLocationsApi(MobileApi.ApiClient);
                LocationModel lm = new LocationModel();
                lm.SiteId = siteID;
                lm.LocationCode = locationCode;

                // This call is not wrapped in a try block, so network and API errors reach the
                // caller.
                PelmeviaResultOfLocationModel get_result = logicapi.PublicLocationsPost(lm);

                // A null response, or one with neither Data nor Messages, is treated as a failed
                // creation.
                if (get_result == null || (get_result.Data == null && get_result.Messages == null))
                {
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_LOC);
                }
                else if (get_result.Messages != null && get_result.Messages.Count > 0 && get_result.Messages[0].HttpStatusCode != (int)System.Net.HttpStatusCode.OK)
                {
                    // The first message's text becomes the exception when its HTTP status is
                    // anything other than 200.
                    throw new ApiException(get_result.Messages[0].Message);
                }
                else
                {
                    WtLocation loc = new WtLocation();
                    loc.LocationId = get_result.Data.LocationId.Value;
                    loc.LocationCode = locationCode;
                    loc.SiteId = siteID;
                    // The row is stored locally only after the server accepted it, with the
                    // server-assigned LocationId.
                    loc.SyncStatus = 1;
                    loc.Insert(WtPpcUtility.cn, null);
                    return loc;
                }
        }

        public WtTempLocation AddTempLocation(SqlCeTransaction trans, int siteID, string locationCode)
        {
            try
            {
                WtTempLocation temploc = new WtTempLocation();
                temploc.LocationCode = locationCode;
                temploc.SiteId = siteID;
                temploc.NewRecordInd = "1";
                // The insert joins the caller's transaction, so it commits or rolls back with that
                // transaction.
                temploc.Insert(WtPpcUtility.cn, trans);

                return temploc;
            }
            catch (Exception e)
            {
                e.ToString();
                // Any insert failure reaches the caller as a plain Exception instead of its
                // original type.
                throw new Exception("");
            }
        }

        public static WtLocation GetALocation()
        {
            WtLocation get = new WtLocation();
            // No key fields are set before RetrieveArray. The first element is returned, so an
            // empty result makes the indexing throw.
            WtLocation[] dataObjects = get.RetrieveArray();
            return dataObjects[0];
        }
    }
}
