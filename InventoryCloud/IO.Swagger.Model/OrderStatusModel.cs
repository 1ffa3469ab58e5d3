using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// OrderStatusModel
    /// </summary>
    public class OrderStatusModel 
    {
        /// <summary>
        /// Gets or Sets OrderStatusId
        /// </summary>
        [JsonProperty(PropertyName = "OrderStatusId")]
        public int? OrderStatusId { get; set; }

        /// <summary>
        /// Gets or Sets OrderStatusDesc
        /// </summary>
        [JsonProperty(PropertyName = "OrderStatusDesc")]
        public string OrderStatusDesc { get; set; }

        /// <summary>
        /// Gets or Sets Reasons
        /// </summary>
        [JsonProperty(PropertyName = "Reasons")]
        public List<OrderReasonCodeModel> Reasons { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a readable dump, not JSON. A null value leaves its field blank.
            var sb = new StringBuilder();
            sb.Append("class OrderStatusModel {\n");
            sb.Append("  OrderStatusId: ").Append(OrderStatusId).Append("\n");
            sb.Append("  OrderStatusDesc: ").Append(OrderStatusDesc).Append("\n");
            // List<T> does not override ToString, so this shows the type name, not the reason
            // codes. Use ToJson to see the items.
            sb.Append("  Reasons: ").Append(Reasons).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
        
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Reasons are serialized as a JSON array of nested objects.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
