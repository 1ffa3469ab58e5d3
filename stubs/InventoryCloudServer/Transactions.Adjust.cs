// Stand-in for the tenant's InventoryCloud server: adjusting inventory (AdjustForm, through WtAdjustRules.CommitAdjust).
using System.Collections.Generic;
using System.Globalization;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>
        /// Adjusts the on-hand quantity of each request's item at its location (for its stock track-by value):
        /// AdjustAbsolute sets it to the quantity (trans type Adjust 455), RelativeDown lowers it by the quantity
        /// (Adjust Out 450), RelativeUp raises it (Adjust In 400). The transaction row holds the quantity given and
        /// the reason. Refused with a 422: a reason that is not one of reason_adjust for that kind of adjustment
        /// (adjust_reason 0, 1, 2 as the AdjustTypeFlags), going below zero.
        /// </summary>
        [ServerPath("transactions/adjust-quantities")]
        object AdjustQuantities(Call call)
        {
            List<AdjustmentRequestModel> requests = call.Read<List<AdjustmentRequestModel>>();
            List<AdjustmentResponseModel> results = new List<AdjustmentResponseModel>();
            foreach (AdjustmentRequestModel request in requests)
            {
                int nItemId = request.AssetId ?? 0;
                int nLocationId = request.LocationId ?? 0;
                int nReasonId = request.ReasonId ?? 0;
                double dQuantity = request.TransactionQuantity ?? 0;
                AdjustTypeFlags adjustType = request.AdjustType ?? AdjustTypeFlags.AdjustAbsolute;
                if (m_store.ScalarInt("SELECT COUNT(*) FROM reason_adjust WHERE reason_id = @p0 AND adjust_reason = @p1", nReasonId, (int)adjustType) == 0)
                {
                    throw new BusinessException("The adjust reason is not valid.", WtResultCode.ADJUST_REASON_CODE_INVALID, "ReasonId");
                }

                double dDelta;
                WtTransType transType;
                switch (adjustType)
                {
                    case AdjustTypeFlags.RelativeDown:
                        dDelta = -dQuantity;
                        transType = WtTransType.AdjustOut;
                        break;
                    case AdjustTypeFlags.RelativeUp:
                        dDelta = dQuantity;
                        transType = WtTransType.AdjustIn;
                        break;
                    default:
                        int nTrackbyType = StockTrackbyType(nItemId);
                        string sValue = null;
                        if (nTrackbyType != 0 && request.TrackByParameters != null)
                        {
                            request.TrackByParameters.TryGetValue(nTrackbyType.ToString(CultureInfo.InvariantCulture), out sValue);
                        }
                        dDelta = dQuantity - QuantityOnHand(nItemId, nLocationId, nTrackbyType == 0 ? 0 : FindTrackby(nItemId, nTrackbyType, sValue));
                        transType = WtTransType.AdjustAbsolute;
                        break;
                }

                int nTrackbyId = ChangeQuantity(nItemId, nLocationId, request.TrackByParameters, dDelta);
                WriteTransaction(transType, nItemId, nLocationId, nTrackbyId, dQuantity, call.UserId, request.AssetTransDate, nReasonId: nReasonId);
                results.Add(new AdjustmentResponseModel());
            }
            return Reply<PelmeviaResultOfListOfAdjustmentResponseModel>(results);
        }
    }
}
