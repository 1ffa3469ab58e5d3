// Stand-in for the tenant's InventoryCloud server: the inventory helpers every transaction endpoint uses (stock on
// hand in item_inventory, track-by values in trackbys, transaction rows in trans). An item's stock row is keyed by
// item, location and the trackby_id of its value of the item's stock track-by type (serial number, lot, date code
// or a custom track-by; 0 for an item without one). Transaction-only track-bys (200001 and up) key no stock.
using System;
using System.Collections.Generic;
using System.Globalization;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>WtTrackbyTypeId.SerialNumber.</summary>
        const int TrackbySerialNumber = 1001;

        /// <summary>WtTrackbyTypeId.DateCode.</summary>
        const int TrackbyDateCode = 1003;

        /// <summary>Track-by types from this id on go with a transaction only (serial number on invoice, ref#, ...).</summary>
        const int FirstTransactionTrackbyType = 200000;

        /// <summary>
        /// The item's stock track-by type (the lowest of its serial number, lot, date code and custom track-bys),
        /// 0 when its stock is not tracked.
        /// </summary>
        int StockTrackbyType(int nItemId)
        {
            return m_store.ScalarInt("SELECT MIN(trackby_type_id) FROM item_trackby_type WHERE item_id = @p0 AND trackby_type_id > 0 AND trackby_type_id < @p1", nItemId, FirstTransactionTrackbyType);
        }

        /// <summary>A track-by value as stored: date codes as yyyy-MM-dd, others trimmed.</summary>
        static string NormalizeTrackbyValue(int nTrackbyTypeId, string sValue)
        {
            sValue = (sValue ?? "").Trim();
            DateTime dtValue;
            if (nTrackbyTypeId == TrackbyDateCode && DateTime.TryParse(sValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtValue))
            {
                return dtValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            return sValue;
        }

        /// <summary>The trackbys row of an item's track-by value (0 when none).</summary>
        int FindTrackby(int nItemId, int nTrackbyTypeId, string sValue)
        {
            return m_store.ScalarInt("SELECT trackby_id FROM trackbys WHERE item_id = @p0 AND trackby_type_id = @p1 AND trackby_value = @p2",
                nItemId, nTrackbyTypeId, NormalizeTrackbyValue(nTrackbyTypeId, sValue));
        }

        /// <summary>The trackbys row of an item's track-by value, created when it does not exist yet.</summary>
        int FindOrCreateTrackby(int nItemId, int nTrackbyTypeId, string sValue)
        {
            int nTrackbyId = FindTrackby(nItemId, nTrackbyTypeId, sValue);
            if (nTrackbyId == 0)
            {
                nTrackbyId = m_store.NextId("trackbys", "trackby_id");
                m_store.Execute("INSERT INTO trackbys (trackby_id, item_id, trackby_type_id, trackby_value, guid, sync_status) VALUES (@p0, @p1, @p2, @p3, @p4, 0)",
                    nTrackbyId, nItemId, nTrackbyTypeId, NormalizeTrackbyValue(nTrackbyTypeId, sValue), Guid.NewGuid().ToString());
            }
            return nTrackbyId;
        }

        /// <summary>The quantity on hand of an item at a location for one stock trackby_id (0 when none).</summary>
        double QuantityOnHand(int nItemId, int nLocationId, int nTrackbyId)
        {
            object value = m_store.Scalar("SELECT total_qty FROM item_inventory WHERE item_id = @p0 AND location_id = @p1 AND trackby_id = @p2", nItemId, nLocationId, nTrackbyId);
            return value == null ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Changes the on-hand quantity of an item at a location by dDelta for the given track-by values (keys are
        /// WtTrackbyTypeId values as strings, as the client sends them). A tracked item needs the value of its stock
        /// track-by type (created on an increase). Refused with a 422: going below zero, a missing track-by value, a
        /// serial number whose total would pass 1. Returns the stock trackby_id used (for the transaction row).
        /// </summary>
        int ChangeQuantity(int nItemId, int nLocationId, Dictionary<string, string> trackbyValues, double dDelta)
        {
            if (m_store.ScalarInt("SELECT COUNT(*) FROM locations WHERE location_id = @p0", nLocationId) == 0)
            {
                throw new BusinessException("Location is not valid.", WtResultCode.ITEM_LOCATION_INVALID, "LocationId");
            }
            int nTrackbyType = StockTrackbyType(nItemId);
            int nTrackbyId = 0;
            if (nTrackbyType != 0)
            {
                string sValue = null;
                if (trackbyValues == null || !trackbyValues.TryGetValue(nTrackbyType.ToString(CultureInfo.InvariantCulture), out sValue) || string.IsNullOrWhiteSpace(sValue))
                {
                    throw new BusinessException("A track-by value is required for this item.", WtResultCode.TRACKBY_VALUES_NOT_FOUND, nTrackbyType.ToString(CultureInfo.InvariantCulture));
                }
                nTrackbyId = dDelta > 0 ? FindOrCreateTrackby(nItemId, nTrackbyType, sValue) : FindTrackby(nItemId, nTrackbyType, sValue);
                if (nTrackbyType == TrackbySerialNumber && dDelta > 0)
                {
                    double dSerialTotal = Convert.ToDouble(m_store.Scalar("SELECT COALESCE(SUM(total_qty + checkout_qty), 0) FROM item_inventory WHERE trackby_id = @p0", nTrackbyId), CultureInfo.InvariantCulture);
                    if (dSerialTotal + dDelta > 1)
                    {
                        throw new BusinessException("Serial number already exists.", WtResultCode.ITEM_DUPLICATE_SERIAL_NUMBER, sValue);
                    }
                }
            }

            double dOnHand = QuantityOnHand(nItemId, nLocationId, nTrackbyId);
            double dNew = dOnHand + dDelta;
            if (dNew < -0.0000001)
            {
                throw new BusinessException("Not enough quantity on hand at this location.", WtResultCode.TRANSACTION_INSUFFICIENT_QTY);
            }
            int nChanged = m_store.Execute("UPDATE item_inventory SET total_qty = @p3 WHERE item_id = @p0 AND location_id = @p1 AND trackby_id = @p2", nItemId, nLocationId, nTrackbyId, dNew);
            if (nChanged == 0)
            {
                m_store.Execute("INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (@p0, @p1, @p2, 0, @p3, 0)", nItemId, nLocationId, nTrackbyId, dNew);
            }
            return nTrackbyId;
        }

        /// <summary>
        /// Writes a transaction row (trans): its type, item, location, stock trackby_id, quantity, user and date
        /// (now, UTC, when not given), plus what the transaction names. Returns the row's id.
        /// </summary>
        int WriteTransaction(WtTransType transType, int nItemId, int nLocationId, int nTrackbyId, double dQuantity, string sUserId,
            DateTime? dtTransDate = null, double dCost = 0, int nCustomerId = 0, int nSupplierId = 0, int nOrderId = 0, int nOtherLocationId = 0, int nReasonId = 0)
        {
            int nId = m_store.NextId("trans", "id");
            m_store.Execute("INSERT INTO trans (id, user_id, item_id, location_id, container_trackby_id, trans_date, trans_type, trans_qty, trans_cost, customer_id, supplier_id, trackby_id, order_id, other_location_id, other_container_id, reason_id, calc_method, signature_id, guid, sync_status) "
                + "VALUES (@p0, @p1, @p2, @p3, 0, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, 0, @p13, 0, 0, @p14, 0)",
                nId, sUserId, nItemId, nLocationId, dtTransDate ?? DateTime.UtcNow, (int)transType, dQuantity, dCost, nCustomerId, nSupplierId, nTrackbyId, nOrderId, nOtherLocationId, nReasonId, Guid.NewGuid().ToString());
            return nId;
        }
    }
}
