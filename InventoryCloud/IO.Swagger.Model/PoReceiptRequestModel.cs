using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// PoReceiptRequestModel
    /// </summary>
    public class PoReceiptRequestModel
    {
        /// <summary>
        /// Gets or Sets OrderId
        /// </summary>
        [JsonProperty(PropertyName = "OrderId")]
        public int? OrderId { get; set; }

        /// <summary>
        /// Gets or Sets OrderStatus
        /// </summary>
        [JsonProperty(PropertyName = "OrderStatus")]
        public OrderStatusEnum? OrderStatus { get; set; }

        /// <summary>
        /// Gets or Sets OrderStatusReasonCode
        /// </summary>
        [JsonProperty(PropertyName = "OrderStatusReasonCode")]
        public OrderStatusReasonCodeEnum? OrderStatusReasonCode { get; set; }

        /// <summary>
        /// Gets or Sets RecordSource
        /// </summary>
        [JsonProperty(PropertyName = "RecordSource")]
        public string RecordSource { get; set; }

        /// <summary>
        /// Gets or Sets ReceiptLines
        /// </summary>
        [JsonProperty(PropertyName = "ReceiptLines")]
        public List<PoReceiptOrderLineRequestModel> ReceiptLines { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class PoReceiptRequestModel {\n");
            sb.Append("  OrderId: ").Append(OrderId).Append("\n");
            // A set status prints as its enum member name, or as a number if it matches no member.
            // Null prints nothing.
            sb.Append("  OrderStatus: ").Append(OrderStatus).Append("\n");
            sb.Append("  OrderStatusReasonCode: ").Append(OrderStatusReasonCode).Append("\n");
            sb.Append("  RecordSource: ").Append(RecordSource).Append("\n");
            // Only the list's type name appears here. ToJson lists each receipt line.
            sb.Append("  ReceiptLines: ").Append(ReceiptLines).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Null OrderStatus, OrderStatusReasonCode or RecordSource values are written as null
            // under the default settings.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
