using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DCFPickListValueModel
    /// </summary>
    public class DCFPickListValueModel 
    {
        /// <summary>
        /// Gets or Sets DCFPLVId
        /// </summary>
        [JsonProperty(PropertyName = "DCFPLVId")]
        public int? DCFPLVId { get; set; }

        /// <summary>
        /// Gets or Sets DCFId
        /// </summary>
        [JsonProperty(PropertyName = "DCFId")]
        public int? DCFId { get; set; }

        /// <summary>
        /// Gets or Sets DCFplvValue
        /// </summary>
        [JsonProperty(PropertyName = "DCFplvValue")]
        public string DCFplvValue { get; set; }

        /// <summary>
        /// Gets or Sets DCFplvDisplayOrder
        /// </summary>
        [JsonProperty(PropertyName = "DCFplvDisplayOrder")]
        public int? DCFplvDisplayOrder { get; set; }

        /// <summary>
        /// Gets or Sets DCFplvRecordStatus
        /// </summary>
        [JsonProperty(PropertyName = "DCFplvRecordStatus")]
        public int? DCFplvRecordStatus { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a readable dump for logs and debugging; it is not JSON and is not meant to be
            // parsed. Each line ends in "\n", not Environment.NewLine, so the output is the same
            // on every platform. A null value leaves its field blank, e.g. "  DCFId: ".
            var sb = new StringBuilder();
            sb.Append("class DCFPickListValueModel {\n");
            sb.Append("  DCFPLVId: ").Append(DCFPLVId).Append("\n");
            sb.Append("  DCFId: ").Append(DCFId).Append("\n");
            // A null string and an empty string both append nothing, so the two cannot be told
            // apart in this text.
            sb.Append("  DCFplvValue: ").Append(DCFplvValue).Append("\n");
            sb.Append("  DCFplvDisplayOrder: ").Append(DCFplvDisplayOrder).Append("\n");
            sb.Append("  DCFplvRecordStatus: ").Append(DCFplvRecordStatus).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
        
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Key names come from the JsonProperty attributes, so renaming a C# property does not
            // change the JSON. With default settings, null properties are still written, as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
