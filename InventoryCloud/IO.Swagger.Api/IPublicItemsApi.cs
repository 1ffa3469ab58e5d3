/*
 * Declares item operations: creating with ItemModel and updating from mobile with ItemModel,
 * lookups by nullable id, inventory searches with InventorySearch, and trackby-value queries that
 * all take ItemTrackbyRequestIMPROVED.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicItemsApi
    {
        PelmeviaResultOfItemModel PublicItemsCreateItem(ItemModel data);
        /// <summary>
        /// The three Improved trackby queries share one request type and one result type, so only
        /// their method names tell them apart.
        /// </summary>
        PelmeviaResultOfListOfItemTrackbyValue PublicItemsGetAllItemTrackbyValuesImproved(ItemTrackbyRequestIMPROVED request);
        PelmeviaResultOfListOfItemInventoryModel PublicItemsGetAvailableLocations(InventorySearch search);
        PelmeviaResultOfItemModel PublicItemsGetItem(int? id);
        PelmeviaResultOfListOfItemInventoryModel PublicItemsGetItemInventories(int? id);
        PelmeviaResultOfListOfItemTrackbyValue PublicItemsGetItemTrackbyValuesAvailableImproved(ItemTrackbyRequestIMPROVED request);
        PelmeviaResultOfListOfItemTrackbyValue PublicItemsGetItemTrackbyValuesCheckedOutImproved(ItemTrackbyRequestIMPROVED request);
        /// <summary>
        /// Extended takes a request model and Extended2 takes a plain string, but both return the
        /// same list type. The mobile search returns ItemMobileSearchModel entries instead.
        /// </summary>
        PelmeviaResultOfListOfItemSearchModel PublicItemsSearchForItemsExtended(ItemSearchExtendedRequest val);
        PelmeviaResultOfListOfItemSearchModel PublicItemsSearchForItemsExtended2(string val);
        PelmeviaResultOfListOfItemMobileSearchModel PublicItemsSearchForItemsFromMobile(ItemSearchRequest val);
        PelmeviaResultOfListOfItemInventoryModel PublicItemsSearchInventories(InventorySearch search);
        PelmeviaResultOfItemModel PublicItemsUpdateItemMobile(ItemModel data);
    }
}
