using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// UserPrivilegeModel
    /// </summary>
    public class UserPrivilegeModel
    {
        /// <summary>
        /// Gets or Sets RoleId
        /// </summary>
        [JsonProperty(PropertyName = "RoleId")]
        public int? RoleId { get; set; }

        /// <summary>
        /// Gets or Sets WorkingSites
        /// </summary>
        [JsonProperty(PropertyName = "WorkingSites")]
        public string WorkingSites { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class UserPrivilegeModel {\n");
            // An unset RoleId prints as an empty value, not as 0.
            sb.Append("  RoleId: ").Append(RoleId).Append("\n");
            // WorkingSites is a single string, not a list. This class neither splits nor parses
            // it.
            sb.Append("  WorkingSites: ").Append(WorkingSites).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Unset fields serialize as null rather than being omitted.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
