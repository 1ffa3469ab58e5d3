using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// PickPackShipOrderLineItemRequestModel
    /// </summary>
    public class PickPackShipOrderLineItemRequestModel
    {
        /// <summary>
        /// Gets or Sets LocationId
        /// </summary>
        [JsonProperty(PropertyName = "LocationId")]
        public int? LocationId { get; set; }

        /// <summary>
        /// Gets or Sets QuantityReceived
        /// </summary>
        [JsonProperty(PropertyName = "QuantityReceived")]
        public double? QuantityReceived { get; set; }

        /// <summary>
        /// Gets or Sets TrackbyValue
        /// </summary>
        [JsonProperty(PropertyName = "TrackbyValue")]
        public Dictionary<string, string> TrackbyValue { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class PickPackShipOrderLineItemRequestModel {\n");
            sb.Append("  LocationId: ").Append(LocationId).Append("\n");
            // QuantityReceived is formatted with the current culture, so 2.5 may print as "2,5" on
            // some machines.
            sb.Append("  QuantityReceived: ").Append(QuantityReceived).Append("\n");
            // A Dictionary appends its type name, not its pairs. ToJson writes the pairs out.
            sb.Append("  TrackbyValue: ").Append(TrackbyValue).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // TrackbyValue becomes a JSON object with one string member per key. A null dictionary
            // is written as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
