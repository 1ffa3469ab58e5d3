using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DcfValueModel
    /// </summary>
    public class DcfValueModel
    {
        /// <summary>
        /// Gets or Sets DcfId
        /// </summary>
        [JsonProperty(PropertyName = "DcfId")]
        public int? DcfId { get; set; }

        /// <summary>
        /// Gets or Sets DcfTextValue
        /// </summary>
        [JsonProperty(PropertyName = "DcfTextValue")]
        public string DcfTextValue { get; set; }

        /// <summary>
        /// Gets or Sets DcfNumberValue
        /// </summary>
        [JsonProperty(PropertyName = "DcfNumberValue")]
        public double? DcfNumberValue { get; set; }

        /// <summary>
        /// Gets or Sets DcfDateValue
        /// </summary>
        [JsonProperty(PropertyName = "DcfDateValue")]
        public DateTime? DcfDateValue { get; set; }

        /// <summary>
        /// Gets or Sets DcfValueAssociationId
        /// </summary>
        [JsonProperty(PropertyName = "DcfValueAssociationId")]
        public int? DcfValueAssociationId { get; set; }

        /// <summary>
        /// Gets or Sets DcfValueRecordStatus
        /// </summary>
        [JsonProperty(PropertyName = "DcfValueRecordStatus")]
        public int? DcfValueRecordStatus { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // The text, number and date values are each nullable, and all of them are printed. A
            // null one leaves an empty value after its label.
            var sb = new StringBuilder();
            sb.Append("class DcfValueModel {\n");
            sb.Append("  DcfId: ").Append(DcfId).Append("\n");
            sb.Append("  DcfTextValue: ").Append(DcfTextValue).Append("\n");
            // The number uses the current culture's format here, so 1234.5 may show as "1234,5".
            // ToJson writes it with invariant formatting.
            sb.Append("  DcfNumberValue: ").Append(DcfNumberValue).Append("\n");
            // Date text follows the current culture, while ToJson writes ISO 8601 by default.
            sb.Append("  DcfDateValue: ").Append(DcfDateValue).Append("\n");
            sb.Append("  DcfValueAssociationId: ").Append(DcfValueAssociationId).Append("\n");
            sb.Append("  DcfValueRecordStatus: ").Append(DcfValueRecordStatus).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // All six fields are written under default settings, including the nulls among the
            // text, number and date values.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
