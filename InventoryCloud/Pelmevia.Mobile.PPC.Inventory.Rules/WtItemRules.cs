using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;

using IO.Swagger.Api;
using IO.Swagger.Model;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    /// <summary>
    /// Looks up items in the device database and then on the server. Anything found on the server
    /// is stored locally so later look-ups find it.
    /// </summary>
    public class WtItemRules
    {
        public WtItemRules()
        {
        }

        #region Items in the device database

        /// <summary>
        /// Validates the item number
        /// </summary>
        /// <param name="itemNumber">The item number</param>
        /// <returns>If validation passes (true), if fails (false)</returns>
        public static bool ItemValid(string itemNumber)
        {
            // Trimming first makes a value of only spaces invalid. The length is counted after the
            // trim, e.g. "  A1 " counts 2 and passes, while 101 characters fail.
            if (itemNumber.Trim().Length > 0 && itemNumber.Trim().Length <= 100)
                return true;

            return false;
        }

        /// <summary>
        /// Retrieves the item with the given item number from the item table
        /// </summary>
        /// <returns>WtItem object, null when there is none</returns>
        public static WtItem ItemExist(string itemNumber)
        {
            WtItem recItem = new WtItem();
            recItem.ClearKeys();
            recItem.AddKeyField(WtItem.cnItemNumber);
            recItem.ItemNumber = itemNumber.Trim();

            if (recItem.Retrieve(WtPpcUtility.cn, null))
                return recItem;

            return null;
        }

        /// <summary>
        /// Retrieves the item with the given item id from the item table, without its track bys
        /// </summary>
        /// <returns>WtItem object, null when there is none</returns>
        public static WtItem GetItemSimple(int itemId)
        {
            WtItem recItem = new WtItem();
            recItem.ClearKeys();
            recItem.AddKeyField(WtItem.cnItemId);
            recItem.ItemId = itemId;

            if (recItem.Retrieve(WtPpcUtility.cn, null))
                return recItem;

            return null;
        }

        /// <summary>
        /// Tells whether the item is a kit
        /// </summary>
        public static bool ItemKit(WtItem item)
        {
            return item != null && item.ItemTypeId == (int)WtItemType.Kit;
        }

        /// <summary>
        /// Validates the item number and retrieves its item, from the server too when bSearchServer
        /// </summary>
        /// <returns>WtItem object; throws when the number is not valid or there is no such item</returns>
        public static WtItem ProcessItem(string itemNumber, bool bSearchServer)
        {
            if (!ItemValid(itemNumber))
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTVALID);
            }

            WtItem recItem = ItemExist(itemNumber);
            // The server is asked only on a local miss and only when allowed. Serial numbers and
            // LPNs are not searched here, so only item and alternate numbers match. A result with
            // several candidates still ends in NOTEXISTS.
            if (recItem == null && bSearchServer)
            {
                bool bMultiple;
                WtTrackby serialNumber;
                WtTrackby lpn;
                LocationQtyModel location;
                recItem = new WtItemRules().SearchForItemSimple(itemNumber, false, false, out bMultiple, out serialNumber, out lpn, out location);
            }

            if (recItem == null)
            {
                throw new Exception(WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_NOTEXISTS);
            }

            return recItem;
        }

        /// <summary>
        /// Finds the item's primary location: in the given site, or in any site when siteId is 0 (siteId is then set).
        /// locationCode is empty when the item has none there.
        /// </summary>
        public static void GetItemPrimaryLoc(int itemId, ref int siteId, ref string locationCode)
        {
            // locationCode is cleared first so that no row means "", and siteId is then left as it
            // was.
            locationCode = "";

            WtSqlSelect opSelect = new WtSqlSelect();
            opSelect.AddFromTable(WtItemPrimaryLocation.dbTableName);
            opSelect.AddFromTable(WtLocation.dbTableName);
            opSelect.AddSelectColumn("locations.site_id");
            opSelect.AddSelectColumn("locations.location_code");
            opSelect.AddWhereCriteria("item_primary_location.location_id", "=", "locations.location_id", false);
            opSelect.AddWhereCriteria("item_primary_location.item_id", "=", itemId);
            if (siteId > 0)
            {
                opSelect.AddWhereCriteria("locations.site_id", "=", siteId);
            }
            // With siteId 0 and primary locations in several sites, the row with the lowest
            // location code decides the site.
            opSelect.SetOrderBy("locations.location_code");

            WtSqlResults srsResults = opSelect.ExecuteSql(WtPpcUtility.cn, null);
            if (srsResults.GetRowCount() > 0)
            {
                siteId = srsResults.GetValueAsInt("site_id", 0);
                locationCode = srsResults.GetValueAsString("location_code", 0);
            }
        }

        #endregion

        #region Item look-up

        /// <summary>
        /// Finds the item a scanned or typed value names: its item number, its alternate number, and, when asked for,
        /// a serial number or license plate number (LPN) of it; first in the device database, then on the server,
        /// whose answer is stored in the device database.
        /// </summary>
        /// <param name="sSearch">The scanned or typed value</param>
        /// <param name="bSearchSerialNumber">Whether the value may be a serial number</param>
        /// <param name="bSearchLpn">Whether the value may be a license plate number</param>
        /// <param name="bMultiple">Set when the value names no single item but the search screen has candidates for it</param>
        /// <param name="serialNumber">The serial number the value is (TrackbyId 0 when it is none)</param>
        /// <param name="lpn">The license plate number the value is (TrackbyId 0 when it is none)</param>
        /// <param name="location">Where that serial number or LPN is in stock</param>
        /// <returns>WtItem object, null when no single item was found</returns>
        public WtItem SearchForItemSimple(string sSearch, bool bSearchSerialNumber, bool bSearchLpn, out bool bMultiple,
            out WtTrackby serialNumber, out WtTrackby lpn, out LocationQtyModel location)
        {
            // location is never null for the caller. It stays empty when there is no stock, or
            // when no serial number or LPN was matched.
            location = new LocationQtyModel();

            WtItem recItem = FindItem(sSearch.Trim(), bSearchSerialNumber, bSearchLpn, out bMultiple, out serialNumber, out lpn);
            // The server is skipped when the local search already found several candidates.
            if (recItem == null && !bMultiple)
            {
                ItemMobileSearchModel found = SearchServer(sSearch.Trim(), bSearchSerialNumber, bSearchLpn, out bMultiple);
                if (found != null)
                {
                    InsertTempItemInfo(found);
                    // The server only returns an item that MatchedValue accepts, so this is never
                    // null. It reruns the local search with the server's spelling, e.g. "abc123"
                    // becomes "ABC123".
                    recItem = FindItem(MatchedValue(found, sSearch.Trim(), bSearchSerialNumber, bSearchLpn), bSearchSerialNumber, bSearchLpn,
                        out bMultiple, out serialNumber, out lpn);
                }
            }

            // FindItem fills at most one of these two, because the LPN is tried only when the
            // serial number search found nothing.
            WtTrackby recTrackby = serialNumber.TrackbyId != 0 ? serialNumber : lpn;
            if (recItem != null && recTrackby.TrackbyId != 0)
            {
                InventorySearch search = new InventorySearch();
                search.ItemId = recItem.ItemId;
                search.WorkingSites = WtPpcUtility.UserLoggedOn.WorkingSites;
                search.Trackby = new Dictionary<string, string>();
                search.Trackby.Add(recTrackby.TrackbyTypeId.ToString(), recTrackby.TrackbyValue);

                List<ItemInventoryModel> stock = AvailableLocations(search);
                if (stock.Count > 0)
                {
                    // The first stock row wins, in the order the server sent them.
                    location.LocationId = stock[0].LocationId;
                    location.LocationCode = stock[0].LocationCode;
                    location.SiteName = stock[0].SiteName;
                }
            }

            return recItem;
        }

        /// <summary>
        /// Stores an item the search screen found on the server in the device database, with the serial number, lot,
        /// date code or LPN it was found by, so that the screens' look-ups find them.
        /// </summary>
        public static void InsertTempItemInfo(ItemMobileSearchModel item)
        {
            if (item == null)
                return;

            WtItem recItem = ItemExist(item.ItemNumber);
            if (recItem == null)
            {
                // If the item is unknown locally, it is fetched in full and stored first. If the
                // server has no such item, nothing is stored and the track bys are skipped.
                ItemModel itemFull = GetItemFull(item.AssetId ?? 0);
                if (itemFull == null)
                    return;

                SaveItem(null, itemFull);
                // Read back through the id that SaveItem stored, which is the server's AssetId.
                recItem = GetItemSimple(itemFull.AssetId ?? 0);
            }

            SaveTrackby(recItem.ItemId, WtTrackbyTypeId.SerialNumber, item.SerialNumber);
            SaveTrackby(recItem.ItemId, WtTrackbyTypeId.Lot, item.Lot);
            SaveTrackby(recItem.ItemId, WtTrackbyTypeId.DateCode, item.DateCode);
            SaveTrackby(recItem.ItemId, WtTrackbyTypeId.LicensePlateNumber, item.LPN);
        }

        private static WtItem FindItem(string sSearch, bool bSearchSerialNumber, bool bSearchLpn, out bool bMultiple,
            out WtTrackby serialNumber, out WtTrackby lpn)
        {
            bMultiple = false;
            serialNumber = new WtTrackby();
            lpn = new WtTrackby();

            // The order is item number, alternate number, serial number, then LPN, and the first
            // hit wins.
            WtItem recItem = ItemExist(sSearch);
            if (recItem != null)
                return recItem;

            WtSqlSelect opSelect = new WtSqlSelect();
            opSelect.AddFromTable(WtItem.dbTableName);
            opSelect.AddSelectColumn(WtItem.cnItemId);
            opSelect.AddWhereCriteria(WtItem.cnItemAlterNumber, "=", sSearch);

            WtSqlResults srsItems = opSelect.ExecuteSql(WtPpcUtility.cn, null);
            // Several items sharing an alternate number report bMultiple, and serial numbers and
            // LPNs are not tried.
            if (srsItems.GetRowCount() > 1)
            {
                bMultiple = true;
                return null;
            }
            if (srsItems.GetRowCount() == 1)
                return GetItemSimple(srsItems.GetValueAsInt(0, 0));

            if (bSearchSerialNumber)
            {
                recItem = FindItemByTrackby(sSearch, WtTrackbyTypeId.SerialNumber, ref serialNumber, ref bMultiple);
                // Several items with that serial number also stop the search before the LPN.
                if (recItem != null || bMultiple)
                    return recItem;
            }

            if (bSearchLpn)
            {
                recItem = FindItemByTrackby(sSearch, WtTrackbyTypeId.LicensePlateNumber, ref lpn, ref bMultiple);
            }

            return recItem;
        }

        private static WtItem FindItemByTrackby(string sValue, WtTrackbyTypeId type, ref WtTrackby recTrackby, ref bool bMultiple)
        {
            WtSqlSelect opSelect = new WtSqlSelect();
            opSelect.AddFromTable(WtTrackby.dbTableName);
            opSelect.AddSelectColumn("*");
            opSelect.AddWhereCriteria(WtTrackby.cnTrackbyValue, "=", sValue);
            opSelect.AddWhereCriteria(WtTrackby.cnTrackbyTypeId, "=", (int)type);

            WtSqlResults srsTrackbys = opSelect.ExecuteSql(WtPpcUtility.cn, null);
            if (srsTrackbys.GetRowCount() > 1)
            {
                bMultiple = true;
                return null;
            }
            if (srsTrackbys.GetRowCount() == 0)
                return null;

            // recTrackby is filled only on a single hit. Otherwise the caller's stays empty with
            // TrackbyId 0.
            recTrackby = WtTrackby.PopulateObject(srsTrackbys, 0);
            return GetItemSimple(recTrackby.ItemId);
        }

        /// <summary>
        /// Asks the server for the items the value names. Returns the one item it names exactly; otherwise bMultiple
        /// tells whether the server knows candidates for the search screen.
        /// </summary>
        private static ItemMobileSearchModel SearchServer(string sSearch, bool bSearchSerialNumber, bool bSearchLpn, out bool bMultiple)
        {
            PublicItemsApi api = new PublicItemsApi(MobileApi.ApiClient);
            ItemSearchRequest request = new ItemSearchRequest();
            // The server returns loose candidates, and exactness is decided here by MatchedValue.
            request.ExactMatch = false;
            request.SearchByField = ItemSearchByField.All;
            request.SearchString = sSearch;
            request.InvalidTypes = new List<int?>();
            request.WorkingSites = WtPpcUtility.UserLoggedOn.WorkingSites;

            PelmeviaResultOfListOfItemMobileSearchModel result = api.PublicItemsSearchForItemsFromMobile(request);
            // The check throws before result.Data is read, so a null result never reaches the next
            // line.
            CheckResult(result == null || (result.Data == null && result.Messages == null), result == null ? null : result.Messages,
                WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_RETRIEVE_ERROR);

            List<ItemMobileSearchModel> items = result.Data ?? new List<ItemMobileSearchModel>();
            List<ItemMobileSearchModel> exact = items.Where(x => MatchedValue(x, sSearch, bSearchSerialNumber, bSearchLpn) != null).ToList();

            bMultiple = false;
            // Exact rows that all carry one item number count as one item, e.g. two rows of the
            // same item with different serial numbers, and the first row is returned. Exact rows
            // naming two items give bMultiple.
            if (exact.Count > 0 && exact.Select(x => x.ItemNumber).Distinct().Count() == 1)
                return exact[0];

            // bMultiple is set when the server has any candidate, even one that is not exact.
            bMultiple = items.Count > 0;
            return null;
        }

        /// <summary>
        /// The value of the search result that the searched value names (its item number, alternate number, serial
        /// number or LPN, as the server spells it); null when it names none of them.
        /// </summary>
        private static string MatchedValue(ItemMobileSearchModel item, string sSearch, bool bSearchSerialNumber, bool bSearchLpn)
        {
            // The comparison is ordinal and ignores case. A null field never matches, because the
            // search value is not null.
            if (string.Equals(item.ItemNumber, sSearch, StringComparison.OrdinalIgnoreCase))
                return item.ItemNumber;
            if (string.Equals(item.AltItemNumber, sSearch, StringComparison.OrdinalIgnoreCase))
                return item.AltItemNumber;
            if (bSearchSerialNumber && string.Equals(item.SerialNumber, sSearch, StringComparison.OrdinalIgnoreCase))
                return item.SerialNumber;
            if (bSearchLpn && string.Equals(item.LPN, sSearch, StringComparison.OrdinalIgnoreCase))
                return item.LPN;

            return null;
        }

        /// <summary>
        /// Stores a track by value of an item, with the id the server gives it, unless the device database has it.
        /// </summary>
        private static void SaveTrackby(int itemId, WtTrackbyTypeId type, string sValue)
        {
            if (string.IsNullOrEmpty(sValue))
                return;

            WtTrackby recTrackby = new WtTrackby();
            recTrackby.AddKeyField(WtTrackby.cnItemId);
            recTrackby.ItemId = itemId;
            recTrackby.AddKeyField(WtTrackby.cnTrackbyTypeId);
            recTrackby.TrackbyTypeId = (int)type;
            recTrackby.AddKeyField(WtTrackby.cnTrackbyValue);
            recTrackby.TrackbyValue = sValue;
            // Item, type and value are the key. If that row already exists, the server is not
            // called.
            if (recTrackby.Retrieve(WtPpcUtility.cn, null))
                return;

            ItemTrackbyRequestIMPROVED request = new ItemTrackbyRequestIMPROVED();
            request.AssetId = itemId;
            request.TrackbyTypeId = (int)type;
            request.TrackbyValues = new Dictionary<string, string>();
            request.TrackbyValues.Add(((int)type).ToString(), sValue);

            PublicItemsApi api = new PublicItemsApi(MobileApi.ApiClient);
            PelmeviaResultOfListOfItemTrackbyValue result = api.PublicItemsGetAllItemTrackbyValuesImproved(request);
            // Unlike the other calls, any null Data throws here, so the loop below always has a
            // list.
            CheckResult(result == null || result.Data == null, result == null ? null : result.Messages,
                WtLanguageStrings.MOBILEINVENTORY_PPC_TRACKBY_RETRIEVE_ERROR);

            foreach (ItemTrackbyValue value in result.Data)
            {
                // The value must match with exact case. Only the first id is used. The row is
                // stored Clean because it came from the server, and when no value matches nothing
                // is stored.
                if (value.TrackbyValue == sValue && value.TrackbyId != null && value.TrackbyId.Count > 0)
                {
                    recTrackby.TrackbyId = value.TrackbyId[0] ?? 0;
                    recTrackby.SyncStatus = (int)WtSyncStatus.Clean;
                    recTrackby.Insert(WtPpcUtility.cn, null);
                    return;
                }
            }
        }

        #endregion

        #region Items on the server

        /// <summary>
        /// Reads an item from the server with its track bys and custom field values
        /// </summary>
        /// <returns>ItemModel object, null for item id 0 (a new item)</returns>
        public static ItemModel GetItemFull(int itemId)
        {
            // Zero or a negative id returns null without a server call.
            if (itemId <= 0)
                return null;

            PublicItemsApi api = new PublicItemsApi(MobileApi.ApiClient);
            PelmeviaResultOfItemModel result = api.PublicItemsGetItem(itemId);
            CheckResult(result == null || (result.Data == null && result.Messages == null), result == null ? null : result.Messages,
                WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_RETRIEVE_ERROR);

            return result.Data;
        }

        /// <summary>
        /// Creates the item on the server (AssetId 0) or changes it, then stores it in the device database
        /// </summary>
        /// <returns>True when the server took the item</returns>
        public bool UpdateItem(SqlCeTransaction trans, ItemModel item)
        {
            PublicItemsApi api = new PublicItemsApi(MobileApi.ApiClient);
            // A null or zero AssetId creates the item. Any other value changes it.
            PelmeviaResultOfItemModel result = (item.AssetId ?? 0) > 0
                ? api.PublicItemsUpdateItemMobile(item)
                : api.PublicItemsCreateItem(item);
            CheckResult(result == null || (result.Data == null && result.Messages == null), result == null ? null : result.Messages,
                WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_UPDATE_ERROR);

            // A reply without an AssetId gives false and stores nothing locally.
            if (result.Data == null || (result.Data.AssetId ?? 0) == 0)
                return false;

            SaveItem(trans, result.Data);
            return true;
        }

        /// <summary>
        /// Stores an item the server sent in the item table, with its track by types
        /// </summary>
        private static void SaveItem(SqlCeTransaction trans, ItemModel item)
        {
            WtItem recItem = new WtItem();
            recItem.AddKeyField(WtItem.cnItemId);
            recItem.ItemId = item.AssetId ?? 0;
            // Whether the row exists decides between update and insert. An existing row keeps its
            // sync status.
            bool bExists = recItem.Retrieve(WtPpcUtility.cn, trans);

            // Defaults apply when the server leaves fields null: type Inventory, base UOM 1 and
            // cost 0.
            recItem.ItemTypeId = item.AssetTypeId ?? (int)WtItemType.Inventory;
            recItem.ItemNumber = item.AssetTag;
            recItem.ItemAlterNumber = item.AlterNumber;
            recItem.ItemDescription = item.AssetDescription;
            recItem.ItemCost = Convert.ToDecimal(item.DefaultCost ?? 0);
            recItem.BaseUomId = item.BaseUomId ?? 1;
            if (bExists)
            {
                recItem.Update(WtPpcUtility.cn, trans);
            }
            else
            {
                recItem.SyncStatus = (int)WtSyncStatus.Clean;
                recItem.Insert(WtPpcUtility.cn, trans);
            }

            // A null list leaves the stored track by types as they are. Any other list, even an
            // empty one, replaces them all.
            if (item.TrackBys != null)
            {
                WtSqlDelete opDelete = new WtSqlDelete();
                opDelete.SetTableName(WtItemTrackbyType.dbTableName);
                opDelete.AddWhereCriteria(WtItemTrackbyType.cnItemId, "=", recItem.ItemId);
                opDelete.ExecuteSql(WtPpcUtility.cn, trans);

                foreach (ItemTrackByTypeModel trackby in item.TrackBys)
                {
                    WtItemTrackbyType recTrackbyType = new WtItemTrackbyType();
                    recTrackbyType.ItemId = recItem.ItemId;
                    recTrackbyType.TrackbyTypeId = trackby.TrackByTypeId ?? 0;
                    recTrackbyType.SyncStatus = (int)WtSyncStatus.Clean;
                    recTrackbyType.Insert(WtPpcUtility.cn, trans);
                }
            }
        }

        /// <summary>
        /// Stock of an item that can be taken: one row per location and track by value with a quantity on hand
        /// </summary>
        public static List<ItemInventoryModel> AvailableLocations(InventorySearch search)
        {
            PublicItemsApi api = new PublicItemsApi(MobileApi.ApiClient);
            PelmeviaResultOfListOfItemInventoryModel result = api.PublicItemsGetAvailableLocations(search);
            CheckResult(result == null || (result.Data == null && result.Messages == null), result == null ? null : result.Messages,
                WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_RETRIEVE_ERROR);

            // Never returns null, so callers may index after checking Count.
            return result.Data ?? new List<ItemInventoryModel>();
        }

        /// <summary>
        /// Stock matching the search, on hand or checked out: one row per location and track by value
        /// </summary>
        public static List<ItemInventoryModel> SearchInventory(InventorySearch search)
        {
            PublicItemsApi api = new PublicItemsApi(MobileApi.ApiClient);
            PelmeviaResultOfListOfItemInventoryModel result = api.PublicItemsSearchInventories(search);
            CheckResult(result == null || (result.Data == null && result.Messages == null), result == null ? null : result.Messages,
                WtLanguageStrings.MOBILEINVENTORY_PPC_ITEM_RETRIEVE_ERROR);

            return result.Data ?? new List<ItemInventoryModel>();
        }

        /// <summary>
        /// The next serial numbers the server generates for the item
        /// </summary>
        public static List<string> GetGeneratedSerialNumber(int itemId, int count)
        {
            PublicNumberGeneratingApi api = new PublicNumberGeneratingApi(MobileApi.ApiClient);
            ItemSerialNumberModel request = new ItemSerialNumberModel();
            request.AssetId = itemId;
            request.Quantity = count;

            PelmeviaResultOfListOfString result = api.PublicNumberGeneratingGetGeneratedSerialNumber(request);
            CheckResult(result == null || (result.Data == null && result.Messages == null), result == null ? null : result.Messages,
                WtLanguageStrings.MOBILEINVENTORY_PPC_SERIAL_NUMBER_GENERATOR_ERROR);

            return result.Data ?? new List<string>();
        }

        /// <summary>
        /// Throws when the server sent nothing (sNoReply) or its first message is an error.
        /// </summary>
        private static void CheckResult(bool bNoReply, List<WtResult> messages, string sNoReply)
        {
            // The no-reply check comes first. The messages are looked at only when something came
            // back.
            if (bNoReply)
            {
                throw new Exception(sNoReply);
            }
            // Only the first message counts, and any status but 200 throws even when data is
            // present.
            if (messages != null && messages.Count > 0 && messages[0].HttpStatusCode != 200)
            {
                throw new ApiException(messages[0].Message);
            }
        }

        #endregion
    }
}
