namespace IO.Swagger.Model {

  /// <summary>
  /// Supplier model whose four members map to JSON keys of the same names. All of them can be null
  /// when the key is missing.
  /// </summary>
  public class MobileSupplierModel {
    
    /// Gets or Sets SupplierId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "SupplierId")]
    public int? SupplierId { get; set; }
    
    /// Gets or Sets SupplierNumber
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "SupplierNumber")]
    public string SupplierNumber { get; set; }
    
    /// Gets or Sets SupplierName
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "SupplierName")]
    public string SupplierName { get; set; }
    
    /// Gets or Sets SyncStatus
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "SyncStatus")]
    public int? SyncStatus { get; set; }
    
    /// <summary>
    /// Get the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()  {
      // A null member prints as an empty value after its colon.
      var sb = new System.Text.StringBuilder();
      sb.Append("class MobileSupplierModel {\n");
      sb.Append("  SupplierId: ").Append(SupplierId).Append("\n");
      sb.Append("  SupplierNumber: ").Append(SupplierNumber).Append("\n");
      sb.Append("  SupplierName: ").Append(SupplierName).Append("\n");
      sb.Append("  SyncStatus: ").Append(SyncStatus).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }

    /// <summary>
    /// Get the JSON string presentation of the object
    /// </summary>
    /// <returns>JSON string presentation of the object</returns>
    public string ToJson() {
      // Keys come from the PropertyName attributes, and nulls are written as explicit null
      // entries.
      return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
    }

  }
}
