using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ItemTrackbyRequestIMPROVED
    /// </summary>
    public class ItemTrackbyRequestIMPROVED
    {
        /// <summary>
        /// Gets or Sets AssetId
        /// </summary>
        [JsonProperty(PropertyName = "AssetId")]
        public int? AssetId { get; set; }

        /// <summary>
        /// Gets or Sets LocationId
        /// </summary>
        [JsonProperty(PropertyName = "LocationId")]
        public int? LocationId { get; set; }

        /// <summary>
        /// Gets or Sets TrackbyTypeId
        /// </summary>
        [JsonProperty(PropertyName = "TrackbyTypeId")]
        public int? TrackbyTypeId { get; set; }

        /// <summary>
        /// Gets or Sets TrackbyValues
        /// </summary>
        [JsonProperty(PropertyName = "TrackbyValues")]
        public Dictionary<string, string> TrackbyValues { get; set; }

        /// <summary>
        /// Gets or Sets GuardianId
        /// </summary>
        [JsonProperty(PropertyName = "GuardianId")]
        public int? GuardianId { get; set; }

        /// <summary>
        /// Gets or Sets GuardianType
        /// </summary>
        [JsonProperty(PropertyName = "GuardianType")]
        public int? GuardianType { get; set; }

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
            // The key written for TrackbyTypeId is "TrackbyTypeId", whose casing differs from
            // "TrackByTypeId" in ItemTrackByTypeModel. Serialization emits the attribute text
            // verbatim, so keep it exact.
            var sb = new StringBuilder();
            sb.Append("class ItemTrackbyRequestIMPROVED {\n");
            sb.Append("  AssetId: ").Append(AssetId).Append("\n");
            sb.Append("  LocationId: ").Append(LocationId).Append("\n");
            sb.Append("  TrackbyTypeId: ").Append(TrackbyTypeId).Append("\n");
            // A Dictionary appends as its type name, not its key/value pairs.
            sb.Append("  TrackbyValues: ").Append(TrackbyValues).Append("\n");
            sb.Append("  GuardianId: ").Append(GuardianId).Append("\n");
            sb.Append("  GuardianType: ").Append(GuardianType).Append("\n");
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
            // TrackbyValues becomes a nested JSON object keyed by the dictionary keys, for example
            // {"a": "1"}. Key order follows dictionary enumeration, which Dictionary does not
            // guarantee. An empty dictionary gives {} and a null one gives null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
