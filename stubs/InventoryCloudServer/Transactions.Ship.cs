// Stand-in for the tenant's InventoryCloud server: picking and unpicking pick order lines (ShipForm through
// WtShipRules.CommitShip, ShipSummary through WtShipRules.UnPickOrder). Each pick location takes stock from its
// location (Pick 163) and raises the picked quantity of the order line; unpicking puts it back. One call may carry a
// kit's line and its component lines: the whole call is done or, on the first refusal, none of it.
using System.Collections.Generic;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>
        /// Picks a PickPackShipRequestModel: for every pick line (a line of the order) and every pick location of it,
        /// the quantity is taken from stock at the location with its track-by values and written as a Pick
        /// transaction of the order's customer; the line's quantity_complete grows by the total; the order takes the
        /// status sent. A kit's own line (and any item holding no stock) changes no stock. Refused with a 422: an
        /// unknown order or line, more than is on hand, or, with allow_over_pick '0', a line picked past its
        /// quantity requested.
        /// </summary>
        [ServerPath("itempickpackshiporder/pick-order")]
        object PickOrderLines(Call call)
        {
            return PickLines(call, 1);
        }

        /// <summary>
        /// Unpicks a PickPackShipRequestModel: as picking, the other way: the quantity goes back to stock at the
        /// location, the Pick transaction is written with the negative quantity and the line's quantity_complete
        /// falls by the total. Refused with a 422: an unknown order or line, unpicking more than the line has picked.
        /// </summary>
        [ServerPath("itempickpackshiporder/unpick-order")]
        object UnpickOrderLines(Call call)
        {
            return PickLines(call, -1);
        }

        /// <summary>Picks (nDirection 1) or unpicks (-1) the lines of a PickPackShipRequestModel.</summary>
        object PickLines(Call call, int nDirection)
        {
            PickPackShipRequestModel request = call.Read<PickPackShipRequestModel>();
            Row order = OrderById(OrderTypePick, request.OrderId ?? 0);
            bool bAllowOverPick = (m_store.Scalar("SELECT allow_over_pick FROM parms") as string) != "0";
            foreach (PickPackShipLineRequestModel pickLine in request.PickLines ?? new List<PickPackShipLineRequestModel>())
            {
                // holds_stock: the item is of a type WtItem.Inventoried names (Inventory, Assembly, Container).
                Row line = m_store.QueryRow("SELECT ol.*, item.item_type_id IN (2147483635, 2147483638, 2147483640) AS holds_stock "
                    + "FROM server_order_lines ol JOIN item ON item.item_id = ol.item_id WHERE ol.order_line_id = @p0 AND ol.order_id = @p1",
                    pickLine.OrderLineId ?? 0, order.Int("order_id"));
                if (line == null)
                {
                    throw new BusinessException("Item is not on Order.", WtResultCode.ORDER_LINE_NOT_FOUND, "OrderLineId");
                }
                int nItemId = line.Int("item_id");
                bool bHoldsStock = line.Int("holds_stock") == 1;
                double dPicked = 0;
                foreach (PickPackShipOrderLineItemRequestModel location in pickLine.PickLocations ?? new List<PickPackShipOrderLineItemRequestModel>())
                {
                    double dQuantity = (location.QuantityReceived ?? 0) * nDirection;
                    int nLocationId = location.LocationId ?? 0;
                    int nTrackbyId = bHoldsStock ? ChangeQuantity(nItemId, nLocationId, location.TrackbyValue, -dQuantity) : 0;
                    WriteTransaction(WtTransType.Pick, nItemId, nLocationId, nTrackbyId, dQuantity, call.UserId,
                        dCost: line.Double("item_price"), nCustomerId: order.Int("customer_id"), nOrderId: order.Int("order_id"));
                    dPicked += dQuantity;
                }
                double dComplete = line.Double("quantity_complete") + dPicked;
                if (dComplete < -0.0000001)
                {
                    throw new BusinessException("Cannot unpick more than was picked on this order line.", WtResultCode.TRANSACTION_QUANTITY_OUT_OF_RANGE, "QuantityReceived");
                }
                if (nDirection > 0 && !bAllowOverPick && dComplete > line.Double("quantity_requested") + 0.0000001)
                {
                    throw new BusinessException("Error: This transaction is about to pick more than the quantity on order and you are not allowed to over pick.",
                        WtResultCode.TRANSACTION_QUANTITY_OUT_OF_RANGE, "QuantityReceived");
                }
                m_store.Execute("UPDATE server_order_lines SET quantity_complete = @p1 WHERE order_line_id = @p0", line.Int("order_line_id"), dComplete);
            }
            if (request.OrderStatus.HasValue)
            {
                m_store.Execute("UPDATE server_orders SET order_status_id = @p1 WHERE order_id = @p0", order.Int("order_id"), (int)request.OrderStatus.Value);
            }
            return Reply<PelmeviaResultOfPickPackShipResponseModel>(new PickPackShipResponseModel());
        }
    }
}
