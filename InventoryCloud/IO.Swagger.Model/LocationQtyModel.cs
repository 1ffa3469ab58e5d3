using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// LocationQtyModel
    /// </summary>
    public class LocationQtyModel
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
        /// Gets or Sets SiteName
        /// </summary>
        [JsonProperty(PropertyName = "SiteName")]
        public string SiteName { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Carries SiteName as text where LocationModel carries a numeric SiteId. The class
            // declares no quantity property.
            var sb = new StringBuilder();
            sb.Append("class LocationQtyModel {\n");
            sb.Append("  LocationId: ").Append(LocationId).Append("\n");
            sb.Append("  LocationCode: ").Append(LocationCode).Append("\n");
            sb.Append("  SiteName: ").Append(SiteName).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // The keys are "LocationId", "LocationCode" and "SiteName", taken from the attributes.
            // An unset property is written as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
