using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// PickPackShipLineRequestModel
    /// </summary>
    public class PickPackShipLineRequestModel
    {
        /// <summary>
        /// Gets or Sets OrderLineId
        /// </summary>
        [JsonProperty(PropertyName = "OrderLineId")]
        public int? OrderLineId { get; set; }

        /// <summary>
        /// Gets or Sets PickLocations
        /// </summary>
        [JsonProperty(PropertyName = "PickLocations")]
        public List<PickPackShipOrderLineItemRequestModel> PickLocations { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class PickPackShipLineRequestModel {\n");
            // A null OrderLineId appends nothing, leaving the label empty.
            sb.Append("  OrderLineId: ").Append(OrderLineId).Append("\n");
            // List's own ToString gives the type name, not the items. ToJson shows each pick
            // location.
            sb.Append("  PickLocations: ").Append(PickLocations).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Each PickLocations entry is written in full under "PickLocations". A null list is
            // written as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
