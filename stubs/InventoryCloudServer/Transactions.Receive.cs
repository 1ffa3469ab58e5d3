// Stand-in for the tenant's InventoryCloud server: receiving against a purchase order (ReceiveForm through
// WtReceiveRules.CommitReceive). Each receipt location adds stock at its location (Receive 110) and raises the
// received quantity of the order line; the order becomes In progress. Receiving past the quantity ordered is
// refused unless parms.allow_over_receive allows it.
using System.Collections.Generic;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>
        /// Receives a PoReceiptRequestModel: for every receipt line (an order line of the order, its item) and every
        /// receipt location of it, the quantity received is added at the location with its track-by values and
        /// written as a Receive transaction of the order's supplier; the line's quantity_complete grows by the
        /// total. Refused with a 422: an unknown order or line, or, with allow_over_receive '0', a line received past
        /// its quantity requested.
        /// </summary>
        [ServerPath("itempurchaseorder/receive-purchase-order")]
        object ReceivePurchaseOrder(Call call)
        {
            PoReceiptRequestModel receipt = call.Read<PoReceiptRequestModel>();
            Row order = OrderById(OrderTypePurchase, receipt.OrderId ?? 0);
            bool bAllowOverReceive = (m_store.Scalar("SELECT allow_over_receive FROM parms") as string) != "0";
            foreach (PoReceiptOrderLineRequestModel receiptLine in receipt.ReceiptLines ?? new List<PoReceiptOrderLineRequestModel>())
            {
                Row line = m_store.QueryRow("SELECT * FROM server_order_lines WHERE order_line_id = @p0 AND order_id = @p1 AND item_id = @p2",
                    receiptLine.OrderLineId ?? 0, order.Int("order_id"), receiptLine.ItemId ?? 0);
                if (line == null)
                {
                    throw new BusinessException("Item is not on PO.", WtResultCode.ORDER_LINE_NOT_FOUND, "OrderLineId");
                }
                double dReceived = 0;
                foreach (PoReceiptOrderLineItemRequestModel location in receiptLine.ReceiptLocations ?? new List<PoReceiptOrderLineItemRequestModel>())
                {
                    double dQuantity = location.QuantityReceived ?? 0;
                    int nTrackbyId = ChangeQuantity(line.Int("item_id"), location.LocationId ?? 0, location.TrackbyValue, dQuantity);
                    WriteTransaction(WtTransType.Receive, line.Int("item_id"), location.LocationId ?? 0, nTrackbyId, dQuantity, call.UserId,
                        dCost: line.Double("item_price"), nSupplierId: order.Int("supplier_id"), nOrderId: order.Int("order_id"));
                    dReceived += dQuantity;
                }
                if (!bAllowOverReceive && line.Double("quantity_complete") + dReceived > line.Double("quantity_requested"))
                {
                    throw new BusinessException("Error: This transaction is about to receive more than the quantity on order and you are not allowed to over receive.",
                        WtResultCode.TRANSACTION_QUANTITY_OUT_OF_RANGE, "QuantityReceived");
                }
                m_store.Execute("UPDATE server_order_lines SET quantity_complete = quantity_complete + @p1 WHERE order_line_id = @p0", line.Int("order_line_id"), dReceived);
            }
            m_store.Execute("UPDATE server_orders SET order_status_id = @p1 WHERE order_id = @p0", order.Int("order_id"), (int)(receipt.OrderStatus ?? OrderStatusEnum.InProgress));
            return Reply<PelmeviaResultOfPoReceiptResponseModel>(new PoReceiptResponseModel());
        }
    }
}
