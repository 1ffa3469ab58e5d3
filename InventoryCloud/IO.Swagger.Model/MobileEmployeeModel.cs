using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileEmployeeModel
    /// </summary>
    public class MobileEmployeeModel
    {
        /// <summary>
        /// Gets or Sets EmployeeId
        /// </summary>
        [JsonProperty(PropertyName = "EmployeeId")]
        public int? EmployeeId { get; set; }

        /// <summary>
        /// Gets or Sets EmployeeNumber
        /// </summary>
        [JsonProperty(PropertyName = "EmployeeNumber")]
        public string EmployeeNumber { get; set; }

        /// <summary>
        /// Gets or Sets FirstName
        /// </summary>
        [JsonProperty(PropertyName = "FirstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or Sets LastName
        /// </summary>
        [JsonProperty(PropertyName = "LastName")]
        public string LastName { get; set; }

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
            // Each property goes on its own labelled line. A null string, an empty string and a
            // null number all append nothing, so an empty value and a missing one print alike.
            var sb = new StringBuilder();
            sb.Append("class MobileEmployeeModel {\n");
            sb.Append("  EmployeeId: ").Append(EmployeeId).Append("\n");
            sb.Append("  EmployeeNumber: ").Append(EmployeeNumber).Append("\n");
            sb.Append("  FirstName: ").Append(FirstName).Append("\n");
            sb.Append("  LastName: ").Append(LastName).Append("\n");
            sb.Append("  SyncStatus: ").Append(SyncStatus).Append("\n");
            // The closing brace line also ends with "\n", so several dumps joined together stay
            // one object per block.
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // JSON keys match the JsonProperty attributes, so renaming a C# property leaves the
            // key in the output unchanged.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
