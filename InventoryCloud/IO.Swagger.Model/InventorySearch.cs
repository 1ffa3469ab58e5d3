using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// InventorySearch
    /// </summary>
    public class InventorySearch
    {
        /// <summary>
        /// Gets or Sets ItemId
        /// </summary>
        [JsonProperty(PropertyName = "ItemId")]
        public int? ItemId { get; set; }

        /// <summary>
        /// Gets or Sets LocationId
        /// </summary>
        [JsonProperty(PropertyName = "LocationId")]
        public int? LocationId { get; set; }

        /// <summary>
        /// Gets or Sets WorkingSites
        /// </summary>
        [JsonProperty(PropertyName = "WorkingSites")]
        public string WorkingSites { get; set; }

        /// <summary>
        /// Gets or Sets Trackby
        /// </summary>
        [JsonProperty(PropertyName = "Trackby")]
        public Dictionary<string, string> Trackby { get; set; }

        /// <summary>
        /// Gets or Sets Page
        /// </summary>
        [JsonProperty(PropertyName = "Page")]
        public int? Page { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class InventorySearch {\n");
            sb.Append("  ItemId: ").Append(ItemId).Append("\n");
            sb.Append("  LocationId: ").Append(LocationId).Append("\n");
            sb.Append("  WorkingSites: ").Append(WorkingSites).Append("\n");
            // Trackby is a Dictionary, so this prints its type name, not its entries.
            sb.Append("  Trackby: ").Append(Trackby).Append("\n");
            // Page is printed as its raw integer, or as an empty value when null.
            sb.Append("  Page: ").Append(Page).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Trackby becomes a JSON object keyed by its strings. WorkingSites is a single string
            // and is sent as it is, with no splitting. Null fields are written as null under
            // default settings.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
