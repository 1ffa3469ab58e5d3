using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ItemTrackbyValue
    /// </summary>
    public class ItemTrackbyValue 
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
        public List<int?> LocationId { get; set; }

        /// <summary>
        /// Gets or Sets ContainerId
        /// </summary>
        [JsonProperty(PropertyName = "ContainerId")]
        public List<int?> ContainerId { get; set; }

        /// <summary>
        /// Gets or Sets TrackbyId
        /// </summary>
        [JsonProperty(PropertyName = "TrackbyId")]
        public List<int?> TrackbyId { get; set; }

        /// <summary>
        /// Gets or Sets TrackbyTypeId
        /// </summary>
        [JsonProperty(PropertyName = "TrackbyTypeId")]
        public int? TrackbyTypeId { get; set; }

        /// <summary>
        /// Gets or Sets TrackbyValue
        /// </summary>
        [JsonProperty(PropertyName = "TrackbyValue")]
        public string TrackbyValue { get; set; }

        /// <summary>
        /// Gets or Sets Quantity
        /// </summary>
        [JsonProperty(PropertyName = "Quantity")]
        public double? Quantity { get; set; }

        /// <summary>
        /// Gets or Sets CheckedOutQuantity
        /// </summary>
        [JsonProperty(PropertyName = "CheckedOutQuantity")]
        public double? CheckedOutQuantity { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a readable dump, not JSON. A null value appends nothing, so an unset AssetId
            // or Quantity shows as an empty field after its label.
            var sb = new StringBuilder();
            sb.Append("class ItemTrackbyValue {\n");
            sb.Append("  AssetId: ").Append(AssetId).Append("\n");
            // List<int?> does not override ToString, so LocationId, ContainerId and TrackbyId
            // print the list's type name, not their ids. Use ToJson to see the items.
            sb.Append("  LocationId: ").Append(LocationId).Append("\n");
            sb.Append("  ContainerId: ").Append(ContainerId).Append("\n");
            sb.Append("  TrackbyId: ").Append(TrackbyId).Append("\n");
            sb.Append("  TrackbyTypeId: ").Append(TrackbyTypeId).Append("\n");
            sb.Append("  TrackbyValue: ").Append(TrackbyValue).Append("\n");
            // Quantity and CheckedOutQuantity are formatted with the current culture. For example,
            // 2.5 prints as "2,5" under a comma-decimal culture, while ToJson always writes 2.5.
            sb.Append("  Quantity: ").Append(Quantity).Append("\n");
            sb.Append("  CheckedOutQuantity: ").Append(CheckedOutQuantity).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
        
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // The three id lists are written as JSON arrays, and null entries inside them are
            // written as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
