// Stand-in for the tenant's InventoryCloud server: Add (AddForm through WtAddRules.CommitAdd). One call carries one
// row, or one row of quantity 1 per auto-generated serial number. The whole list is done or, on the first refusal,
// none of it.
using System;
using System.Collections.Generic;
using System.Globalization;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>
        /// Adds each row's quantity to stock at its location (its stock track-by value from TrackByParameters, created
        /// when new) and writes an Add transaction row (100) with its cost, supplier and customer. The quantity is in
        /// the item's base unit (the client has already converted it). Refused with a 422: an unknown item, an item
        /// that holds no stock (non-inventory, kit, service), a quantity not above zero, an unknown location, a
        /// missing track-by value, a serial number already in stock.
        /// </summary>
        [ServerPath("transactions/perform-transaction-add-multiple")]
        object PerformTransactionAddMultiple(Call call)
        {
            List<AddTransactionRequestModel> rows = call.Read<List<AddTransactionRequestModel>>();
            List<AddTransactionResponseModel> done = new List<AddTransactionResponseModel>();
            foreach (AddTransactionRequestModel row in rows)
            {
                int nItemId = row.AssetId ?? 0;
                object itemType = m_store.Scalar("SELECT item_type_id FROM item WHERE item_id = @p0", nItemId);
                if (itemType == null)
                {
                    throw new BusinessException("Item not found.", WtResultCode.ITEM_NOT_FOUND, "AssetId");
                }
                int nItemType = Convert.ToInt32(itemType, CultureInfo.InvariantCulture);
                // As WtItem.Inventoried: Inventory, Assembly (int.MaxValue - 9) or Container (int.MaxValue - 7).
                if (nItemType != ItemTypeInventory && nItemType != int.MaxValue - 9 && nItemType != int.MaxValue - 7)
                {
                    throw new BusinessException(ItemTypeName(nItemType) + " item is not allowed.", WtResultCode.TRANSACTION_ADD_RECEIVE_QTY_NOT_ALLOWED, "AssetId");
                }
                double dQuantity = row.TransactionQuantity ?? 0;
                if (dQuantity <= 0)
                {
                    throw new BusinessException("Quantity is not within the valid range.", WtResultCode.TRANSACTION_QUANTITY_OUT_OF_RANGE, "TransactionQuantity");
                }
                int nLocationId = row.LocationId ?? 0;
                string sUserId = string.IsNullOrEmpty(row.UserId) ? call.UserId : row.UserId;
                int nTrackbyId = ChangeQuantity(nItemId, nLocationId, row.TrackByParameters, dQuantity);
                WriteTransaction(WtTransType.Add, nItemId, nLocationId, nTrackbyId, dQuantity, sUserId, row.AssetTransDate,
                    row.AssetTransCost ?? 0, row.CustomerId ?? 0, row.SupplierId ?? 0);
                done.Add(new AddTransactionResponseModel());
            }
            return Reply<PelmeviaResultOfListOfAddTransactionResponseModel>(done);
        }
    }
}
