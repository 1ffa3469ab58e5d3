/*
 * Records purchase-order receipts on a handheld. It builds a receipt request for one order line,
 * sends it to the purchase order web API, and on success adds the received quantity to the
 * matching order_line row in the local SQL CE database, inside the caller's transaction. An
 * instance is built per receipt from an item, an order, a unit, an order line id, track-by values
 * and a WtTran that carries location and quantity; CommitReceive is the call that uses them.
 * Static helpers copy a purchase order from the API into the local orders and order_line tables
 * when it is missing locally, and format quantity and unit-of-measure text from local tables using
 * their conversion factors.
 */
using Microsoft.WindowsCE.Forms;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Inventory.ViewModels;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;
using Pelmevia.Utility;
using System.Net;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtReceiveRules
    {
        #region Constructors

        /// <summary>
        /// Track-by values keyed by the track-by id written as a string, the key type the receipt
        /// request model's TrackbyValue takes.
        /// </summary>
        private Dictionary<string, string> m_tb;
        /// <summary>
        /// Unit of measure id that UpdatePOQuantity tries first when it matches the local order
        /// line.
        /// </summary>
        private int m_unit;
        /// <summary>
        /// Order line id sent in the receipt request; UpdatePOQuantity overwrites it by ref with
        /// the id of the local line it updated.
        /// </summary>
        private int m_nPODetailId;
        private string m_sRefNumber = "";
        /// <summary>
        /// Carries item, order, location and quantity for the receipt; the constructor sets its
        /// ItemId and OrderId.
        /// </summary>
        private WtTran m_Trans;
        /// <summary>
        /// Serial numbers that, when present, split the receipt into one quantity-1 entry each.
        /// </summary>
        private List<string> m_autoSNs;

        /// <summary>
        /// Converts the int-keyed track-by map into a new string-keyed dictionary, so later changes
        /// to tbList do not reach this object; keys stay unique because the source keys are unique
        /// ints. The item and order ids are written onto the supplied WtTran rather than kept in
        /// separate fields.
        /// </summary>
        public WtReceiveRules(int item,
            Dictionary<int, string> tbList,
            int unit, int POId, int PODetailId, string sRefNumber, WtTran tran, List<string> autoGenSerialNums)
        {

            m_tb = new Dictionary<string, string>();
            foreach (KeyValuePair<int, string> pair in tbList) m_tb.Add(pair.Key.ToString(), pair.Value);
            m_sRefNumber = sRefNumber;
            m_unit = unit;
            m_nPODetailId = PODetailId;
            m_Trans = tran;
            m_Trans.ItemId = item;
            m_Trans.OrderId = POId;
            m_autoSNs = autoGenSerialNums;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Always returns true when it returns at all: an empty or failed API response throws
        /// before the local update. The order status, reason code and host name are sent with every
        /// receipt, and the request always holds exactly one order line.
        /// </summary>
        public bool CommitReceive(SqlCeTransaction trans)
        {
            bool retValue = false;

            // The API client comes from the shared MobileApi.ApiClient, so this call uses whatever
            // connection and credentials that client already holds.
            IO.Swagger.Api.PublicItemPurchaseOrderApi oApi = new IO.Swagger.Api.PublicItemPurchaseOrderApi(MobileApi.ApiClient);
            var oRequest = new IO.Swagger.Model.PoReceiptRequestModel();
            oRequest.OrderId = m_Trans.OrderId;
            oRequest.OrderStatus = IO.Swagger.Model.OrderStatusEnum._3;
            oRequest.OrderStatusReasonCode = IO.Swagger.Model.OrderStatusReasonCodeEnum._1;
            oRequest.RecordSource = Dns.GetHostName();
            var oReceiptOrderLine = new IO.Swagger.Model.PoReceiptOrderLineRequestModel();
            oReceiptOrderLine.ItemId = m_Trans.ItemId;
            oReceiptOrderLine.OrderLineId = m_nPODetailId;
            oReceiptOrderLine.ReceiptLocations = new List<IO.Swagger.Model.PoReceiptOrderLineItemRequestModel>();

            //If there are no system generated serial numbers
            if (m_autoSNs == null || m_autoSNs.Count == 0)
            {
                // One entry carries the whole quantity at the transaction's location, with the
                // track-by map passed as is.
                var oReceiptOrderLineItem = new IO.Swagger.Model.PoReceiptOrderLineItemRequestModel();
                oReceiptOrderLineItem.LocationId = m_Trans.LocationId;
                oReceiptOrderLineItem.QuantityReceived = Convert.ToDouble(m_Trans.Quantity);
                oReceiptOrderLineItem.TrackbyValue = m_tb;
                oReceiptOrderLine.ReceiptLocations.Add(oReceiptOrderLineItem);
            }
            else
            {
                //This code path should only be hit if system generated serial numbers are on.
                foreach (string Tb in m_autoSNs)
                {                   
                    var oReceiptOrderLineItem = new IO.Swagger.Model.PoReceiptOrderLineItemRequestModel();
                    // Copying m_tb gives each serial number its own map, so the added key does not
                    // build up in the shared field; Add throws ArgumentException if m_tb already
                    // holds the key "1001". For example, with three serial numbers the line gets
                    // three entries, each with quantity 1 and its own serial number under that
                    // key.
                    Dictionary<string, string> dictAutoGenTrackBy = new Dictionary<string, string>(m_tb);                    
                    oReceiptOrderLineItem.LocationId = m_Trans.LocationId;
                    dictAutoGenTrackBy.Add(1001.ToString(), Tb.ToString());
                    oReceiptOrderLineItem.QuantityReceived = 1;
                    oReceiptOrderLineItem.TrackbyValue = dictAutoGenTrackBy;
                    oReceiptOrderLine.ReceiptLocations.Add(oReceiptOrderLineItem);
                }
            }

            oRequest.ReceiptLines = new List<IO.Swagger.Model.PoReceiptOrderLineRequestModel>();
            oRequest.ReceiptLines.Add(oReceiptOrderLine);
            IO.Swagger.Model.PelmeviaResultOfPoReceiptResponseModel oResponse = oApi.PublicItemPurchaseOrderReceivePurchaseOrder(oRequest);
            // A response with neither data nor messages is treated as a failed receipt and
            // reported with the localized receive error.
            if (oResponse == null || (oResponse.Data == null && oResponse.Messages == null)) 
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_RECEIVE_TRANS_ERROR);
            // Only the first message is checked; any status other than 200 there is raised as an
            // ApiException carrying that message's text.
            if (oResponse.Messages != null && oResponse.Messages.Count > 0 && 
                oResponse.Messages[0].HttpStatusCode != 200)
                throw new Pelmevia.Mobile.PPC.Utility.ApiException(oResponse.Messages[0].Message);
            // The local update runs only after the server accepted the receipt and uses the
            // caller's transaction, so committing or rolling back that transaction is left to the
            // caller. The boolean result is not checked, and m_nPODetailId is replaced by the
            // local line id.
            UpdatePOQuantity(trans, ref m_nPODetailId);
            retValue = true;
            return retValue;
        }

        /// <summary>
        /// Takes the order as object and casts it to PurchaseOrderModel, so any other type throws
        /// InvalidCastException before the try block, while the new transaction is still open.
        /// Existing rows are deleted first, then the orders row and one order_line row per line are
        /// inserted; any failure rolls all of it back and returns false.
        /// </summary>
        public static bool SaveOrderInfo(object orderObj)
        {
            bool retValue = false;
            // Opens its own transaction on the shared connection, separate from any transaction a
            // caller such as POExist holds.
            SqlCeTransaction trans = WtPpcUtility.cn.BeginTransaction();
            IO.Swagger.Model.PurchaseOrderModel order = (IO.Swagger.Model.PurchaseOrderModel)orderObj;

            try
            {
                //Delete the order if it is already in the db
                WtShipRules.DeleteOrderRows(order.OrderId.HasValue ? order.OrderId.Value : 0, trans);
                WtSqlInsert insertOrders = new WtSqlInsert();
                insertOrders.SetTableName("orders");
                // date_due is written only when the order has one; otherwise the column is simply
                // left out of the insert.
                if (order.DateDue.HasValue)
                {
                    insertOrders.AddColumnValue("date_due", order.DateDue.Value);
                }
                insertOrders.AddColumnValue("order_id", order.OrderId.Value);
                insertOrders.AddColumnValue("order_number", order.OrderNumber);
                // Priority and type are cast to int, so a null value for either throws and rolls
                // back the save.
                insertOrders.AddColumnValue("order_priority_id", (int)order.OrderPriorityId);
                insertOrders.AddColumnValue("order_type_id", (int)order.OrderTypeId);
                insertOrders.AddColumnValue("supplier_id", order.SupplierId.Value);
                insertOrders.ExecuteSql(WtPpcUtility.cn, trans);
                // The item_id column is filled from the line's AssetId. Line ids, order id, asset
                // id and unit id must all have values, or .Value throws and the whole order is
                // rolled back.
                foreach (var orderLine in order.OrderLines)
                {
                    WtSqlInsert insertOrderLine = new WtSqlInsert();
                    insertOrderLine.SetTableName("order_line");
                    insertOrderLine.AddColumnValue("item_id", orderLine.AssetId.Value);
                    // Missing price, completed and requested quantities are stored as 0 instead of
                    // failing the save.
                    insertOrderLine.AddColumnValue("item_price", orderLine.ItemPrice.HasValue ? 
                        Convert.ToDecimal(orderLine.ItemPrice.Value) : 0);
                    insertOrderLine.AddColumnValue("order_id", orderLine.OrderId.Value);
                    insertOrderLine.AddColumnValue("order_line_id", orderLine.OrderLineId.Value);
                    insertOrderLine.AddColumnValue("quantity_complete", orderLine.QuantityComplete.HasValue ? 
                        Convert.ToDecimal(orderLine.QuantityComplete.Value) : 0);
                    insertOrderLine.AddColumnValue("quantity_requested", orderLine.QuantityRequested.HasValue ? 
                        Convert.ToDecimal(orderLine.QuantityRequested.Value) : 0);
                    insertOrderLine.AddColumnValue("uom_id", orderLine.UomId.Value);
                    insertOrderLine.ExecuteSql(WtPpcUtility.cn, trans);
                }
                // Commit runs only after every line is inserted, so the local order is saved
                // either whole or not at all.
                trans.Commit();
                retValue = true;
            }
            catch (Exception)
            {
                trans.Rollback();
            }
            return retValue;
        }

        /// <summary>
        /// Deletes the local rows of order id inside its own transaction and rolls back if the
        /// delete throws. retValue is never set to true, so callers get false whether or not the
        /// delete succeeded.
        /// </summary>
        public static bool DeleteOrderInfo(int id)
        {
            bool retValue = false;
            SqlCeTransaction trans = WtPpcUtility.cn.BeginTransaction();
            try
            {
                WtShipRules.DeleteOrderRows(id, trans);
                trans.Commit();
            }
            catch (Exception)
            {
                trans.Rollback();
            }
            return retValue;
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Adds the received quantity to the local order line, first matching item, order and
        /// m_unit, then item and order alone if no line has that unit. The quantity is added as
        /// given, with no unit conversion. Returns false and leaves nPoDetailId unchanged when
        /// neither lookup finds a line.
        /// </summary>
        private bool UpdatePOQuantity(SqlCeTransaction trans, ref int nPoDetailId)
        {
            bool retValue = false;
            WtOrderLine poDetail = new WtOrderLine();
            poDetail.AddKeyField("item_id");
            poDetail.ItemId = m_Trans.ItemId;
            poDetail.AddKeyField("order_id");
            poDetail.OrderId = m_Trans.OrderId;
            poDetail.AddKeyField("uom_id");
            poDetail.UomId = m_unit;

            PelmeviaLogger.Log(WtLogLevel.debug, "UpdatePOQuantity: UomId = " + m_unit);

            if (poDetail.Retrieve(WtPpcUtility.cn, trans))
            {
                poDetail.QuantityComplete = poDetail.QuantityComplete + m_Trans.Quantity;
                poDetail.Update(WtPpcUtility.cn, trans);
                nPoDetailId = poDetail.OrderLineId;

                PelmeviaLogger.Log(WtLogLevel.debug, "UpdatePOQuantity: PoDetailId = " + nPoDetailId.ToString());
                retValue = true;
            }
            else
            {
                // A fresh object is needed because key fields added to the first one would
                // otherwise still include uom_id.
                poDetail = new WtOrderLine();
                poDetail.AddKeyField("item_id");
                poDetail.ItemId = m_Trans.ItemId;
                poDetail.AddKeyField("order_id");
                poDetail.OrderId = m_Trans.OrderId;

                //Retrieve the line
                if (poDetail.Retrieve(WtPpcUtility.cn, trans))
                {
                    poDetail.QuantityComplete = poDetail.QuantityComplete + m_Trans.Quantity;
                    poDetail.Update(WtPpcUtility.cn, trans);
                    nPoDetailId = poDetail.OrderLineId;

                    PelmeviaLogger.Log(WtLogLevel.debug, "UpdatePOQuantity: PoDetailId = " + nPoDetailId.ToString());
                    retValue = true;
                }
            }
            return retValue;
        }

        /// <summary>
        /// True only when a local line exists for this item, order and the given unit and the
        /// receipt would push the completed amount past the requested amount. For example, 8
        /// completed plus 3 received against 10 requested gives 11 &gt; 10, so true; exactly 10
        /// gives false. A missing line also gives false.
        /// </summary>
        public bool CheckIsOverReceive(SqlCeTransaction trans, WtUom uom)
        {
            bool retValue = false;

            WtOrderLine poDetail = new WtOrderLine();
            poDetail.AddKeyField("item_id");
            poDetail.ItemId = m_Trans.ItemId;
            poDetail.AddKeyField("order_id");
            poDetail.OrderId = m_Trans.OrderId;
            poDetail.AddKeyField("uom_id");
            poDetail.UomId = uom.UomId;

            if (poDetail.Retrieve(WtPpcUtility.cn, trans) &&
                poDetail.QuantityComplete + m_Trans.Quantity > poDetail.QuantityRequested)
            {
                retValue = true;
            }

            return retValue;
        }

        /// <summary>
        /// True only for serial-number-tracked items; any exception from the track-by check yields
        /// false.
        /// </summary>
        public static bool HasBreakdowns(WtItem recItem)
        {
            bool retValue = false;
            try
            {
                if (WtTrackByRules.IsTrackBy(recItem, WtTrackbyTypeId.SerialNumber))
                {
                    retValue = true;
                }
            }
            catch (Exception ex)
            {
                string strS = ex.Message;
            }
            return retValue;
        }

        /// <summary>
        /// Builds "username-ticks" from the logged-on user and the current DateTime ticks, so two
        /// calls give different values only if the tick count has changed between them.
        /// </summary>
        public static string NextRefNumber()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(WtPpcUtility.UserLoggedOn.UserName);
            sb.Append("-");
            sb.Append(System.DateTime.Now.Ticks.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Formats the results for the UOM spec text box
        /// </summary>
        /// <param name="uomId"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public static string GetUOMBriefSpecs(int uomId, int itemId, int baseUomId)
        {
            StringBuilder sb = new StringBuilder();
            if (uomId != 0)
            {
                if (baseUomId == 0)
                {
                    WtItem item = new WtItem();
                    item.AddKeyField("item_id");
                    item.ItemId = itemId;
                    if (item.Retrieve())
                    {
                        baseUomId = item.BaseUomId;
                    }
                }

                // Looks for a conversion stored from uomId to the base unit. The WHERE on
                // uom_conversion.related_uom_id keeps only rows that have a matching conversion.
                // For example, a unit abbreviated CS with factor 12 gives "CS(12)".
                WtSqlSelect select = new WtSqlSelect();
                select.AddFromTable("uom left outer join uom_conversion on uom.uom_id = uom_conversion.uom_id");
                select.AddSelectColumn("uom_abbreviation");
                select.AddSelectColumn("CASE WHEN uom_conversion.uom_conversion_factor is null THEN 1 ELSE uom_conversion.uom_conversion_factor END as uom_conversion_factor");
                select.AddWhereCriteria("uom.uom_id=" + uomId);
                select.AddWhereCriteria("uom_conversion.related_uom_id=" + baseUomId);
                WtSqlResults results = select.ExecuteSql();
                if (results.GetRowCount() == 1)
                {
                    decimal conversion = results.GetValueAsDecimal("uom_conversion_factor", 0);
                    sb.Append(results.GetValueAsString("uom_abbreviation", 0));
                    sb.Append("(");
                    // The "#.####" format drops the leading zero and any trailing zeros, so 0.5
                    // prints as ".5" and 12 as "12".
                    sb.Append(conversion.ToString("#.####"));
                    sb.Append(")");
                }
                else
                {
                    // Falls back to a conversion stored the other way, from the base unit to
                    // uomId, and inverts it. The abbreviation shown then belongs to the base unit.
                    // For example, a stored factor of 12 prints as ".0833".
                    select = new WtSqlSelect();
                    select.AddFromTable("uom left outer join uom_conversion on uom.uom_id = uom_conversion.uom_id");
                    select.AddSelectColumn("uom_abbreviation");
                    select.AddSelectColumn("CASE WHEN uom_conversion.uom_conversion_factor is null THEN 1 ELSE 1 / uom_conversion.uom_conversion_factor END as uom_conversion_factor");
                    select.AddWhereCriteria("uom.uom_id=" + baseUomId);
                    select.AddWhereCriteria("uom_conversion.related_uom_id=" + uomId);
                    results = select.ExecuteSql();
                    if (results.GetRowCount() == 1)
                    {
                        decimal conversion = results.GetValueAsDecimal("uom_conversion_factor", 0);
                        sb.Append(results.GetValueAsString("uom_abbreviation", 0));
                        sb.Append("(");
                        sb.Append(conversion.ToString("#.####"));
                        sb.Append(")");
                    }
                }
            }
            else
            {
                sb.Append(WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_0);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns "completed of requested" text for one order line, or the localized zero-unit
        /// text when uomId is 0, or an empty string when no single line is found. The first query
        /// needs a line in exactly this unit; the fallback matches any unit on the line for this
        /// item and order, and reads the abbreviation and conversions for uomId.
        /// </summary>
        public static string GetLineSpecs(int uomId, WtItem item, int orderId)
        {
            StringBuilder sb = new StringBuilder();
            if (uomId != 0)
            {
                WtSqlSelect select = new WtSqlSelect();
                select.AddFromTable("orders inner join order_line on order_line.order_id = orders.order_id inner join item on item.item_id = order_line.item_id inner join uom on uom.uom_id = order_line.uom_id left outer join uom_conversion on uom_conversion.related_uom_id = item.base_uom_id and uom_conversion.uom_id = order_line.uom_id left outer join uom_conversion uom_conversion_down on uom_conversion_down.uom_id = item.base_uom_id and uom_conversion_down.related_uom_id = order_line.uom_id left outer join item_supplier on item_supplier.supplier_id = orders.supplier_id and item_supplier.item_id = order_line.item_id and item_supplier.uom_id = order_line.uom_id");
                select.AddSelectColumn("uom_abbreviation");
                select.AddSelectColumn("CASE WHEN uom_conversion.uom_conversion_factor is null THEN 1 ELSE uom_conversion.uom_conversion_factor END as uom_conversion_factor");
                select.AddSelectColumn("CASE WHEN uom_conversion_down.uom_conversion_factor is null THEN 1 ELSE 1 / uom_conversion_down.uom_conversion_factor END as uom_conversion_factor_down");
                select.AddSelectColumn("supplier_price");
                select.AddSelectColumn("quantity_complete");
                select.AddSelectColumn("quantity_requested");
                select.AddWhereCriteria("order_line.uom_id=" + uomId);
                select.AddWhereCriteria("order_line.item_id=" + item.ItemId);
                select.AddWhereCriteria("order_line.order_id=" + orderId);

                WtSqlResults results = select.ExecuteSql();
                if (results.GetRowCount() == 1)
                {
                    if (!WtTrackByRules.HaveTrackbys(item))
                    {
                        decimal complete = results.GetValueAsDecimal("quantity_complete", 0);
                        decimal requested = results.GetValueAsDecimal("quantity_requested", 0);
                        decimal conversion = results.GetValueAsDecimal("uom_conversion_factor", 0);
                        // A factor of 1 means no conversion upward was found, so the downward
                        // factor, already inverted in SQL, is used instead; it is also 1 when
                        // neither exists. For example, requested 24 and completed 12 with an up
                        // factor of 12 print as completed 1 of 2.
                        if (conversion == (decimal)1)
                        {
                            conversion = results.GetValueAsDecimal("uom_conversion_factor_down", 0);
                        }
                        decimal adjRequested = requested / conversion;
                        decimal adjComplete = complete / conversion;
                        sb.Append(WtLanguageStrings.COMPLETED_LABEL + " ");
                        // "0.####" keeps a leading zero, so half a unit prints as 0.5, unlike the
                        // "#.####" format in GetUOMBriefSpecs.
                        sb.Append(adjComplete.ToString("0.####"));
                        sb.Append(" " + WtLanguageStrings.OF_LABEL + " ");
                        sb.Append(adjRequested.ToString("0.####"));
                    }
                    else
                    {
                        // Items with track-bys show the stored quantities with no unit conversion.
                        sb.Append(WtLanguageStrings.COMPLETED_LABEL + " ");
                        sb.Append(results.GetValueAsDecimal("quantity_complete", 0).ToString("0.####"));
                        sb.Append(" " + WtLanguageStrings.OF_LABEL + " ");
                        sb.Append(results.GetValueAsDecimal("quantity_requested", 0).ToString("0.####"));
                    }
                }
                else
                {
                    select = new WtSqlSelect();
                    // uomId is joined directly as the unit, so conversions are looked up for the
                    // requested unit rather than the line's own unit. Without a uom_id filter, an
                    // order holding the item on more than one line returns several rows and no
                    // text is produced.
                    select.AddFromTable("orders inner join order_line on order_line.order_id = orders.order_id inner join item on item.item_id = order_line.item_id left outer join uom on uom.uom_id = " + uomId + " left outer join uom_conversion on uom_conversion.related_uom_id = item.base_uom_id and uom_conversion.uom_id = uom.uom_id left outer join uom_conversion uom_conversion_down on uom_conversion_down.uom_id = item.base_uom_id and uom_conversion_down.related_uom_id = uom.uom_id left outer join item_supplier on item_supplier.supplier_id = orders.supplier_id and item_supplier.item_id = order_line.item_id and item_supplier.uom_id = uom.uom_id");
                    select.AddSelectColumn("uom_abbreviation");
                    select.AddSelectColumn("CASE WHEN uom_conversion.uom_conversion_factor is null THEN 1 ELSE uom_conversion.uom_conversion_factor END as uom_conversion_factor");
                    select.AddSelectColumn("CASE WHEN uom_conversion_down.uom_conversion_factor is null THEN 1 ELSE 1 / uom_conversion_down.uom_conversion_factor END as uom_conversion_factor_down");
                    select.AddSelectColumn("supplier_price");
                    select.AddSelectColumn("quantity_complete");
                    select.AddSelectColumn("quantity_requested");
                    select.AddWhereCriteria("order_line.item_id=" + item.ItemId);
                    select.AddWhereCriteria("order_line.order_id=" + orderId);
                    results = select.ExecuteSql();

                    if (results.GetRowCount() == 1)
                    {
                        if (!WtTrackByRules.HaveTrackbys(item))
                        {
                            decimal complete = results.GetValueAsDecimal("quantity_complete", 0);
                            decimal requested = results.GetValueAsDecimal("quantity_requested", 0);
                            decimal conversion = results.GetValueAsDecimal("uom_conversion_factor", 0);
                            if (conversion == (decimal)1)
                            {
                                conversion = results.GetValueAsDecimal("uom_conversion_factor_down", 0);
                            }
                            decimal adjRequested = requested / conversion;
                            decimal adjComplete = complete / conversion;
                            sb.Append(WtLanguageStrings.COMPLETED_LABEL + " ");
                            sb.Append(adjComplete.ToString("0.####"));
                            sb.Append(" " + WtLanguageStrings.OF_LABEL + " ");
                            sb.Append(adjRequested.ToString("0.####"));
                        }
                        else
                        {
                            sb.Append(WtLanguageStrings.COMPLETED_LABEL + " ");
                            sb.Append(results.GetValueAsDecimal("quantity_complete", 0).ToString("0.####"));
                            sb.Append(" " + WtLanguageStrings.OF_LABEL + " ");
                            sb.Append(results.GetValueAsDecimal("quantity_requested", 0).ToString("0.####"));
                        }
                    }
                }
            }
            else
            {
                sb.Append(WtLanguageStrings.MOBILEINVENTORY_PPC_UOM_0);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Looks up the purchase order outside any transaction.
        /// </summary>
        public static WtOrder POExist(string orderNumber)
        {
            return POExist(null, orderNumber);
        }

        /// <summary>
        /// Returns the local purchase order with this number, fetching it from the API first if
        /// needed. It returns null when the order is neither local nor returned exactly once by the
        /// API, or when anything throws, including a response with no data.
        /// </summary>
        public static WtOrder POExist(SqlCeTransaction trans, string orderNumber)
        {
            try
            {
                WtOrder order = new WtOrder();
                order.AddKeyField("order_number");
                order.OrderNumber = orderNumber;
                order.AddKeyField("order_type_id");
                order.OrderTypeId = (int)WtOrderType.Purchase;
                if (order.Retrieve(WtPpcUtility.cn, trans))
                {
                    return order;
                }
                else
                {
                    IO.Swagger.Api.PublicItemPurchaseOrderApi oApi = new IO.Swagger.Api.PublicItemPurchaseOrderApi(MobileApi.ApiClient);
                    var oOrderRequest = new IO.Swagger.Model.OrderSearchRequestModel();
                    oOrderRequest.OrderNumber = orderNumber;
                    // Only orders in these two statuses are asked for; a number that matches none
                    // of them, or more than one order, leaves the local database unchanged.
                    oOrderRequest.OrderStatus = new List<IO.Swagger.Model.OrderStatusEnum>()
                    {
                        IO.Swagger.Model.OrderStatusEnum._3,
                        IO.Swagger.Model.OrderStatusEnum._2
                    };
                    IO.Swagger.Model.PelmeviaResultOfListOfPurchaseOrderModel oResponse = 
                        oApi.PublicItemPurchaseOrderGetOrders(oOrderRequest);
                    if (oResponse.Data.Count == 1)
                    {
                        // SaveOrderInfo commits in its own transaction and its result is not
                        // checked; the second Retrieve then decides whether an order is returned.
                        SaveOrderInfo(oResponse.Data[0]);
                        if (order.Retrieve(WtPpcUtility.cn, trans))
                        {
                            return order;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string strS = ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Runs the order line query outside any transaction.
        /// </summary>
        public static List<OrderLineResults> GetPOItemDetailResuls(int orderId, int itemId)
        {
            return GetPOItemDetailResuls(null, orderId, itemId);
        }

        /// <summary>
        /// Maps each row of GetPOItemDetailSql into an OrderLineResults. An exception is swallowed,
        /// so the caller gets an empty list, or the rows mapped before the failure.
        /// </summary>
        public static List<OrderLineResults> GetPOItemDetailResuls(SqlCeTransaction trans, int orderId, int itemId)
        {
            List<OrderLineResults> retVal = new List<OrderLineResults>();
            try
            {
                WtSqlSelect select = GetPOItemDetailSql(orderId, itemId);
                WtSqlResults results = select.ExecuteSql(WtPpcUtility.cn, trans);

                for (int row = 0; row < results.RowCount; row++)
                {
                    retVal.Add(new OrderLineResults()
                    {
                        BaseUomId = results.GetValueAsInt("base_uom_id", row),
                        ItemNumber = results.GetValueAsString("item_number", row),
                        ItemPrice = results.GetValueAsDecimal("item_price", row),
                        OrderLineId = results.GetValueAsInt("order_line_id", row),
                        QuantityComplete = results.GetValueAsDecimal("quantity_complete", row),
                        QuantityRequested = results.GetValueAsDecimal("quantity_requested", row),
                        UomAbbr = results.GetValueAsString("uom_abbreviation", row),
                        UomConversionFactor = results.GetValueAsDecimal("uom_conversion_factor", row),
                        UomConversionFactorDown = results.GetValueAsDecimal("uom_conversion_factor_down", row),
                        UomId = results.GetValueAsInt("uom_id", row),
                        UomName = results.GetValueAsString("uom_name", row),
                        UomDiscrete = results.GetValueAsBool("uom_discrete", row)
                    });
                }
            }
            catch (Exception ex)
            {
                string strS = ex.Message;
            }
            return retVal;
        }

        /// <summary>
        /// Builds the query for every line of this item on this order, one row per line. The up
        /// factor comes from a conversion from the line's unit to the item's base unit, and the
        /// down factor is the inverse of a conversion from the base unit to the line's unit. For
        /// example, a stored factor of 4 gives 4 up or 0.25 down; either one is 1 when no such
        /// conversion row exists.
        /// </summary>
        public static WtSqlSelect GetPOItemDetailSql(int orderId, int itemId)
        {
            WtSqlSelect retVal = new WtSqlSelect();
            retVal.AddFromTable("order_line inner join uom on order_line.uom_id = uom.uom_id inner join item on order_line.item_id = item.item_id left outer join uom_conversion uom_conversion_up ON item.base_uom_id = uom_conversion_up.related_uom_id and uom_conversion_up.uom_id = uom.uom_id left outer join uom_conversion uom_conversion_down ON item.base_uom_id = uom_conversion_down.uom_id and uom_conversion_down.related_uom_id = uom.uom_id ");
            retVal.AddSelectColumn("uom.uom_name");
            retVal.AddSelectColumn("uom.uom_abbreviation");
            retVal.AddSelectColumn("uom.uom_discrete");
            retVal.AddSelectColumn("order_line.item_price");
            retVal.AddSelectColumn("order_line.order_line_id");
            retVal.AddSelectColumn("order_line.quantity_complete");
            retVal.AddSelectColumn("order_line.quantity_requested");
            retVal.AddSelectColumn("item.item_number");
            retVal.AddSelectColumn("uom.uom_id");
            retVal.AddSelectColumn("item.base_uom_id");
            retVal.AddSelectColumn("CASE WHEN uom_conversion_up.uom_conversion_factor is null THEN 1 ELSE uom_conversion_up.uom_conversion_factor END as uom_conversion_factor");
            retVal.AddSelectColumn("CASE WHEN uom_conversion_down.uom_conversion_factor is null THEN 1 ELSE 1 / uom_conversion_down.uom_conversion_factor END as uom_conversion_factor_down");
            retVal.AddWhereCriteria("order_line.item_id=" + itemId);
            retVal.AddWhereCriteria("order_line.order_id=" + orderId);
            retVal.SetOrderBy("order_line.item_id");
            return retVal;
        }

        #endregion Private Methods

        #region Private TC Code

        /// <summary>
        /// Builds a receive transaction from m_Trans, with customer, supplier, other location,
        /// reason and calc method set to zero, an empty request number, the current user and time,
        /// and the next id from WtPpcUtility. It inserts the row within the caller's transaction.
        /// </summary>
        private WtTran AddTransaction(SqlCeTransaction trans)
        {
            WtTran tran = new WtTran();
            tran.UserId = WtPpcUtility.UserLoggedOn.UserID;
            tran.ItemId = m_Trans.ItemId;
            tran.LocationId = m_Trans.LocationId;
            tran.TransDate = System.DateTime.Now;
            tran.TransType = (int)IO.Swagger.Model.WtTransType.Receive;
            tran.Quantity = m_Trans.Quantity;
            tran.CustomerId = 0;
            tran.SupplierId = 0;
            tran.TrackbyId = m_Trans.TrackbyId;
            tran.OtherLocationId = 0;
            tran.ReasonId = 0;
            tran.CalcMethod = 0;
            tran.RequestNumber = "";
            tran.OrderId = m_Trans.OrderId;
            tran.Id = WtPpcUtility.NextTransactionID;
            tran.Insert(WtPpcUtility.cn, trans);
            return tran;
        }
        #endregion Private TC Code

        /// <summary>
        /// True when the local database has at least one line for this item on this order. A
        /// failing query also gives false, because GetPOItemDetailResuls then returns an empty
        /// list.
        /// </summary>
        public static bool CheckItemOnPo(int orderId, int itemId)
        {
            bool retValue = false;
            List<OrderLineResults> results = GetPOItemDetailResuls(orderId, itemId);
            if (results.Count > 0)
            {
                retValue = true;
            }
            return retValue;
        }
    }

    /// <summary>
    /// One row of GetPOItemDetailSql; both conversion factors are 1 when the matching
    /// uom_conversion row is missing.
    /// </summary>
    public class OrderLineResults
    {
        public string UomName { get; set; }
        public string UomAbbr { get; set; }
        public bool UomDiscrete { get; set; }
        public decimal ItemPrice { get; set; }
        public int OrderLineId { get; set; }
        public decimal QuantityComplete { get; set; }
        public decimal QuantityRequested { get; set; }
        public string ItemNumber { get; set; }
        public int UomId { get; set; }
        public int BaseUomId { get; set; }
        public decimal UomConversionFactor { get; set; }
        public decimal UomConversionFactorDown { get; set; }
    }
}
