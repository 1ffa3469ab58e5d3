using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileRoleModel
    /// </summary>
    public class MobileRoleModel
    {
        /// <summary>
        /// Gets or Sets RoleId
        /// </summary>
        [JsonProperty(PropertyName = "RoleId")]
        public int? RoleId { get; set; }

        /// <summary>
        /// Gets or Sets RoleAccessAllSites
        /// </summary>
        [JsonProperty(PropertyName = "RoleAccessAllSites")]
        public bool? RoleAccessAllSites { get; set; }

        /// <summary>
        /// Gets or Sets RoleAccessNewSites
        /// </summary>
        [JsonProperty(PropertyName = "RoleAccessNewSites")]
        public bool? RoleAccessNewSites { get; set; }

        /// <summary>
        /// Gets or Sets RoleAccessAllAssetTypes
        /// </summary>
        [JsonProperty(PropertyName = "RoleAccessAllAssetTypes")]
        public bool? RoleAccessAllAssetTypes { get; set; }

        /// <summary>
        /// Gets or Sets RoleAccessNewAssetTypes
        /// </summary>
        [JsonProperty(PropertyName = "RoleAccessNewAssetTypes")]
        public bool? RoleAccessNewAssetTypes { get; set; }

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
            // Dump of the role's id, its four access flags and SyncStatus, one labelled line each.
            var sb = new StringBuilder();
            sb.Append("class MobileRoleModel {\n");
            sb.Append("  RoleId: ").Append(RoleId).Append("\n");
            // The four access flags are bool? and each prints "True", "False", or nothing when
            // null. An unset flag therefore never shows as False; only the missing word marks it.
            sb.Append("  RoleAccessAllSites: ").Append(RoleAccessAllSites).Append("\n");
            sb.Append("  RoleAccessNewSites: ").Append(RoleAccessNewSites).Append("\n");
            sb.Append("  RoleAccessAllAssetTypes: ").Append(RoleAccessAllAssetTypes).Append("\n");
            sb.Append("  RoleAccessNewAssetTypes: ").Append(RoleAccessNewAssetTypes).Append("\n");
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
            // In the JSON the flags become true, false or null, so null stays distinct from false
            // for whoever reads it.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
