/*
 * Declares pick-pack-ship order operations: fetching one order by nullable id, listing full or
 * simple orders with the same OrderSearchRequestModel filter, and picking or unpicking.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicItemPickPackShipOrderApi
    {
        PelmeviaResultOfPickPackShipOrderModel PublicItemPickPackShipOrderGetOrder(int? id);
        PelmeviaResultOfListOfPickPackShipOrderModel PublicItemPickPackShipOrderGetOrders(OrderSearchRequestModel data);
        PelmeviaResultOfListOfOrderModelSimple PublicItemPickPackShipOrderGetSimpleOrderList(OrderSearchRequestModel data);
        /// <summary>
        /// Pick and unpick take the same request type and return the same response type.
        /// </summary>
        PelmeviaResultOfPickPackShipResponseModel PublicItemPickPackShipOrderPickOrder(PickPackShipRequestModel request);
        PelmeviaResultOfPickPackShipResponseModel PublicItemPickPackShipOrderUnpickOrder(PickPackShipRequestModel request);
    }
}
