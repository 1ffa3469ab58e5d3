using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileLocationModel
    /// </summary>
    public class MobileLocationModel
    {
        /// <summary>
        /// Gets or Sets LocationId
        /// </summary>
        [JsonProperty(PropertyName = "LocationId")]
        public int? LocationId { get; set; }

        /// <summary>
        /// Gets or Sets LocationCode
        /// </summary>
        [JsonProperty(PropertyName = "LocationCode")]
        public string LocationCode { get; set; }

        /// <summary>
        /// Gets or Sets SiteId
        /// </summary>
        [JsonProperty(PropertyName = "SiteId")]
        public int? SiteId { get; set; }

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
            // Each property gets a labelled line, and null values append nothing.
            var sb = new StringBuilder();
            sb.Append("class MobileLocationModel {\n");
            sb.Append("  LocationId: ").Append(LocationId).Append("\n");
            // LocationCode is appended as held, so an empty code and a null code print the same
            // text.
            sb.Append("  LocationCode: ").Append(LocationCode).Append("\n");
            sb.Append("  SiteId: ").Append(SiteId).Append("\n");
            sb.Append("  SyncStatus: ").Append(SyncStatus).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // The JSON keeps that difference: a null LocationCode is written as null and an empty
            // one as "".
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
