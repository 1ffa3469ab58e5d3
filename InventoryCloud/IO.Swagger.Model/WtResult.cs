using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// WtResult
    /// </summary>
    public class WtResult
    {
        /// <summary>
        /// Gets or Sets Message
        /// </summary>
        [JsonProperty(PropertyName = "Message")]
        public string Message { get; set; }

        /// <summary>
        /// Gets or Sets HttpStatusCode
        /// </summary>
        [JsonProperty(PropertyName = "HttpStatusCode")]
        public int? HttpStatusCode { get; set; }

        /// <summary>
        /// Gets or Sets ResultCode
        /// </summary>
        [JsonProperty(PropertyName = "ResultCode")]
        public WtResultCode ResultCode { get; set; }

        /// <summary>
        /// Gets or Sets FieldName
        /// </summary>
        [JsonProperty(PropertyName = "FieldName")]
        public string FieldName { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class WtResult {\n");
            sb.Append("  Message: ").Append(Message).Append("\n");
            // HttpStatusCode is an int?, so a missing status stays null and prints empty instead
            // of reading as 0.
            sb.Append("  HttpStatusCode: ").Append(HttpStatusCode).Append("\n");
            sb.Append("  ResultCode: ").Append(ResultCode).Append("\n");
            sb.Append("  FieldName: ").Append(FieldName).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // JSON keys come from the JsonProperty names. A null Message or FieldName is written
            // as JSON null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
