using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// PickPackShipOrderLineModel
    /// </summary>
    public class PickPackShipOrderLineModel
    {
        /// <summary>
        /// Gets or Sets OrderLineId
        /// </summary>
        [JsonProperty(PropertyName = "OrderLineId")]
        public int? OrderLineId { get; set; }

        /// <summary>
        /// Gets or Sets OrderId
        /// </summary>
        [JsonProperty(PropertyName = "OrderId")]
        public int? OrderId { get; set; }

        /// <summary>
        /// Gets or Sets AssetId
        /// </summary>
        [JsonProperty(PropertyName = "AssetId")]
        public int? AssetId { get; set; }

        /// <summary>
        /// Gets or Sets KitOrderLineId
        /// </summary>
        [JsonProperty(PropertyName = "KitOrderLineId")]
        public int? KitOrderLineId { get; set; }

        /// <summary>
        /// Gets or Sets QuantityRequested
        /// </summary>
        [JsonProperty(PropertyName = "QuantityRequested")]
        public double? QuantityRequested { get; set; }

        /// <summary>
        /// Gets or Sets QuantityComplete
        /// </summary>
        [JsonProperty(PropertyName = "QuantityComplete")]
        public double? QuantityComplete { get; set; }

        /// <summary>
        /// Gets or Sets UomId
        /// </summary>
        [JsonProperty(PropertyName = "UomId")]
        public int? UomId { get; set; }

        /// <summary>
        /// Gets or Sets ItemPrice
        /// </summary>
        [JsonProperty(PropertyName = "ItemPrice")]
        public double? ItemPrice { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // All eight properties are nullable. An unset one leaves its label empty here and is
            // written as null in ToJson.
            var sb = new StringBuilder();
            sb.Append("class PickPackShipOrderLineModel {\n");
            sb.Append("  OrderLineId: ").Append(OrderLineId).Append("\n");
            sb.Append("  OrderId: ").Append(OrderId).Append("\n");
            sb.Append("  AssetId: ").Append(AssetId).Append("\n");
            sb.Append("  KitOrderLineId: ").Append(KitOrderLineId).Append("\n");
            // QuantityRequested, QuantityComplete and ItemPrice are doubles formatted with the
            // current culture, so 1.5 may appear as "1,5".
            sb.Append("  QuantityRequested: ").Append(QuantityRequested).Append("\n");
            sb.Append("  QuantityComplete: ").Append(QuantityComplete).Append("\n");
            // UomId is int?, so a missing unit prints nothing rather than 0.
            sb.Append("  UomId: ").Append(UomId).Append("\n");
            sb.Append("  ItemPrice: ").Append(ItemPrice).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Json.NET writes doubles with "." under the invariant culture, so the same value can
            // read differently here and in ToString.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
