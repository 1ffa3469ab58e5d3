using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// CustomerSearchModel
    /// </summary>
    public class CustomerSearchModel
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
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Both search keys may be null. Each then shows as a label with an empty value, so a
            // search with neither key set still prints both labels.
            var sb = new StringBuilder();
            sb.Append("class CustomerSearchModel {\n");
            sb.Append("  CustomerId: ").Append(CustomerId).Append("\n");
            sb.Append("  CustomerNumber: ").Append(CustomerNumber).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Under default settings both keys are written even when null, so the JSON always
            // holds CustomerId and CustomerNumber.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
