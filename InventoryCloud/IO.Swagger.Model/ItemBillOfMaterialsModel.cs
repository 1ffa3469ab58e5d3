using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace IO.Swagger.Model {
    /// <summary>
    /// ItemBillOfMaterialsModel
    /// </summary>
    public class ItemBillOfMaterialsModel {
    /// <summary>
    /// Gets or Sets BomId
    /// </summary>
    [JsonProperty(PropertyName = "BomId")]
    public int? BomId { get; set; }

    /// <summary>
    /// Gets or Sets ItemId
    /// </summary>
    [JsonProperty(PropertyName = "ItemId")]
    public int? ItemId { get; set; }

    /// <summary>
    /// Gets or Sets ItemNumber
    /// </summary>
    [JsonProperty(PropertyName = "ItemNumber")]
    public string ItemNumber { get; set; }

    /// <summary>
    /// Gets or Sets ItemDescription
    /// </summary>
    [JsonProperty(PropertyName = "ItemDescription")]
    public string ItemDescription { get; set; }

    /// <summary>
    /// Gets or Sets ItemTypeId
    /// </summary>
    [JsonProperty(PropertyName = "ItemTypeId")]
    public int? ItemTypeId { get; set; }

    /// <summary>
    /// Gets or Sets ItemTypeDescription
    /// </summary>
    [JsonProperty(PropertyName = "ItemTypeDescription")]
    public string ItemTypeDescription { get; set; }

    /// <summary>
    /// Gets or Sets SubAssetId
    /// </summary>
    [JsonProperty(PropertyName = "SubAssetId")]
    public int? SubAssetId { get; set; }

    /// <summary>
    /// Gets or Sets ItemType
    /// </summary>
    [JsonProperty(PropertyName = "ItemType")]
    public string ItemType { get; set; }

    /// <summary>
    /// Gets or Sets ItemBomQuantity
    /// </summary>
    [JsonProperty(PropertyName = "ItemBomQuantity")]
    public double? ItemBomQuantity { get; set; }

    /// <summary>
    /// Gets or Sets ItemCost
    /// </summary>
    [JsonProperty(PropertyName = "ItemCost")]
    public double? ItemCost { get; set; }

    /// <summary>
    /// Gets or Sets AssetTransactionCostAlwaysScrap
    /// </summary>
    [JsonProperty(PropertyName = "AssetTransactionCostAlwaysScrap")]
    public bool? AssetTransactionCostAlwaysScrap { get; set; }

    /// <summary>
    /// Gets or Sets ItemBomCreatedBy
    /// </summary>
    [JsonProperty(PropertyName = "ItemBomCreatedBy")]
    public string ItemBomCreatedBy { get; set; }

    /// <summary>
    /// Gets or Sets ItemBomCreatedDate
    /// </summary>
    [JsonProperty(PropertyName = "ItemBomCreatedDate")]
    public DateTime? ItemBomCreatedDate { get; set; }

    /// <summary>
    /// Gets or Sets ItemBomLastUpdatedBy
    /// </summary>
    [JsonProperty(PropertyName = "ItemBomLastUpdatedBy")]
    public string ItemBomLastUpdatedBy { get; set; }

    /// <summary>
    /// Gets or Sets ItemBomLastUpdatedDate
    /// </summary>
    [JsonProperty(PropertyName = "ItemBomLastUpdatedDate")]
    public DateTime? ItemBomLastUpdatedDate { get; set; }

    /// <summary>
    /// Gets or Sets ItemBomVersion
    /// </summary>
    [JsonProperty(PropertyName = "ItemBomVersion")]
    public int? ItemBomVersion { get; set; }

    /// <summary>
    /// Gets or Sets RevisionDate
    /// </summary>
    [JsonProperty(PropertyName = "RevisionDate")]
    public DateTime? RevisionDate { get; set; }

    /// <summary>
    /// Gets or Sets LineTotal
    /// </summary>
    [JsonProperty(PropertyName = "LineTotal")]
    public double? LineTotal { get; set; }

    /// <summary>
    /// Gets or Sets UomAbbrevation
    /// </summary>
    [JsonProperty(PropertyName = "UomAbbrevation")]
    public string UomAbbrevation { get; set; }

    /// <summary>
    /// Gets or Sets TotalInHouse
    /// </summary>
    [JsonProperty(PropertyName = "TotalInHouse")]
    public double? TotalInHouse { get; set; }

    /// <summary>
    /// Gets or Sets TrackBys
    /// </summary>
    [JsonProperty(PropertyName = "TrackBys")]
    public List<ItemTrackByTypeModel> TrackBys { get; set; }

    /// <summary>
    /// Gets or Sets SalesTaxCode
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCode")]
    public ItemSalesTaxCodeModel SalesTaxCode { get; set; }

    /// <summary>
    /// Gets or Sets AlterNumber
    /// </summary>
    [JsonProperty(PropertyName = "AlterNumber")]
    public string AlterNumber { get; set; }

    /// <summary>
    /// Gets or Sets BaseUomId
    /// </summary>
    [JsonProperty(PropertyName = "BaseUomId")]
    public int? BaseUomId { get; set; }

    /// <summary>
    /// Gets or Sets ListPrice
    /// </summary>
    [JsonProperty(PropertyName = "ListPrice")]
    public double? ListPrice { get; set; }

    /// <summary>
    /// Gets or Sets ChangeType
    /// </summary>
    [JsonProperty(PropertyName = "ChangeType")]
    public WtChangeType ChangeType { get; set; }

    /// <summary>
    /// Get the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()  {
        // Builds a multi-line debug dump with one "  Name: value" line per property, in
        // declaration order. ToJson does not use it, so this layout can change without touching
        // the JSON output.
        var sb = new StringBuilder();
        sb.Append("class ItemBillOfMaterialsModel {\n");
        // Append(object) writes nothing for a null reference or an empty nullable. An unset BomId
        // therefore shows as "  BomId: " with nothing after the colon, not as "null".
        sb.Append("  BomId: ").Append(BomId).Append("\n");
        sb.Append("  ItemId: ").Append(ItemId).Append("\n");
        sb.Append("  ItemNumber: ").Append(ItemNumber).Append("\n");
        sb.Append("  ItemDescription: ").Append(ItemDescription).Append("\n");
        sb.Append("  ItemTypeId: ").Append(ItemTypeId).Append("\n");
        sb.Append("  ItemTypeDescription: ").Append(ItemTypeDescription).Append("\n");
        sb.Append("  SubAssetId: ").Append(SubAssetId).Append("\n");
        sb.Append("  ItemType: ").Append(ItemType).Append("\n");
        // Doubles print with the current culture's format, so a quantity of 1.5 may appear as
        // "1,5" on some machines. Use ToJson when a stable format is needed.
        sb.Append("  ItemBomQuantity: ").Append(ItemBomQuantity).Append("\n");
        sb.Append("  ItemCost: ").Append(ItemCost).Append("\n");
        sb.Append("  AssetTransactionCostAlwaysScrap: ").Append(AssetTransactionCostAlwaysScrap).Append("\n");
        sb.Append("  ItemBomCreatedBy: ").Append(ItemBomCreatedBy).Append("\n");
        // Nullable dates print with the current culture's general date pattern and carry no time
        // zone marker.
        sb.Append("  ItemBomCreatedDate: ").Append(ItemBomCreatedDate).Append("\n");
        sb.Append("  ItemBomLastUpdatedBy: ").Append(ItemBomLastUpdatedBy).Append("\n");
        sb.Append("  ItemBomLastUpdatedDate: ").Append(ItemBomLastUpdatedDate).Append("\n");
        sb.Append("  ItemBomVersion: ").Append(ItemBomVersion).Append("\n");
        sb.Append("  RevisionDate: ").Append(RevisionDate).Append("\n");
        sb.Append("  LineTotal: ").Append(LineTotal).Append("\n");
        sb.Append("  UomAbbrevation: ").Append(UomAbbrevation).Append("\n");
        sb.Append("  TotalInHouse: ").Append(TotalInHouse).Append("\n");
        // A List prints its type name, System.Collections.Generic.List`1[...], rather than its
        // items. Use ToJson or walk the list to see the entries.
        sb.Append("  TrackBys: ").Append(TrackBys).Append("\n");
        // SalesTaxCode is expanded by its own ToString, so its multi-line block is inserted here
        // with no extra indentation. A null code leaves this line empty after the label.
        sb.Append("  SalesTaxCode: ").Append(SalesTaxCode).Append("\n");
        sb.Append("  AlterNumber: ").Append(AlterNumber).Append("\n");
        sb.Append("  BaseUomId: ").Append(BaseUomId).Append("\n");
        sb.Append("  ListPrice: ").Append(ListPrice).Append("\n");
        sb.Append("  ChangeType: ").Append(ChangeType).Append("\n");
        sb.Append("}\n");
        return sb.ToString();
    }
  
    /// <summary>
    /// Get the JSON string presentation of the object
    /// </summary>
    /// <returns>JSON string presentation of the object</returns>
    public string ToJson() {
        // Serializes every property under the name in its JsonProperty attribute, indented. With
        // default settings, nulls are written as JSON null, and nested models and lists are
        // written in full, unlike ToString.
        return JsonConvert.SerializeObject(this, Formatting.Indented);
    }
}
}
