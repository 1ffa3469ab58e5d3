using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileUomModel
    /// </summary>
    public class MobileUomModel
    {
        /// <summary>
        /// Gets or Sets UomId
        /// </summary>
        [JsonProperty(PropertyName = "UomId")]
        public int? UomId { get; set; }

        /// <summary>
        /// Gets or Sets UomName
        /// </summary>
        [JsonProperty(PropertyName = "UomName")]
        public string UomName { get; set; }

        /// <summary>
        /// Gets or Sets UomAbbreviation
        /// </summary>
        [JsonProperty(PropertyName = "UomAbbreviation")]
        public string UomAbbreviation { get; set; }

        /// <summary>
        /// Gets or Sets UomTypeId
        /// </summary>
        [JsonProperty(PropertyName = "UomTypeId")]
        public int? UomTypeId { get; set; }

        /// <summary>
        /// Gets or Sets UomDiscrete
        /// </summary>
        [JsonProperty(PropertyName = "UomDiscrete")]
        public bool? UomDiscrete { get; set; }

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
            // Null members print as an empty value. UomDiscrete prints "True" or "False", or
            // nothing when null, so all three states can be told apart.
            var sb = new StringBuilder();
            sb.Append("class MobileUomModel {\n");
            sb.Append("  UomId: ").Append(UomId).Append("\n");
            sb.Append("  UomName: ").Append(UomName).Append("\n");
            sb.Append("  UomAbbreviation: ").Append(UomAbbreviation).Append("\n");
            sb.Append("  UomTypeId: ").Append(UomTypeId).Append("\n");
            sb.Append("  UomDiscrete: ").Append(UomDiscrete).Append("\n");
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
            // Uses default settings, so all six keys always appear. Nulls are written as JSON null
            // and UomDiscrete as true or false.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
