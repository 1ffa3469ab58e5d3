using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IO.Swagger.Model
{ 
    /// <summary>
    /// Holds an adjustment reason under the JSON names given in the attributes. Integer members are
    /// nullable, so absent JSON fields deserialize as null rather than 0.
    /// </summary>
    public class MobileAdjustReasonModel 
    {
        
        /// <summary>
        /// Gets or Sets ReasonId
        /// </summary>
        [JsonProperty(PropertyName = "ReasonId")]
        public int? ReasonId { get; set; }
        
        /// <summary>
        /// Gets or Sets SortOrder
        /// </summary>
        [JsonProperty(PropertyName = "SortOrder")]
        public int? SortOrder { get; set; }
        
        /// <summary>
        /// Gets or Sets AdjustCode
        /// </summary>
        [JsonProperty(PropertyName = "AdjustCode")]
        public string AdjustCode { get; set; }
        
        /// <summary>
        /// Gets or Sets AdjustCodeLangLabel
        /// </summary>
        [JsonProperty(PropertyName = "AdjustCodeLangLabel")]
        public string AdjustCodeLangLabel { get; set; }
        
        /// <summary>
        /// Gets or Sets AdjustReason
        /// </summary>
        [JsonProperty(PropertyName = "AdjustReason")]
        public int? AdjustReason { get; set; }
        
        /// <summary>
        /// Gets or Sets SyncStatus
        /// </summary>
        [JsonProperty(PropertyName = "SyncStatus")]
        public int? SyncStatus { get; set; }


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class MobileAdjustReasonModel {\n");
            // A null integer boxes to null and appends nothing, so unset fields print as nothing
            // after the colon.
            sb.Append("  ReasonId: ").Append(ReasonId).Append("\n");
            sb.Append("  SortOrder: ").Append(SortOrder).Append("\n");
            sb.Append("  AdjustCode: ").Append(AdjustCode).Append("\n");
            sb.Append("  AdjustCodeLangLabel: ").Append(AdjustCodeLangLabel).Append("\n");
            sb.Append("  AdjustReason: ").Append(AdjustReason).Append("\n");
            sb.Append("  SyncStatus: ").Append(SyncStatus).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Get the JSON string presentation of the object
        /// </summary>
        public string ToJson()
        {
            // Produces indented Json.NET output. Under default settings, null members appear as
            // null.
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

    }

}
