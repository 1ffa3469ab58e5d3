using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// ItemTransactionModel
    /// </summary>
    public class ItemTransactionModel
    {
        /// <summary>
        /// Gets or Sets AssetTransactionId
        /// </summary>
        [JsonProperty(PropertyName = "AssetTransactionId")]
        public int? AssetTransactionId { get; set; }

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
        /// Gets or Sets TransTypeDescription
        /// </summary>
        [JsonProperty(PropertyName = "TransTypeDescription")]
        public string TransTypeDescription { get; set; }

        /// <summary>
        /// Gets or Sets TransDate
        /// </summary>
        [JsonProperty(PropertyName = "TransDate")]
        public DateTime? TransDate { get; set; }

        /// <summary>
        /// Gets or Sets Quantity
        /// </summary>
        [JsonProperty(PropertyName = "Quantity")]
        public double? Quantity { get; set; }

        /// <summary>
        /// Gets or Sets SiteName
        /// </summary>
        [JsonProperty(PropertyName = "SiteName")]
        public string SiteName { get; set; }

        /// <summary>
        /// Gets or Sets LocationCode
        /// </summary>
        [JsonProperty(PropertyName = "LocationCode")]
        public string LocationCode { get; set; }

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
            // One labelled line per property, in declaration order. Null scalars show an empty
            // value.
            var sb = new StringBuilder();
            sb.Append("class ItemTransactionModel {\n");
            sb.Append("  AssetTransactionId: ").Append(AssetTransactionId).Append("\n");
            sb.Append("  AssetId: ").Append(AssetId).Append("\n");
            sb.Append("  AssetTag: ").Append(AssetTag).Append("\n");
            sb.Append("  AssetDescription: ").Append(AssetDescription).Append("\n");
            sb.Append("  TransTypeDescription: ").Append(TransTypeDescription).Append("\n");
            // A DateTime appends in the current culture's general format, so the text varies by
            // machine. ToJson writes ISO 8601 instead.
            sb.Append("  TransDate: ").Append(TransDate).Append("\n");
            // Quantity is a double here, while ItemSerialNumberModel.Quantity is an int?.
            // Fractional values can appear only in this model, and they print with the current
            // culture's decimal separator.
            sb.Append("  Quantity: ").Append(Quantity).Append("\n");
            sb.Append("  SiteName: ").Append(SiteName).Append("\n");
            sb.Append("  LocationCode: ").Append(LocationCode).Append("\n");
            sb.Append("  SerialNumber: ").Append(SerialNumber).Append("\n");
            sb.Append("  Lot: ").Append(Lot).Append("\n");
            sb.Append("  DateCode: ").Append(DateCode).Append("\n");
            // Prints the list's type name rather than the required track-by ids. ToJson writes
            // them as an array of numbers.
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
            // Under default settings, TransDate keeps its DateTimeKind in the output: a Utc value
            // ends in "Z", a Local value carries an offset, and an Unspecified value carries
            // neither. The receiver's reading of the time depends on which kind was set.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
