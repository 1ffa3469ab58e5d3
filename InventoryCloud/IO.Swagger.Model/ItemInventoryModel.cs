using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ItemInventoryModel
    /// </summary>
    public class ItemInventoryModel
    {
        /// <summary>
        /// Gets or Sets AssetId
        /// </summary>
        [JsonProperty(PropertyName = "AssetId")]
        public int? AssetId { get; set; }

        /// <summary>
        /// Gets or Sets AssetTag
        /// </summary>
        [JsonProperty(PropertyName = "AssetTag")]
        public string AssetTag { get; set; }

        /// <summary>
        /// Gets or Sets AssetDescription
        /// </summary>
        [JsonProperty(PropertyName = "AssetDescription")]
        public string AssetDescription { get; set; }

        /// <summary>
        /// Gets or Sets AssetTransactionLocationKeyId
        /// </summary>
        [JsonProperty(PropertyName = "AssetTransactionLocationKeyId")]
        public int? AssetTransactionLocationKeyId { get; set; }

        /// <summary>
        /// Gets or Sets SiteId
        /// </summary>
        [JsonProperty(PropertyName = "SiteId")]
        public int? SiteId { get; set; }

        /// <summary>
        /// Gets or Sets SiteName
        /// </summary>
        [JsonProperty(PropertyName = "SiteName")]
        public string SiteName { get; set; }

        /// <summary>
        /// Gets or Sets LocationId
        /// </summary>
        [JsonProperty(PropertyName = "LocationId")]
        public int? LocationId { get; set; }

        /// <summary>
        /// Gets or Sets LocationCode
        /// </summary>
        [JsonProperty(PropertyName = "LocationCode")]
        public string LocationCode { get; set; }

        /// <summary>
        /// Gets or Sets ContainerId
        /// </summary>
        [JsonProperty(PropertyName = "ContainerId")]
        public int? ContainerId { get; set; }

        /// <summary>
        /// Gets or Sets ContainerLPN
        /// </summary>
        [JsonProperty(PropertyName = "ContainerLPN")]
        public string ContainerLPN { get; set; }

        /// <summary>
        /// Gets or Sets TrackbyId
        /// </summary>
        [JsonProperty(PropertyName = "TrackbyId")]
        public int? TrackbyId { get; set; }

        /// <summary>
        /// Gets or Sets HasTrackby
        /// </summary>
        [JsonProperty(PropertyName = "HasTrackby")]
        public bool? HasTrackby { get; set; }

        /// <summary>
        /// Gets or Sets SerialNumber
        /// </summary>
        [JsonProperty(PropertyName = "SerialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or Sets Lot
        /// </summary>
        [JsonProperty(PropertyName = "Lot")]
        public string Lot { get; set; }

        /// <summary>
        /// Gets or Sets DateCode
        /// </summary>
        [JsonProperty(PropertyName = "DateCode")]
        public string DateCode { get; set; }

        /// <summary>
        /// Gets or Sets TotalQty
        /// </summary>
        [JsonProperty(PropertyName = "TotalQty")]
        public double? TotalQty { get; set; }

        /// <summary>
        /// Gets or Sets CheckedOutQty
        /// </summary>
        [JsonProperty(PropertyName = "CheckedOutQty")]
        public double? CheckedOutQty { get; set; }

        /// <summary>
        /// Gets or Sets RequiredTrackby
        /// </summary>
        [JsonProperty(PropertyName = "RequiredTrackby")]
        public List<int> RequiredTrackby { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // All eighteen fields are printed in declaration order. A null nullable field leaves
            // an empty value after its label, so the line count stays fixed.
            var sb = new StringBuilder();
            sb.Append("class ItemInventoryModel {\n");
            sb.Append("  AssetId: ").Append(AssetId).Append("\n");
            sb.Append("  AssetTag: ").Append(AssetTag).Append("\n");
            sb.Append("  AssetDescription: ").Append(AssetDescription).Append("\n");
            sb.Append("  AssetTransactionLocationKeyId: ").Append(AssetTransactionLocationKeyId).Append("\n");
            sb.Append("  SiteId: ").Append(SiteId).Append("\n");
            sb.Append("  SiteName: ").Append(SiteName).Append("\n");
            sb.Append("  LocationId: ").Append(LocationId).Append("\n");
            sb.Append("  LocationCode: ").Append(LocationCode).Append("\n");
            sb.Append("  ContainerId: ").Append(ContainerId).Append("\n");
            sb.Append("  ContainerLPN: ").Append(ContainerLPN).Append("\n");
            sb.Append("  TrackbyId: ").Append(TrackbyId).Append("\n");
            // HasTrackby prints as "True", "False", or empty when null.
            sb.Append("  HasTrackby: ").Append(HasTrackby).Append("\n");
            sb.Append("  SerialNumber: ").Append(SerialNumber).Append("\n");
            sb.Append("  Lot: ").Append(Lot).Append("\n");
            sb.Append("  DateCode: ").Append(DateCode).Append("\n");
            // TotalQty and CheckedOutQty are doubles formatted with the current culture, so 12.5
            // may appear as "12,5". ToJson writes 12.5.
            sb.Append("  TotalQty: ").Append(TotalQty).Append("\n");
            sb.Append("  CheckedOutQty: ").Append(CheckedOutQty).Append("\n");
            // RequiredTrackby is a List<int>, so this prints its type name
            // "System.Collections.Generic.List`1[System.Int32]" rather than its numbers.
            sb.Append("  RequiredTrackby: ").Append(RequiredTrackby).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // RequiredTrackby becomes a JSON array of integers, such as [1, 4]. A null list
            // becomes null and an empty list becomes []. Doubles use invariant formatting, and the
            // keys follow the JsonProperty names, including "ContainerLPN".
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
