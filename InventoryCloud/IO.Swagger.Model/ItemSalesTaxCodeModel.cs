using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Model {
    /// <summary>
    /// ItemSalesTaxCodeModel
    /// </summary>
    public class ItemSalesTaxCodeModel {
    /// <summary>
    /// Gets or Sets SalesTaxCodeId
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCodeId")]
    public int? SalesTaxCodeId { get; set; }

    /// <summary>
    /// Gets or Sets SalesTaxCodeName
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCodeName")]
    public string SalesTaxCodeName { get; set; }

    /// <summary>
    /// Gets or Sets SalesTaxCodeLangLabel
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCodeLangLabel")]
    public string SalesTaxCodeLangLabel { get; set; }

    /// <summary>
    /// Gets or Sets SalesTaxCodeDesc
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCodeDesc")]
    public string SalesTaxCodeDesc { get; set; }

    /// <summary>
    /// Gets or Sets SalesTaxCodeDescLangLabel
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCodeDescLangLabel")]
    public string SalesTaxCodeDescLangLabel { get; set; }

    /// <summary>
    /// Gets or Sets SalesTaxCodeTaxable
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCodeTaxable")]
    public bool? SalesTaxCodeTaxable { get; set; }

    /// <summary>
    /// Gets or Sets SalesTaxCodeDefault
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCodeDefault")]
    public bool? SalesTaxCodeDefault { get; set; }

    /// <summary>
    /// Gets or Sets SalesTaxCodeCreatedBy
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCodeCreatedBy")]
    public string SalesTaxCodeCreatedBy { get; set; }

    /// <summary>
    /// Gets or Sets SalesTaxCodeCreatedDate
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCodeCreatedDate")]
    public DateTime? SalesTaxCodeCreatedDate { get; set; }

    /// <summary>
    /// Gets or Sets SalesTaxCodeLastUpdatedBy
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCodeLastUpdatedBy")]
    public string SalesTaxCodeLastUpdatedBy { get; set; }

    /// <summary>
    /// Gets or Sets SalesTaxCodeRecordStatus
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCodeRecordStatus")]
    public int? SalesTaxCodeRecordStatus { get; set; }

    /// <summary>
    /// Gets or Sets SalesTaxCodeRowVerson
    /// </summary>
    [JsonProperty(PropertyName = "SalesTaxCodeRowVerson")]
    public byte[] SalesTaxCodeRowVerson { get; set; }

    /// <summary>
    /// Get the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()  {
        // Debug dump in the same layout as the other models. Unset nullable fields print as empty
        // text after the label.
        var sb = new StringBuilder();
        sb.Append("class ItemSalesTaxCodeModel {\n");
        sb.Append("  SalesTaxCodeId: ").Append(SalesTaxCodeId).Append("\n");
        sb.Append("  SalesTaxCodeName: ").Append(SalesTaxCodeName).Append("\n");
        sb.Append("  SalesTaxCodeLangLabel: ").Append(SalesTaxCodeLangLabel).Append("\n");
        sb.Append("  SalesTaxCodeDesc: ").Append(SalesTaxCodeDesc).Append("\n");
        sb.Append("  SalesTaxCodeDescLangLabel: ").Append(SalesTaxCodeDescLangLabel).Append("\n");
        // Nullable bools print as "True" or "False", and as nothing when unset. This keeps a
        // missing flag visibly different from false.
        sb.Append("  SalesTaxCodeTaxable: ").Append(SalesTaxCodeTaxable).Append("\n");
        sb.Append("  SalesTaxCodeDefault: ").Append(SalesTaxCodeDefault).Append("\n");
        sb.Append("  SalesTaxCodeCreatedBy: ").Append(SalesTaxCodeCreatedBy).Append("\n");
        sb.Append("  SalesTaxCodeCreatedDate: ").Append(SalesTaxCodeCreatedDate).Append("\n");
        sb.Append("  SalesTaxCodeLastUpdatedBy: ").Append(SalesTaxCodeLastUpdatedBy).Append("\n");
        sb.Append("  SalesTaxCodeRecordStatus: ").Append(SalesTaxCodeRecordStatus).Append("\n");
        // A byte array prints only its type name, System.Byte[], never its contents.
        sb.Append("  SalesTaxCodeRowVerson: ").Append(SalesTaxCodeRowVerson).Append("\n");
        sb.Append("}\n");
        return sb.ToString();
    }
  
    /// <summary>
    /// Get the JSON string presentation of the object
    /// </summary>
    /// <returns>JSON string presentation of the object</returns>
    public string ToJson() {
        // Json.NET writes the byte[] row version as a Base64 string and reads it back from one, so
        // a round trip keeps the exact bytes. All other members use the names in their
        // JsonProperty attributes.
        return JsonConvert.SerializeObject(this, Formatting.Indented);
    }
}
}
