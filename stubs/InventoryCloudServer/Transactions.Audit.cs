// Stand-in for the tenant's InventoryCloud server: the audit count (AuditForm). A count sets the quantity on hand of an
// item at a location to the quantity counted and writes an Audit Count (570) transaction row, while an audit window
// is open on the location's site. A count naming a trackby (a container's license plate number) counts that stock row.
using System;
using System.Collections.Generic;
using System.Globalization;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>
        /// Records the counts of a list of AuditCountRequestModel (AssetId, LocationId, TrackbyId, TrackByParameters,
        /// ActualQuantityCounted, AssetTransDate): each sets the quantity on hand of the item at the location, for the
        /// value of its stock track-by type or, when TrackbyId is given (a container counted whole), for that trackby,
        /// and writes an Audit Count row. Refused with a 422: an unknown item, location or container, no audit window
        /// open on the location's site at the count's date, a missing track-by value.
        /// </summary>
        [ServerPath("audit/perform-transaction-audit-count-rule")]
        object PerformTransactionAuditCountRule(Call call)
        {
            List<AuditDeclarationResponseModel> declarations = new List<AuditDeclarationResponseModel>();
            foreach (AuditCountRequestModel count in call.Read<List<AuditCountRequestModel>>())
            {
                int nItemId = count.AssetId ?? 0;
                int nLocationId = count.LocationId ?? 0;
                double dCounted = count.ActualQuantityCounted ?? 0;
                DateTime dtCount = count.AssetTransDate ?? DateTime.UtcNow;
                if (m_store.ScalarInt("SELECT COUNT(*) FROM item WHERE item_id = @p0", nItemId) == 0)
                {
                    throw new BusinessException("Item not found.", WtResultCode.ITEM_NOT_FOUND, "AssetId");
                }
                if (m_store.ScalarInt("SELECT COUNT(*) FROM locations WHERE location_id = @p0", nLocationId) == 0)
                {
                    throw new BusinessException("Location is not valid.", WtResultCode.ITEM_LOCATION_INVALID, "LocationId");
                }
                if (m_store.ScalarInt("SELECT COUNT(*) FROM audit_window w JOIN audit_window_site ws ON ws.audit_window_id = w.audit_window_id JOIN locations l ON l.site_id = ws.site_id "
                    + "WHERE l.location_id = @p0 AND w.audit_window_start_date <= @p1 AND w.audit_window_end_date >= @p1", nLocationId, dtCount) == 0)
                {
                    throw new BusinessException("No audit window is open on this site.", WtResultCode.AUDIT_WINDOW_NOT_FOUND, "LocationId");
                }

                int nTrackbyId = count.TrackbyId ?? 0;
                if (nTrackbyId > 0)
                {
                    if (m_store.ScalarInt("SELECT COUNT(*) FROM trackbys WHERE trackby_id = @p0 AND item_id = @p1", nTrackbyId, nItemId) == 0)
                    {
                        throw new BusinessException("Container is not valid.", WtResultCode.TRACKBY_VALUES_NOT_FOUND, "TrackbyId");
                    }
                    if (m_store.Execute("UPDATE item_inventory SET total_qty = @p3 WHERE item_id = @p0 AND location_id = @p1 AND trackby_id = @p2", nItemId, nLocationId, nTrackbyId, dCounted) == 0)
                    {
                        m_store.Execute("INSERT INTO item_inventory (item_id, location_id, trackby_id, container_trackby_id, total_qty, checkout_qty) VALUES (@p0, @p1, @p2, 0, @p3, 0)", nItemId, nLocationId, nTrackbyId, dCounted);
                    }
                }
                else
                {
                    int nTrackbyType = StockTrackbyType(nItemId);
                    string sValue = null;
                    if (nTrackbyType != 0 && count.TrackByParameters != null)
                    {
                        count.TrackByParameters.TryGetValue(nTrackbyType.ToString(CultureInfo.InvariantCulture), out sValue);
                    }
                    double dOnHand = QuantityOnHand(nItemId, nLocationId, nTrackbyType == 0 ? 0 : FindTrackby(nItemId, nTrackbyType, sValue));
                    nTrackbyId = ChangeQuantity(nItemId, nLocationId, count.TrackByParameters, dCounted - dOnHand);
                }
                WriteTransaction(WtTransType.AuditCount, nItemId, nLocationId, nTrackbyId, dCounted, call.UserId, dtCount);
                declarations.Add(new AuditDeclarationResponseModel());
            }
            return Reply<PelmeviaResultOfListOfAuditDeclarationResponseModel>(declarations);
        }
    }
}
