// Stand-in for the tenant's InventoryCloud server: Move (MoveForm through WtMoveRules.CommitMove). Each row moves a
// quantity of an item, with its stock track-by value, from one location to another, on the same site or another.
// The whole list is done or, on the first refusal, none of it.
using System.Collections.Generic;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>
        /// Lowers each row's quantity at its location (LocationId) and raises it at the new location
        /// (NewLocation.LocationId), with the stock track-by value from TrackByParameters, and writes a Move Out row (250)
        /// at the source and a Move In row (200) at the target. Returns the new transaction ids. Refused with a 422: the
        /// same source and target, an unknown location, more than is on hand at the source.
        /// </summary>
        [ServerPath("transactions/perform-transaction-inventory-move-rule")]
        object PerformTransactionInventoryMoveRule(Call call)
        {
            List<MoveTransactionRequestModel> rows = call.Read<List<MoveTransactionRequestModel>>();
            List<int?> ids = new List<int?>();
            foreach (MoveTransactionRequestModel row in rows)
            {
                int nItemId = row.AssetId ?? 0;
                int nFromId = row.LocationId ?? 0;
                int nToId = row.NewLocation == null ? 0 : row.NewLocation.LocationId ?? 0;
                double dQuantity = row.TransactionQuantity ?? 0;
                string sUserId = string.IsNullOrEmpty(row.UserId) ? call.UserId : row.UserId;
                if (nFromId == nToId)
                {
                    throw new BusinessException("The From and To locations cannot be the same.", WtResultCode.ITEM_LOCATION_INVALID, "NewLocation");
                }
                int nFromTrackbyId = ChangeQuantity(nItemId, nFromId, row.TrackByParameters, -dQuantity);
                int nToTrackbyId = ChangeQuantity(nItemId, nToId, row.TrackByParameters, dQuantity);
                ids.Add(WriteTransaction(WtTransType.MoveOut, nItemId, nFromId, nFromTrackbyId, dQuantity, sUserId, row.AssetTransDate, nOtherLocationId: nToId));
                ids.Add(WriteTransaction(WtTransType.MoveIn, nItemId, nToId, nToTrackbyId, dQuantity, sUserId, row.AssetTransDate, nOtherLocationId: nFromId));
            }
            return Reply<PelmeviaResultOfListOfInt32>(ids);
        }
    }
}
