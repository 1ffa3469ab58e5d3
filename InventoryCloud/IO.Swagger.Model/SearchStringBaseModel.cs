using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// SearchStringBaseModel
    /// </summary>
    public class SearchStringBaseModel
    {
        /// <summary>
        /// Gets or Sets SearchString
        /// </summary>
        [JsonProperty(PropertyName = "SearchString")]
        public string SearchString { get; set; }

        /// <summary>
        /// Gets or Sets IsExactMatch
        /// </summary>
        [JsonProperty(PropertyName = "IsExactMatch")]
        public bool? IsExactMatch { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class SearchStringBaseModel {\n");
            sb.Append("  SearchString: ").Append(SearchString).Append("\n");
            // IsExactMatch is a three-state bool. Null prints as empty, so an unset flag reads
            // differently from false.
            sb.Append("  IsExactMatch: ").Append(IsExactMatch).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Null fields are written as JSON null, not left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
