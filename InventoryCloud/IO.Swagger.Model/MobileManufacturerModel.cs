using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileManufacturerModel
    /// </summary>
    public class MobileManufacturerModel
    {
        /// <summary>
        /// Gets or Sets ManufacturerId
        /// </summary>
        [JsonProperty(PropertyName = "ManufacturerId")]
        public int? ManufacturerId { get; set; }

        /// <summary>
        /// Gets or Sets ManufacturerName
        /// </summary>
        [JsonProperty(PropertyName = "ManufacturerName")]
        public string ManufacturerName { get; set; }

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
            // One line per property inside "class MobileManufacturerModel { }", with null values
            // printed as nothing.
            var sb = new StringBuilder();
            sb.Append("class MobileManufacturerModel {\n");
            sb.Append("  ManufacturerId: ").Append(ManufacturerId).Append("\n");
            // An empty name and a null name produce the same text here.
            sb.Append("  ManufacturerName: ").Append(ManufacturerName).Append("\n");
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
            // Indented JSON in which a null ManufacturerName is written as null rather than
            // dropped.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
