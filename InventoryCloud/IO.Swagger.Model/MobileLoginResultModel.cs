using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileLoginResultModel
    /// </summary>
    public class MobileLoginResultModel
    {
        /// <summary>
        /// Gets or Sets Token
        /// </summary>
        [JsonProperty(PropertyName = "Token")]
        public string Token { get; set; }

        /// <summary>
        /// Gets or Sets UserId
        /// </summary>
        [JsonProperty(PropertyName = "UserId")]
        public string UserId { get; set; }

        /// <summary>
        /// Gets or Sets ValidateLoginStatus
        /// </summary>
        [JsonProperty(PropertyName = "ValidateLoginStatus")]
        public LoginValidateStatus ValidateLoginStatus { get; set; }

        /// <summary>
        /// Gets or Sets ErrorDescription
        /// </summary>
        [JsonProperty(PropertyName = "ErrorDescription")]
        public string ErrorDescription { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Token, UserId and ErrorDescription are appended as held. Null values print nothing
            // after their label.
            var sb = new StringBuilder();
            sb.Append("class MobileLoginResultModel {\n");
            sb.Append("  Token: ").Append(Token).Append("\n");
            sb.Append("  UserId: ").Append(UserId).Append("\n");
            // ValidateLoginStatus goes through Append(object), so the text shown is whatever its
            // own ToString() returns.
            sb.Append("  ValidateLoginStatus: ").Append(ValidateLoginStatus).Append("\n");
            sb.Append("  ErrorDescription: ").Append(ErrorDescription).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // How ValidateLoginStatus appears in the JSON depends on its type and any converter it
            // carries. The other keys follow their JsonProperty names.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
