using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DeviceQueryModel
    /// </summary>
    public class DeviceQueryModel
    {
        /// <summary>
        /// Gets or Sets CheckPreviousUsedDeviceName
        /// </summary>
        [JsonProperty(PropertyName = "CheckPreviousUsedDeviceName")]
        public bool? CheckPreviousUsedDeviceName { get; set; }

        /// <summary>
        /// Gets or Sets DeviceName
        /// </summary>
        [JsonProperty(PropertyName = "DeviceName")]
        public string DeviceName { get; set; }

        /// <summary>
        /// Gets or Sets DeviceType
        /// </summary>
        [JsonProperty(PropertyName = "DeviceType")]
        public string DeviceType { get; set; }

        /// <summary>
        /// Gets or Sets DeviceUUID
        /// </summary>
        [JsonProperty(PropertyName = "DeviceUUID")]
        public string DeviceUUID { get; set; }

        /// <summary>
        /// Gets or Sets DeviceCategory
        /// </summary>
        [JsonProperty(PropertyName = "DeviceCategory")]
        public string DeviceCategory { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class DeviceQueryModel {\n");
            // A bool? prints as "True" or "False", and as an empty value when null. ToJson writes
            // true, false or null instead.
            sb.Append("  CheckPreviousUsedDeviceName: ").Append(CheckPreviousUsedDeviceName).Append("\n");
            sb.Append("  DeviceName: ").Append(DeviceName).Append("\n");
            sb.Append("  DeviceType: ").Append(DeviceType).Append("\n");
            // DeviceUUID is appended as it is, with no formatting or validation.
            sb.Append("  DeviceUUID: ").Append(DeviceUUID).Append("\n");
            sb.Append("  DeviceCategory: ").Append(DeviceCategory).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Keys follow the JsonProperty names, including the all-capital "DeviceUUID". Renaming
            // the C# property keeps that key.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
