using System;
using System.Text;
using System.Linq;
using Newtonsoft.Json;



namespace IO.Swagger.Model
{
    /// <summary>
    /// Links an item to a site and location. All fields are nullable ints, so a missing key stays
    /// null, distinct from an id of 0.
    /// </summary>
    public class MobileItemPrimaryLocationModel {

        [Newtonsoft.Json.JsonProperty(PropertyName = "ItemId")]
        public int? ItemId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "SiteId")]
        public int? SiteId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "LocationId")]
        public int? LocationId { get; set; }
        /// <summary>
        /// SyncStatus is a bare int. Its values are not defined in this model.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "SyncStatus")]
        public int? SyncStatus { get; set; }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            // Null fields print as the label alone.
            var sb = new StringBuilder();
            sb.Append("class MobileItemPrimaryLocationModel {\n");
            sb.Append("  ItemId: ").Append(ItemId).Append("\n");
            sb.Append("  SiteId: ").Append(SiteId).Append("\n");
            sb.Append("  LocationId: ").Append(LocationId).Append("\n");
            sb.Append("  SyncStatus: ").Append(SyncStatus).Append("\n");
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
