/*
 * Resolves supplier numbers typed on the handheld to supplier ids, checking the local SQL CE table
 * first and then the remote supplier API, and creating suppliers remotely and locally when the
 * logged-on user may do so. ProcessSupplier is the entry point: it decides whether a supplier is
 * needed for an item, then goes through SupplierExists and, if the operator agrees, AddSupplier.
 * Locally created suppliers carry SyncStatus 1 until ClearNewRecordBit sets it to 0. The two file
 * methods write "number,status" lines for the PC side, one appending a single supplier and one
 * rewriting the whole list. All of them share the connection held in WtPpcUtility.cn.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.IO;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Generated;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Pelmevia.Mobile.Resources;
using Pelmevia.DataAccess.SqlCe;
using System.Text;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtSupplierRules
    {
        ///////////////////////////////////////////////////////////////////////
        // Suppliers
        ///////////////////////////////////////////////////////////////////////
        public WtSupplierRules() { }

        /// <summary>
        /// Trims before measuring, so only 1 to 31 visible characters pass: "   " trims to length 0
        /// and fails, while a 31-character number with trailing spaces still passes.
        /// </summary>
        public bool SupplierValid(string SupplierNumber)
        {
            if ((SupplierNumber.Trim().Length > 0) && (SupplierNumber.Trim().Length <= 31))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static WtSupplier SupplierExists(string SupplierNumber)
        {
            // Any exception here, from the local lookup or the API call, is swallowed and the
            // method falls through to return null, which callers read as "not found".
            try
            {
                WtSupplier a_WtSupplier = new WtSupplier();
                // The key list is cleared and set to supplier_number so Retrieve matches on the
                // number alone; the number is used untrimmed locally but trimmed for the API call
                // below.
                a_WtSupplier.ClearKeys();
                a_WtSupplier.AddKeyField("supplier_number");
                a_WtSupplier.SupplierNumber = SupplierNumber;
                if (a_WtSupplier.Retrieve(WtPpcUtility.cn, null))
                {
                    // Found the wt_supplier...
                    return a_WtSupplier;
                }
                else
                {
                    PublicSupplierApi supplierApi = new PublicSupplierApi(MobileApi.ApiClient);
                    // Asks the server for an exact match when the supplier is not in the local
                    // table.
                    PelmeviaResultOfListOfSupplierSearchModel result = supplierApi.PublicSupplierGetSupplierExact(SupplierNumber.Trim());

                    if (result == null || (result.Data == null && result.Messages == null))
                    {
                        return null;
                    }
                    // Only the first match is used, and only when its id is positive; otherwise
                    // control drops to the final return null.
                    if (result.Data[0].SupplierId > 0)
                    {
                        a_WtSupplier = new WtSupplier();
                        a_WtSupplier.SupplierId = (result.Data[0].SupplierId ?? 0);
                        a_WtSupplier.SupplierNumber = result.Data[0].SupplierNumber;
                        // The returned record is built in memory only; HiddenDownload is called so
                        // the local tables can pick the supplier up from the server.
                        WtSyncRules.HiddenDownload();

                        return a_WtSupplier;
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        public static WtSupplier AddSupplier(string SupplierNumber, string NameEdit)
        {

            PublicSupplierApi supplierApi = new PublicSupplierApi(MobileApi.ApiClient);
            SupplierModel ApiSupplier = new SupplierModel();
            ApiSupplier.SupplierNumber = SupplierNumber;
            ApiSupplier.SupplierName = NameEdit;
            // Creates the supplier on the server first; the local row is written only after the
            // server reply is accepted, and no exception is caught here.
            PelmeviaResultOfSupplierModel result = supplierApi.PublicSupplierPost(ApiSupplier);

            if (result == null || (result.Data == null && result.Messages == null))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_FAIL_TO_CREATE_NEW_SUPPLIER);
            }
            // A reply that carries messages fails when the first message is not HTTP 200, and that
            // message text becomes the ApiException text.
            if (result.Messages != null && result.Messages.Count > 0)
            {
                if (result.Messages[0].HttpStatusCode != 200)
                {
                   throw new ApiException(result.Messages[0].Message);
                }
            }
            WtSupplier newSupplier = new WtSupplier();
            newSupplier.SupplierId = result.Data.SupplierId.Value;
            newSupplier.SupplierNumber = SupplierNumber;
            newSupplier.SupplierName = NameEdit;
            // SyncStatus 1 marks the row as new on this device until ClearNewRecordBit resets it
            // to 0.
            newSupplier.SyncStatus = 1;
            newSupplier.Insert(WtPpcUtility.cn, null);
            return newSupplier;
        }

        public static bool ClearNewRecordBit(WtSupplier recSup)
        {
            // Stays false unless the row is found and the update completes without throwing.
            bool bResult = false;

            try
            {
                WtSupplier a_WtSupplier = new WtSupplier();
                // Locates the stored row by supplier_number, not by id, so the passed record only
                // needs its number set.
                a_WtSupplier.AddKeyField("supplier_number");
                a_WtSupplier.SupplierNumber = recSup.SupplierNumber;
                if (a_WtSupplier.Retrieve(WtPpcUtility.cn, null))
                {
                    // Found it...
                    a_WtSupplier.SupplierNumber = recSup.SupplierNumber;
                    // Resets the new-record flag so later file dumps report the supplier with
                    // status 0.
                    a_WtSupplier.SyncStatus = 0;
                    a_WtSupplier.Update(WtPpcUtility.cn, null);
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                // Letting this error ride on the premise that if we miss
                // a new supplier it was not a big deal.
                string yy = ex.Message;
            }

            return bResult;
        }

        public static void AppendSuppliersToFile(WtSupplier recSupp, string sPath, string sFileName)
        {
            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                // The path and name are joined with no separator, so sPath must already end with
                // one.
                string sFileSpec = sPath + sFileName;
                fs = new FileStream(sFileSpec, FileMode.Append);
                sw = new StreamWriter(fs);

                StringBuilder sbLine = new StringBuilder();
                // Each line is the supplier number prepared to 30 characters, a comma, then the
                // one-character sync status.
                sbLine.Append(WtPpcUtility.PrepString(recSupp.SupplierNumber, 30, true));
                sbLine.Append(",");
                // The status is written from the passed record before ClearNewRecordBit runs, so
                // the appended line still shows the new-record value.
                sbLine.Append(WtPpcUtility.PrepString(recSupp.SyncStatus.ToString(), 1, true));

                sw.WriteLine(sbLine);

                // Make sure we don't DUPLICATE with the dump method!
                ClearNewRecordBit(recSupp);

            }
            catch (Exception)
            {
                // Swallow this error because it just affects the PC side where
                // someone may not see a new supplier. Could be valid if no one
                // is actually using the track by #
            }
            finally
            {
                // The writer is closed before the stream it wraps, and both are closed even when
                // writing failed.
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }
        }

        public static void DumpSuppliersToFile(SqlCeTransaction trans, string sPath, string sFileName)
        {
            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                WtSqlSelect a_WtSqlSelect = new WtSqlSelect();
                a_WtSqlSelect.AddFromTable("suppliers");
                a_WtSqlSelect.AddSelectColumn("supplier_number");
                a_WtSqlSelect.AddSelectColumn("sync_status");
                // Reads supplier_number and sync_status for every row of the suppliers table
                // inside the caller's transaction.
                WtSqlResults results1 = a_WtSqlSelect.ExecuteSql(WtPpcUtility.cn, trans);

                string sFileSpec = sPath + sFileName;
                // FileMode.Create replaces any existing file, so this rewrites the full list,
                // unlike the append method above.
                fs = new FileStream(sFileSpec, FileMode.Create);
                sw = new StreamWriter(fs);

                for (int a = 0; a < results1.GetRowCount(); a++)
                {
                    StringBuilder sbLine = new StringBuilder();
                    sbLine.Append(WtPpcUtility.PrepString(results1.GetValueAsString("supplier_number", a), 30, true));
                    sbLine.Append(",");
                    sbLine.Append(WtPpcUtility.PrepString(results1.GetValueAsString("sync_status", a), 1, true));

                    sw.WriteLine(sbLine);
                }
            }
            catch (Exception)
            {
                // Swallow this error because it just affects the PC side where
                // someone may not see a new supplier. Could be valid if no one
                // is actually using the track by #
            }
            finally
            {
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }
        }

        public static int ProcessSupplier(SqlCeTransaction trans, WtItem recItem, string sSupplier)
        {
            // Uses the default of checking the item's track-by setting.
            return ProcessSupplier(trans, recItem, sSupplier, true);
        }

        public static int ProcessSupplier(SqlCeTransaction trans, WtItem recItem, string sSupplier, bool bCheckTrackBy)
        {
            WtSupplier recWtSupplier = new WtSupplier();
            // Set to true either when the item is tracked by supplier or when the operator typed a
            // supplier; otherwise no lookup happens.
            bool bTrackBy = false;

            if (bCheckTrackBy == true)
            {
                if (WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.Supplier) == true)
                {
                    bTrackBy = true;
                }
            }

            // A non-empty entry forces the lookup even when bCheckTrackBy is false or the item is
            // not tracked by supplier.
            if (sSupplier != "")
            {
                // If the operator entered a supplier, force the track by...
                bTrackBy = true;
            }

            if (bTrackBy == true)
            {
                if (WtTrackByRules.TrackLengthValid(sSupplier)==false)
                {
                    throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_NOTVALID);
                }

                // SupplierExists returns null both for an unknown supplier and for a failed
                // lookup, so either case leads to the create prompt.
                if ((recWtSupplier = SupplierExists(sSupplier)) == null)
                {
                    // Supplier doesn't exist...
                    if (WtPpcUtility.UserLoggedOn.CanNewSupplier == true)
                    {
                        DialogResult dr = MessageBox.Show(WtLanguageStrings.MOBILEINVENTORY_PPC_SUPPLIER_NOTEXISTS + " " + WtLanguageStrings.MOBILEINVENTORY_PPC_NEWSUPPLIER_PROMPT + " " + sSupplier + "?",
                                                          WtLanguageStrings.MOBILEINVENTORY_PPC_ERROR_TITLE, MessageBoxButtons.YesNo,
                                                          MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                        if (dr.Equals(DialogResult.No))
                        {
                            // -1 tells the caller that the operator declined to create the
                            // supplier.
                            return -1;
                        }
                        // The supplier is created with an empty name; AddSupplier throws if the
                        // server rejects it.
                        recWtSupplier = AddSupplier(sSupplier, "");

                    }
                    else
                    {
                        throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_NOT_NEW_SUPPLIER);
                    }
                }
            }
            // When no supplier was needed, this returns the id of the freshly constructed
            // WtSupplier, which was never retrieved or filled in.
            return recWtSupplier.SupplierId;
        }
    }
}
