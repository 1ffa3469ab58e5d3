using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileCategoryModel
    /// </summary>
    public class MobileCategoryModel
    {
        /// <summary>
        /// Gets or Sets CategoryId
        /// </summary>
        [JsonProperty(PropertyName = "CategoryId")]
        public int? CategoryId { get; set; }

        /// <summary>
        /// Gets or Sets CategoryDescription
        /// </summary>
        [JsonProperty(PropertyName = "CategoryDescription")]
        public string CategoryDescription { get; set; }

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
            // One labelled line per property, in declaration order, ending with "}\n".
            var sb = new StringBuilder();
            sb.Append("class MobileCategoryModel {\n");
            sb.Append("  CategoryId: ").Append(CategoryId).Append("\n");
            sb.Append("  CategoryDescription: ").Append(CategoryDescription).Append("\n");
            // SyncStatus is an int?. When unset it prints an empty value here, and ToJson writes
            // null rather than 0, so "no status" stays distinct from status 0.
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
            // The keys are "CategoryId", "CategoryDescription" and "SyncStatus", written exactly
            // as the attributes give them.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
