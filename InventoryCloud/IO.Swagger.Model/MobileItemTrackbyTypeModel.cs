using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileItemTrackbyTypeModel
    /// </summary>
    public class MobileItemTrackbyTypeModel
    {
        /// <summary>
        /// Gets or Sets ItemId
        /// </summary>
        [JsonProperty(PropertyName = "ItemId")]
        public int? ItemId { get; set; }

        /// <summary>
        /// Gets or Sets TrackbyTypeId
        /// </summary>
        [JsonProperty(PropertyName = "TrackbyTypeId")]
        public int? TrackbyTypeId { get; set; }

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
            // Null ids append nothing, so an id that prints with no number after its label is
            // unset, not zero.
            var sb = new StringBuilder();
            sb.Append("class MobileItemTrackbyTypeModel {\n");
            sb.Append("  ItemId: ").Append(ItemId).Append("\n");
            sb.Append("  TrackbyTypeId: ").Append(TrackbyTypeId).Append("\n");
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
            // With default settings all three keys are always written, each as a number or null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
