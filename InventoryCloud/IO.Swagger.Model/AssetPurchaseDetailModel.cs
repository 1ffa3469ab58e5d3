using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IO.Swagger.Model
{ 
    /// <summary>
    /// Holds an asset's purchase details under the JSON names given in the attributes. Every
    /// value-type member is nullable, so a field missing from the JSON stays null rather than
    /// becoming zero, and callers can tell "not sent" from 0.
    /// </summary>
    public class AssetPurchaseDetailModel 
    {
        
        /// <summary>
        /// Gets or Sets AssetPdId
        /// </summary>
        [JsonProperty(PropertyName = "AssetPdId")]
        public int? AssetPdId { get; set; }
        
        /// <summary>
        /// Gets or Sets AssetPdPoNumber
        /// </summary>
        [JsonProperty(PropertyName = "AssetPdPoNumber")]
        public string AssetPdPoNumber { get; set; }
        
        /// <summary>
        /// Gets or Sets AssetPdPurchaseDate
        /// </summary>
        [JsonProperty(PropertyName = "AssetPdPurchaseDate")]
        public DateTime? AssetPdPurchaseDate { get; set; }
        
        /// <summary>
        /// Gets or Sets SupplierId
        /// </summary>
        [JsonProperty(PropertyName = "SupplierId")]
        public int? SupplierId { get; set; }
        
        /// <summary>
        /// Gets or Sets SupplierNumber
        /// </summary>
        [JsonProperty(PropertyName = "SupplierNumber")]
        public string SupplierNumber { get; set; }
        
        /// <summary>
        /// Gets or Sets AssetPdOrderQty
        /// </summary>
        [JsonProperty(PropertyName = "AssetPdOrderQty")]
        public double? AssetPdOrderQty { get; set; }
        
        /// <summary>
        /// Gets or Sets AssetPdCost
        /// </summary>
        [JsonProperty(PropertyName = "AssetPdCost")]
        public double? AssetPdCost { get; set; }
        
        /// <summary>
        /// Gets or Sets ChangeType
        /// </summary>
        [JsonProperty(PropertyName = "ChangeType")]
        public WtChangeType ChangeType { get; set; }
        
        /// <summary>
        /// Gets or Sets AssetPdSupplierName
        /// </summary>
        [JsonProperty(PropertyName = "AssetPdSupplierName")]
        public string AssetPdSupplierName { get; set; }
        
        /// <summary>
        /// Gets or Sets AttachmentIdsToAdd
        /// </summary>
        [JsonProperty(PropertyName = "AttachmentIdsToAdd")]
        public List<int?> AttachmentIdsToAdd { get; set; }
        
        /// <summary>
        /// Gets or Sets AttachmentIdsToDelete
        /// </summary>
        [JsonProperty(PropertyName = "AttachmentIdsToDelete")]
        public List<int?> AttachmentIdsToDelete { get; set; }
        
        /// <summary>
        /// Gets or Sets AttachmentCount
        /// </summary>
        [JsonProperty(PropertyName = "AttachmentCount")]
        public int? AttachmentCount { get; set; }


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class AssetPurchaseDetailModel {\n");
            sb.Append("  AssetPdId: ").Append(AssetPdId).Append("\n");
            sb.Append("  AssetPdPoNumber: ").Append(AssetPdPoNumber).Append("\n");
            // A nullable value with no value boxes to null, and Append of a null object adds
            // nothing, so an unset date or number prints as nothing after the colon. Dates and
            // doubles are formatted with the current culture.
            sb.Append("  AssetPdPurchaseDate: ").Append(AssetPdPurchaseDate).Append("\n");
            sb.Append("  SupplierId: ").Append(SupplierId).Append("\n");
            sb.Append("  SupplierNumber: ").Append(SupplierNumber).Append("\n");
            sb.Append("  AssetPdOrderQty: ").Append(AssetPdOrderQty).Append("\n");
            sb.Append("  AssetPdCost: ").Append(AssetPdCost).Append("\n");
            sb.Append("  ChangeType: ").Append(ChangeType).Append("\n");
            sb.Append("  AssetPdSupplierName: ").Append(AssetPdSupplierName).Append("\n");
            // This appends the list's own ToString, which gives its type name rather than the ids.
            // Use ToJson to see the list contents.
            sb.Append("  AttachmentIdsToAdd: ").Append(AttachmentIdsToAdd).Append("\n");
            sb.Append("  AttachmentIdsToDelete: ").Append(AttachmentIdsToDelete).Append("\n");
            sb.Append("  AttachmentCount: ").Append(AttachmentCount).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Get the JSON string presentation of the object
        /// </summary>
        public string ToJson()
        {
            // Produces indented output. With Json.NET's default settings, null members are written
            // as null rather than left out.
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

    }

}
