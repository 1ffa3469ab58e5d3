using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// CheckOutWithSignatureRequestModel
    /// </summary>
    public class CheckOutWithSignatureRequestModel
    {
        /// <summary>
        /// Gets or Sets Signature
        /// </summary>
        [JsonProperty(PropertyName = "Signature")]
        public string Signature { get; set; }

        /// <summary>
        /// Gets or Sets CheckOutRequestModelList
        /// </summary>
        [JsonProperty(PropertyName = "CheckOutRequestModelList")]
        public List<CheckOutTransactionRequestModel> CheckOutRequestModelList { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class CheckOutWithSignatureRequestModel {\n");
            sb.Append("  Signature: ").Append(Signature).Append("\n");
            // A List prints as its type name, so the individual check-out requests are not shown
            // here. Their contents need ToJson or each item's own ToString.
            sb.Append("  CheckOutRequestModelList: ").Append(CheckOutRequestModelList).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Each list element is serialized with CheckOutTransactionRequestModel's JsonProperty
            // names, nested inside this object. A null list becomes null and an empty list becomes
            // [].
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
