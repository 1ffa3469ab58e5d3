using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileRoleSiteModel
    /// </summary>
    public class MobileRoleSiteModel
    {
        /// <summary>
        /// Gets or Sets RoleId
        /// </summary>
        [JsonProperty(PropertyName = "RoleId")]
        public int? RoleId { get; set; }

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
            // A null member is appended as nothing, so "RoleId: " with no value means null, not
            // zero. Lines always end in "\n", whatever the platform.
            var sb = new StringBuilder();
            sb.Append("class MobileRoleSiteModel {\n");
            sb.Append("  RoleId: ").Append(RoleId).Append("\n");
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
            // Keys come from the JsonProperty names, so renaming a C# property leaves the wire
            // format unchanged. Null members are still written, as JSON null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
