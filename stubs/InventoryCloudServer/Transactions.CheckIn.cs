// Stand-in for the tenant's InventoryCloud server: check-in (CheckInForm, quick and batch): a quantity checked out
// to a customer or supplier (the checkouts table, item_inventory.checkout_qty at the location it left) comes back
// into the stock of the location the user names (MoveToLocation). When the item went out from more than one location
// and the request names none, the answer is -46020 so that the screen asks for the from location.
using System.Collections.Generic;
using System.Linq;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>Quick check-in: the rows of the list (one from CheckInForm).</summary>
        [ServerPath("transactions/check-in-add-transaction")]
        object CheckInAddTransaction(Call call)
        {
            return CheckInRows(call.Read<List<CheckInTransactionRequestModel>>(), call.UserId, 0);
        }

        /// <summary>Batch check-in with the signer's signature (base64, optional).</summary>
        [ServerPath("wifi/check-in-add-transaction")]
        object WifiCheckInAddTransaction(Call call)
        {
            CheckInWithSignatureRequestModel request = call.Read<CheckInWithSignatureRequestModel>();
            return CheckInRows(request.CheckInRequestModelList ?? new List<CheckInTransactionRequestModel>(), call.UserId, StoreSignature(request.Signature));
        }

        /// <summary>
        /// Checks in each row. A row refused (nothing checked out, more than is checked out, an ambiguous from
        /// location, ...) refuses the call: 422 with one message per refused row, FieldName = its 1-based row number,
        /// as CheckInForm reads it.
        /// </summary>
        object CheckInRows(List<CheckInTransactionRequestModel> rows, string sUserId, int nSignatureId)
        {
            List<PelmeviaResultOfCheckInTransactionResponseModel> results = new List<PelmeviaResultOfCheckInTransactionResponseModel>();
            List<WtResult> errors = new List<WtResult>();
            for (int nRow = 0; nRow < rows.Count; nRow++)
            {
                try
                {
                    int nTransId = CheckIn(rows[nRow], sUserId, nSignatureId);
                    results.Add(new PelmeviaResultOfCheckInTransactionResponseModel
                    {
                        Data = new CheckInTransactionResponseModel { AssetTransactionId = nTransId, CascadingCheckinTransactionIds = new List<int?>() },
                        Messages = new List<WtResult>(),
                        HasError = false
                    });
                }
                catch (BusinessException ex)
                {
                    foreach (WtResult error in ex.Messages)
                    {
                        error.FieldName = (nRow + 1).ToString();
                        errors.Add(error);
                    }
                }
            }
            if (errors.Count > 0)
            {
                throw new BusinessException(errors);
            }
            return Reply<PelmeviaResultOfListOfPelmeviaResultOfCheckInTransactionResponseModel>(results);
        }

        /// <summary>One check-in row; returns the id of its transaction row.</summary>
        int CheckIn(CheckInTransactionRequestModel row, string sUserId, int nSignatureId)
        {
            int nItemId = row.AssetId ?? 0;
            int nCustomerId = row.CustomerId ?? 0;
            int nSupplierId = row.SupplierId ?? 0;
            double dQuantity = row.TransactionQuantity ?? 0;
            int nToLocationId = row.MoveToLocation == null ? 0 : (row.MoveToLocation.LocationId ?? 0);
            int nFromLocationId = row.LocationId ?? 0;
            if (m_store.ScalarInt("SELECT COUNT(*) FROM item WHERE item_id = @p0", nItemId) == 0)
            {
                throw new BusinessException("Item is not valid.", WtResultCode.ITEM_NOT_FOUND, "AssetId");
            }
            if (nCustomerId == 0 && nSupplierId == 0)
            {
                throw new BusinessException("A customer or a supplier is required.", WtResultCode.TRANSACTION_INVALID_CUSTOMER_ID, "CustomerId");
            }
            if (dQuantity <= 0)
            {
                throw new BusinessException("Quantity is not within the valid range.", WtResultCode.TRANSACTION_INVALID_QTY, "TransactionQuantity");
            }

            int nTrackbyType = StockTrackbyType(nItemId);
            int nTrackbyId = 0;
            if (nTrackbyType != 0)
            {
                string sValue = null;
                if (row.TrackByParameters == null || !row.TrackByParameters.TryGetValue(nTrackbyType.ToString(), out sValue) || string.IsNullOrWhiteSpace(sValue))
                {
                    throw new BusinessException("A track-by value is required for this item.", WtResultCode.TRACKBY_VALUES_NOT_FOUND, nTrackbyType.ToString());
                }
                nTrackbyId = FindTrackby(nItemId, nTrackbyType, sValue);
            }

            List<Row> checkouts = m_store.Query("SELECT checkout_id, location_id, quantity FROM checkouts WHERE item_id = @p0 AND trackby_id = @p1 AND "
                + (nCustomerId > 0 ? "customer_id" : "supplier_id") + " = @p2 AND quantity > 0" + (nFromLocationId > 0 ? " AND location_id = @p3" : "") + " ORDER BY checkout_id",
                nItemId, nTrackbyId, nCustomerId > 0 ? nCustomerId : nSupplierId, nFromLocationId);
            if (checkouts.Count == 0)
            {
                throw new BusinessException("The item is not checked out to this customer or supplier.", WtResultCode.TRANSACTION_CHECKIN_MISSING_CHECKOUT, "AssetId");
            }
            if (checkouts.Select(checkout => checkout.Int("location_id")).Distinct().Count() > 1)
            {
                throw new BusinessException("The item was checked out from more than one location: please specify the from location.", WtResultCode.TRANSACTION_AMBIGUOUS_LOCATION_ID_OR_CONTAINER_ID, "LocationId");
            }
            nFromLocationId = checkouts[0].Int("location_id");
            if (checkouts.Sum(checkout => checkout.Double("quantity")) < dQuantity - 0.0000001)
            {
                throw new BusinessException("More than is checked out to this customer or supplier.", WtResultCode.TRANSACTION_INSUFFICIENT_CHECKOUT_QTY, "TransactionQuantity");
            }

            double dLeft = dQuantity;
            foreach (Row checkout in checkouts)
            {
                double dTaken = System.Math.Min(dLeft, checkout.Double("quantity"));
                m_store.Execute("UPDATE checkouts SET quantity = quantity - @p1 WHERE checkout_id = @p0", checkout.Int("checkout_id"), dTaken);
                dLeft -= dTaken;
                if (dLeft <= 0)
                {
                    break;
                }
            }
            m_store.Execute("DELETE FROM checkouts WHERE quantity <= 0.0000001");
            m_store.Execute("UPDATE item_inventory SET checkout_qty = checkout_qty - @p3 WHERE item_id = @p0 AND location_id = @p1 AND trackby_id = @p2", nItemId, nFromLocationId, nTrackbyId, dQuantity);
            ChangeQuantity(nItemId, nToLocationId, row.TrackByParameters, dQuantity);

            int nTransId = WriteTransaction(nCustomerId > 0 ? WtTransType.CheckInCustomer : WtTransType.CheckInSupplier, nItemId, nToLocationId, nTrackbyId, dQuantity,
                row.UserId ?? sUserId, row.AssetTransDate, 0, nCustomerId, nSupplierId, 0, nFromLocationId);
            m_store.Execute("UPDATE trans SET signature_id = @p1 WHERE id = @p0", nTransId, nSignatureId);
            return nTransId;
        }
    }
}
