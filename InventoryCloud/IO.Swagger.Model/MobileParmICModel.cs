namespace IO.Swagger.Model {

  /// <summary>
  /// Mobile parameter settings bound by Newtonsoft.Json through each PropertyName. An omitted key
  /// and an explicit JSON null both leave a member null, so a reader cannot tell the two apart.
  /// </summary>
  public class MobileParmICModel {
    
    /// Gets or Sets DecimalPlace
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "DecimalPlace")]
    public int? DecimalPlace { get; set; }
    
    /// Gets or Sets CostDecimalPlace
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "CostDecimalPlace")]
    public int? CostDecimalPlace { get; set; }
    
    /// Gets or Sets PromptUploadTime
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "PromptUploadTime")]
    public int? PromptUploadTime { get; set; }
    
    /// Gets or Sets PromptFullSyncTime
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "PromptFullSyncTime")]
    public int? PromptFullSyncTime { get; set; }
    
    /// Gets or Sets AuditOn
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "AuditOn")]
    public bool? AuditOn { get; set; }
    
    /// Gets or Sets DefaultSiteId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "DefaultSiteId")]
    public int? DefaultSiteId { get; set; }
    
    /// Gets or Sets ToSiteId
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "ToSiteId")]
    public int? ToSiteId { get; set; }
    
    /// Gets or Sets SupportedImageFileTypes
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "SupportedImageFileTypes")]
    public string SupportedImageFileTypes { get; set; }
    
    /// Gets or Sets MaxAttachmentFileSize
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "MaxAttachmentFileSize")]
    public int? MaxAttachmentFileSize { get; set; }
    
    /// Gets or Sets AllowOverReceive
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "AllowOverReceive")]
    public bool? AllowOverReceive { get; set; }
    
    /// Gets or Sets AllowOverPick
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "AllowOverPick")]
    public bool? AllowOverPick { get; set; }
    
    /// Gets or Sets RequireSignature
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "RequireSignature")]
    public string RequireSignature { get; set; }
    
    /// Gets or Sets SyncDate
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "SyncDate")]
    public string SyncDate { get; set; }
    
    /// Gets or Sets DataVersion
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "DataVersion")]
    public long? DataVersion { get; set; }
    
    /// Gets or Sets ScanRequired
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "ScanRequired")]
    public bool? ScanRequired { get; set; }
    
    /// Gets or Sets MaxQuerySize
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "MaxQuerySize")]
    public int? MaxQuerySize { get; set; }
    
    /// Gets or Sets MaxDeltaDownload
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "MaxDeltaDownload")]
    public int? MaxDeltaDownload { get; set; }
    
    /// Gets or Sets MaxDeltaDownloadWindows
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "MaxDeltaDownloadWindows")]
    public int? MaxDeltaDownloadWindows { get; set; }
    
    /// Gets or Sets PerformBlindAudit
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "PerformBlindAudit")]
    public bool? PerformBlindAudit { get; set; }
    
    /// Gets or Sets HideCost
    [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "HideCost")]
    public bool? HideCost { get; set; }
    
    /// <summary>
    /// Get the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()  {
      // This is readable debug text and cannot be parsed back. A null member appends nothing after
      // its colon.
      var sb = new System.Text.StringBuilder();
      sb.Append("class MobileParmICModel {\n");
      sb.Append("  DecimalPlace: ").Append(DecimalPlace).Append("\n");
      sb.Append("  CostDecimalPlace: ").Append(CostDecimalPlace).Append("\n");
      sb.Append("  PromptUploadTime: ").Append(PromptUploadTime).Append("\n");
      sb.Append("  PromptFullSyncTime: ").Append(PromptFullSyncTime).Append("\n");
      sb.Append("  AuditOn: ").Append(AuditOn).Append("\n");
      sb.Append("  DefaultSiteId: ").Append(DefaultSiteId).Append("\n");
      sb.Append("  ToSiteId: ").Append(ToSiteId).Append("\n");
      sb.Append("  SupportedImageFileTypes: ").Append(SupportedImageFileTypes).Append("\n");
      sb.Append("  MaxAttachmentFileSize: ").Append(MaxAttachmentFileSize).Append("\n");
      sb.Append("  AllowOverReceive: ").Append(AllowOverReceive).Append("\n");
      sb.Append("  AllowOverPick: ").Append(AllowOverPick).Append("\n");
      // RequireSignature and SyncDate are held as strings, so they print exactly as received
      // rather than being parsed or reformatted by culture the way a bool or DateTime would be.
      sb.Append("  RequireSignature: ").Append(RequireSignature).Append("\n");
      sb.Append("  SyncDate: ").Append(SyncDate).Append("\n");
      sb.Append("  DataVersion: ").Append(DataVersion).Append("\n");
      sb.Append("  ScanRequired: ").Append(ScanRequired).Append("\n");
      sb.Append("  MaxQuerySize: ").Append(MaxQuerySize).Append("\n");
      sb.Append("  MaxDeltaDownload: ").Append(MaxDeltaDownload).Append("\n");
      sb.Append("  MaxDeltaDownloadWindows: ").Append(MaxDeltaDownloadWindows).Append("\n");
      sb.Append("  PerformBlindAudit: ").Append(PerformBlindAudit).Append("\n");
      sb.Append("  HideCost: ").Append(HideCost).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }

    /// <summary>
    /// Get the JSON string presentation of the object
    /// </summary>
    /// <returns>JSON string presentation of the object</returns>
    public string ToJson() {
      // No NullValueHandling setting is passed, so serializing a partly filled instance still
      // writes every key, with null for each unset member.
      return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
    }

  }
}
