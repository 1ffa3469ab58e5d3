using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// PoReceiptOrderLineRequestModel
    /// </summary>
    public class PoReceiptOrderLineRequestModel
    {
        /// <summary>
        /// Gets or Sets OrderLineId
        /// </summary>
        [JsonProperty(PropertyName = "OrderLineId")]
        public int? OrderLineId { get; set; }

        /// <summary>
        /// Gets or Sets ItemId
        /// </summary>
        [JsonProperty(PropertyName = "ItemId")]
        public int? ItemId { get; set; }

        /// <summary>
        /// Gets or Sets ReceiptLocations
        /// </summary>
        [JsonProperty(PropertyName = "ReceiptLocations")]
        public List<PoReceiptOrderLineItemRequestModel> ReceiptLocations { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class PoReceiptOrderLineRequestModel {\n");
            sb.Append("  OrderLineId: ").Append(OrderLineId).Append("\n");
            // ItemId and OrderLineId are int?, so an unset id leaves its label empty.
            sb.Append("  ItemId: ").Append(ItemId).Append("\n");
            // The list's own ToString gives its type name, not the receipt locations.
            sb.Append("  ReceiptLocations: ").Append(ReceiptLocations).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Each ReceiptLocations entry is serialised in full under "ReceiptLocations". A null
            // list is written as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
