/*
 * Builds inventory transaction records on the device, stores them through the shared SqlCe
 * connection and exports them as comma-separated text. The AddTransactionRecord variants each
 * start from Defaults, copy item, location, quantity and tracking fields from caller-supplied
 * WtTran objects, then insert inside the caller's SqlCeTransaction so a rollback discards the row.
 * AppendTransToFile writes one record per call, while DumpTransToFile rewrites a whole file from
 * the trans table, each value passed through WtPpcUtility.PrepString with its own width argument.
 * The remaining helpers build a SQL CASE expression, move transactions from one item id to
 * another, and search transactions through the generated remote API client.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelmevia.Mobile.PPC.Utility;

using System.Data.SqlServerCe;
using System.IO;
using Pelmevia.Generated;
using Pelmevia.DataAccess.SqlCe;
using System.Collections;
using IO.Swagger.Api;
using IO.Swagger.Model;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtTranRules
    {
        #region Functions  
        public WtTranRules()
        {

        }

        /// <summary>
        /// Formats one WtTran as a single comma-separated line of fourteen fields and appends it to
        /// sPath + sFileName. The two strings are joined directly, so sPath must already end with a
        /// directory separator. Any exception is caught and discarded, so the caller gets no signal
        /// if the line was not written.
        /// </summary>
        public static void AppendTransToFile(WtTran recTran, string sPath, string sFileName)
        {
            FileStream recDumpFile = null;
            FileStream recSend = null;
            StreamWriter recWriter = null;
            try
            {
                string sFullFilePath;
                sFullFilePath = sPath + sFileName;
                recDumpFile = new FileStream(sFullFilePath, FileMode.Append);
                recSend = new FileStream(WtPpcUtility.PPC_SYNC_PATH + "send.txt", FileMode.Append);
                recWriter = new StreamWriter(recDumpFile);
                StringBuilder theString = new StringBuilder();
                theString.Append(WtPpcUtility.PrepString(recTran.UserId.ToString(),
                    10, true));
                theString.Append(',');
                theString.Append(WtPpcUtility.PrepString(recTran.ItemId.ToString(),
                    31, true));
                theString.Append(',');
                theString.Append(WtPpcUtility.PrepString(recTran.LocationId.ToString(),
                    30, true));
    
                theString.Append(',');
                // The en-US culture makes the date text the same whatever regional settings the
                // device uses.
                theString.Append(WtPpcUtility.PrepString(recTran.TransDate.ToString(
                   new System.Globalization.CultureInfo("en-US", true)),
                   22, true));
                theString.Append(',');
                theString.Append(WtPpcUtility.PrepString(recTran.TransType.ToString(),
                    10, true));
                theString.Append(',');
                theString.Append(WtPpcUtility.PrepString(recTran.Quantity.ToString(),
                    10, true));
                theString.Append(',');
                theString.Append(WtPpcUtility.PrepString(recTran.CustomerId.ToString(),
                    30, true));
                theString.Append(',');
                theString.Append(WtPpcUtility.PrepString(recTran.SupplierId.ToString(),
                    30, true));

                theString.Append(',');
                theString.Append(WtPpcUtility.PrepString(recTran.OtherLocationId.ToString(),
                    30, true));
                theString.Append(',');
                theString.Append(WtPpcUtility.PrepString(recTran.ReasonId.ToString(),
                    10, true));
                theString.Append(',');
                theString.Append(WtPpcUtility.PrepString(recTran.CalcMethod.ToString(),
                    10, true));
                theString.Append(',');
                // RequestNumber is already a string, so it is passed as is, with no ToString call.
                theString.Append(WtPpcUtility.PrepString(recTran.RequestNumber,
        30, true));
                theString.Append(',');
                theString.Append(WtPpcUtility.PrepString(recTran.OrderId.ToString(),
   38, true));
                theString.Append(',');
                // DueDate is nullable. A null writes an empty field, so the line keeps all
                // fourteen fields and the same column order.
                theString.Append(WtPpcUtility.PrepString(recTran.DueDate.HasValue ? recTran.DueDate.Value.ToString(
                    new System.Globalization.CultureInfo("en-US", true)) : "",
                    22, true));

                recWriter.WriteLine(theString.ToString());
            }
            catch (Exception)
            {
            }
            finally
            {
                // Each object is null-checked because an exception can occur before it is created.
                // Closing the writer flushes its buffered text into the file.
                if (recWriter != null)
                {
                    recWriter.Close();
                }
                if (recDumpFile != null)
                {
                    recDumpFile.Close();
                }
                if (recSend != null)
                {
                    recSend.Close();
                }
            }
        }

        /// <summary>
        /// Reads every row of the trans table inside the caller's transaction and writes one line
        /// per row. FileMode.Create replaces any existing file. Unlike AppendTransToFile, there are
        /// ten fields, due_date comes before other_location_id, and the date is formatted by
        /// GetDateYYMMDD_HHMMSS rather than with the en-US culture. Errors are swallowed.
        /// </summary>
        public static void DumpTransToFile(SqlCeTransaction trans, string sPath, string sFileName)
        {
            FileStream recDumpFile = null;
            StreamWriter recWriter = null;
            try
            {
                // The query has no WHERE clause, so all rows are exported.
                WtSqlSelect sql = new WtSqlSelect();               
                sql.AddFromTable("trans");

                sql.AddSelectColumn("customer_id");
                sql.AddSelectColumn("item_id");
                sql.AddSelectColumn("location_id");
                sql.AddSelectColumn("trans_qty");
                sql.AddSelectColumn("supplier_id");
                sql.AddSelectColumn("other_location_id");
                sql.AddSelectColumn("trans_date");
                sql.AddSelectColumn("trans_type");
                sql.AddSelectColumn("user_id");
                sql.AddSelectColumn("due_date");


                // The query runs on the shared connection within trans, so rows inserted earlier
                // in that same transaction are included.
                WtSqlResults results = sql.ExecuteSql(WtPpcUtility.cn, trans);
                    string sFullFilePath;
                sFullFilePath = sPath + sFileName;
                recDumpFile = new FileStream(sFullFilePath, FileMode.Create);
                recWriter = new StreamWriter(recDumpFile);

                // With zero rows the loop does not run, and the file is still created empty.
                for (int i = 0; i < results.GetRowCount(); i++)
                        {
                    StringBuilder  append = new StringBuilder();

                    append.Append(WtPpcUtility.PrepString(results.GetValueAsString("user_id", i),
                   10, true));
                    append.Append(',');
                    append.Append(WtPpcUtility.PrepString(results.GetValueAsString("item_id", i),
                        31, true));
                    append.Append(',');
                    append.Append(WtPpcUtility.PrepString(results.GetValueAsString("location_id", i),
                         30, true));
                    append.Append(',');
       
                 append.Append(WtPpcUtility.PrepString(WtPpcUtility.GetDateYYMMDD_HHMMSS(results.GetValueAsDateTime("trans_date", i)),
                   22, true));
                    append.Append(',');
                 
                    append.Append(WtPpcUtility.PrepString(results.GetValueAsString("trans_type", i),
                       10, true));
                    append.Append(',');
                    append.Append(WtPpcUtility.PrepString(results.GetValueAsString("trans_qty", i),
                        10, true));
                    append.Append(',');
                    append.Append(WtPpcUtility.PrepString(results.GetValueAsString("customer_id", i),
                        30, true));
                    append.Append(',');
                    append.Append(WtPpcUtility.PrepString(results.GetValueAsString("supplier_id", i),
                        30, true));
                    append.Append(',');
                    append.Append(WtPpcUtility.PrepString(results.GetValueAsString("due_date", i),
                       30, true));
                    append.Append(',');
                    append.Append(WtPpcUtility.PrepString(results.GetValueAsString("other_location_id", i),
                        30, true));

                    recWriter.WriteLine(append.ToString());
                 }

            }
            catch (Exception)
            {
            }
            finally
            {
                if (recWriter != null)
                {
                    recWriter.Close();
                }
                if (recDumpFile != null)
                {
                    recDumpFile.Close();
                }
            }
        }

        /// <summary>
        /// Resets a record to neutral values and stamps it with the logged-on user and the current
        /// time. A null argument is ignored. Id is not touched.
        /// </summary>
        public static void Defaults(ref WtTran db)
        {
            if (db != null)
            {

                db.UserId = WtPpcUtility.UserLoggedOn.UserID;
                db.ItemId = 0;
                db.LocationId = 0;
                db.TransDate = DateTime.Now;
                db.TransType = 0;
                db.Quantity = 0;
                db.TransCost = 0;
                db.CustomerId = 0;
                db.SupplierId = 0;
                db.TrackbyId = 0;
                db.OtherId = 0;
                db.OtherLocationId = 0;
                db.ReasonId = 0;
                db.CalcMethod = 0;
                db.RequestNumber = "";
                db.OrderId = 0;
                db.SignatureId = 0;
                // new DateTime() is DateTime.MinValue. Because DueDate is nullable, this sets a
                // value rather than null, so a defaulted record written by AppendTransToFile shows
                // a formatted MinValue instead of an empty due date.
                db.DueDate = new DateTime();

            }
        }

        /// <summary>
        /// Add a transaction record
        /// </summary>
        /// <param name="trans">The current database transaction</param>
        /// <param name="typ">The type of inventory transaction</param>
        /// <param name="itemId">The Item</param>
        /// <param name="tran">The DB WtTran object with the source location filled in</param>
        /// <param name="tranNew">The DB WtTran object with the destination location filled in (used for transfers)</param>
        /// <param name="supplierId">The Supplier</param>
        /// <param name="customerId">The Customer</param>
        /// <returns></returns>
        public static WtTran AddTransactionRecord(SqlCeTransaction trans, WtTransType typ, int itemId, WtTran tran,  WtTran tranNew, int supplierId, int customerId)
        {

            // tran is dereferenced without a check, so it must not be null. UserId and TransDate
            // are set again after Defaults with the same sources.
            WtTran rec = new WtTran();
            // Set defaults
            WtTranRules.Defaults(ref rec);
            
            rec.Id = WtPpcUtility.NextTransactionID;
            rec.UserId = WtPpcUtility.UserLoggedOn.UserID;
            rec.ItemId = itemId;
            rec.LocationId = tran.LocationId;
            rec.TransDate = System.DateTime.Now;
            rec.TransType = (int)typ;
            rec.Quantity = tran.Quantity;
            rec.CustomerId = customerId;
            rec.SupplierId = supplierId;
            // Of all the variants, only this one copies OtherId. The others leave it at 0 from
            // Defaults.
            rec.OtherId = tran.OtherId;
            rec.TrackbyId = tran.TrackbyId;
            // A null tranNew means no destination, and OtherLocationId is recorded as 0. For a
            // transfer, the destination comes from tranNew.LocationId.
            if (tranNew != null){
                rec.OtherLocationId = tranNew.LocationId;
            }else{
                rec.OtherLocationId = 0;
            }
            rec.ReasonId = 0;
            rec.CalcMethod = 0;
            rec.RequestNumber = "";
            // The insert joins the caller's transaction, so the row exists only if the caller
            // commits.
            rec.Insert(WtPpcUtility.cn, trans);
            return rec;
        }

        /// <summary>
        /// Produces the same record as AddTransactionRecord, except that OtherId stays 0 from
        /// Defaults.
        /// </summary>
        public static WtTran AddTransactionRecord2(SqlCeTransaction trans, WtTransType typ, int itemId, WtTran tran, WtTran tranNew, int supplierId, int customerId, string sTranCode)
        {

            WtTran rec = new WtTran();

            WtTranRules.Defaults(ref rec);

            rec.Id = WtPpcUtility.NextTransactionID;
            rec.UserId = WtPpcUtility.UserLoggedOn.UserID;
            rec.ItemId = itemId;
            rec.LocationId = tran.LocationId;
            rec.TransDate = System.DateTime.Now;
            rec.TransType = (int)typ;
            rec.Quantity = tran.Quantity;
            rec.CustomerId = customerId;
            rec.SupplierId = supplierId;           
            rec.TrackbyId = tran.TrackbyId;
            if (tranNew != null)
            {
                rec.OtherLocationId = tranNew.LocationId;
            }
            else
            {
                rec.OtherLocationId = 0;
            }
            rec.ReasonId = 0;
            rec.CalcMethod = 0;
            rec.RequestNumber = "";
            rec.Insert(WtPpcUtility.cn, trans);
            return rec;
        }

        /// <summary>
        /// Same record as AddTransactionRecord2, but ReasonId and CalcMethod come from the caller
        /// instead of being fixed at 0.
        /// </summary>
        public static WtTran AddTransactionRecord3(SqlCeTransaction trans, WtTransType typ, int itemId, WtTran tran, WtTran tranNew, int supplierId, int customerId, string sTranCode, int nReasonId, int nCalcMethod)
        {

            WtTran rec = new WtTran();
            
            WtTranRules.Defaults(ref rec);

            rec.Id = WtPpcUtility.NextTransactionID;
            rec.UserId = WtPpcUtility.UserLoggedOn.UserID;
            rec.ItemId = itemId;
            rec.LocationId = tran.LocationId;
            rec.TransDate = System.DateTime.Now;
            rec.TransType = (int)typ;
            rec.Quantity = tran.Quantity;
            rec.CustomerId = customerId;
            rec.SupplierId = supplierId;
            rec.TrackbyId = tran.TrackbyId;
            if (tranNew != null)
            {
                rec.OtherLocationId = tranNew.LocationId;
            }
            else
            {
                rec.OtherLocationId = 0;
            }
            rec.ReasonId = nReasonId;
            rec.CalcMethod = nCalcMethod;
            rec.RequestNumber = "";
            rec.Insert(WtPpcUtility.cn, trans);
            return rec;
        }

        /// <summary>
        /// Same record as AddTransactionRecord2, but RequestNumber is set from sReqNumber instead
        /// of being left empty.
        /// </summary>
        public static WtTran AddTransactionRecord4(SqlCeTransaction trans, WtTransType typ, int itemId, WtTran tran, WtTran tranNew, int supplierId, int customerId, string sReqNumber)
        {

            WtTran rec = new WtTran();

            WtTranRules.Defaults(ref rec);

            rec.Id = WtPpcUtility.NextTransactionID;
            rec.UserId = WtPpcUtility.UserLoggedOn.UserID;
            rec.ItemId = itemId;
            rec.LocationId = tran.LocationId;
            rec.TransDate = System.DateTime.Now;
            rec.TransType = (int)typ;
            rec.Quantity = tran.Quantity;
            rec.CustomerId = customerId;
            rec.SupplierId = supplierId;
            rec.TrackbyId = tran.TrackbyId;
            if (tranNew != null)
            {
                rec.OtherLocationId = tranNew.LocationId;
            }
            else
            {
                rec.OtherLocationId = 0;
            }
            rec.ReasonId = 0;
            rec.CalcMethod = 0;
            rec.RequestNumber = sReqNumber;
            rec.Insert(WtPpcUtility.cn, trans);
            return rec;
        }

        /// <summary>
        /// Builds the same fields as AddTransactionRecord2, then writes the row by executing the
        /// text from GetInsertString through WtDbConnectionMgr rather than calling Insert.
        /// RequestNumber keeps the empty string set by Defaults.
        /// </summary>
        public static WtTran AddTransactionRecord5(SqlCeTransaction trans, WtTransType typ, int itemId, WtTran tran, WtTran tranNew, int supplierId, int customerId, string sKitLineId)
        {

            WtTran rec = new WtTran();
      
            WtTranRules.Defaults(ref rec);

            rec.Id = WtPpcUtility.NextTransactionID;
            rec.UserId = WtPpcUtility.UserLoggedOn.UserID;
            rec.ItemId = itemId;
            rec.LocationId = tran.LocationId;
            rec.TransDate = System.DateTime.Now;
            rec.TransType = (int)typ;
            rec.Quantity = tran.Quantity;
            rec.CustomerId = customerId;
            rec.SupplierId = supplierId;
            rec.TrackbyId = tran.TrackbyId;
            if (tranNew != null)
            {
                rec.OtherLocationId = tranNew.LocationId;
            }
            else
            {
                rec.OtherLocationId = 0;
            }
            rec.ReasonId = 0;
            rec.CalcMethod = 0;
            WtDbConnectionMgr.ExecuteSql(WtPpcUtility.cn, trans, rec.GetInsertString());
            return rec;
        }

        /// <summary>
        /// The only variant that copies DueDate from tran. In the others it keeps the MinValue set
        /// by Defaults.
        /// </summary>
        public static WtTran AddTransactionRecord6(SqlCeTransaction trans, WtTransType typ, int itemId, WtTran tran, WtTran tranNew, int supplierId, int customerId)
        {

            WtTran rec = new WtTran();

            WtTranRules.Defaults(ref rec);

            rec.Id = WtPpcUtility.NextTransactionID;
            rec.UserId = WtPpcUtility.UserLoggedOn.UserID;
            rec.ItemId = itemId;
            rec.LocationId = tran.LocationId;
            rec.TransDate = System.DateTime.Now;
            rec.TransType = (int)typ;
            rec.Quantity = tran.Quantity;
            rec.CustomerId = customerId;
            rec.SupplierId = supplierId;
            rec.TrackbyId = tran.TrackbyId;
            if (tranNew != null)
            {
                rec.OtherLocationId = tranNew.LocationId;
            }
            else
            {
                rec.OtherLocationId = 0;
            }
            // A null DueDate on tran is stored as null, which AppendTransToFile later writes as an
            // empty field.
            rec.DueDate = tran.DueDate;
            rec.ReasonId = 0;
            rec.CalcMethod = 0;
            rec.RequestNumber = "";
            rec.Insert(WtPpcUtility.cn, trans);
            return rec;
        }

        /// <summary>
        /// Builds "CASE col WHEN key THEN 'value' ... END AS col". For example, column trans_type
        /// with the mapping "1" to "Receive" gives "CASE trans_type WHEN 1 THEN 'Receive' END AS
        /// trans_type". An empty table gives "CASE trans_type END AS trans_type". Any exception,
        /// such as a null table or a non-string key or value, returns an empty string.
        /// </summary>
        public static string BuildCaseSelect(string sColumnName, Hashtable htValueMapping)
        {
            string sCaseStatement = string.Empty;
            try {
                StringBuilder sbCaseSb = new StringBuilder();
                sbCaseSb.Append("CASE ");
                sbCaseSb.Append(sColumnName);
                IDictionaryEnumerator enumerator;
                enumerator = htValueMapping.GetEnumerator();
                enumerator.Reset();
                // Hashtable order is not defined, so the WHEN clauses can appear in any order. The
                // result is not affected because every key is distinct.
                while (enumerator.MoveNext())
                {
                    DictionaryEntry entry = enumerator.Entry;

                    sbCaseSb.Append(" WHEN ");
                    // Keys are inserted as raw SQL text, unquoted, so they must already be valid
                    // literals for the column's type.
                    sbCaseSb.Append((string)entry.Key);
                    sbCaseSb.Append(" THEN ");
                    // Values become quoted string literals, with embedded single quotes doubled,
                    // so O'Neil becomes 'O''Neil'. A null value becomes ''.
                    sbCaseSb.Append("'" + ((string)entry.Value ?? "").Replace("'", "''") + "'");
                }
                sbCaseSb.Append(" END AS ");
                sbCaseSb.Append(sColumnName);

                sCaseStatement = sbCaseSb.ToString();             
            }
            catch (Exception) {
            }
            return sCaseStatement;
        }

        /// <summary>
        /// Loads every transaction whose item_id equals the old number and rewrites each one to the
        /// new number, one Update per row within trans. If none match, nothing is changed.
        /// </summary>
        public static void UpdateItemNumberInTransactions(System.Data.SqlServerCe.SqlCeTransaction trans, int sItemNumberOld, int sItemNumberNew)
        {
            WtTran rec = new WtTran();
            // Marking item_id as a key field makes RetrieveArray filter on the ItemId value set on
            // the next line.
            rec.AddKeyField("item_id");
            rec.ItemId = sItemNumberOld;
            WtTran[] allListTrans = rec.RetrieveArray();
            foreach (WtTran listTrans in allListTrans)
            {
                listTrans.ItemId = sItemNumberNew;
                listTrans.Update(WtPpcUtility.cn, trans);
            }
        }

        /// <summary>
        /// Queries transactions from the remote service. A null response returns an empty list.
        /// </summary>
        public static List<ItemTransactionModel> SearchTransactions(InventorySearch search)
        {
            List<ItemTransactionModel> transactions = new List<ItemTransactionModel>();
            PublicTransactionsApi tranApi = new PublicTransactionsApi(MobileApi.ApiClient);
            PelmeviaResultOfListOfItemTransactionModel tranRes = tranApi.PublicTransactionsSearchTransactions(search);
            if (tranRes != null)
            {
                if (tranRes.Data != null || tranRes.Messages != null)
                {
                    // Only the first message is inspected. A non-zero result code there throws
                    // ApiException with that message, even if data came back.
                    if (tranRes.Messages != null && tranRes.Messages.Count > 0 && tranRes.Messages[0].ResultCode != WtResultCode._0)
                    {
                        throw new Pelmevia.Mobile.PPC.Utility.ApiException(tranRes.Messages[0].Message);
                    }
                    // If Messages is present but Data is null, this replaces the empty list with
                    // null, so callers can receive null rather than an empty list.
                    transactions = tranRes.Data;
                }
            }
            return transactions;
        }

        #endregion
    }
}
