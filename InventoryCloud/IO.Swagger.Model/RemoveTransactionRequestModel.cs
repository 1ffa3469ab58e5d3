using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// RemoveTransactionRequestModel
    /// </summary>
    public class RemoveTransactionRequestModel
    {
        /// <summary>
        /// Gets or Sets AssetId
        /// </summary>
        [JsonProperty(PropertyName = "AssetId")]
        public int? AssetId { get; set; }

        /// <summary>
        /// Gets or Sets UserRemovalDateUtc
        /// </summary>
        [JsonProperty(PropertyName = "UserRemovalDateUtc")]
        public DateTime? UserRemovalDateUtc { get; set; }

        /// <summary>
        /// Gets or Sets AssetTransDate
        /// </summary>
        [JsonProperty(PropertyName = "AssetTransDate")]
        public DateTime? AssetTransDate { get; set; }

        /// <summary>
        /// Gets or Sets LocationId
        /// </summary>
        [JsonProperty(PropertyName = "LocationId")]
        public int? LocationId { get; set; }

        /// <summary>
        /// Gets or Sets TrackbyId
        /// </summary>
        [JsonProperty(PropertyName = "TrackbyId")]
        public int? TrackbyId { get; set; }

        /// <summary>
        /// Gets or Sets TransactionQuantity
        /// </summary>
        [JsonProperty(PropertyName = "TransactionQuantity")]
        public double? TransactionQuantity { get; set; }

        /// <summary>
        /// Gets or Sets CustomerId
        /// </summary>
        [JsonProperty(PropertyName = "CustomerId")]
        public int? CustomerId { get; set; }

        /// <summary>
        /// Gets or Sets UserId
        /// </summary>
        [JsonProperty(PropertyName = "UserId")]
        public string UserId { get; set; }

        /// <summary>
        /// Gets or Sets TrackByParameters
        /// </summary>
        [JsonProperty(PropertyName = "TrackByParameters")]
        public Dictionary<string, string> TrackByParameters { get; set; }

        /// <summary>
        /// Gets or Sets TransactionRecordSource
        /// </summary>
        [JsonProperty(PropertyName = "TransactionRecordSource")]
        public string TransactionRecordSource { get; set; }

        /// <summary>
        /// Gets or Sets AlternateUnitOfMeasureId
        /// </summary>
        [JsonProperty(PropertyName = "AlternateUnitOfMeasureId")]
        public int? AlternateUnitOfMeasureId { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Every field is nullable or a reference type. An instance with nothing set still
            // writes every key, with null values.
            var sb = new StringBuilder();
            sb.Append("class RemoveTransactionRequestModel {\n");
            sb.Append("  AssetId: ").Append(AssetId).Append("\n");
            // Dates print in the current culture's format, so this text is for reading, not
            // parsing.
            sb.Append("  UserRemovalDateUtc: ").Append(UserRemovalDateUtc).Append("\n");
            sb.Append("  AssetTransDate: ").Append(AssetTransDate).Append("\n");
            sb.Append("  LocationId: ").Append(LocationId).Append("\n");
            sb.Append("  TrackbyId: ").Append(TrackbyId).Append("\n");
            // TransactionQuantity is a double, so fractional quantities pass through. It prints
            // with the current culture's decimal separator.
            sb.Append("  TransactionQuantity: ").Append(TransactionQuantity).Append("\n");
            sb.Append("  CustomerId: ").Append(CustomerId).Append("\n");
            sb.Append("  UserId: ").Append(UserId).Append("\n");
            // A Dictionary prints its type name, not its entries. ToJson writes the entries as a
            // JSON object keyed by string.
            sb.Append("  TrackByParameters: ").Append(TrackByParameters).Append("\n");
            sb.Append("  TransactionRecordSource: ").Append(TransactionRecordSource).Append("\n");
            sb.Append("  AlternateUnitOfMeasureId: ").Append(AlternateUnitOfMeasureId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Dates are written in ISO 8601 form whatever the culture, unlike ToString. Null
            // fields are written as JSON null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
