using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// OrderSearchRequestModel
    /// </summary>
    public class OrderSearchRequestModel
    {
        /// <summary>
        /// Gets or Sets OrderNumber
        /// </summary>
        [JsonProperty(PropertyName = "OrderNumber")]
        public string OrderNumber { get; set; }

        /// <summary>
        /// Gets or Sets OrderStatus
        /// </summary>
        [JsonProperty(PropertyName = "OrderStatus")]
        public List<OrderStatusEnum> OrderStatus { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Null members print as an empty value.
            var sb = new StringBuilder();
            sb.Append("class OrderSearchRequestModel {\n");
            sb.Append("  OrderNumber: ").Append(OrderNumber).Append("\n");
            // List.ToString returns the type name, so the chosen statuses are not listed. A null
            // list prints as an empty value.
            sb.Append("  OrderStatus: ").Append(OrderStatus).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // With no string enum converter, OrderStatus is written as an array of integers. For
            // example, Draft and InProgress become [1, 3].
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
