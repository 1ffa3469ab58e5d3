using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DeviceQueryResultModel
    /// </summary>
    public class DeviceQueryResultModel
    {
        /// <summary>
        /// Gets or Sets QueryStatus
        /// </summary>
        [JsonProperty(PropertyName = "QueryStatus")]
        public int? QueryStatus { get; set; }

        /// <summary>
        /// Gets or Sets ErrorMessage
        /// </summary>
        [JsonProperty(PropertyName = "ErrorMessage")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or Sets SuggestedDeviceName
        /// </summary>
        [JsonProperty(PropertyName = "SuggestedDeviceName")]
        public string SuggestedDeviceName { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class DeviceQueryResultModel {\n");
            // QueryStatus is printed as its raw integer, or as an empty value when null.
            sb.Append("  QueryStatus: ").Append(QueryStatus).Append("\n");
            sb.Append("  ErrorMessage: ").Append(ErrorMessage).Append("\n");
            sb.Append("  SuggestedDeviceName: ").Append(SuggestedDeviceName).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Under default settings ErrorMessage and SuggestedDeviceName are written as null when
            // unset rather than being left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
