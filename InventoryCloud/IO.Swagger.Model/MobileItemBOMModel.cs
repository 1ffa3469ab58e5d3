using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileItemBOMModel
    /// </summary>
    public class MobileItemBOMModel
    {
        /// <summary>
        /// Gets or Sets ItemBomId
        /// </summary>
        [JsonProperty(PropertyName = "ItemBomId")]
        public int? ItemBomId { get; set; }

        /// <summary>
        /// Gets or Sets ItemId
        /// </summary>
        [JsonProperty(PropertyName = "ItemId")]
        public int? ItemId { get; set; }

        /// <summary>
        /// Gets or Sets SubItemId
        /// </summary>
        [JsonProperty(PropertyName = "SubItemId")]
        public int? SubItemId { get; set; }

        /// <summary>
        /// Gets or Sets SubItemQty
        /// </summary>
        [JsonProperty(PropertyName = "SubItemQty")]
        public double? SubItemQty { get; set; }

        /// <summary>
        /// Gets or Sets SyncStatus
        /// </summary>
        [JsonProperty(PropertyName = "SyncStatus")]
        public int? SyncStatus { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // One labelled line per property, in the order the properties are declared.
            var sb = new StringBuilder();
            sb.Append("class MobileItemBOMModel {\n");
            sb.Append("  ItemBomId: ").Append(ItemBomId).Append("\n");
            sb.Append("  ItemId: ").Append(ItemId).Append("\n");
            sb.Append("  SubItemId: ").Append(SubItemId).Append("\n");
            // SubItemQty is a double? formatted with the current culture, so 2.5 prints as "2,5"
            // where the comma is the decimal separator. ToJson always writes 2.5, so this text is
            // not a reliable source to parse numbers back from.
            sb.Append("  SubItemQty: ").Append(SubItemQty).Append("\n");
            sb.Append("  SyncStatus: ").Append(SyncStatus).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Quantities serialize as JSON numbers, and null stays null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
