using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ItemMobileSearchModel
    /// </summary>
    public class ItemMobileSearchModel
    {
        /// <summary>
        /// Gets or Sets AssetId
        /// </summary>
        [JsonProperty(PropertyName = "AssetId")]
        public int? AssetId { get; set; }

        /// <summary>
        /// Gets or Sets AssetTypeId
        /// </summary>
        [JsonProperty(PropertyName = "AssetTypeId")]
        public int? AssetTypeId { get; set; }

        /// <summary>
        /// Gets or Sets AssetTypeNumber
        /// </summary>
        [JsonProperty(PropertyName = "AssetTypeNumber")]
        public string AssetTypeNumber { get; set; }

        /// <summary>
        /// Gets or Sets ItemNumber
        /// </summary>
        [JsonProperty(PropertyName = "ItemNumber")]
        public string ItemNumber { get; set; }

        /// <summary>
        /// Gets or Sets AltItemNumber
        /// </summary>
        [JsonProperty(PropertyName = "AltItemNumber")]
        public string AltItemNumber { get; set; }

        /// <summary>
        /// Gets or Sets AssetDescription
        /// </summary>
        [JsonProperty(PropertyName = "AssetDescription")]
        public string AssetDescription { get; set; }

        /// <summary>
        /// Gets or Sets LPN
        /// </summary>
        [JsonProperty(PropertyName = "LPN")]
        public string LPN { get; set; }

        /// <summary>
        /// Gets or Sets SerialNumber
        /// </summary>
        [JsonProperty(PropertyName = "SerialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or Sets Lot
        /// </summary>
        [JsonProperty(PropertyName = "Lot")]
        public string Lot { get; set; }

        /// <summary>
        /// Gets or Sets DateCode
        /// </summary>
        [JsonProperty(PropertyName = "DateCode")]
        public string DateCode { get; set; }

        /// <summary>
        /// Gets or Sets AuditLocationQty
        /// </summary>
        [JsonProperty(PropertyName = "AuditLocationQty")]
        public double? AuditLocationQty { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a multi-line debug dump with one "  Name: value" line per property, in
            // declaration order, closed by "}\n". When a property is added or removed, this list
            // has to change with it.
            var sb = new StringBuilder();
            sb.Append("class ItemMobileSearchModel {\n");
            // A null int? appends nothing, so an unset AssetId shows as "  AssetId: " with an
            // empty value, not the word null.
            sb.Append("  AssetId: ").Append(AssetId).Append("\n");
            sb.Append("  AssetTypeId: ").Append(AssetTypeId).Append("\n");
            sb.Append("  AssetTypeNumber: ").Append(AssetTypeNumber).Append("\n");
            sb.Append("  ItemNumber: ").Append(ItemNumber).Append("\n");
            sb.Append("  AltItemNumber: ").Append(AltItemNumber).Append("\n");
            sb.Append("  AssetDescription: ").Append(AssetDescription).Append("\n");
            sb.Append("  LPN: ").Append(LPN).Append("\n");
            sb.Append("  SerialNumber: ").Append(SerialNumber).Append("\n");
            sb.Append("  Lot: ").Append(Lot).Append("\n");
            sb.Append("  DateCode: ").Append(DateCode).Append("\n");
            // A double is formatted with the current culture, so 2.5 may print as "2,5". ToJson
            // gives culture-independent output.
            sb.Append("  AuditLocationQty: ").Append(AuditLocationQty).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // JSON keys come from the JsonProperty attributes, so renaming a C# property leaves
            // the key unchanged. Under default settings, unset properties are still written as
            // null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
