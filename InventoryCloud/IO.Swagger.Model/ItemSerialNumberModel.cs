using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ItemSerialNumberModel
    /// </summary>
    public class ItemSerialNumberModel
    {
        /// <summary>
        /// Gets or Sets AssetId
        /// </summary>
        [JsonProperty(PropertyName = "AssetId")]
        public int? AssetId { get; set; }

        /// <summary>
        /// Gets or Sets Quantity
        /// </summary>
        [JsonProperty(PropertyName = "Quantity")]
        public int? Quantity { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Both fields are nullable. An unset Quantity prints as an empty value here, which
            // keeps it distinct from 0.
            var sb = new StringBuilder();
            sb.Append("class ItemSerialNumberModel {\n");
            sb.Append("  AssetId: ").Append(AssetId).Append("\n");
            sb.Append("  Quantity: ").Append(Quantity).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // An unset AssetId or Quantity serializes as JSON null, which a receiver can tell
            // apart from 0.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
