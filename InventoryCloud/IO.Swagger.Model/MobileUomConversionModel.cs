using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileUomConversionModel
    /// </summary>
    public class MobileUomConversionModel 
    {
        /// <summary>
        /// Gets or Sets UomId
        /// </summary>
        [JsonProperty(PropertyName = "UomId")]
        public int? UomId { get; set; }

        /// <summary>
        /// Gets or Sets RelatedUomId
        /// </summary>
        [JsonProperty(PropertyName = "RelatedUomId")]
        public int? RelatedUomId { get; set; }

        /// <summary>
        /// Gets or Sets UomConversionFactor
        /// </summary>
        [JsonProperty(PropertyName = "UomConversionFactor")]
        public double? UomConversionFactor { get; set; }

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
            // Builds a readable dump, not JSON. A null value leaves its field blank.
            var sb = new StringBuilder();
            sb.Append("class MobileUomConversionModel {\n");
            sb.Append("  UomId: ").Append(UomId).Append("\n");
            sb.Append("  RelatedUomId: ").Append(RelatedUomId).Append("\n");
            // The factor is formatted with the current culture. For example, 0.25 may print as
            // "0,25", while ToJson writes 0.25.
            sb.Append("  UomConversionFactor: ").Append(UomConversionFactor).Append("\n");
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
            // Keys follow the JsonProperty names, not the C# names.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
