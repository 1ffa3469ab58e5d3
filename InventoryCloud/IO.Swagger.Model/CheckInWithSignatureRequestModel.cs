using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;



namespace IO.Swagger.Model
{
    /// <summary>
    /// Request carrying one signature for a whole list of check-in lines. Both fields stay null
    /// when their keys are absent.
    /// </summary>
    public class CheckInWithSignatureRequestModel {

        [Newtonsoft.Json.JsonProperty(PropertyName = "Signature")]
        public string Signature { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "CheckInRequestModelList")]
        public List<CheckInTransactionRequestModel> CheckInRequestModelList { get; set; }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            var sb = new StringBuilder();
            sb.Append("class CheckInWithSignatureRequestModel {\n");
            sb.Append("  Signature: ").Append(Signature).Append("\n");
            // List<T>.ToString prints the type name, so the individual check-in lines are not
            // shown.
            sb.Append("  CheckInRequestModelList: ").Append(CheckInRequestModelList).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Get the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }
    }
}
