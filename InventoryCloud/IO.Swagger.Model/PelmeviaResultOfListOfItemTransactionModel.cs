using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// PelmeviaResultOfListOfItemTransactionModel
    /// </summary>
    public class PelmeviaResultOfListOfItemTransactionModel
    {
        /// <summary>
        /// Gets or Sets Data
        /// </summary>
        [JsonProperty(PropertyName = "Data")]
        public List<ItemTransactionModel> Data { get; set; }

        /// <summary>
        /// Gets or Sets Messages
        /// </summary>
        [JsonProperty(PropertyName = "Messages")]
        public List<WtResult> Messages { get; set; }

        /// <summary>
        /// Gets or Sets BatchNumber
        /// </summary>
        [JsonProperty(PropertyName = "BatchNumber")]
        public long? BatchNumber { get; set; }

        /// <summary>
        /// Gets or Sets HasError
        /// </summary>
        [JsonProperty(PropertyName = "HasError")]
        public bool? HasError { get; set; }

        /// <summary>
        /// Gets or Sets HasHttpError
        /// </summary>
        [JsonProperty(PropertyName = "HasHttpError")]
        public bool? HasHttpError { get; set; }

        /// <summary>
        /// Gets or Sets HasMessage
        /// </summary>
        [JsonProperty(PropertyName = "HasMessage")]
        public bool? HasMessage { get; set; }

        /// <summary>
        /// Gets or Sets TotalRecordsLongCount
        /// </summary>
        [JsonProperty(PropertyName = "TotalRecordsLongCount")]
        public long? TotalRecordsLongCount { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a human-readable dump for logs; only ToJson writes out the transactions.
            var sb = new StringBuilder();
            // Lines end in a bare "\n" rather than Environment.NewLine, so output does not vary by
            // platform.
            sb.Append("class PelmeviaResultOfListOfItemTransactionModel {\n");
            // Data is a List, so only its type name is printed, not the transactions or their
            // count; a null list appends nothing after "  Data: ".
            sb.Append("  Data: ").Append(Data).Append("\n");
            // Messages likewise prints just the List type name, hiding the result texts.
            sb.Append("  Messages: ").Append(Messages).Append("\n");
            // Nullable numbers print their value or nothing: 30 gives "  BatchNumber: 30", null
            // gives "  BatchNumber: ".
            sb.Append("  BatchNumber: ").Append(BatchNumber).Append("\n");
            // A set flag prints "True" or "False"; null leaves the value empty, keeping null and
            // false apart.
            sb.Append("  HasError: ").Append(HasError).Append("\n");
            sb.Append("  HasHttpError: ").Append(HasHttpError).Append("\n");
            sb.Append("  HasMessage: ").Append(HasMessage).Append("\n");
            sb.Append("  TotalRecordsLongCount: ").Append(TotalRecordsLongCount).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Writes the whole tree, list entries included, with indentation; under default
            // settings null properties are written as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
