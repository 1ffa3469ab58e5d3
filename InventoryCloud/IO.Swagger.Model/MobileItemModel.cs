using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileItemModel
    /// </summary>
    public class MobileItemModel
    {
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
        /// Gets or Sets ItemAlterNumber
        /// </summary>
        [JsonProperty(PropertyName = "ItemAlterNumber")]
        public string ItemAlterNumber { get; set; }

        /// <summary>
        /// Gets or Sets ItemTypeId
        /// </summary>
        [JsonProperty(PropertyName = "ItemTypeId")]
        public int? ItemTypeId { get; set; }

        /// <summary>
        /// Gets or Sets CategoryId
        /// </summary>
        [JsonProperty(PropertyName = "CategoryId")]
        public int? CategoryId { get; set; }

        /// <summary>
        /// Gets or Sets ManufacturerId
        /// </summary>
        [JsonProperty(PropertyName = "ManufacturerId")]
        public int? ManufacturerId { get; set; }

        /// <summary>
        /// Gets or Sets ContainerType
        /// </summary>
        [JsonProperty(PropertyName = "ContainerType")]
        public int? ContainerType { get; set; }

        /// <summary>
        /// Gets or Sets ItemCheckoutLength
        /// </summary>
        [JsonProperty(PropertyName = "ItemCheckoutLength")]
        public int? ItemCheckoutLength { get; set; }

        /// <summary>
        /// Gets or Sets ItemCost
        /// </summary>
        [JsonProperty(PropertyName = "ItemCost")]
        public double? ItemCost { get; set; }

        /// <summary>
        /// Gets or Sets AutoSerialNumber
        /// </summary>
        [JsonProperty(PropertyName = "AutoSerialNumber")]
        public bool? AutoSerialNumber { get; set; }

        /// <summary>
        /// Gets or Sets SerialNumberFormat
        /// </summary>
        [JsonProperty(PropertyName = "SerialNumberFormat")]
        public string SerialNumberFormat { get; set; }

        /// <summary>
        /// Gets or Sets BaseUomId
        /// </summary>
        [JsonProperty(PropertyName = "BaseUomId")]
        public int? BaseUomId { get; set; }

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
            // Multi-line text dump; the field order follows the property declarations.
            var sb = new StringBuilder();
            sb.Append("class MobileItemModel {\n");
            sb.Append("  ItemId: ").Append(ItemId).Append("\n");
            sb.Append("  ItemNumber: ").Append(ItemNumber).Append("\n");
            sb.Append("  ItemDescription: ").Append(ItemDescription).Append("\n");
            sb.Append("  ItemAlterNumber: ").Append(ItemAlterNumber).Append("\n");
            sb.Append("  ItemTypeId: ").Append(ItemTypeId).Append("\n");
            sb.Append("  CategoryId: ").Append(CategoryId).Append("\n");
            sb.Append("  ManufacturerId: ").Append(ManufacturerId).Append("\n");
            sb.Append("  ContainerType: ").Append(ContainerType).Append("\n");
            sb.Append("  ItemCheckoutLength: ").Append(ItemCheckoutLength).Append("\n");
            // ItemCost is a double? and uses the current culture, so 12.75 may print as "12,75".
            // Only ToJson gives a form that does not depend on culture.
            sb.Append("  ItemCost: ").Append(ItemCost).Append("\n");
            // A bool? prints "True" or "False", and null prints nothing, so an unset flag does not
            // show as False.
            sb.Append("  AutoSerialNumber: ").Append(AutoSerialNumber).Append("\n");
            // SerialNumberFormat is appended as held with no escaping, so a value containing a
            // newline spans several lines of the dump.
            sb.Append("  SerialNumberFormat: ").Append(SerialNumberFormat).Append("\n");
            sb.Append("  BaseUomId: ").Append(BaseUomId).Append("\n");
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
            // Here strings are JSON-escaped, unlike in ToString, and a null SerialNumberFormat
            // serializes as null, not as "".
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
