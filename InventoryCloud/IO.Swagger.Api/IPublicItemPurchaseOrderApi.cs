/*
 * Declares purchase-order reads and receiving: one order by nullable id, full or simple lists
 * filtered by the OrderSearchRequestModel also used for pick-pack-ship orders, and a receipt call.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicItemPurchaseOrderApi
    {
        PelmeviaResultOfPurchaseOrderModel PublicItemPurchaseOrderGetOrder(int? id);
        PelmeviaResultOfListOfPurchaseOrderModel PublicItemPurchaseOrderGetOrders(OrderSearchRequestModel data);
        PelmeviaResultOfListOfOrderModelSimple PublicItemPurchaseOrderGetSimpleOrderList(OrderSearchRequestModel data);
        PelmeviaResultOfPoReceiptResponseModel PublicItemPurchaseOrderReceivePurchaseOrder(PoReceiptRequestModel model);
    }
}
