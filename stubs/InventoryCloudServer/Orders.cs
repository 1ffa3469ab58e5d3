// Stand-in for the tenant's InventoryCloud server: purchase orders and pick orders with their lines, from the
// server's own order tables (server_orders, server_order_lines; the device stores an order only when it fetches it).
using System;
using System.Collections.Generic;
using System.Text;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>server_orders.order_type_id of purchase orders (WtOrderType.Purchase).</summary>
        const int OrderTypePurchase = 1;

        /// <summary>server_orders.order_type_id of pick orders (WtOrderType.PickPackShip).</summary>
        const int OrderTypePick = 8;

        /// <summary>
        /// The orders of a type matching an OrderSearchRequestModel: with an OrderNumber, the order of exactly that
        /// number when there is one, else those containing it; with OrderStatus, only those statuses.
        /// </summary>
        List<Row> FindOrders(int nOrderType, OrderSearchRequestModel search)
        {
            StringBuilder sbStatuses = new StringBuilder();
            if (search.OrderStatus != null)
            {
                foreach (OrderStatusEnum status in search.OrderStatus)
                {
                    sbStatuses.Append(sbStatuses.Length == 0 ? "" : ",").Append((int)status);
                }
            }
            string sSql = "SELECT * FROM server_orders WHERE order_type_id = @p0" + IdFilter("order_status_id", sbStatuses.ToString());
            string sNumber = (search.OrderNumber ?? "").Trim();
            if (sNumber.Length == 0)
            {
                return m_store.Query(sSql + " ORDER BY order_number", nOrderType);
            }
            List<Row> orders = m_store.Query(sSql + " AND order_number = @p1 COLLATE NOCASE ORDER BY order_number", nOrderType, sNumber);
            return orders.Count > 0 ? orders : m_store.Query(sSql + " AND order_number LIKE @p1 ORDER BY order_number", nOrderType, "%" + sNumber + "%");
        }

        Row OrderById(int nOrderType, int nOrderId)
        {
            Row order = m_store.QueryRow("SELECT * FROM server_orders WHERE order_type_id = @p0 AND order_id = @p1", nOrderType, nOrderId);
            if (order == null)
            {
                throw new BusinessException("Order not found.", WtResultCode.ORDER_NOT_FOUND, "OrderId");
            }
            return order;
        }

        List<Row> OrderLines(int nOrderId)
        {
            return m_store.Query("SELECT ol.*, item.item_number, item.item_description, item.item_alter_number, item.item_type_id, item.base_uom_id, uom.uom_name, uom.uom_abbreviation "
                + "FROM server_order_lines ol JOIN item ON item.item_id = ol.item_id LEFT JOIN uom ON uom.uom_id = ol.uom_id WHERE ol.order_id = @p0 ORDER BY ol.order_line_id", nOrderId);
        }

        PurchaseOrderModel PurchaseOrder(Row order)
        {
            int nOrderId = order.Int("order_id");
            PurchaseOrderModel model = new PurchaseOrderModel
            {
                OrderId = nOrderId,
                OrderNumber = order.Text("order_number"),
                OrderTypeId = (OrderTypeEnum)order.Int("order_type_id"),
                OrderPriorityId = (OrderPriorityEnum)order.Int("order_priority_id"),
                SupplierId = order.Int("supplier_id"),
                DateDue = order.Date("date_due"),
                OrderLines = new List<PurchaseOrderLineModel>()
            };
            foreach (Row line in OrderLines(nOrderId))
            {
                model.OrderLines.Add(new PurchaseOrderLineModel
                {
                    OrderLineId = line.Int("order_line_id"),
                    OrderId = nOrderId,
                    AssetId = line.Int("item_id"),
                    AssetTag = line.Text("item_number"),
                    AssetDescription = line.Text("item_description"),
                    AlterNumber = line.Text("item_alter_number"),
                    AssetTypeId = line.Int("item_type_id"),
                    OrderStatusId = (OrderStatusEnum)order.Int("order_status_id"),
                    QuantityRequested = line.Double("quantity_requested"),
                    QuantityComplete = line.Double("quantity_complete"),
                    UomId = line.Int("uom_id"),
                    BaseUomId = line.Int("base_uom_id"),
                    OrderUomId = line.Int("uom_id"),
                    UomName = line.Text("uom_name"),
                    UomAbbreviation = line.Text("uom_abbreviation"),
                    ItemPrice = line.Double("item_price"),
                    TotalLineCost = line.Double("item_price") * line.Double("quantity_requested")
                });
            }
            return model;
        }

        PickPackShipOrderModel PickOrder(Row order)
        {
            int nOrderId = order.Int("order_id");
            PickPackShipOrderModel model = new PickPackShipOrderModel
            {
                OrderId = nOrderId,
                OrderNumber = order.Text("order_number"),
                OrderTypeId = (OrderTypeEnum)order.Int("order_type_id"),
                OrderPriorityId = (OrderPriorityEnum)order.Int("order_priority_id"),
                DateDue = order.Date("date_due"),
                OrderLines = new List<PickPackShipOrderLineModel>()
            };
            foreach (Row line in OrderLines(nOrderId))
            {
                model.OrderLines.Add(new PickPackShipOrderLineModel
                {
                    OrderLineId = line.Int("order_line_id"),
                    OrderId = nOrderId,
                    AssetId = line.Int("item_id"),
                    KitOrderLineId = line.Int("kit_order_line_id"),
                    QuantityRequested = line.Double("quantity_requested"),
                    QuantityComplete = line.Double("quantity_complete"),
                    UomId = line.Int("uom_id"),
                    ItemPrice = line.Double("item_price")
                });
            }
            return model;
        }

        /// <summary>Purchase orders by number and status, with their lines.</summary>
        [ServerPath("itempurchaseorder/get-orders")]
        object GetPurchaseOrders(Call call)
        {
            List<PurchaseOrderModel> orders = new List<PurchaseOrderModel>();
            foreach (Row order in FindOrders(OrderTypePurchase, call.Read<OrderSearchRequestModel>()))
            {
                orders.Add(PurchaseOrder(order));
            }
            return Reply<PelmeviaResultOfListOfPurchaseOrderModel>(orders);
        }

        /// <summary>A purchase order by id, with its lines.</summary>
        [ServerPath("itempurchaseorder/get-order")]
        object GetPurchaseOrder(Call call)
        {
            return Reply<PelmeviaResultOfPurchaseOrderModel>(PurchaseOrder(OrderById(OrderTypePurchase, call.QueryInt("id"))));
        }

        /// <summary>Purchase orders by number and status (OrderModelSimple has no properties in the client: one empty element each).</summary>
        [ServerPath("itempurchaseorder/get-simple-order-list")]
        object GetPurchaseOrderSimpleList(Call call)
        {
            List<OrderModelSimple> orders = new List<OrderModelSimple>();
            foreach (Row order in FindOrders(OrderTypePurchase, call.Read<OrderSearchRequestModel>()))
            {
                orders.Add(new OrderModelSimple());
            }
            return Reply<PelmeviaResultOfListOfOrderModelSimple>(orders);
        }

        /// <summary>Pick orders by number and status, with their lines.</summary>
        [ServerPath("itempickpackshiporder/get-orders")]
        object GetPickOrders(Call call)
        {
            List<PickPackShipOrderModel> orders = new List<PickPackShipOrderModel>();
            foreach (Row order in FindOrders(OrderTypePick, call.Read<OrderSearchRequestModel>()))
            {
                orders.Add(PickOrder(order));
            }
            return Reply<PelmeviaResultOfListOfPickPackShipOrderModel>(orders);
        }

        /// <summary>A pick order by id, with its lines.</summary>
        [ServerPath("itempickpackshiporder/get-order")]
        object GetPickOrder(Call call)
        {
            return Reply<PelmeviaResultOfPickPackShipOrderModel>(PickOrder(OrderById(OrderTypePick, call.QueryInt("id"))));
        }

        /// <summary>Pick orders by number and status (OrderModelSimple has no properties in the client: one empty element each).</summary>
        [ServerPath("itempickpackshiporder/get-simple-order-list")]
        object GetPickOrderSimpleList(Call call)
        {
            List<OrderModelSimple> orders = new List<OrderModelSimple>();
            foreach (Row order in FindOrders(OrderTypePick, call.Read<OrderSearchRequestModel>()))
            {
                orders.Add(new OrderModelSimple());
            }
            return Reply<PelmeviaResultOfListOfOrderModelSimple>(orders);
        }
    }
}
