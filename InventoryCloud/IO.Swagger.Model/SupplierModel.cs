using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// SupplierModel
    /// </summary>
    public class SupplierModel
    {
        /// <summary>
        /// Gets or Sets SupplierId
        /// </summary>
        [JsonProperty(PropertyName = "SupplierId")]
        public int? SupplierId { get; set; }

        /// <summary>
        /// Gets or Sets SupplierNumber
        /// </summary>
        [JsonProperty(PropertyName = "SupplierNumber")]
        public string SupplierNumber { get; set; }

        /// <summary>
        /// Gets or Sets SupplierName
        /// </summary>
        [JsonProperty(PropertyName = "SupplierName")]
        public string SupplierName { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class SupplierModel {\n");
            // An unset SupplierId prints as an empty value, not as 0.
            sb.Append("  SupplierId: ").Append(SupplierId).Append("\n");
            sb.Append("  SupplierNumber: ").Append(SupplierNumber).Append("\n");
            sb.Append("  SupplierName: ").Append(SupplierName).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // JSON keys come from the JsonProperty names. Unset fields are written as null, so a
            // receiver sees every key.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
