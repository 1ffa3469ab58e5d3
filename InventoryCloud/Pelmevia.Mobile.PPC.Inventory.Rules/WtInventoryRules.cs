/*
 * Adjusts and reads stock figures held in item_inventory. Four static methods each take a WtTran
 * and change one row keyed by item, location and trackby. AddInventory and RemoveInventory move
 * the total quantity, while CheckOutInventory and CheckInInventory move the checked-out quantity.
 * Each updates the row when Retrieve finds it and inserts a new row otherwise, all inside the
 * caller's SqlCeTransaction. The three query methods sum total_qty with optional filters on the
 * shared WtPpcUtility.cn connection and return 0 when the query throws.
 */
using System;
using System.Data.SqlServerCe;
using Pelmevia.Mobile.Utility;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Generated;
using System.Windows.Forms;
using IO.Swagger.Model;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    /// <summary>
    /// Class to handle inventory quantities
    /// </summary>
    public class WtInventoryRules
    {
        public WtInventoryRules()
        {

        }

        /// <summary>
        /// Removes the transaction quantity from the inventory
        /// </summary>
        /// <param name="sqlTrans">SqlCeTransaction object</param>
        /// <param name="trans">Tran object</param>
        public static void RemoveInventory(SqlCeTransaction sqlTrans, WtTran trans)
        {
            // item_id, location_id and trackby_id are marked as key fields and filled from the
            // transaction before Retrieve, so the row read and written is the one for this exact
            // item, location and trackby.
            WtItemInventory inventory = new WtItemInventory();
            inventory.AddKeyField("item_id");
            inventory.ItemId = trans.ItemId;
            inventory.AddKeyField("location_id");
            inventory.LocationId = trans.LocationId;
            inventory.AddKeyField("trackby_id");
            inventory.TrackbyId = trans.TrackbyId;
            // The caller's transaction is passed to both the read and the write, so this change
            // commits or rolls back together with the rest of the caller's work.
            if(inventory.Retrieve(WtPpcUtility.cn, sqlTrans))
            {
                inventory.TotalQuantity -= trans.Quantity;
                inventory.Update(WtPpcUtility.cn, sqlTrans);
            } 
            else
            {
                // With no existing row, the removal is stored as negative stock. For example,
                // removing 3 of an item never counted here inserts -3, while an existing total of
                // 10 is updated to 7.
                inventory.TotalQuantity = -trans.Quantity;
                inventory.Insert(WtPpcUtility.cn, sqlTrans);
            }
        }

        public static void AddInventory(SqlCeTransaction sqlTrans, WtTran trans)
        {
            WtItemInventory inventory = new WtItemInventory();
            inventory.AddKeyField("item_id");
            inventory.ItemId = trans.ItemId;
            inventory.AddKeyField("location_id");
            inventory.LocationId = trans.LocationId;
            inventory.AddKeyField("trackby_id");
            inventory.TrackbyId = trans.TrackbyId;
            if (inventory.Retrieve(WtPpcUtility.cn, sqlTrans))
            {
                inventory.TotalQuantity += trans.Quantity;
                inventory.Update(WtPpcUtility.cn, sqlTrans);
            }
            else
            {
                // A first receipt creates the row with the transaction quantity as its starting
                // total.
                inventory.TotalQuantity = trans.Quantity;
                inventory.Insert(WtPpcUtility.cn, sqlTrans);
            }
        }

        /// <summary>
        /// Class to handle Checked-out quantities
        /// </summary>
        /// <param name="sqlTrans"></param>
        /// <param name="trans"></param>
        public static void CheckOutInventory(SqlCeTransaction sqlTrans, WtTran trans)
        {
            WtItemInventory inventory = new WtItemInventory();
            inventory.AddKeyField("item_id");
            inventory.ItemId = trans.ItemId;
            inventory.AddKeyField("location_id");
            inventory.LocationId = trans.LocationId;
            inventory.AddKeyField("trackby_id");
            inventory.TrackbyId = trans.TrackbyId;
            if (inventory.Retrieve(WtPpcUtility.cn, sqlTrans))
            {
                // Only CheckoutQuantity changes here; the TotalQuantity of an existing row is
                // written back as it was retrieved.
                inventory.CheckoutQuantity += trans.Quantity;
                inventory.Update(WtPpcUtility.cn, sqlTrans);
            }
            else
            {
                inventory.CheckoutQuantity = trans.Quantity;
                inventory.Insert(WtPpcUtility.cn, sqlTrans);
            }
        }

        public static void CheckInInventory(SqlCeTransaction sqlTrans, WtTran trans)
        {
            WtItemInventory inventory = new WtItemInventory();
            inventory.AddKeyField("item_id");
            inventory.ItemId = trans.ItemId;
            inventory.AddKeyField("location_id");
            inventory.LocationId = trans.LocationId;
            inventory.AddKeyField("trackby_id");
            inventory.TrackbyId = trans.TrackbyId;
            if (inventory.Retrieve(WtPpcUtility.cn, sqlTrans))
            {
                inventory.CheckoutQuantity -= trans.Quantity;
                inventory.Update(WtPpcUtility.cn, sqlTrans);
            }
            else
            {
                // Checking in more than is recorded as out, or with no row at all, leaves a
                // negative checkout figure. For example, 2 out and then 5 in gives -3.
                inventory.CheckoutQuantity = -trans.Quantity;
                inventory.Insert(WtPpcUtility.cn, sqlTrans);
            }
        }

        public static decimal GetTotalQty(WtItem item)
        {
            decimal qty = 0;
            try
            {
                WtSqlSelect select = new WtSqlSelect();
                select.AddFromTable("item_inventory");
                select.AddSelectColumn("SUM(total_qty) AS QTY");
                // A null item returns 0 at once instead of summing every item's stock.
                if (item != null)
                {
                    select.AddWhereCriteria("item_id", "=", item.ItemId);
                }
                else
                {
                    return qty;
                }
                // Passing null runs the select outside any transaction on the shared connection.
                WtSqlResults results = select.ExecuteSql(WtPpcUtility.cn, null);
                if (results.GetRowCount() > 0)
                {
                    qty = results.GetValueAsDecimal("QTY", 0);
                }
            }
            catch (Exception exc)
            {
                string error = exc.Message;
            }
            // Any failure while building or running the query leaves qty at its starting 0 for the
            // caller.
            return qty;
        }
        public decimal GetLocationQty(WtItem item, int locId)
        {
            decimal qty = 0;
            try
            {
                WtSqlSelect select = new WtSqlSelect();
                select.AddFromTable("item_inventory");
                select.AddSelectColumn("SUM(total_qty) AS QTY");
                // Each filter is optional. A null item sums across all items, and a locId of 0 or
                // less sums across all locations, so both together give the total of the whole
                // table.
                if (item != null)
                {
                    select.AddWhereCriteria("item_id", "=", item.ItemId);
                }
                if (locId > 0)
                {
                    select.AddWhereCriteria("location_id", "=", locId);
                }
                WtSqlResults results = select.ExecuteSql(WtPpcUtility.cn, null);
                if (results.GetRowCount() > 0)
                {
                    qty = results.GetValueAsDecimal("QTY", 0);
                }
            }
            catch (Exception exc)
            {
                string error = exc.Message;
            }
            return qty;
        }

        public decimal GetQtyForTrackbys(WtItem item, int locId, int trackbyId)
        {
            decimal qty = 0;
            try
            {
                WtSqlSelect select = new WtSqlSelect();
                select.AddFromTable("item_inventory");
                select.AddSelectColumn("SUM(total_qty) AS QTY");
                if (item != null)
                {
                    select.AddWhereCriteria("item_id", "=", item.ItemId);
                }
                if (locId > 0)
                {
                    select.AddWhereCriteria("location_id", "=", locId);
                }
                // The trackby filter is added only when an item is also given, so a trackbyId with
                // a null item is ignored and the sum covers every trackby.
                if (item != null && trackbyId > 0)
                {
                    select.AddWhereCriteria("trackby_id", "=", trackbyId);
                }
                WtSqlResults results = select.ExecuteSql(WtPpcUtility.cn, null);
                if (results.GetRowCount() > 0)
                {
                    // This method reads the sum as a string and converts it with
                    // Convert.ToDecimal, unlike the other two, which use GetValueAsDecimal. A
                    // conversion error is caught and leaves 0.
                    qty = Convert.ToDecimal(results.GetValueAsString("QTY", 0));
                }
            }
            catch (Exception exc)
            {
                string error = exc.Message;
            }
            return qty;
        }

        public static void ProcessRemainingQty(WtFormType form, WtItem item, AdjustTypeFlags typ, WtTran tran)
        {

        }
    }
}
