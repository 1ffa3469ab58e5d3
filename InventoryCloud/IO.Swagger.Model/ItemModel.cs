using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ItemModel
    /// </summary>
    public class ItemModel
    {
        /// <summary>
        /// Gets or Sets AssetId
        /// </summary>
        [JsonProperty(PropertyName = "AssetId")]
        public int? AssetId { get; set; }

        /// <summary>
        /// Gets or Sets AssetTag
        /// </summary>
        [JsonProperty(PropertyName = "AssetTag")]
        public string AssetTag { get; set; }

        /// <summary>
        /// Gets or Sets AssetDescription
        /// </summary>
        [JsonProperty(PropertyName = "AssetDescription")]
        public string AssetDescription { get; set; }

        /// <summary>
        /// Gets or Sets AlterNumber
        /// </summary>
        [JsonProperty(PropertyName = "AlterNumber")]
        public string AlterNumber { get; set; }

        /// <summary>
        /// Gets or Sets AssetTypeId
        /// </summary>
        [JsonProperty(PropertyName = "AssetTypeId")]
        public int? AssetTypeId { get; set; }

        /// <summary>
        /// Gets or Sets BaseUomId
        /// </summary>
        [JsonProperty(PropertyName = "BaseUomId")]
        public int? BaseUomId { get; set; }

        /// <summary>
        /// Gets or Sets BaseUomName
        /// </summary>
        [JsonProperty(PropertyName = "BaseUomName")]
        public string BaseUomName { get; set; }

        /// <summary>
        /// Gets or Sets SellUomId
        /// </summary>
        [JsonProperty(PropertyName = "SellUomId")]
        public int? SellUomId { get; set; }

        /// <summary>
        /// Gets or Sets OrderUomId
        /// </summary>
        [JsonProperty(PropertyName = "OrderUomId")]
        public int? OrderUomId { get; set; }

        /// <summary>
        /// Gets or Sets DefaultCost
        /// </summary>
        [JsonProperty(PropertyName = "DefaultCost")]
        public double? DefaultCost { get; set; }

        /// <summary>
        /// Gets or Sets TrackBys
        /// </summary>
        [JsonProperty(PropertyName = "TrackBys")]
        public List<ItemTrackByTypeModel> TrackBys { get; set; }

        /// <summary>
        /// Gets or Sets CustomFields
        /// </summary>
        [JsonProperty(PropertyName = "CustomFields")]
        public List<DcfValueModel> CustomFields { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Same layout as the other models: one labelled line per property, in declaration
            // order, with an empty value for null.
            var sb = new StringBuilder();
            sb.Append("class ItemModel {\n");
            sb.Append("  AssetId: ").Append(AssetId).Append("\n");
            sb.Append("  AssetTag: ").Append(AssetTag).Append("\n");
            sb.Append("  AssetDescription: ").Append(AssetDescription).Append("\n");
            sb.Append("  AlterNumber: ").Append(AlterNumber).Append("\n");
            sb.Append("  AssetTypeId: ").Append(AssetTypeId).Append("\n");
            sb.Append("  BaseUomId: ").Append(BaseUomId).Append("\n");
            sb.Append("  BaseUomName: ").Append(BaseUomName).Append("\n");
            sb.Append("  SellUomId: ").Append(SellUomId).Append("\n");
            sb.Append("  OrderUomId: ").Append(OrderUomId).Append("\n");
            // DefaultCost is a double and prints in the current culture, so a decimal separator
            // may appear as a comma here.
            sb.Append("  DefaultCost: ").Append(DefaultCost).Append("\n");
            // Appending a list calls List.ToString, which yields its type name, not its elements.
            // CustomFields below behaves the same way, so neither list's contents appear in this
            // dump.
            sb.Append("  TrackBys: ").Append(TrackBys).Append("\n");
            sb.Append("  CustomFields: ").Append(CustomFields).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Here each list is written as a JSON array of serialized elements. A null list is
            // written as null and an empty one as [], so receivers can tell the two apart.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
