using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileDataChangeRequest
    /// </summary>
    public class MobileDataChangeRequest
    {
        /// <summary>
        /// Gets or Sets DeltaDownloadMax
        /// </summary>
        [JsonProperty(PropertyName = "DeltaDownloadMax")]
        public int? DeltaDownloadMax { get; set; }

        /// <summary>
        /// Gets or Sets LastRowVersion
        /// </summary>
        [JsonProperty(PropertyName = "LastRowVersion")]
        public long? LastRowVersion { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // The layout matches the other models, with one "  Name: value" line per property.
            var sb = new StringBuilder();
            sb.Append("class MobileDataChangeRequest {\n");
            sb.Append("  DeltaDownloadMax: ").Append(DeltaDownloadMax).Append("\n");
            // A null long? appends nothing, so an unset value leaves the label with nothing after
            // it.
            sb.Append("  LastRowVersion: ").Append(LastRowVersion).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // The indented output spans several lines. Unset values appear as null rather than
            // being left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
