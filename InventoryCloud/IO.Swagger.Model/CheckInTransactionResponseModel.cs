namespace IO.Swagger.Model {

  /// <summary>
  /// Check-in transaction model bound by Newtonsoft.Json. The JSON key for each member comes from
  /// its PropertyName, so a C# property can be renamed without changing the wire format, but
  /// editing PropertyName changes the key. All value members are nullable, so a key missing from
  /// the JSON leaves the member null rather than 0 or false.
  /// </summary>
  public class CheckInTransactionResponseModel {
    
    /// Gets or Sets AssetTransactionId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "AssetTransactionId")]
    public int? AssetTransactionId { get; set; }
    
    /// Gets or Sets BatchNumber
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "BatchNumber")]
    public long? BatchNumber { get; set; }
    
    /// Gets or Sets CascadingCheckinTransactionIds
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "CascadingCheckinTransactionIds")]
    public System.Collections.Generic.List<int?> CascadingCheckinTransactionIds { get; set; }
    
    /// Gets or Sets AllowNegativeQuantityResults
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "AllowNegativeQuantityResults")]
    public bool? AllowNegativeQuantityResults { get; set; }
    
    /// Gets or Sets SupplierId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "SupplierId")]
    public int? SupplierId { get; set; }
    
    /// Gets or Sets MoveToLocation
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "MoveToLocation")]
    public AssetTransactionLogicalLocation MoveToLocation { get; set; }
    
    /// Gets or Sets Flags
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "Flags")]
    public OperationFlags Flags { get; set; }
    
    /// Gets or Sets MobileDeviceId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "MobileDeviceId")]
    public int? MobileDeviceId { get; set; }
    
    /// Gets or Sets UniqueRecordIdentifier
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "UniqueRecordIdentifier")]
    public string UniqueRecordIdentifier { get; set; }
    
    /// Gets or Sets SignatureId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "SignatureId")]
    public int? SignatureId { get; set; }
    
    /// Gets or Sets Signature
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "Signature")]
    public byte[] Signature { get; set; }
    
    /// Gets or Sets GeoLocation
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "GeoLocation")]
    public GeoLocation GeoLocation { get; set; }
    
    /// Gets or Sets AssetTransDate
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "AssetTransDate")]
    public System.DateTime? AssetTransDate { get; set; }
    
    /// Gets or Sets UserId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "UserId")]
    public string UserId { get; set; }
    
    /// Gets or Sets TransactionQuantity
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "TransactionQuantity")]
    public double? TransactionQuantity { get; set; }
    
    /// Gets or Sets AlternateUnitOfMeasureId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "AlternateUnitOfMeasureId")]
    public int? AlternateUnitOfMeasureId { get; set; }
    
    /// Gets or Sets UserNotes
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "UserNotes")]
    public string UserNotes { get; set; }
    
    /// Gets or Sets TransactAsWhole
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "TransactAsWhole")]
    public bool? TransactAsWhole { get; set; }
    
    /// Gets or Sets CustomerId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "CustomerId")]
    public int? CustomerId { get; set; }
    
    /// Gets or Sets EmployeeId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "EmployeeId")]
    public int? EmployeeId { get; set; }
    
    /// Gets or Sets LocationId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "LocationId")]
    public int? LocationId { get; set; }
    
    /// Gets or Sets SiteId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "SiteId")]
    public int? SiteId { get; set; }
    
    /// Gets or Sets TrackByParameters
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "TrackByParameters")]
    public System.Collections.Generic.Dictionary<string, string> TrackByParameters { get; set; }
    
    /// Gets or Sets TrackbyId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "TrackbyId")]
    public int? TrackbyId { get; set; }
    
    /// Gets or Sets ContainerId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "ContainerId")]
    public int? ContainerId { get; set; }
    
    /// Gets or Sets TransactionRecordSource
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "TransactionRecordSource")]
    public string TransactionRecordSource { get; set; }
    
    /// Gets or Sets AssetId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "AssetId")]
    public int? AssetId { get; set; }
    
    /// <summary>
    /// Get the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()  {
      // This is readable debug text and cannot be parsed back. StringBuilder.Append appends
      // nothing for a null member, so an unset value shows as the label followed by nothing.
      var sb = new System.Text.StringBuilder();
      sb.Append("class CheckInTransactionResponseModel {\n");
      sb.Append("  AssetTransactionId: ").Append(AssetTransactionId).Append("\n");
      sb.Append("  BatchNumber: ").Append(BatchNumber).Append("\n");
      // A List's ToString gives its type name, not its IDs. The same holds for TrackByParameters
      // and the byte[] Signature, so their contents appear only in ToJson.
      sb.Append("  CascadingCheckinTransactionIds: ").Append(CascadingCheckinTransactionIds).Append("\n");
      sb.Append("  AllowNegativeQuantityResults: ").Append(AllowNegativeQuantityResults).Append("\n");
      sb.Append("  SupplierId: ").Append(SupplierId).Append("\n");
      // MoveToLocation, Flags and GeoLocation print whatever their own ToString returns.
      sb.Append("  MoveToLocation: ").Append(MoveToLocation).Append("\n");
      sb.Append("  Flags: ").Append(Flags).Append("\n");
      sb.Append("  MobileDeviceId: ").Append(MobileDeviceId).Append("\n");
      sb.Append("  UniqueRecordIdentifier: ").Append(UniqueRecordIdentifier).Append("\n");
      sb.Append("  SignatureId: ").Append(SignatureId).Append("\n");
      sb.Append("  Signature: ").Append(Signature).Append("\n");
      sb.Append("  GeoLocation: ").Append(GeoLocation).Append("\n");
      // AssetTransDate and TransactionQuantity are formatted with the current culture, so the same
      // object can print 2.5 on one machine and 2,5 on another.
      sb.Append("  AssetTransDate: ").Append(AssetTransDate).Append("\n");
      sb.Append("  UserId: ").Append(UserId).Append("\n");
      sb.Append("  TransactionQuantity: ").Append(TransactionQuantity).Append("\n");
      sb.Append("  AlternateUnitOfMeasureId: ").Append(AlternateUnitOfMeasureId).Append("\n");
      sb.Append("  UserNotes: ").Append(UserNotes).Append("\n");
      sb.Append("  TransactAsWhole: ").Append(TransactAsWhole).Append("\n");
      sb.Append("  CustomerId: ").Append(CustomerId).Append("\n");
      sb.Append("  EmployeeId: ").Append(EmployeeId).Append("\n");
      sb.Append("  LocationId: ").Append(LocationId).Append("\n");
      sb.Append("  SiteId: ").Append(SiteId).Append("\n");
      sb.Append("  TrackByParameters: ").Append(TrackByParameters).Append("\n");
      sb.Append("  TrackbyId: ").Append(TrackbyId).Append("\n");
      sb.Append("  ContainerId: ").Append(ContainerId).Append("\n");
      sb.Append("  TransactionRecordSource: ").Append(TransactionRecordSource).Append("\n");
      sb.Append("  AssetId: ").Append(AssetId).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }

    /// <summary>
    /// Get the JSON string presentation of the object
    /// </summary>
    /// <returns>JSON string presentation of the object</returns>
    public string ToJson() {
      // Unlike ToString, this writes the list and dictionary contents and Signature as a Base64
      // string. No NullValueHandling setting is passed, so every null member is written as an
      // explicit null entry.
      return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
    }

  }
}
