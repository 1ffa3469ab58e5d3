using System;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// OrderLineTrackedItem
    /// </summary>
    public class OrderLineTrackedItem
    {
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // OrderLineTrackedItem has no properties, so this always yields only the header line
            // and the closing brace.
            var sb = new StringBuilder();
            sb.Append("class OrderLineTrackedItem {\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // No members are declared, so the JSON is always the empty object "{}".
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
