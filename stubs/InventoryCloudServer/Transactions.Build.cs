// Stand-in for the tenant's InventoryCloud server: building an assembly from its bill of materials (BuildForm's
// auto-build). The components are taken from stock at the location of the build, the assemblies put there.
using System;
using System.Collections.Generic;
using System.Globalization;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>WtItemType.Assembly.</summary>
        const int ItemTypeAssembly = 2147483638;

        /// <summary>
        /// Builds Quantity of the assembly AssemblyItemId at LocationId: takes each component of its bill of materials
        /// (item_bom sub_item_qty x Quantity) from the stock at that location (trans ConvertFrom, 750) and adds the
        /// assemblies there with the given track-by values and cost (trans ConvertTo, 700). Refused with a 422 when the
        /// item is no assembly or the quantity is not above zero, and, when components are short, with one message
        /// per short component whose FieldName is the component's item id (BillOfMaterials marks those rows).
        /// </summary>
        [ServerPath("processorder/auto-build")]
        object AutoBuildAssembly(Call call)
        {
            AssembleRequestModel request = call.Read<AssembleRequestModel>();
            int nAssemblyId = request.AssemblyItemId ?? 0;
            int nLocationId = request.LocationId ?? 0;
            double dQuantity = request.Quantity ?? 0;
            if (m_store.ScalarInt("SELECT COUNT(*) FROM item WHERE item_id = @p0 AND item_type_id = @p1", nAssemblyId, ItemTypeAssembly) == 0)
            {
                throw new BusinessException("The item is not an assembly.", WtResultCode.ITEM_INVALID);
            }
            if (dQuantity <= 0)
            {
                throw new BusinessException("Quantity is not within the valid range.", WtResultCode.TRANSACTION_INSUFFICIENT_QTY);
            }
            List<Row> components = m_store.Query("SELECT b.sub_item_id, b.sub_item_qty, item.item_number FROM item_bom b JOIN item ON item.item_id = b.sub_item_id WHERE b.item_id = @p0 ORDER BY b.item_bom_id", nAssemblyId);
            if (components.Count == 0)
            {
                throw new BusinessException("The assembly has no bill of materials.", WtResultCode.ITEM_ASSEMBLY_BOM_REQUIRED);
            }

            List<WtResult> shortages = new List<WtResult>();
            foreach (Row component in components)
            {
                double dNeeded = component.Double("sub_item_qty") * dQuantity;
                double dOnHand = m_store.Query("SELECT TOTAL(total_qty) AS qty FROM item_inventory WHERE item_id = @p0 AND location_id = @p1", component.Int("sub_item_id"), nLocationId)[0].Double("qty");
                if (dOnHand < dNeeded)
                {
                    shortages.Add(new WtResult
                    {
                        Message = string.Format(CultureInfo.InvariantCulture, "Not enough {0} at this location: {1} needed, {2} on hand.", component.Text("item_number"), dNeeded, dOnHand),
                        HttpStatusCode = BusinessErrorStatus,
                        ResultCode = WtResultCode.TRANSACTION_INSUFFICIENT_QTY,
                        FieldName = component.Int("sub_item_id").ToString(CultureInfo.InvariantCulture)
                    });
                }
            }
            if (shortages.Count > 0)
            {
                throw new BusinessException(shortages);
            }

            foreach (Row component in components)
            {
                int nComponentId = component.Int("sub_item_id");
                double dLeft = component.Double("sub_item_qty") * dQuantity;
                // The component's stock rows at the location, one per track-by value (trackby_id 0 when not tracked).
                foreach (Row stock in m_store.Query("SELECT inv.trackby_id, inv.total_qty, t.trackby_type_id, t.trackby_value FROM item_inventory inv LEFT JOIN trackbys t ON t.trackby_id = inv.trackby_id "
                    + "WHERE inv.item_id = @p0 AND inv.location_id = @p1 AND inv.total_qty > 0 ORDER BY inv.trackby_id", nComponentId, nLocationId))
                {
                    double dTake = Math.Min(dLeft, stock.Double("total_qty"));
                    Dictionary<string, string> trackbyValues = new Dictionary<string, string>();
                    if (stock.Int("trackby_id") != 0)
                    {
                        trackbyValues.Add(stock.Int("trackby_type_id").ToString(CultureInfo.InvariantCulture), stock.Text("trackby_value"));
                    }
                    int nTrackbyId = ChangeQuantity(nComponentId, nLocationId, trackbyValues, -dTake);
                    WriteTransaction(WtTransType.ConvertFrom, nComponentId, nLocationId, nTrackbyId, dTake, call.UserId);
                    dLeft -= dTake;
                    if (dLeft <= 0.0000001)
                    {
                        break;
                    }
                }
            }

            int nAssemblyTrackbyId = ChangeQuantity(nAssemblyId, nLocationId, request.Trackbys, dQuantity);
            WriteTransaction(WtTransType.ConvertTo, nAssemblyId, nLocationId, nAssemblyTrackbyId, dQuantity, call.UserId, null, request.Cost ?? 0);
            return Reply<PelmeviaResultOfProcessOrderResponseModel>(new ProcessOrderResponseModel());
        }
    }
}
