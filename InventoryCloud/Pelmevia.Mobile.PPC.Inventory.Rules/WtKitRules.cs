/*
 * Keeps a kit-processing workspace in the local SQL CE database. Its centre is temp_kit, which
 * holds one row per component item number with a required TotalQty and a running ProcQty.
 * BuildTempKit empties every temp table and then adds one temp_kit row for each bill-of-materials
 * line, with the total set to the kit quantity times the component quantity and ProcQty set to 0.
 * AddTempKitItemQty and RemoveTempKitItemQty then raise or lower one component's ProcQty.
 * CheckKitLevel compares all rows and reports Under, Equal or Over, and UndoKitItem reverses a
 * kit's transactions and order-line progress. CreateTempTransaction and CreateTransaction convert
 * between WtTran, which carries an item id, and WtTempTran, which carries an item number.
 */
using System;
using Pelmevia.Generated;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.DataAccess.SqlCe;
using System.Data.SqlServerCe;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtKitRules
    {
        /// <summary>
        /// The methods below return these values as ints: -1 means the processed quantity is below
        /// the total, 0 means it equals the total, and 1 means it is above.
        /// </summary>
        public enum KitLevels
        {
            Under = -1,
            Equal = 0,
            Over = 1
        }

        /// <summary>
        /// Runs SELECT * on temp_trans, trans, temp_trackbys, trackbys and temp_kit inside the
        /// caller's transaction and reads each row count into a local; nothing is returned or
        /// written.
        /// </summary>
        public static void DebugRules(SqlCeTransaction trans)
        {
            WtSqlSelect select = new WtSqlSelect();
            select.AddFromTable("temp_trans");
            select.AddSelectColumn("*");
            WtSqlResults results = select.ExecuteSql(WtPpcUtility.cn, trans);
            int x = results.GetRowCount();

            select = new WtSqlSelect();
            select.AddFromTable("trans");
            select.AddSelectColumn("*");
            results = select.ExecuteSql(WtPpcUtility.cn, trans);
            x = results.GetRowCount();

            select = new WtSqlSelect();
            select.AddFromTable("temp_trackbys");
            select.AddSelectColumn("*");
            results = select.ExecuteSql(WtPpcUtility.cn, trans);
            x = results.GetRowCount();

            select = new WtSqlSelect();
            select.AddFromTable("trackbys");
            select.AddSelectColumn("*");
            results = select.ExecuteSql(WtPpcUtility.cn, trans);
            x = results.GetRowCount();

            select = new WtSqlSelect();
            select.AddFromTable("temp_kit");
            select.AddSelectColumn("*");
            results = select.ExecuteSql(WtPpcUtility.cn, trans);
            x = results.GetRowCount();
        }

        /// <summary>
        /// Copies a real transaction into a temp record field by field. The item id is swapped for
        /// the item number found by GetItemSimple, and the source Id goes into OtherId; the temp
        /// record's own Id is not set here.
        /// </summary>
        public static WtTempTran CreateTempTransaction(WtTran tran)
        {
            WtTempTran result = new WtTempTran();
            result.CalcMethod = tran.CalcMethod;
            result.CustomerId = tran.CustomerId;
            result.SupplierId = tran.SupplierId;
            result.ItemNumber = WtItemRules.GetItemSimple(tran.ItemId).ItemNumber; //it would be better to store it in the transaction
            result.LocationId = tran.LocationId;
            result.OtherLocationId = tran.OtherLocationId;
            result.Quantity = tran.Quantity;
            result.ReasonId = tran.ReasonId;
            result.RequestNumber = tran.RequestNumber;
            result.TransDate = tran.TransDate;
            result.TransType = tran.TransType;
            result.UserId = tran.UserId;
            result.OtherId = tran.Id;
            result.DueDate = tran.DueDate;
            result.OrderId = tran.OrderId;
            result.TrackbyId = tran.TrackbyId;
            result.SignatureId = tran.SignatureId;
            result.TransCost = tran.TransCost;
            return result;
        }

        /// <summary>
        /// Builds a new real transaction from a temp record. Its Id comes from NextTransactionID,
        /// and ItemId is resolved from the item number through ItemExist. OtherId is copied
        /// unchanged, so a round trip keeps the original id only in OtherId: tran.Id 50 becomes
        /// temp.OtherId 50, then result.OtherId 50 with a fresh result.Id.
        /// </summary>
        public static WtTran CreateTransaction(WtTempTran tran)
        {
            WtTran result = new WtTran();
            result.Id = WtPpcUtility.NextTransactionID;
            result.CalcMethod = tran.CalcMethod;
            result.CustomerId = tran.CustomerId;
            result.ItemId = WtItemRules.ItemExist(tran.ItemNumber).ItemId;
            result.LocationId = tran.LocationId;
            result.OrderId = tran.OrderId;
            result.Quantity = tran.Quantity;
            result.ReasonId = tran.ReasonId;
            result.RequestNumber = tran.RequestNumber;
            result.TrackbyId = tran.TrackbyId;
            result.SupplierId = tran.SupplierId;
            result.OtherLocationId = tran.OtherLocationId;
            result.TransDate = tran.TransDate;
            result.TransType = tran.TransType;
            result.TransCost = tran.TransCost;
            result.DueDate = tran.DueDate;
            result.OtherId = tran.OtherId;
            result.SignatureId = tran.SignatureId;

            result.UserId = tran.UserId;
            return result;
        }

        /// <summary>
        /// Runs the purge in its own transaction. Success commits it; any exception rolls it back
        /// and is not rethrown, so the caller gets no signal that the purge failed.
        /// </summary>
        public static void PurgeTempRecords()
        {
            SqlCeTransaction trans = null;
            try
            {
                trans = WtPpcUtility.cn.BeginTransaction();
                PurgeTempRecords(trans);
                trans.Commit();
            }
            catch (Exception)
            {
                if (trans != null)
                    trans.Rollback();
            }
        }

        /*
         * Wipe out all of the temp tables completly.
         */
        public static void PurgeTempRecords(SqlCeTransaction trans)
        {
            // Each Delete runs on a new record object with no key field added, unlike the keyed
            // deletes in UndoKitItem. temp_kit is emptied as well, so BuildTempKit has to reseed
            // it before any quantities are added.
            WtTempTrackby temptrackby = new WtTempTrackby();
            temptrackby.Delete(WtPpcUtility.cn, trans);

            WtTempTran temptrans = new WtTempTran();
            temptrans.Delete(WtPpcUtility.cn, trans);

            WtTempLocation temploc = new WtTempLocation();
            temploc.Delete(WtPpcUtility.cn, trans);

            WtTempCustomer tempcust = new WtTempCustomer();
            tempcust.Delete(WtPpcUtility.cn, trans);

            WtTempKit tempkit = new WtTempKit();
            tempkit.Delete(WtPpcUtility.cn, trans);
        }

        /*
         * Undoes all kit transactions for a given item.
         * 
         * Note: There can only be one kit transaction per order, per kit type (or item)
         */
        public static void UndoKitItem(SqlCeTransaction trans, WtItem item)
        {
            // Only rows with trans_type 170 for this item number count toward the order-line
            // reversal below.
            WtSqlSelect select = new WtSqlSelect();
            select.AddFromTable("temp_trans");
            select.AddSelectColumn("*");
            select.AddWhereCriteria("item_number", "=", item.ItemNumber);
            select.AddWhereCriteria("trans_type", "=", 170);
            WtSqlResults results = select.ExecuteSql(WtPpcUtility.cn, trans);

            //now accumulate the quantitity by order
            bool bKitExist = false;
            decimal dAccumQty = 0;
            int nOrderId = 0;
            // Sums trans_qty over the matched rows, while nOrderId is overwritten on each row and
            // so ends as the last row's order id. For example, rows of 2 and 3 on order 41 give
            // dAccumQty 5 and nOrderId 41.
            for (int i = 0; i < results.GetRowCount(); i++)
            {
                bKitExist = true;
                dAccumQty += Convert.ToDecimal(results.GetValueAsString("trans_qty", i));
                nOrderId = results.GetValueAsInt("order_id", i);
            }

            if (bKitExist)
            {
                WtOrderLine oOrderLine = new WtOrderLine();
                oOrderLine.AddKeyField("item_id");
                oOrderLine.ItemId = item.ItemId;
                oOrderLine.AddKeyField("order_id");
                oOrderLine.OrderId = nOrderId;
                // If no order line matches the item and order, no quantity is given back, but the
                // deletions below still run.
                if (oOrderLine.Retrieve(WtPpcUtility.cn, trans))
                {
                    // For example, QuantityComplete 12 minus an accumulated 5 leaves 7.
                    oOrderLine.QuantityComplete -= dAccumQty;
                    oOrderLine.Update(WtPpcUtility.cn, trans);
                }
            }

            //now delete all of the transactions completely
            select = new WtSqlSelect();
            // This query has no trans_type filter, so every temp_trans row for the item number is
            // deleted, not only the 170 rows summed above.
            select.AddFromTable("temp_trans");
            select.AddSelectColumn("id");
            select.AddWhereCriteria("item_number", "=", item.ItemNumber);
            results = select.ExecuteSql(WtPpcUtility.cn, trans);
            for (int i = 0; i < results.GetRowCount(); i++)
            {
                int nId = results.GetValueAsInt("id", i);

                WtTempTran temptrans = new WtTempTran();
                temptrans.AddKeyField("id");
                temptrans.Id = nId;
                temptrans.Delete(WtPpcUtility.cn, trans);

                // The trans row whose id equals the temp row's id is deleted in the same
                // transaction.
                WtTran trans2 = new WtTran();
                trans2.AddKeyField("id");
                trans2.Id = nId;
                trans2.Delete(WtPpcUtility.cn, trans);
            }

            //now remove the item(kit) from temp_kit
            WtTempKit kititem = new WtTempKit();
            // The temp_kit row keyed by item number is updated with ProcQty 0 rather than deleted.
            kititem.AddKeyField("item_number");
            kititem.ItemNumber = item.ItemNumber;
            kititem.ProcQty = 0;
            kititem.Update(WtPpcUtility.cn, trans);
        }

        /// <summary>
        /// Finds the item_bom row for a kit id and a component id and returns its ItemBomId. With a
        /// null transaction it uses the parameterless Retrieve. The Retrieve result is not checked,
        /// so when there is no match the return is whatever ItemBomId a fresh WtItemBom holds.
        /// </summary>
        public static int GetKitItemLineId(SqlCeTransaction trans, int nItemId, int nSubItemId)
        {
            WtItemBom temp = new WtItemBom();
            temp.AddKeyField("item_id");
            temp.ItemId = nItemId;
            temp.AddKeyField("sub_item_id");
            temp.SubItemId = nSubItemId;

            if (trans != null)
                temp.Retrieve(WtPpcUtility.cn, trans);
            else
                temp.Retrieve();

            return temp.ItemBomId;
        }

        /*
         * Task Summary:
         * Purge TempKit and TempTrack
         * Look for all items that makeup the kit(iten_bom) table
         *  Create temp_kit records for them
         */
        public static void BuildTempKit(SqlCeTransaction trans, int nItemId, string sQty)
        {
            try
            {
                // Clears all temp tables first, including temp_trans and temp_trackbys, so earlier
                // kit progress in this transaction is discarded.
                PurgeTempRecords(trans);

                WtItemBom itembom = new WtItemBom();
                itembom.AddKeyField("item_id");
                itembom.ItemId = nItemId;
                // RetrieveArray is called without the transaction argument. A kit with no item_bom
                // rows leaves temp_kit empty.
                WtItemBom[] temp = itembom.RetrieveArray();
                foreach (WtItemBom obj in temp)
                {
                    WtTempKit kitTemp = new WtTempKit();
                    kitTemp.ItemNumber = WtItemRules.GetItemSimple(obj.SubItemId).ItemNumber;
                    kitTemp.ProcQty = 0;

                    decimal dTotalQty = 0;
                    // The total is the parsed kit quantity times SubItemQty; for example, "3"
                    // times 2 gives 6. If either conversion throws, the exception is swallowed and
                    // that component's TotalQty stays 0.
                    try
                    {
                        decimal dQty = 0;
                        dQty = Convert.ToDecimal(sQty);
                        dQty *= Convert.ToDecimal(obj.SubItemQty);
                        dTotalQty = dQty;
                    }
                    catch (Exception)
                    {
                    }

                    kitTemp.TotalQty = dTotalQty;
                    kitTemp.Insert(WtPpcUtility.cn, trans);
                }
            }
            catch (Exception){ throw; }
        }

        /*
         * Add the item quantity to the appropriate temp_kit record.
         * Check to see if we are over our no under
         * 
         * return: 
         *      1 - Overflow
         *      0 - Match
         *      -1 - Underflow
         */
        public static int AddTempKitItemQty(SqlCeTransaction trans, WtItem item, decimal dQty, bool bForceOverflow, ref decimal dQtyProc, ref decimal dQtyTotal)
        {
            // Compares ProcQty plus dQty with TotalQty for this item number's temp_kit row. With
            // ProcQty 4 and TotalQty 6, adding 2 returns Equal and stores 6. Adding 1 returns
            // Under and stores 5. Adding 3 returns Over and stores nothing unless bForceOverflow
            // is set, in which case it stores 7.
            int nRetVal = (int)KitLevels.Under;
            bool bValidUpdate = false;

            WtTempKit kit = new WtTempKit();
            kit.AddKeyField("item_number");
            kit.ItemNumber = item.ItemNumber;

            if (trans != null)
                kit.Retrieve(WtPpcUtility.cn, trans);
            else
                kit.Retrieve();

            //Calculate what level we are at
            if ((kit.ProcQty + dQty) > kit.TotalQty) { nRetVal = (int)KitLevels.Over; bValidUpdate = false; }
            else if ((kit.ProcQty + dQty) == kit.TotalQty) { nRetVal = (int)KitLevels.Equal; bValidUpdate = true; }
            else { nRetVal = (int)KitLevels.Under; bValidUpdate = true; }

            //overflow, but we desire it anyways.
            if (nRetVal == (int)KitLevels.Over)
            {
                if (bForceOverflow)
                    bValidUpdate = true;
            }
            // The ref outputs are read before the addition below, so they report the processed
            // quantity as it was before this call.
            dQtyProc = kit.ProcQty;
            dQtyTotal = kit.TotalQty;

            //update the track by
            if (bValidUpdate)
            {
                kit.ProcQty += dQty;
                if(trans != null)
                    kit.Update(WtPpcUtility.cn, trans);
                else
                    kit.Update();
            }

            return nRetVal;
        }

        /// <summary>
        /// Lowers ProcQty by dQty and clamps it at 0; for example, 2 minus 5 is stored as 0. The
        /// return is always Under (-1), whatever the resulting level.
        /// </summary>
        public static int RemoveTempKitItemQty(SqlCeTransaction trans, WtItem item, decimal dQty)
        {
            int nRetVal = (int)KitLevels.Under;

            WtTempKit kit = new WtTempKit();
            kit.AddKeyField("item_number");
            kit.ItemNumber = item.ItemNumber;

            if (trans != null)
                kit.Retrieve(WtPpcUtility.cn, trans);
            else
                kit.Retrieve();

            //No other FK constraints, so simply decrement.
            kit.ProcQty -= dQty;
            if (kit.ProcQty < 0) kit.ProcQty = 0;

            //We don't care about the return code. That can't error
            if (trans != null)
                kit.Update(WtPpcUtility.cn, trans);
            else
                kit.Update();

            return nRetVal;
        }

        /// <summary>
        /// Scans every temp_kit row. The first row below its total stops the scan and gives Under,
        /// even if another row is over. Any over row with no under row gives Over. All rows equal,
        /// or no rows at all, gives Equal. For example, (6/6, 7/6) gives Over and (5/6, 7/6) gives
        /// Under.
        /// </summary>
        public static int CheckKitLevel(SqlCeTransaction trans)
        {
            int nRetVal = (int)KitLevels.Under;

            WtSqlSelect select = new WtSqlSelect();
            select.AddFromTable("temp_kit");
            select.AddSelectColumn("*");
            WtSqlResults results = select.ExecuteSql(WtPpcUtility.cn, trans);

            bool bEqual = true;
            bool bUnder = false;

            for (int i = 0; i < results.GetRowCount(); i++)
            {
                WtTempKit temp = WtTempKit.PopulateObject(results, i);

                if (temp.ProcQty < temp.TotalQty)
                {
                    bEqual = false;
                    bUnder = true;
                    break;
                }
                else if (temp.ProcQty > temp.TotalQty)
                {
                    bEqual = false;
                }
            }

            if (bEqual)
                nRetVal = (int)KitLevels.Equal;
            else if (bUnder)
                nRetVal = (int)KitLevels.Under;
            else
                nRetVal = (int)KitLevels.Over;

            return nRetVal;
        }

        /// <summary>
        /// Note the argument order: kitId is matched against item_id and itemId against
        /// sub_item_id. The result is whether that bill-of-materials row exists.
        /// </summary>
        public static bool ItemInKit(SqlCeTransaction trans, int itemId, int kitId)
        {
            WtItemBom temp = new WtItemBom();
            temp.AddKeyField("item_id");
            temp.ItemId = kitId;
            temp.AddKeyField("sub_item_id");
            temp.SubItemId = itemId;
            return temp.Retrieve(WtPpcUtility.cn, trans);
        }

        /// <summary>
        /// Returns true as soon as any component of the kit is tracked by Customer, and false for a
        /// kit with no item_bom rows. RetrieveArray does not take the transaction.
        /// </summary>
        public static bool IsKitRequireCustomer(SqlCeTransaction trans, int nItemId)
        {
            bool bRetVal = false;
            WtItemBom temp = new WtItemBom();
            temp.AddKeyField("item_id");
            temp.ItemId = nItemId;
            WtItemBom[] foo = temp.RetrieveArray();
            foreach (WtItemBom item in foo)
            {
                if (WtTrackByRules.IsTrackBy(item, WtTrackbyTypeId.Customer))
                {
                    bRetVal = true;
                    break;
                }
            }
            return bRetVal;
        }

    }

}
