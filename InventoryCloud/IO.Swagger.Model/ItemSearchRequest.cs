using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ItemSearchRequest
    /// </summary>
    public class ItemSearchRequest
    {
        /// <summary>
        /// Gets or Sets SearchString
        /// </summary>
        [JsonProperty(PropertyName = "SearchString")]
        public string SearchString { get; set; }

        /// <summary>
        /// Gets or Sets SearchByField
        /// </summary>
        [JsonProperty(PropertyName = "SearchByField")]
        public ItemSearchByField? SearchByField { get; set; }

        /// <summary>
        /// Gets or Sets ExactMatch
        /// </summary>
        [JsonProperty(PropertyName = "ExactMatch")]
        public bool? ExactMatch { get; set; }

        /// <summary>
        /// Gets or Sets InvalidTypes
        /// </summary>
        [JsonProperty(PropertyName = "InvalidTypes")]
        public List<int?> InvalidTypes { get; set; }

        /// <summary>
        /// Gets or Sets WorkingSites
        /// </summary>
        [JsonProperty(PropertyName = "WorkingSites")]
        public string WorkingSites { get; set; }

        /// <summary>
        /// Gets or Sets AuditLocation
        /// </summary>
        [JsonProperty(PropertyName = "AuditLocation")]
        public int? AuditLocation { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ItemSearchRequest {\n");
            sb.Append("  SearchString: ").Append(SearchString).Append("\n");
            // An enum appends as its member name. ToJson under default settings writes the
            // underlying number instead, unless a converter is configured.
            sb.Append("  SearchByField: ").Append(SearchByField).Append("\n");
            sb.Append("  ExactMatch: ").Append(ExactMatch).Append("\n");
            // Prints the list's type name, not the ids it holds. ToJson shows the entries.
            sb.Append("  InvalidTypes: ").Append(InvalidTypes).Append("\n");
            sb.Append("  WorkingSites: ").Append(WorkingSites).Append("\n");
            sb.Append("  AuditLocation: ").Append(AuditLocation).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // InvalidTypes is List<int?>, so null entries stay null inside the JSON array. An
            // unset ExactMatch is written as null, not false.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
