using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Model {
    /// <summary>
    /// KeyValuePairOfInt32AndString
    /// </summary>
    public class KeyValuePairOfInt32AndString {
    /// <summary>
    /// Gets or Sets Key
    /// </summary>
    [JsonProperty(PropertyName = "Key")]
    public int? Key { get; set; }

    /// <summary>
    /// Gets or Sets Value
    /// </summary>
    [JsonProperty(PropertyName = "Value")]
    public string Value { get; set; }

    /// <summary>
    /// Get the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()  {
        // Unlike the framework KeyValuePair struct, both Key and Value here may be null, and each
        // prints as empty text when unset.
        var sb = new StringBuilder();
        sb.Append("class KeyValuePairOfInt32AndString {\n");
        sb.Append("  Key: ").Append(Key).Append("\n");
        sb.Append("  Value: ").Append(Value).Append("\n");
        sb.Append("}\n");
        return sb.ToString();
    }
  
    /// <summary>
    /// Get the JSON string presentation of the object
    /// </summary>
    /// <returns>JSON string presentation of the object</returns>
    public string ToJson() {
        // Produces an indented object with "Key" and "Value" members. A null member is written as
        // null under default settings.
        return JsonConvert.SerializeObject(this, Formatting.Indented);
    }
}
}
