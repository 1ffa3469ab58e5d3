// Stand-in for the tenant's InventoryCloud server: Remove (RemoveForm through WtRemoveRules.CommitRemove). One call
// carries one row, one row per auto-generated serial number, or a whole kit: the kit's own row and a row for each
// component scanned. The whole list is done or, on the first refusal, none of it.
using System;
using System.Collections.Generic;
using System.Globalization;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>WtItemType.Kit: a kit holds no stock of its own; removing one lowers its components.</summary>
        const int ItemTypeKit = int.MaxValue - 10;

        /// <summary>
        /// Removes each row's quantity from stock at its location (its stock track-by value from TrackByParameters)
        /// and writes a Remove transaction row (160) for it; a kit's own row changes no stock and is written as a
        /// Remove Kit row (165). Refused with a 422: an unknown item, an unknown location, more than is on hand.
        /// </summary>
        [ServerPath("transactions/perform-transaction-remove-multiple")]
        object PerformTransactionRemoveMultiple(Call call)
        {
            List<RemoveTransactionRequestModel> rows = call.Read<List<RemoveTransactionRequestModel>>();
            List<RemoveTransactionResponseModel> done = new List<RemoveTransactionResponseModel>();
            foreach (RemoveTransactionRequestModel row in rows)
            {
                int nItemId = row.AssetId ?? 0;
                object itemType = m_store.Scalar("SELECT item_type_id FROM item WHERE item_id = @p0", nItemId);
                if (itemType == null)
                {
                    throw new BusinessException("Item not found.", WtResultCode.ITEM_NOT_FOUND, "AssetId");
                }
                int nLocationId = row.LocationId ?? 0;
                double dQuantity = row.TransactionQuantity ?? 0;
                string sUserId = string.IsNullOrEmpty(row.UserId) ? call.UserId : row.UserId;
                if (Convert.ToInt32(itemType, CultureInfo.InvariantCulture) == ItemTypeKit)
                {
                    WriteTransaction(WtTransType.RemoveKit, nItemId, nLocationId, 0, dQuantity, sUserId, row.AssetTransDate, 0, row.CustomerId ?? 0);
                }
                else
                {
                    int nTrackbyId = ChangeQuantity(nItemId, nLocationId, row.TrackByParameters, -dQuantity);
                    WriteTransaction(WtTransType.Remove, nItemId, nLocationId, nTrackbyId, dQuantity, sUserId, row.AssetTransDate, 0, row.CustomerId ?? 0);
                }
                done.Add(new RemoveTransactionResponseModel());
            }
            return Reply<PelmeviaResultOfListOfRemoveTransactionResponseModel>(done);
        }
    }
}
