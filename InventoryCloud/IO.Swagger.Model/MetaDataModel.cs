using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MetaDataModel
    /// </summary>
    public class MetaDataModel 
    {
        /// <summary>
        /// Gets or Sets FfmId
        /// </summary>
        [JsonProperty(PropertyName = "FfmId")]
        public int? FfmId { get; set; }

        /// <summary>
        /// Gets or Sets DcfId
        /// </summary>
        [JsonProperty(PropertyName = "DcfId")]
        public int? DcfId { get; set; }

        /// <summary>
        /// Gets or Sets FormSectionId
        /// </summary>
        [JsonProperty(PropertyName = "FormSectionId")]
        public int? FormSectionId { get; set; }

        /// <summary>
        /// Gets or Sets DcfDisplayOrder
        /// </summary>
        [JsonProperty(PropertyName = "DcfDisplayOrder")]
        public int? DcfDisplayOrder { get; set; }

        /// <summary>
        /// Gets or Sets FfmField
        /// </summary>
        [JsonProperty(PropertyName = "FfmField")]
        public string FfmField { get; set; }

        /// <summary>
        /// Gets or Sets FflLabel
        /// </summary>
        [JsonProperty(PropertyName = "FflLabel")]
        public string FflLabel { get; set; }

        /// <summary>
        /// Gets or Sets FflLabelPlural
        /// </summary>
        [JsonProperty(PropertyName = "FflLabelPlural")]
        public string FflLabelPlural { get; set; }

        /// <summary>
        /// Gets or Sets FfmVisible
        /// </summary>
        [JsonProperty(PropertyName = "FfmVisible")]
        public bool? FfmVisible { get; set; }

        /// <summary>
        /// Gets or Sets FfmVisibleOnGrid
        /// </summary>
        [JsonProperty(PropertyName = "FfmVisibleOnGrid")]
        public bool? FfmVisibleOnGrid { get; set; }

        /// <summary>
        /// Gets or Sets FfmRequired
        /// </summary>
        [JsonProperty(PropertyName = "FfmRequired")]
        public bool? FfmRequired { get; set; }

        /// <summary>
        /// Gets or Sets FfmMaintenanceVisible
        /// </summary>
        [JsonProperty(PropertyName = "FfmMaintenanceVisible")]
        public bool? FfmMaintenanceVisible { get; set; }

        /// <summary>
        /// Gets or Sets FfmMaintenanceRequired
        /// </summary>
        [JsonProperty(PropertyName = "FfmMaintenanceRequired")]
        public bool? FfmMaintenanceRequired { get; set; }

        /// <summary>
        /// Gets or Sets FfmMaxLength
        /// </summary>
        [JsonProperty(PropertyName = "FfmMaxLength")]
        public int? FfmMaxLength { get; set; }

        /// <summary>
        /// Gets or Sets FfmMinLength
        /// </summary>
        [JsonProperty(PropertyName = "FfmMinLength")]
        public int? FfmMinLength { get; set; }

        /// <summary>
        /// Gets or Sets FfmDataType
        /// </summary>
        [JsonProperty(PropertyName = "FfmDataType")]
        public int? FfmDataType { get; set; }

        /// <summary>
        /// Gets or Sets DcfAllowOtherValue
        /// </summary>
        [JsonProperty(PropertyName = "DcfAllowOtherValue")]
        public bool? DcfAllowOtherValue { get; set; }

        /// <summary>
        /// Gets or Sets DcfType
        /// </summary>
        [JsonProperty(PropertyName = "DcfType")]
        public int? DcfType { get; set; }

        /// <summary>
        /// Gets or Sets FfmDecimalPlace
        /// </summary>
        [JsonProperty(PropertyName = "FfmDecimalPlace")]
        public int? FfmDecimalPlace { get; set; }

        /// <summary>
        /// Gets or Sets FirstAsDefault
        /// </summary>
        [JsonProperty(PropertyName = "FirstAsDefault")]
        public bool? FirstAsDefault { get; set; }

        /// <summary>
        /// Gets or Sets DcfPickListValues
        /// </summary>
        [JsonProperty(PropertyName = "DcfPickListValues")]
        public List<DCFPickListValueModel> DcfPickListValues { get; set; }

        /// <summary>
        /// Gets or Sets FfmSentToDevice
        /// </summary>
        [JsonProperty(PropertyName = "FfmSentToDevice")]
        public bool? FfmSentToDevice { get; set; }

        /// <summary>
        /// Gets or Sets ImportAlternateLabel
        /// </summary>
        [JsonProperty(PropertyName = "ImportAlternateLabel")]
        public string ImportAlternateLabel { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a readable dump with one line per property, in declaration order. Lines end
            // in "\n" on every platform. Any null value, string or nullable, leaves its field
            // blank after the label.
            var sb = new StringBuilder();
            sb.Append("class MetaDataModel {\n");
            sb.Append("  FfmId: ").Append(FfmId).Append("\n");
            sb.Append("  DcfId: ").Append(DcfId).Append("\n");
            sb.Append("  FormSectionId: ").Append(FormSectionId).Append("\n");
            sb.Append("  DcfDisplayOrder: ").Append(DcfDisplayOrder).Append("\n");
            sb.Append("  FfmField: ").Append(FfmField).Append("\n");
            sb.Append("  FflLabel: ").Append(FflLabel).Append("\n");
            sb.Append("  FflLabelPlural: ").Append(FflLabelPlural).Append("\n");
            // A bool? prints "True" or "False" here but true or false in ToJson. An unset flag
            // prints nothing, so the blank field is the only sign that the value is null rather
            // than false.
            sb.Append("  FfmVisible: ").Append(FfmVisible).Append("\n");
            sb.Append("  FfmVisibleOnGrid: ").Append(FfmVisibleOnGrid).Append("\n");
            sb.Append("  FfmRequired: ").Append(FfmRequired).Append("\n");
            sb.Append("  FfmMaintenanceVisible: ").Append(FfmMaintenanceVisible).Append("\n");
            sb.Append("  FfmMaintenanceRequired: ").Append(FfmMaintenanceRequired).Append("\n");
            // A null FfmMaxLength or FfmMinLength shows as blank, so it looks different here from
            // a value of 0.
            sb.Append("  FfmMaxLength: ").Append(FfmMaxLength).Append("\n");
            sb.Append("  FfmMinLength: ").Append(FfmMinLength).Append("\n");
            sb.Append("  FfmDataType: ").Append(FfmDataType).Append("\n");
            sb.Append("  DcfAllowOtherValue: ").Append(DcfAllowOtherValue).Append("\n");
            sb.Append("  DcfType: ").Append(DcfType).Append("\n");
            sb.Append("  FfmDecimalPlace: ").Append(FfmDecimalPlace).Append("\n");
            sb.Append("  FirstAsDefault: ").Append(FirstAsDefault).Append("\n");
            // List<T> does not override ToString, so this prints the list's type name. The
            // DCFPickListValueModel items, which do have their own ToString, are not listed. Use
            // ToJson to see them.
            sb.Append("  DcfPickListValues: ").Append(DcfPickListValues).Append("\n");
            sb.Append("  FfmSentToDevice: ").Append(FfmSentToDevice).Append("\n");
            // A null ImportAlternateLabel and an empty one look the same here.
            sb.Append("  ImportAlternateLabel: ").Append(ImportAlternateLabel).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
        
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // The nested pick-list values are serialized as an array of objects, using
            // DCFPickListValueModel's own JsonProperty names. For example, each entry carries
            // "DCFPLVId", "DCFId", "DCFplvValue", "DCFplvDisplayOrder" and "DCFplvRecordStatus".
            // Indented output puts each key on its own line.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
