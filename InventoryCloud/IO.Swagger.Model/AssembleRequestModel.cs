using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AssembleRequestModel
    /// </summary>
    public class AssembleRequestModel
    {
        /// <summary>
        /// Gets or Sets AssemblyItemId
        /// </summary>
        [JsonProperty(PropertyName = "AssemblyItemId")]
        public int? AssemblyItemId { get; set; }

        /// <summary>
        /// Gets or Sets Cost
        /// </summary>
        [JsonProperty(PropertyName = "Cost")]
        public double? Cost { get; set; }

        /// <summary>
        /// Gets or Sets LocationId
        /// </summary>
        [JsonProperty(PropertyName = "LocationId")]
        public int? LocationId { get; set; }

        /// <summary>
        /// Gets or Sets Quantity
        /// </summary>
        [JsonProperty(PropertyName = "Quantity")]
        public double? Quantity { get; set; }

        /// <summary>
        /// Gets or Sets Trackbys
        /// </summary>
        [JsonProperty(PropertyName = "Trackbys")]
        public Dictionary<string, string> Trackbys { get; set; }

        /// <summary>
        /// Gets or Sets RecordSource
        /// </summary>
        [JsonProperty(PropertyName = "RecordSource")]
        public string RecordSource { get; set; }

        /// <summary>
        /// Gets or Sets WorkingSiteIds
        /// </summary>
        [JsonProperty(PropertyName = "WorkingSiteIds")]
        public string WorkingSiteIds { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Unset nullable fields append nothing, so a missing value leaves only its label on
            // the line.
            var sb = new StringBuilder();
            sb.Append("class AssembleRequestModel {\n");
            sb.Append("  AssemblyItemId: ").Append(AssemblyItemId).Append("\n");
            // Cost and Quantity use the current culture's number format, so the decimal separator
            // can vary by machine.
            sb.Append("  Cost: ").Append(Cost).Append("\n");
            sb.Append("  LocationId: ").Append(LocationId).Append("\n");
            sb.Append("  Quantity: ").Append(Quantity).Append("\n");
            // Appending the dictionary writes its type name rather than its entries. Use ToJson to
            // see the Trackbys contents.
            sb.Append("  Trackbys: ").Append(Trackbys).Append("\n");
            sb.Append("  RecordSource: ").Append(RecordSource).Append("\n");
            sb.Append("  WorkingSiteIds: ").Append(WorkingSiteIds).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Property names come from the JsonProperty attributes. Under default settings, unset
            // values are written as null rather than omitted.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
