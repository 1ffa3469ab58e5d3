// Stand-in for the tenant's InventoryCloud server: items (search, read, create, update), stock by location and
// track-by value (item_inventory), track-by value look-ups and generated serial numbers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using IO.Swagger.Model;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>WtItemType.Inventory, the type of a new item when none is given.</summary>
        const int ItemTypeInventory = 2147483635;

        static string ItemTypeName(int nItemTypeId)
        {
            switch (nItemTypeId)
            {
                case 2147483635: return "Inventory";
                case 2147483636: return "Non-inventory";
                case 2147483637: return "Kit";
                case 2147483638: return "Assembly";
                case 2147483639: return "Service";
                case 2147483640: return "Container";
                default: return "";
            }
        }

        /// <summary>The page and result size limit: parms.max_query_size (500 when not set).</summary>
        int MaxQuerySize()
        {
            int nMax = m_store.ScalarInt("SELECT max_query_size FROM parms");
            return nMax > 0 ? nMax : 500;
        }

        /// <summary>" AND column IN (ids)" for a comma-separated list of ids; "" when the list is empty.</summary>
        static string IdFilter(string sColumn, string sIds, bool bNotIn = false)
        {
            List<string> ids = new List<string>();
            foreach (string sId in (sIds ?? "").Split(','))
            {
                int nId;
                if (int.TryParse(sId.Trim(), out nId))
                {
                    ids.Add(nId.ToString(CultureInfo.InvariantCulture));
                }
            }
            return ids.Count == 0 ? "" : " AND " + sColumn + (bNotIn ? " NOT IN (" : " IN (") + string.Join(",", ids.ToArray()) + ")";
        }

        /// <summary>The track-by types of an item (item_trackby_type).</summary>
        List<int> ItemTrackbyTypes(int nItemId)
        {
            List<int> types = new List<int>();
            foreach (Row row in m_store.Query("SELECT trackby_type_id FROM item_trackby_type WHERE item_id = @p0 ORDER BY trackby_type_id", nItemId))
            {
                types.Add(row.Int("trackby_type_id"));
            }
            return types;
        }

        /// <summary>
        /// Item search for the search screen: by item number, alternate number, all (number, alternate number,
        /// description or a track-by value), or a serial number, lot, date code or LPN with stock in the working
        /// sites. Contains-match unless ExactMatch; InvalidTypes are left out; AuditLocation gives AuditLocationQty.
        /// </summary>
        [ServerPath("items/search-for-items-from-mobile")]
        object SearchForItemsFromMobile(Call call)
        {
            ItemSearchRequest request = call.Read<ItemSearchRequest>();
            string sText = (request.SearchString ?? "").Trim();
            bool bExact = request.ExactMatch == true;
            string sPattern = bExact ? sText : "%" + sText + "%";
            string sMatch = bExact ? " = @p0 COLLATE NOCASE" : " LIKE @p0";
            ItemSearchByField field = request.SearchByField ?? ItemSearchByField.All;
            StringBuilder sbInvalid = new StringBuilder();
            if (request.InvalidTypes != null)
            {
                foreach (int? nType in request.InvalidTypes)
                {
                    if (nType.HasValue)
                    {
                        sbInvalid.Append(sbInvalid.Length == 0 ? "" : ",").Append(nType.Value.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
            string sInvalid = IdFilter("item.item_type_id", sbInvalid.ToString(), true);
            int nAuditLocation = request.AuditLocation ?? 0;
            int nMax = MaxQuerySize();
            List<ItemMobileSearchModel> items = new List<ItemMobileSearchModel>();

            if (field == ItemSearchByField.ItemNumber || field == ItemSearchByField.AltNumber || field == ItemSearchByField.All)
            {
                string sWhere = field == ItemSearchByField.ItemNumber ? "item.item_number" + sMatch
                    : field == ItemSearchByField.AltNumber ? "item.item_alter_number" + sMatch
                    : "(item.item_number" + sMatch + " OR item.item_alter_number" + sMatch + " OR item.item_description" + sMatch + ")";
                foreach (Row row in m_store.Query("SELECT * FROM item WHERE " + sWhere + sInvalid + " ORDER BY item.item_number LIMIT " + nMax, sPattern))
                {
                    items.Add(ItemSearchResult(row, null, nAuditLocation));
                }
            }

            int nTrackbyType = field == ItemSearchByField.SerialNumber ? TrackbySerialNumber
                : field == ItemSearchByField.Lot ? 1002
                : field == ItemSearchByField.DateCode ? TrackbyDateCode
                : field == ItemSearchByField.LPN ? -1
                : 0;
            if (nTrackbyType != 0 || field == ItemSearchByField.All)
            {
                string sType = nTrackbyType != 0 ? " AND trackbys.trackby_type_id = " + nTrackbyType : "";
                string sSql = "SELECT item.*, trackbys.trackby_id, trackbys.trackby_type_id, trackbys.trackby_value FROM trackbys JOIN item ON item.item_id = trackbys.item_id"
                    + " WHERE (trackbys.trackby_value" + sMatch + " OR trackbys.trackby_type_id = " + TrackbyDateCode + " AND trackbys.trackby_value = @p1)" + sType + sInvalid
                    + " AND EXISTS (SELECT 1 FROM item_inventory ii JOIN locations l ON l.location_id = ii.location_id WHERE ii.trackby_id = trackbys.trackby_id AND (ii.total_qty > 0 OR ii.checkout_qty > 0)"
                    + IdFilter("l.site_id", request.WorkingSites) + ")"
                    + " ORDER BY item.item_number, trackbys.trackby_value LIMIT " + nMax;
                foreach (Row row in m_store.Query(sSql, sPattern, NormalizeTrackbyValue(TrackbyDateCode, sText)))
                {
                    items.Add(ItemSearchResult(row, row, nAuditLocation));
                }
            }
            return Reply<PelmeviaResultOfListOfItemMobileSearchModel>(items);
        }

        ItemMobileSearchModel ItemSearchResult(Row item, Row trackby, int nAuditLocation)
        {
            int nItemId = item.Int("item_id");
            ItemMobileSearchModel result = new ItemMobileSearchModel
            {
                AssetId = nItemId,
                AssetTypeId = item.Int("item_type_id"),
                AssetTypeNumber = ItemTypeName(item.Int("item_type_id")),
                ItemNumber = item.Text("item_number"),
                AltItemNumber = item.Text("item_alter_number"),
                AssetDescription = item.Text("item_description")
            };
            if (trackby != null)
            {
                string sValue = trackby.Text("trackby_value");
                switch (trackby.Int("trackby_type_id"))
                {
                    case TrackbySerialNumber: result.SerialNumber = sValue; break;
                    case 1002: result.Lot = sValue; break;
                    case TrackbyDateCode: result.DateCode = sValue; break;
                    case -1: result.LPN = sValue; break;
                }
            }
            if (nAuditLocation > 0)
            {
                result.AuditLocationQty = trackby != null
                    ? QuantityOnHand(nItemId, nAuditLocation, trackby.Int("trackby_id"))
                    : Convert.ToDouble(m_store.Scalar("SELECT COALESCE(SUM(total_qty), 0) FROM item_inventory WHERE item_id = @p0 AND location_id = @p1", nItemId, nAuditLocation), CultureInfo.InvariantCulture);
            }
            return result;
        }

        /// <summary>An item with its track-by types and custom field values.</summary>
        [ServerPath("items/get-item")]
        object GetItem(Call call)
        {
            return Reply<PelmeviaResultOfItemModel>(ReadItemModel(call.QueryInt("id")));
        }

        ItemModel ReadItemModel(int nItemId)
        {
            Row row = m_store.QueryRow("SELECT item.*, uom.uom_name FROM item LEFT JOIN uom ON uom.uom_id = item.base_uom_id WHERE item.item_id = @p0", nItemId);
            if (row == null)
            {
                throw new BusinessException("Item not found.", WtResultCode.ITEM_NOT_FOUND, "AssetId");
            }
            ItemModel item = new ItemModel
            {
                AssetId = nItemId,
                AssetTag = row.Text("item_number"),
                AssetDescription = row.Text("item_description"),
                AlterNumber = row.Text("item_alter_number"),
                AssetTypeId = row.Int("item_type_id"),
                BaseUomId = row.Int("base_uom_id"),
                BaseUomName = row.Text("uom_name"),
                SellUomId = row.Int("base_uom_id"),
                OrderUomId = row.Int("base_uom_id"),
                DefaultCost = row.Double("item_cost"),
                TrackBys = new List<ItemTrackByTypeModel>(),
                CustomFields = new List<DcfValueModel>()
            };
            foreach (int nType in ItemTrackbyTypes(nItemId))
            {
                item.TrackBys.Add(new ItemTrackByTypeModel { TrackByTypeId = nType });
            }
            foreach (Row value in m_store.Query("SELECT * FROM DCF_value WHERE DCF_value_association_id = @p0 ORDER BY DCF_id", nItemId))
            {
                item.CustomFields.Add(new DcfValueModel
                {
                    DcfId = value.Int("DCF_id"), DcfValueAssociationId = nItemId, DcfTextValue = value.Text("DCF_text_value"),
                    DcfNumberValue = value["DCF_number_value"] == null ? (double?)null : value.Double("DCF_number_value"),
                    DcfDateValue = value.Date("DCF_date_value"), DcfValueRecordStatus = 1
                });
            }
            return item;
        }

        /// <summary>Creates an item (a number already used is refused); its track-by types and custom field values too.</summary>
        [ServerPath("items/create-item")]
        object CreateItem(Call call)
        {
            ItemModel item = call.Read<ItemModel>();
            string sNumber = CheckItemNumber(item.AssetTag, 0);
            int nItemId = m_store.NextId("item", "item_id");
            m_store.Execute("INSERT INTO item (item_id, item_type_id, item_number, item_alter_number, item_description, category_id, manufacturer_id, item_checkout_length, item_cost, container_type, has_picture, auto_serial_number, serial_number_format, guid, sync_status, base_uom_id) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, 0, 0, 0, @p5, 0, 'F', 'F', '', @p6, 1, @p7)",
                nItemId, item.AssetTypeId ?? ItemTypeInventory, sNumber, item.AlterNumber, item.AssetDescription, item.DefaultCost ?? 0, Guid.NewGuid().ToString(), item.BaseUomId ?? 1);
            SaveItemTrackbysAndFields(nItemId, item);
            return Reply<PelmeviaResultOfItemModel>(ReadItemModel(nItemId));
        }

        /// <summary>Changes an item: the fields given, its track-by types (when given) and custom field values.</summary>
        [ServerPath("items/update-item-mobile")]
        object UpdateItemMobile(Call call)
        {
            ItemModel item = call.Read<ItemModel>();
            int nItemId = item.AssetId ?? 0;
            if (m_store.ScalarInt("SELECT COUNT(*) FROM item WHERE item_id = @p0", nItemId) == 0)
            {
                throw new BusinessException("Item not found.", WtResultCode.ITEM_NOT_FOUND, "AssetId");
            }
            string sNumber = CheckItemNumber(item.AssetTag, nItemId);
            m_store.Execute("UPDATE item SET item_number = @p1, item_alter_number = COALESCE(@p2, item_alter_number), item_description = COALESCE(@p3, item_description), "
                + "item_type_id = COALESCE(@p4, item_type_id), item_cost = COALESCE(@p5, item_cost), base_uom_id = COALESCE(@p6, base_uom_id) WHERE item_id = @p0",
                nItemId, sNumber, item.AlterNumber, item.AssetDescription, item.AssetTypeId, item.DefaultCost, item.BaseUomId);
            SaveItemTrackbysAndFields(nItemId, item);
            return Reply<PelmeviaResultOfItemModel>(ReadItemModel(nItemId));
        }

        string CheckItemNumber(string sNumber, int nOwnId)
        {
            sNumber = (sNumber ?? "").Trim();
            if (sNumber.Length == 0)
            {
                throw new BusinessException("Item number is required.", WtResultCode.REQUIRED_FIELD_MISSING, "AssetTag");
            }
            if (m_store.ScalarInt("SELECT COUNT(*) FROM item WHERE item_number = @p0 COLLATE NOCASE AND item_id <> @p1", sNumber, nOwnId) > 0)
            {
                throw new BusinessException("Item number already exists.", WtResultCode.ITEM_DUPLICATE_NUMBER, "AssetTag");
            }
            return sNumber;
        }

        void SaveItemTrackbysAndFields(int nItemId, ItemModel item)
        {
            if (item.TrackBys != null)
            {
                List<int> wanted = new List<int>();
                foreach (ItemTrackByTypeModel trackby in item.TrackBys)
                {
                    if (trackby != null && trackby.TrackByTypeId.HasValue && trackby.TrackByTypeId.Value != 0 && !wanted.Contains(trackby.TrackByTypeId.Value))
                    {
                        wanted.Add(trackby.TrackByTypeId.Value);
                    }
                }
                List<int> existing = ItemTrackbyTypes(nItemId);
                foreach (int nType in existing)
                {
                    if (!wanted.Contains(nType))
                    {
                        m_store.Execute("DELETE FROM item_trackby_type WHERE item_id = @p0 AND trackby_type_id = @p1", nItemId, nType);
                    }
                }
                foreach (int nType in wanted)
                {
                    if (!existing.Contains(nType))
                    {
                        m_store.Execute("INSERT INTO item_trackby_type (item_id, trackby_type_id, guid, sync_status) VALUES (@p0, @p1, @p2, 1)", nItemId, nType, Guid.NewGuid().ToString());
                    }
                }
            }
            if (item.CustomFields != null)
            {
                foreach (DcfValueModel value in item.CustomFields)
                {
                    if (value == null || !value.DcfId.HasValue)
                    {
                        continue;
                    }
                    m_store.Execute("DELETE FROM DCF_value WHERE DCF_id = @p0 AND DCF_value_association_id = @p1", value.DcfId.Value, nItemId);
                    m_store.Execute("INSERT INTO DCF_value (DCF_id, DCF_value_association_id, DCF_text_value, DCF_number_value, DCF_date_value, sync_status, guid) VALUES (@p0, @p1, @p2, @p3, @p4, 1, @p5)",
                        value.DcfId.Value, nItemId, value.DcfTextValue, value.DcfNumberValue, value.DcfDateValue, Guid.NewGuid().ToString());
                }
            }
        }

        /// <summary>
        /// Stock rows (item_inventory) matching an InventorySearch: ItemId, LocationId, WorkingSites and track-by
        /// values (a value filters the rows of its track-by type), one model per location and track-by value.
        /// </summary>
        List<ItemInventoryModel> InventoryRows(InventorySearch search, string sQuantityCondition)
        {
            List<object> args = new List<object>();
            StringBuilder sbWhere = new StringBuilder(" WHERE " + sQuantityCondition);
            if ((search.ItemId ?? 0) > 0)
            {
                args.Add(search.ItemId.Value);
                sbWhere.Append(" AND ii.item_id = @p" + (args.Count - 1));
            }
            if ((search.LocationId ?? 0) > 0)
            {
                args.Add(search.LocationId.Value);
                sbWhere.Append(" AND ii.location_id = @p" + (args.Count - 1));
            }
            sbWhere.Append(IdFilter("l.site_id", search.WorkingSites));
            if (search.Trackby != null)
            {
                foreach (KeyValuePair<string, string> trackby in search.Trackby)
                {
                    int nType;
                    if (int.TryParse(trackby.Key, out nType) && !string.IsNullOrEmpty(trackby.Value))
                    {
                        args.Add(NormalizeTrackbyValue(nType, trackby.Value));
                        sbWhere.Append(" AND (t.trackby_type_id IS NULL OR t.trackby_type_id <> " + nType + " OR t.trackby_value = @p" + (args.Count - 1) + ")");
                    }
                }
            }
            string sSql = "SELECT ii.rowid AS key_id, ii.item_id, ii.location_id, ii.trackby_id, ii.total_qty, ii.checkout_qty, item.item_number, item.item_description, "
                + "l.location_code, l.site_id, s.site_name, t.trackby_type_id, t.trackby_value "
                + "FROM item_inventory ii JOIN item ON item.item_id = ii.item_id JOIN locations l ON l.location_id = ii.location_id JOIN sites s ON s.site_id = l.site_id "
                + "LEFT JOIN trackbys t ON t.trackby_id = ii.trackby_id AND ii.trackby_id <> 0"
                + sbWhere + " ORDER BY item.item_number, s.site_name, l.location_code, t.trackby_value";

            List<ItemInventoryModel> rows = new List<ItemInventoryModel>();
            foreach (Row row in m_store.Query(sSql, args.ToArray()))
            {
                int nItemId = row.Int("item_id");
                List<int> trackbyTypes = ItemTrackbyTypes(nItemId);
                ItemInventoryModel model = new ItemInventoryModel
                {
                    AssetId = nItemId,
                    AssetTag = row.Text("item_number"),
                    AssetDescription = row.Text("item_description"),
                    AssetTransactionLocationKeyId = row.Int("key_id"),
                    SiteId = row.Int("site_id"),
                    SiteName = row.Text("site_name"),
                    LocationId = row.Int("location_id"),
                    LocationCode = row.Text("location_code"),
                    ContainerId = 0,
                    ContainerLPN = "",
                    TrackbyId = row.Int("trackby_id"),
                    HasTrackby = StockTrackbyType(nItemId) != 0,
                    TotalQty = row.Double("total_qty"),
                    CheckedOutQty = row.Double("checkout_qty"),
                    RequiredTrackby = trackbyTypes
                };
                SetTrackbyValue(row.Int("trackby_type_id"), row.Text("trackby_value"), v => model.SerialNumber = v, v => model.Lot = v, v => model.DateCode = v);
                rows.Add(model);
            }
            return rows;
        }

        static void SetTrackbyValue(int nType, string sValue, Action<string> setSerial, Action<string> setLot, Action<string> setDateCode)
        {
            switch (nType)
            {
                case TrackbySerialNumber: setSerial(sValue); break;
                case 1002: setLot(sValue); break;
                case TrackbyDateCode: setDateCode(sValue); break;
            }
        }

        /// <summary>Where an item can be taken from: stock rows with a quantity on hand.</summary>
        [ServerPath("items/get-available-locations")]
        object GetAvailableLocations(Call call)
        {
            return Reply<PelmeviaResultOfListOfItemInventoryModel>(InventoryRows(call.Read<InventorySearch>(), "ii.total_qty > 0"));
        }

        /// <summary>Stock rows on hand or checked out, for the details screens.</summary>
        [ServerPath("items/search-inventories")]
        object SearchInventories(Call call)
        {
            return Reply<PelmeviaResultOfListOfItemInventoryModel>(InventoryRows(call.Read<InventorySearch>(), "(ii.total_qty > 0 OR ii.checkout_qty > 0)"));
        }

        /// <summary>An item's stock rows on hand or checked out.</summary>
        [ServerPath("items/get-item-inventories")]
        object GetItemInventories(Call call)
        {
            return Reply<PelmeviaResultOfListOfItemInventoryModel>(InventoryRows(new InventorySearch { ItemId = call.QueryInt("id") }, "(ii.total_qty > 0 OR ii.checkout_qty > 0)"));
        }

        /// <summary>
        /// An item's values of one track-by type, one element per value with its locations and summed quantities;
        /// the request's value of that type (if any) filters by contains. sMode: "available" (on hand at the
        /// location / in the working sites), "all" (every value), "checkedout" (checked out).
        /// </summary>
        List<ItemTrackbyValue> TrackbyValues(ItemTrackbyRequestIMPROVED request, string sMode)
        {
            int nType = request.TrackbyTypeId ?? 0;
            List<object> args = new List<object> { nType };
            StringBuilder sbWhere = new StringBuilder(" WHERE t.trackby_type_id = @p0");
            if ((request.AssetId ?? 0) > 0)
            {
                args.Add(request.AssetId.Value);
                sbWhere.Append(" AND t.item_id = @p" + (args.Count - 1));
            }
            string sSearched;
            if (request.TrackbyValues != null && request.TrackbyValues.TryGetValue(nType.ToString(CultureInfo.InvariantCulture), out sSearched) && !string.IsNullOrEmpty(sSearched))
            {
                args.Add("%" + sSearched.Trim() + "%");
                args.Add(NormalizeTrackbyValue(nType, sSearched));
                sbWhere.Append(" AND (t.trackby_value LIKE @p" + (args.Count - 2) + " OR t.trackby_value = @p" + (args.Count - 1) + ")");
            }
            string sJoin = " LEFT JOIN item_inventory ii ON ii.trackby_id = t.trackby_id LEFT JOIN locations l ON l.location_id = ii.location_id";
            if (sMode != "all")
            {
                sJoin = " JOIN item_inventory ii ON ii.trackby_id = t.trackby_id JOIN locations l ON l.location_id = ii.location_id";
                sbWhere.Append(sMode == "checkedout" ? " AND ii.checkout_qty > 0" : " AND ii.total_qty > 0");
                if ((request.LocationId ?? 0) > 0)
                {
                    args.Add(request.LocationId.Value);
                    sbWhere.Append(" AND ii.location_id = @p" + (args.Count - 1));
                }
                sbWhere.Append(IdFilter("l.site_id", request.WorkingSites));
            }
            string sSql = "SELECT t.trackby_id, t.item_id, t.trackby_value, ii.location_id, ii.total_qty, ii.checkout_qty FROM trackbys t" + sJoin + sbWhere + " ORDER BY t.trackby_value, ii.location_id";

            List<ItemTrackbyValue> values = new List<ItemTrackbyValue>();
            Dictionary<int, ItemTrackbyValue> byTrackby = new Dictionary<int, ItemTrackbyValue>();
            foreach (Row row in m_store.Query(sSql, args.ToArray()))
            {
                int nTrackbyId = row.Int("trackby_id");
                ItemTrackbyValue value;
                if (!byTrackby.TryGetValue(nTrackbyId, out value))
                {
                    value = new ItemTrackbyValue
                    {
                        AssetId = row.Int("item_id"), TrackbyTypeId = nType, TrackbyValue = row.Text("trackby_value"),
                        LocationId = new List<int?>(), ContainerId = new List<int?>(), TrackbyId = new List<int?> { nTrackbyId },
                        Quantity = 0, CheckedOutQuantity = 0
                    };
                    byTrackby.Add(nTrackbyId, value);
                    values.Add(value);
                }
                if (row["location_id"] != null)
                {
                    value.LocationId.Add(row.Int("location_id"));
                    value.ContainerId.Add(0);
                    value.Quantity += row.Double("total_qty");
                    value.CheckedOutQuantity += row.Double("checkout_qty");
                }
            }
            return values;
        }

        /// <summary>An item's track-by values on hand (at the location, in the working sites).</summary>
        [ServerPath("items/get-item-trackby-values-available-improved")]
        object GetItemTrackbyValuesAvailable(Call call)
        {
            return Reply<PelmeviaResultOfListOfItemTrackbyValue>(TrackbyValues(call.Read<ItemTrackbyRequestIMPROVED>(), "available"));
        }

        /// <summary>All of an item's track-by values of the type, with their quantities.</summary>
        [ServerPath("items/get-all-item-trackby-values-improved")]
        object GetAllItemTrackbyValues(Call call)
        {
            return Reply<PelmeviaResultOfListOfItemTrackbyValue>(TrackbyValues(call.Read<ItemTrackbyRequestIMPROVED>(), "all"));
        }

        /// <summary>An item's track-by values checked out (from the location, in the working sites).</summary>
        [ServerPath("items/get-item-trackby-values-checked-out-improved")]
        object GetItemTrackbyValuesCheckedOut(Call call)
        {
            return Reply<PelmeviaResultOfListOfItemTrackbyValue>(TrackbyValues(call.Read<ItemTrackbyRequestIMPROVED>(), "checkedout"));
        }

        /// <summary>
        /// The next serial numbers of an item from its serial number format: the last run of '#' is the counter,
        /// zero-padded ("DRL-#####" gives DRL-00004); without '#' the counter is appended. Numbers already used are
        /// skipped. The request names the item (AssetId) and how many (Quantity, default 1).
        /// </summary>
        [ServerPath("numbergenerating/get-generated-serial-number")]
        object GetGeneratedSerialNumber(Call call)
        {
            ItemSerialNumberModel request = call.Read<ItemSerialNumberModel>();
            int nItemId = request.AssetId ?? 0;
            int nCount = request.Quantity ?? 1;
            Row item = m_store.QueryRow("SELECT item_number, serial_number_format FROM item WHERE item_id = @p0", nItemId);
            if (item == null)
            {
                throw new BusinessException("Item not found.", WtResultCode.ITEM_NOT_FOUND, "AssetId");
            }
            string sFormat = item.Text("serial_number_format");
            if (string.IsNullOrEmpty(sFormat))
            {
                sFormat = item.Text("item_number") + "-#####";
            }
            int nEnd = sFormat.LastIndexOf('#');
            int nStart = nEnd;
            while (nStart > 0 && sFormat[nStart - 1] == '#')
            {
                nStart--;
            }

            int nLast = m_store.ScalarInt("SELECT last_number FROM serial_counters WHERE item_id = @p0", nItemId);
            List<string> serials = new List<string>();
            while (serials.Count < nCount)
            {
                nLast++;
                string sSerial = nEnd < 0
                    ? sFormat + nLast.ToString(CultureInfo.InvariantCulture)
                    : sFormat.Substring(0, nStart) + nLast.ToString(CultureInfo.InvariantCulture).PadLeft(nEnd - nStart + 1, '0') + sFormat.Substring(nEnd + 1);
                if (FindTrackby(nItemId, TrackbySerialNumber, sSerial) == 0)
                {
                    serials.Add(sSerial);
                }
            }
            m_store.Execute("INSERT OR REPLACE INTO serial_counters (item_id, last_number) VALUES (@p0, @p1)", nItemId, nLast);
            return Reply<PelmeviaResultOfListOfString>(serials);
        }
    }
}
