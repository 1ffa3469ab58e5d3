using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// PurchaseOrderModel
    /// </summary>
    public class PurchaseOrderModel
    {
        /// <summary>
        /// Gets or Sets OrderId
        /// </summary>
        [JsonProperty(PropertyName = "OrderId")]
        public int? OrderId { get; set; }

        /// <summary>
        /// Gets or Sets OrderNumber
        /// </summary>
        [JsonProperty(PropertyName = "OrderNumber")]
        public string OrderNumber { get; set; }

        /// <summary>
        /// Gets or Sets OrderTypeId
        /// </summary>
        [JsonProperty(PropertyName = "OrderTypeId")]
        public OrderTypeEnum OrderTypeId { get; set; }

        /// <summary>
        /// Gets or Sets OrderPriorityId
        /// </summary>
        [JsonProperty(PropertyName = "OrderPriorityId")]
        public OrderPriorityEnum OrderPriorityId { get; set; }

        /// <summary>
        /// Gets or Sets SupplierId
        /// </summary>
        [JsonProperty(PropertyName = "SupplierId")]
        public int? SupplierId { get; set; }

        /// <summary>
        /// Gets or Sets DateDue
        /// </summary>
        [JsonProperty(PropertyName = "DateDue")]
        public DateTime? DateDue { get; set; }

        /// <summary>
        /// Gets or Sets OrderLines
        /// </summary>
        [JsonProperty(PropertyName = "OrderLines")]
        public List<PurchaseOrderLineModel> OrderLines { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class PurchaseOrderModel {\n");
            // A null nullable value appends nothing, so an unset OrderId prints as an empty field
            // rather than as null or 0.
            sb.Append("  OrderId: ").Append(OrderId).Append("\n");
            sb.Append("  OrderNumber: ").Append(OrderNumber).Append("\n");
            // Enum values print by member name. They are not nullable, so an unset one prints the
            // enum's zero value.
            sb.Append("  OrderTypeId: ").Append(OrderTypeId).Append("\n");
            sb.Append("  OrderPriorityId: ").Append(OrderPriorityId).Append("\n");
            sb.Append("  SupplierId: ").Append(SupplierId).Append("\n");
            sb.Append("  DateDue: ").Append(DateDue).Append("\n");
            // A List prints its type name, not its lines. Use ToJson to see the order lines.
            sb.Append("  OrderLines: ").Append(OrderLines).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // JSON keys come from the JsonProperty names, so renaming a C# property does not
            // change the wire format.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
