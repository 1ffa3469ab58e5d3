// Stand-in for the tenant's InventoryCloud server: check-out (CheckOutForm, quick and batch): the quantity leaves
// the location's stock (item_inventory.total_qty) and becomes checked out (item_inventory.checkout_qty) to the
// customer or supplier, with its due date, in the server's checkouts table; the batch's signature is stored in the
// signature table and named by the transaction rows.
using System;
using System.Collections.Generic;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>
        /// Check-out of one or more rows, with the signer's signature (base64, optional). Each row leaves its
        /// location (or, with none, the only location holding the item) for the customer or supplier. A row refused
        /// (more than on hand, no track-by value, an ambiguous location) refuses the call: 422 with one message per
        /// refused row, FieldName = its 0-based row number, as CheckOutForm reads it.
        /// </summary>
        [ServerPath("wifi/check-out-add-transaction")]
        object CheckOutAddTransaction(Call call)
        {
            CheckOutWithSignatureRequestModel request = call.Read<CheckOutWithSignatureRequestModel>();
            List<CheckOutTransactionRequestModel> rows = request.CheckOutRequestModelList ?? new List<CheckOutTransactionRequestModel>();
            int nSignatureId = StoreSignature(request.Signature);
            List<PelmeviaResultOfCheckOutTransactionResponseModel> results = new List<PelmeviaResultOfCheckOutTransactionResponseModel>();
            List<WtResult> errors = new List<WtResult>();
            for (int nRow = 0; nRow < rows.Count; nRow++)
            {
                try
                {
                    int nTransId = CheckOut(rows[nRow], call.UserId, nSignatureId);
                    results.Add(new PelmeviaResultOfCheckOutTransactionResponseModel
                    {
                        Data = new CheckOutTransactionResponseModel { AssetTransactionId = nTransId },
                        Messages = new List<WtResult>(),
                        HasError = false
                    });
                }
                catch (BusinessException ex)
                {
                    foreach (WtResult error in ex.Messages)
                    {
                        error.FieldName = nRow.ToString();
                        errors.Add(error);
                    }
                }
            }
            if (errors.Count > 0)
            {
                throw new BusinessException(errors);
            }
            return Reply<PelmeviaResultOfListOfPelmeviaResultOfCheckOutTransactionResponseModel>(results);
        }

        /// <summary>One check-out row; returns the id of its transaction row.</summary>
        int CheckOut(CheckOutTransactionRequestModel row, string sUserId, int nSignatureId)
        {
            int nItemId = row.AssetId ?? 0;
            int nCustomerId = row.CustomerId ?? 0;
            int nSupplierId = row.SupplierId ?? 0;
            double dQuantity = row.TransactionQuantity ?? 0;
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

            int nLocationId = row.LocationId ?? 0;
            if (nLocationId == 0)
            {
                List<Row> locations = m_store.Query("SELECT DISTINCT location_id FROM item_inventory WHERE item_id = @p0 AND total_qty > 0", nItemId);
                if (locations.Count > 1)
                {
                    throw new BusinessException("The item is at more than one location: please specify the from location.", WtResultCode.TRANSACTION_AMBIGUOUS_LOCATION_ID_OR_CONTAINER_ID, "LocationId");
                }
                nLocationId = locations.Count == 1 ? locations[0].Int("location_id") : 0;
            }

            int nTrackbyId = ChangeQuantity(nItemId, nLocationId, row.TrackByParameters, -dQuantity);
            m_store.Execute("UPDATE item_inventory SET checkout_qty = COALESCE(checkout_qty, 0) + @p3 WHERE item_id = @p0 AND location_id = @p1 AND trackby_id = @p2", nItemId, nLocationId, nTrackbyId, dQuantity);
            m_store.Execute("INSERT INTO checkouts (checkout_id, item_id, location_id, trackby_id, customer_id, supplier_id, quantity, due_date, signature_id) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                m_store.NextId("checkouts", "checkout_id"), nItemId, nLocationId, nTrackbyId, nCustomerId, nSupplierId, dQuantity, row.DueDate, nSignatureId);

            int nTransId = WriteTransaction(nCustomerId > 0 ? WtTransType.CheckOutCustomer : WtTransType.CheckOutSupplier, nItemId, nLocationId, nTrackbyId, dQuantity,
                row.UserId ?? sUserId, row.AssetTransDate, 0, nCustomerId, nSupplierId);
            m_store.Execute("UPDATE trans SET due_date = @p1, signature_id = @p2 WHERE id = @p0", nTransId, row.DueDate, nSignatureId);
            return nTransId;
        }

        /// <summary>Stores a signature sent as base64 in the signature table; its signature_id (0 when none was sent).</summary>
        int StoreSignature(string sSignature)
        {
            if (string.IsNullOrEmpty(sSignature))
            {
                return 0;
            }
            byte[] image = Convert.FromBase64String(sSignature);
            int nSignatureId = m_store.NextId("signature", "signature_id");
            m_store.Execute("INSERT INTO signature (signature, signed_by, record_status, signature_id, guid, sync_status) VALUES (@p0, NULL, 1, @p1, @p2, 0)",
                image, nSignatureId, Guid.NewGuid().ToString());
            return nSignatureId;
        }
    }
}
