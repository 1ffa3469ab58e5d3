using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileRolePrivilegeModel
    /// </summary>
    public class MobileRolePrivilegeModel
    {
        /// <summary>
        /// Gets or Sets RoleId
        /// </summary>
        [JsonProperty(PropertyName = "RoleId")]
        public int? RoleId { get; set; }

        /// <summary>
        /// Gets or Sets FormId
        /// </summary>
        [JsonProperty(PropertyName = "FormId")]
        public int? FormId { get; set; }

        /// <summary>
        /// Gets or Sets PrivilegeTypeId
        /// </summary>
        [JsonProperty(PropertyName = "PrivilegeTypeId")]
        public int? PrivilegeTypeId { get; set; }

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
            // Labelled dump of RoleId, FormId, PrivilegeTypeId and SyncStatus, in that order.
            var sb = new StringBuilder();
            sb.Append("class MobileRolePrivilegeModel {\n");
            // Null int? values append nothing, so "  RoleId: " with no number after it means the
            // id is unset, not zero.
            sb.Append("  RoleId: ").Append(RoleId).Append("\n");
            sb.Append("  FormId: ").Append(FormId).Append("\n");
            sb.Append("  PrivilegeTypeId: ").Append(PrivilegeTypeId).Append("\n");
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
            // Each key follows its JsonProperty name. Unset ids are written as null and never as
            // 0.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
