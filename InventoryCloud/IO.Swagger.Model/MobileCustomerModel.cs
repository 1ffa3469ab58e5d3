using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileCustomerModel
    /// </summary>
    public class MobileCustomerModel
    {
        /// <summary>
        /// Gets or Sets CustomerId
        /// </summary>
        [JsonProperty(PropertyName = "CustomerId")]
        public int? CustomerId { get; set; }

        /// <summary>
        /// Gets or Sets CustomerNumber
        /// </summary>
        [JsonProperty(PropertyName = "CustomerNumber")]
        public string CustomerNumber { get; set; }

        /// <summary>
        /// Gets or Sets CompanyName
        /// </summary>
        [JsonProperty(PropertyName = "CompanyName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or Sets CustomerFirstName
        /// </summary>
        [JsonProperty(PropertyName = "CustomerFirstName")]
        public string CustomerFirstName { get; set; }

        /// <summary>
        /// Gets or Sets CustomerLastName
        /// </summary>
        [JsonProperty(PropertyName = "CustomerLastName")]
        public string CustomerLastName { get; set; }

        /// <summary>
        /// Gets or Sets SyncStatus
        /// </summary>
        [JsonProperty(PropertyName = "SyncStatus")]
        public int? SyncStatus { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Text form for logging or debugging. Each field goes on its own "  Name: value" line
            // inside "class MobileCustomerModel { ... }".
            var sb = new StringBuilder();
            sb.Append("class MobileCustomerModel {\n");
            // A null int? binds to Append(object) and appends nothing, so an unset CustomerId
            // prints as "  CustomerId: " with no value after it.
            sb.Append("  CustomerId: ").Append(CustomerId).Append("\n");
            sb.Append("  CustomerNumber: ").Append(CustomerNumber).Append("\n");
            sb.Append("  CompanyName: ").Append(CompanyName).Append("\n");
            sb.Append("  CustomerFirstName: ").Append(CustomerFirstName).Append("\n");
            sb.Append("  CustomerLastName: ").Append(CustomerLastName).Append("\n");
            sb.Append("  SyncStatus: ").Append(SyncStatus).Append("\n");
            // Lines end with "\n" rather than Environment.NewLine, so the text is the same on
            // every platform.
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Keys come from the JsonProperty names. With default settings, null properties are
            // still written, as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
