using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// LocationModel
    /// </summary>
    public class LocationModel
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
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Same three properties and JSON keys as LicensedContainerModel. Keep the two aligned
            // if payloads are exchanged between them.
            var sb = new StringBuilder();
            sb.Append("class LocationModel {\n");
            sb.Append("  LocationId: ").Append(LocationId).Append("\n");
            sb.Append("  LocationCode: ").Append(LocationCode).Append("\n");
            sb.Append("  SiteId: ").Append(SiteId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Null LocationId or SiteId are written as JSON null, not omitted, under default
            // settings.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
