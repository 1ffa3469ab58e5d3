using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileSiteModel
    /// </summary>
    public class MobileSiteModel
    {
        /// <summary>
        /// Gets or Sets SiteId
        /// </summary>
        [JsonProperty(PropertyName = "SiteId")]
        public int? SiteId { get; set; }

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
            // A null SiteName and an empty SiteName print the same here. Use ToJson to tell them
            // apart.
            var sb = new StringBuilder();
            sb.Append("class MobileSiteModel {\n");
            sb.Append("  SiteId: ").Append(SiteId).Append("\n");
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
            // Writes indented, multi-line JSON. A null SiteId or SiteName is written as null
            // rather than left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
