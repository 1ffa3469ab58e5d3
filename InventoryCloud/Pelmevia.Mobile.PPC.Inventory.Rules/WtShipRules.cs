/*
 * Builds pick-pack-ship requests for the remote API and keeps the local SQL CE order tables in
 * step. AddPendingShip is called per picked line and gathers into shipModel: the first call fills
 * the order header, and later calls append to a matching line or add a new one. CommitShip then
 * posts the whole model. UnPickOrder and the quantity methods act on m_Trans, m_OrderLineId and
 * m_tb, which only AddPendingShip sets, so one AddPendingShip call must come first. The static
 * members replace, delete and query cached orders and order_line rows through WtPpcUtility.cn.
 */
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using System.Data.SqlServerCe;
using Pelmevia.Mobile.PPC.Api.Admin.Model;
using Pelmevia.Mobile.PPC.Admin.Model;
using Pelmevia.Mobile.PPC.Inventory.Model;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtShipRules
    {
        /// <summary>
        /// Holds every pending pick between AddPendingShip calls until CommitShip sends it.
        /// </summary>
        public PickPackShipRequestModel shipModel;
        public string ItemNumber;
        public string OrderNumber;
        public string UnitOfMeasure;
        /// <summary>
        /// Track-by values from the latest AddPendingShip call, with the int keys turned into
        /// strings; UnPickOrder sends them again in its reversal request.
        /// </summary>
        Dictionary<string, string> m_tb;
        /// <summary>
        /// Clone of the caller's transaction with OrderId and ItemId overwritten; quantity updates
        /// and the reversal read its Quantity and LocationId.
        /// </summary>
        public WtTran m_Trans;
        public int m_OrderLineId;

        public WtShipRules()
        {
            shipModel = new PickPackShipRequestModel();
            // A fresh model carries only the device host name until the first AddPendingShip call
            // fills the header.
            shipModel.RecordSource = Dns.GetHostName();
        }

        /// <summary>
        /// Only the latest call's item number, order number, UOM, track-by values, line id and
        /// transaction are kept in fields, so later reversal and quantity checks apply to the last
        /// line added.
        /// </summary>
        public void AddPendingShip(WtItem item, Dictionary<int, string> tbList, WtOrder order, int orderLineId, string sRefNumber, WtTran tran, SqlCeTransaction trans, UomModel selectedUom, List<String> autoSNs)
        {
            ItemNumber = item.ItemNumber;
            OrderNumber = order.OrderNumber;
            UnitOfMeasure = selectedUom.UomAbbreviation;
            // A new dictionary is made on each call so that entries from an earlier line are not
            // carried into this one; the keys become strings because TrackbyValue is keyed by
            // string.
            m_tb = new Dictionary<string, string>();

            foreach (KeyValuePair<int, string> kvp in tbList)
            {
                m_tb.Add(kvp.Key.ToString(), kvp.Value);
            }
            m_OrderLineId = orderLineId;
            // Working on a clone means the OrderId and ItemId overwrites do not change the
            // caller's tran object.
            m_Trans = tran.Clone();
            m_Trans.OrderId = order.OrderId;
            m_Trans.ItemId = item.ItemId;

            List<PickPackShipOrderLineItemRequestModel> pickLocations = new List<PickPackShipOrderLineItemRequestModel>();
            if (autoSNs == null || autoSNs.Count == 0)
            {
                pickLocations.Add(new PickPackShipOrderLineItemRequestModel { LocationId = m_Trans.LocationId, QuantityReceived = Convert.ToDouble(m_Trans.Quantity), TrackbyValue = m_tb });
            }
            else
            {
                foreach (string sn in autoSNs)
                {
                    // Each entry gets its own copy so it can add its string under key 200001
                    // without touching m_tb or the other entries; Add throws if m_tb already holds
                    // that key.
                    var lst = new Dictionary<string, string>(m_tb);
                    lst.Add(200001.ToString(), sn);
                    pickLocations.Add(new PickPackShipOrderLineItemRequestModel { LocationId = m_Trans.LocationId, QuantityReceived = 1, TrackbyValue = lst });
                }
            }

            // A positive OrderId shows that an earlier call already filled the header, so only the
            // lines are merged here.
            if (shipModel.OrderId.HasValue && shipModel.OrderId.Value > 0)
            {
                // When the same order line is picked again, its new locations are appended to the
                // existing line instead of creating a second line with that id.
                PickPackShipLineRequestModel existingLine = shipModel.PickLines.FirstOrDefault(x => x.OrderLineId == m_OrderLineId);
                if (existingLine != null)
                {
                    existingLine.PickLocations.AddRange(pickLocations);
                    return;
                }
                shipModel.PickLines.Add(new PickPackShipLineRequestModel { OrderLineId = m_OrderLineId, PickLocations = pickLocations });
                return;
            }

            // First call: this sets the header from the cloned transaction and starts PickLines
            // with just this line.
            shipModel.OrderId = m_Trans.OrderId;
            shipModel.OrderStatus = OrderStatusEnum.SHIPPED;
            shipModel.OrderStatusReasonCode = OrderStatusReasonCodeEnum.NEWONO;
            shipModel.RecordSource = Dns.GetHostName();
            shipModel.PickLines = new List<PickPackShipLineRequestModel> {
                new PickPackShipLineRequestModel { OrderLineId = m_OrderLineId, PickLocations = pickLocations } };
        }

        /// <summary>
        /// Posts the accumulated shipModel in one request and returns true only when no exception
        /// was raised.
        /// </summary>
        public bool CommitShip(SqlCeTransaction trans)
        {
            bool bRtn = false;

            PublicItemPickPackShipOrderApi pickPackShipRequest = new PublicItemPickPackShipOrderApi(MobileApi.ApiClient);
            var response = pickPackShipRequest.PublicItemPickPackShipOrderPickOrder(shipModel); //The model holds data for ship good issue

            //Checking success of ship
            if (response == null || (response.Data == null && response.Messages == null))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_SHIP_TRANS_ERROR);
            }
            if (response.Messages != null && response.Messages.Count > 0)
            { 
                // Success needs at least one message with status 200. For example, messages of 400
                // and 200 pass, but a single 400 throws with its own text.
                if (!response.Messages.Any(x => (int)x.HttpStatusCode == 200))
                    throw new Pelmevia.Mobile.PPC.Utility.ApiException(response.Messages[0].Message);
            }
            bRtn = true;

            return bRtn;

        }

        /// <summary>
        /// Sends a one-line reversal built from the fields of the last AddPendingShip call rather
        /// than from shipModel, then lowers the local order line's completed quantity.
        /// </summary>
        public bool UnPickOrder(SqlCeTransaction trans)
        {
            bool bRtn = false;

            PublicItemPickPackShipOrderApi unPickRequest = new PublicItemPickPackShipOrderApi(MobileApi.ApiClient);
            var model = new PickPackShipRequestModel()
            {
                OrderId = m_Trans.OrderId,
                OrderStatus = OrderStatusEnum.SHIPPED,
                OrderStatusReasonCode = OrderStatusReasonCodeEnum.RESTOCK,

                PickLines = new List<PickPackShipLineRequestModel> {
                    new PickPackShipLineRequestModel { OrderLineId = m_OrderLineId,
                    PickLocations = new List<PickPackShipOrderLineItemRequestModel> {
                        new PickPackShipOrderLineItemRequestModel { LocationId = m_Trans.LocationId, QuantityReceived = Convert.ToDouble(m_Trans.Quantity),TrackbyValue = m_tb}
                    } } } };

            var response = unPickRequest.PublicItemPickPackShipOrderUnpickOrder(model); //The model holds data for ship good issue

            //Checking success of ship
            if (response == null || (response.Data == null && response.Messages == null))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_REVERSE_SHIP_TRANS_ERROR);
            }
            else if (response.Messages != null && response.Messages.Count > 0)
            {
                // Unlike CommitShip, only the first message's status is checked here.
                if ((int)response.Messages[0].HttpStatusCode != 200)
                    throw new Pelmevia.Mobile.PPC.Utility.ApiException(response.Messages[0].Message);
            }

            // Runs only after the API accepted the reversal, so the local quantity is not lowered
            // when the call fails.
            UpdateOrderQuantity(trans, true);

            bRtn = true;
            return bRtn;
        }

        /// <summary>
        /// Replaces the cached copy of one order by deleting its rows and then inserting the header
        /// and each line, all in one transaction on WtPpcUtility.cn. Any exception rolls back the
        /// whole set, so the cache keeps its earlier rows.
        /// </summary>
        public static bool SaveOrderInfo(Object orderObj)
        {
            bool bRtn = false;

            SqlCeTransaction deleteInfoTrans = WtPpcUtility.cn.BeginTransaction();


            PickPackShipOrderModel order = (PickPackShipOrderModel)orderObj;

            try
            {
                // A null OrderId becomes 0 here, which makes DeleteOrderRows clear both tables;
                // the header insert then reads OrderId.Value, which throws, and the rollback
                // restores the deleted rows.
                DeleteOrderRows(order.OrderId ?? 0, deleteInfoTrans);

                WtSqlInsert insert = new WtSqlInsert();
                insert.SetTableName("orders");
                // A missing due date is stored as 1 January 1900 instead of null.
                insert.AddColumnValue("date_due", order.DateDue ?? new DateTime(1900, 1, 1));
                insert.AddColumnValue("order_id", order.OrderId.Value);
                insert.AddColumnValue("order_number", order.OrderNumber);
                insert.AddColumnValue("order_priority_id", (int)order.OrderPriorityId);
                insert.AddColumnValue("order_type_id", (int)order.OrderTypeId);
                insert.AddColumnValue("supplier_id", 0);
                insert.ExecuteSql(WtPpcUtility.cn, deleteInfoTrans);

                foreach (PickPackShipOrderLineModel line in order.OrderLines)
                {

                    insert = new WtSqlInsert();
                    insert.SetTableName("order_line");
                    // AssetId, OrderId and OrderLineId are read with .Value and throw when null,
                    // rolling back the whole order. Missing price and quantities default to 0 and
                    // are converted to decimal.
                    insert.AddColumnValue("item_id", line.AssetId.Value);
                    insert.AddColumnValue("item_price", Convert.ToDecimal(line.ItemPrice ?? 0));
                    insert.AddColumnValue("order_id", line.OrderId.Value);
                    insert.AddColumnValue("order_line_id", line.OrderLineId.Value);
                    insert.AddColumnValue("quantity_complete", Convert.ToDecimal(line.QuantityComplete ?? 0));
                    insert.AddColumnValue("quantity_requested", Convert.ToDecimal(line.QuantityRequested ?? 0));
                    insert.AddColumnValue("uom_id", line.UomId ?? 0);
                    insert.AddColumnValue("kit_order_line_id", line.KitOrderLineId ?? 0);
                    insert.ExecuteSql(WtPpcUtility.cn, deleteInfoTrans);

                }

                deleteInfoTrans.Commit();
            }
            catch (Exception e)
            {

                deleteInfoTrans.Rollback();

            }


            return bRtn;
        }

        /// <summary>
        /// Deletes order_line rows before orders inside the caller's transaction. An id of 0 adds
        /// no where clause, so every row of both tables goes; for example, id 42 filters both
        /// deletes by order_id=42.
        /// </summary>
        internal static void DeleteOrderRows(int id, SqlCeTransaction trans)
        {
            WtSqlDelete deleteOL = new WtSqlDelete();
            deleteOL.SetTableName("order_line");
            if (id != 0)
            {
                deleteOL.AddWhereCriteria("order_id=" + id);
            }
            deleteOL.ExecuteSql(WtPpcUtility.cn, trans);

            WtSqlDelete delete = new WtSqlDelete();
            delete.SetTableName("orders");
            if (id != 0)
            {
                delete.AddWhereCriteria("order_id=" + id);
            }
            delete.ExecuteSql(WtPpcUtility.cn, trans);
        }

        /// <summary>
        /// Runs DeleteOrderRows in its own transaction, committing on success and rolling back on
        /// any exception, which is not passed on to the caller.
        /// </summary>
        public static bool DeleteOrderInfo(int id)
        {
            bool bRtn = false;

            SqlCeTransaction deleteInfoTrans = WtPpcUtility.cn.BeginTransaction();

            try
            {
                DeleteOrderRows(id, deleteInfoTrans);

                deleteInfoTrans.Commit();
            }
            catch (Exception e)
            {

                deleteInfoTrans.Rollback();

            }


            return bRtn;
        }

        public static bool HasBreakdowns(WtItem recItem)
        {
            return WtTrackByRules.HaveTrackbys(recItem);
        }

        /// <summary>
        /// Loads the local line by m_OrderLineId and adds m_Trans.Quantity to QuantityComplete, or
        /// subtracts it when reverse is set. Returns false without writing when the line is
        /// missing. Example: complete 2 with quantity 3 gives 5, or -1 when reversed.
        /// </summary>
        public bool UpdateOrderQuantity(SqlCeTransaction trans, bool reverse)
        {
            bool bRtn = false;

            WtOrderLine orderLine = new WtOrderLine();
            // Marking order_line_id as the key makes Retrieve look up the row by the id set on the
            // next line.
            orderLine.AddKeyField("order_line_id");
            orderLine.OrderLineId = m_OrderLineId;
            if (orderLine.Retrieve(WtPpcUtility.cn, trans))
            {
                if (reverse)
                    orderLine.QuantityComplete -= m_Trans.Quantity;
                else
                    orderLine.QuantityComplete += m_Trans.Quantity;

                orderLine.Update(WtPpcUtility.cn, trans);

                bRtn = true;
            }
            return bRtn;
        }
        /// <summary>
        /// Returns true when the pending quantity would push the completed total past the requested
        /// one; an equal total is not over. Example: requested 10 and complete 8 gives false for a
        /// quantity of 2 and true for 3. A missing line gives false.
        /// </summary>
        public bool CheckIsOverPick(SqlCeTransaction trans)
        {
            bool bRtn = false;

            WtOrderLine orderLine = new WtOrderLine();
            orderLine.AddKeyField("order_line_id");
            orderLine.OrderLineId = m_OrderLineId;
            if (orderLine.Retrieve(WtPpcUtility.cn, trans))
            {
                if (orderLine.QuantityComplete + m_Trans.Quantity > orderLine.QuantityRequested)
                    bRtn = true;
            }
            return bRtn;
        }

        public static WtOrder OrderNoExists(String orderNumber)
        {
            return OrderNoExists(null, orderNumber);
        }

        /// <summary>
        /// Looks up a local order by number, with order type id fixed at 8, since both are key
        /// fields for Retrieve. Returns the loaded order, or null when no row matches or the lookup
        /// throws.
        /// </summary>
        public static WtOrder OrderNoExists(SqlCeTransaction trans, String orderNumber)
        {
            try
            {
                WtOrder order = new WtOrder();
                order.AddKeyField("order_number");
                order.OrderNumber = orderNumber;
                order.AddKeyField("order_type_id");
                order.OrderTypeId = 8;

                if (order.Retrieve(WtPpcUtility.cn, trans))
                {
                    return order;
                }
            }
            catch (Exception e)
            {
                var sdasd = e.Message;
            }
            return null;
        }

        static public bool OrderItemExist(Int32 order, Int32 item, Int32 kit, bool bAutoGen, ref Int32 orderLineId)
        {
            return OrderItemExist(null, order, item, kit, bAutoGen, ref orderLineId);
        }

        /// <summary>
        /// With kitId 0, this matches lines whose kit_order_line_id is 0 or equal to their own
        /// order_line_id; otherwise it matches only that kit's lines. It sets orderLineId and
        /// returns true only when exactly one row matches, and leaves orderLineId unchanged for
        /// zero or several rows.
        /// </summary>
        static public bool OrderItemExist(SqlCeTransaction trans, Int32 orderId, Int32 itemId, Int32 kitId, bool bAutoGen, ref Int32 orderLineId)
        {
            bool bRtn = false;

            WtSqlSelect select = new WtSqlSelect();
            select.AddFromTable("order_line");
            select.AddSelectColumn("order_line_id");
            select.AddWhereCriteria("order_id", "=", orderId); ;
            select.AddWhereCriteria("item_id", "=", itemId); ;
            if (kitId == 0)
                select.AddWhereCriteria("(kit_order_line_id = " + 0.ToString()+" or kit_order_line_id = order_line_id)");
            else
                select.AddWhereCriteria("kit_order_line_id = " + kitId.ToString());
            WtSqlResults results = select.ExecuteSql();

            if (results.RowCount == 1)
            {
                bRtn = true;
                orderLineId = results.GetValueAsInt("order_line_id", 0);
            }

            return bRtn;
        }
        /// <summary>
        /// Uses the same filter as above, but any number of matches above zero counts, and no id is
        /// returned.
        /// </summary>
        static public bool OrderItemExist(Int32 orderId, Int32 itemId, Int32 kitId)
        {
            WtSqlSelect select = new WtSqlSelect();
            select.AddFromTable("order_line");
            select.AddSelectColumn("order_line_id");
            select.AddWhereCriteria("order_id", "=", orderId); ;
            select.AddWhereCriteria("item_id", "=", itemId); ;

            if (kitId == 0)
                select.AddWhereCriteria("(kit_order_line_id = 0 or kit_order_line_id = order_line_id)");
            else
                select.AddWhereCriteria("kit_order_line_id = " + kitId.ToString());

            WtSqlResults results = select.ExecuteSql();
            if (results.RowCount > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Returns the uom_id of every matching line in result order, which may include repeats; no
        /// match gives an empty list.
        /// </summary>
        static public List<int> GetOrderUomIds(Int32 itemId, Int32 orderId, Int32 kitId)
        {
            List<int> uomIds = new List<int>();

            WtSqlSelect select = new WtSqlSelect();
            select.AddFromTable("order_line");
            select.AddSelectColumn("uom_id");
            select.AddWhereCriteria("order_id", "=", orderId);
            select.AddWhereCriteria("item_id", "=", itemId);

            if (kitId == 0)
                select.AddWhereCriteria("(kit_order_line_id = 0 or kit_order_line_id = order_line_id)");
            else
                select.AddWhereCriteria("kit_order_line_id = " + kitId.ToString());

            WtSqlResults results = select.ExecuteSql();
            for (int row = 0; row < results.RowCount; row++)
            {
                // Column 0 is the only selected column, uom_id.
                uomIds.Add(results.GetValueAsInt(0, row));
            }
            return uomIds;
        }

        /// <summary>
        /// Adds uom_id to the item and kit filter. The id comes back only when exactly one line
        /// matches, so 0 covers both no match and several matches.
        /// </summary>
        static public int GetOrderLineId(Int32 itemId, Int32 orderId, Int32 kitId, Int32 uomId)
        {
            WtSqlSelect select = new WtSqlSelect();
            select.AddFromTable("order_line");
            select.AddSelectColumn("order_line_id");
            select.AddWhereCriteria("order_id", "=", orderId);
            select.AddWhereCriteria("item_id", "=", itemId);
            select.AddWhereCriteria("uom_id", "=", uomId);

            if (kitId == 0)
                select.AddWhereCriteria("(kit_order_line_id = 0 or kit_order_line_id = order_line_id)");
            else
                select.AddWhereCriteria("kit_order_line_id = " + kitId.ToString());

            WtSqlResults results = select.ExecuteSql();
            if (results.RowCount == 1)
                return results.GetValueAsInt(0, 0);
            return 0;
        }

        /// <summary>
        /// Inserts a local transaction row that copies item, location, quantity, track-by id, order
        /// and other id from m_Trans. The row is stamped with the logged-on user, the current local
        /// time, type 170 and the next id from WtPpcUtility.NextTransactionID; the remaining
        /// references are zero or empty.
        /// </summary>
        private WtTran AddTransaction(SqlCeTransaction trans)
        {
            WtTran tran = new WtTran();
            tran.UserId = WtPpcUtility.UserLoggedOn.UserID;
            tran.ItemId = m_Trans.ItemId;
            tran.LocationId = m_Trans.LocationId;
            tran.TransDate = DateTime.Now;
            tran.TransType = 170;
            tran.Quantity = m_Trans.Quantity;
            tran.CustomerId = 0;
            tran.SupplierId = 0;
            tran.TrackbyId = m_Trans.TrackbyId;
            tran.OtherLocationId = 0;
            tran.ReasonId = 0;
            tran.CalcMethod = 0;
            tran.RequestNumber = "";
            tran.OrderId = m_Trans.OrderId;
            tran.OtherId = m_Trans.OtherId;
            tran.Id = WtPpcUtility.NextTransactionID;
            tran.Insert(WtPpcUtility.cn, trans);
            return tran;
        }
    }
}
