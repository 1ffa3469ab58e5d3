using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileItemSupplierModel
    /// </summary>
    public class MobileItemSupplierModel 
    {
        /// <summary>
        /// Gets or Sets ItemId
        /// </summary>
        [JsonProperty(PropertyName = "ItemId")]
        public int? ItemId { get; set; }

        /// <summary>
        /// Gets or Sets SupplierId
        /// </summary>
        [JsonProperty(PropertyName = "SupplierId")]
        public int? SupplierId { get; set; }

        /// <summary>
        /// Gets or Sets SupplierSku
        /// </summary>
        [JsonProperty(PropertyName = "SupplierSku")]
        public string SupplierSku { get; set; }

        /// <summary>
        /// Gets or Sets SupplierPrice
        /// </summary>
        [JsonProperty(PropertyName = "SupplierPrice")]
        public double? SupplierPrice { get; set; }

        /// <summary>
        /// Gets or Sets UomId
        /// </summary>
        [JsonProperty(PropertyName = "UomId")]
        public int? UomId { get; set; }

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
            // Builds a readable dump, not JSON. A null value leaves its field blank, and lines end
            // in "\n" on every platform.
            var sb = new StringBuilder();
            sb.Append("class MobileItemSupplierModel {\n");
            sb.Append("  ItemId: ").Append(ItemId).Append("\n");
            sb.Append("  SupplierId: ").Append(SupplierId).Append("\n");
            sb.Append("  SupplierSku: ").Append(SupplierSku).Append("\n");
            // SupplierPrice uses the current culture's decimal separator here. For example, 12.5
            // can print as "12,5", while ToJson always writes 12.5.
            sb.Append("  SupplierPrice: ").Append(SupplierPrice).Append("\n");
            sb.Append("  UomId: ").Append(UomId).Append("\n");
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
            // Keys follow the JsonProperty names. With default settings, null values are written
            // as null rather than left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
