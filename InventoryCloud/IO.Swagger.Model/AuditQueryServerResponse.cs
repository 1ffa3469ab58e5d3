/*
 * Holds one audit query result row for an asset, mirroring the server's JSON so Newtonsoft.Json
 * can fill it from a response and write it back. Every property carries a JsonProperty attribute
 * naming its key, and every value-type property is nullable, so keys absent from the payload stay
 * null instead of becoming zero or false. ToString gives a fixed-order text dump and ToJson gives
 * indented JSON; neither changes any state.
 */
using System;
using System.Text;
using System.Linq;
using Newtonsoft.Json;



namespace IO.Swagger.Model
{
    /// <summary>
    /// There is no constructor or validation: any mix of set and null properties is accepted, and
    /// nothing here computes one field from another, so values such as ExpectedQuantity and
    /// LastAuditCountDiscrepancy are only as consistent as the data received.
    /// </summary>
    public class AuditQueryServerResponse {

        /// <summary>
        /// Each PropertyName equals its C# property name, so renaming a property while keeping the
        /// attribute leaves the JSON key unchanged, whereas changing the attribute string changes
        /// the key read and written.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "AssetDescription")]
        public string AssetDescription { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ManufacturerName")]
        public string ManufacturerName { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "AuditWindowName")]
        public string AuditWindowName { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "Funding")]
        public string Funding { get; set; }
        /// <summary>
        /// Null is distinct from false here: it is what a missing or null key yields, and ToString
        /// prints nothing after the label for it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ItemHasTrackBy")]
        public bool? ItemHasTrackBy { get; set; }
        /// <summary>
        /// Quantities are held as double?, so fractional values such as 2.5 survive a round trip;
        /// nothing here rounds them or checks that they are non-negative.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "CurrentCheckedOutQuantity")]
        public double? CurrentCheckedOutQuantity { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TotalQuantity")]
        public double? TotalQuantity { get; set; }
        /// <summary>
        /// Newtonsoft.Json's default date handling parses and writes these DateTime? values, while
        /// ToString formats them with the current culture, so its text can differ between machines.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "LastAuditCountDate")]
        public DateTime? LastAuditCountDate { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "LastAuditReconcileDate")]
        public DateTime? LastAuditReconcileDate { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "LastAuditCountQuantity")]
        public double? LastAuditCountQuantity { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ExpectedQuantity")]
        public double? ExpectedQuantity { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "LastAuditReconcileQuantity")]
        public double? LastAuditReconcileQuantity { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "LastAuditCountDiscrepancy")]
        public double? LastAuditCountDiscrepancy { get; set; }
        /// <summary>
        /// Nested MobileAssetCompatibility object, serialized as a JSON sub-object; ToString
        /// appends whatever that type's own ToString returns, or nothing when it is null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "MobileAssetInfo")]
        public MobileAssetCompatibility MobileAssetInfo { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ApplyOrElsePredicateOnStringSearches")]
        public bool? ApplyOrElsePredicateOnStringSearches { get; set; }
        /// <summary>
        /// Id fields are int?, so a missing id is null rather than 0, which keeps an unset id apart
        /// from an actual value of 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "AuditWindowId")]
        public int? AuditWindowId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "AssetId")]
        public int? AssetId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "AssetTag")]
        public string AssetTag { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyId")]
        public int? TrackbyId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "FundingId")]
        public int? FundingId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ItemAlterNumber")]
        public string ItemAlterNumber { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "Location")]
        public string Location { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "LocationId")]
        public int? LocationId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "Site")]
        public string Site { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "SiteId")]
        public int? SiteId { get; set; }
        /// <summary>
        /// The ten TrackbyQtyCustom fields and the DateCode, Lot and SerialNumber fields below are
        /// plain strings passed through unchanged; nothing here parses them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtyCustom1")]
        public string TrackbyQtyCustom1 { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtyCustom2")]
        public string TrackbyQtyCustom2 { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtyCustom3")]
        public string TrackbyQtyCustom3 { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtyCustom4")]
        public string TrackbyQtyCustom4 { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtyCustom5")]
        public string TrackbyQtyCustom5 { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtyCustom6")]
        public string TrackbyQtyCustom6 { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtyCustom7")]
        public string TrackbyQtyCustom7 { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtyCustom8")]
        public string TrackbyQtyCustom8 { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtyCustom9")]
        public string TrackbyQtyCustom9 { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtyCustom10")]
        public string TrackbyQtyCustom10 { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtyDateCode")]
        public string TrackbyQtyDateCode { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtyLot")]
        public string TrackbyQtyLot { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackbyQtySerialNumber")]
        public string TrackbyQtySerialNumber { get; set; }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            // Fields are listed by hand in declaration order, so a property added above must also
            // get a line here, or it will be missing from this text while still appearing in
            // ToJson.
            var sb = new StringBuilder();
            sb.Append("class AuditQueryServerResponse {\n");
            // StringBuilder.Append with a null string or a null nullable value appends nothing, so
            // an unset AssetTag prints as '  AssetTag: ' followed directly by the newline.
            sb.Append("  AssetDescription: ").Append(AssetDescription).Append("\n");
            sb.Append("  ManufacturerName: ").Append(ManufacturerName).Append("\n");
            sb.Append("  AuditWindowName: ").Append(AuditWindowName).Append("\n");
            sb.Append("  Funding: ").Append(Funding).Append("\n");
            sb.Append("  ItemHasTrackBy: ").Append(ItemHasTrackBy).Append("\n");
            sb.Append("  CurrentCheckedOutQuantity: ").Append(CurrentCheckedOutQuantity).Append("\n");
            sb.Append("  TotalQuantity: ").Append(TotalQuantity).Append("\n");
            sb.Append("  LastAuditCountDate: ").Append(LastAuditCountDate).Append("\n");
            sb.Append("  LastAuditReconcileDate: ").Append(LastAuditReconcileDate).Append("\n");
            sb.Append("  LastAuditCountQuantity: ").Append(LastAuditCountQuantity).Append("\n");
            sb.Append("  ExpectedQuantity: ").Append(ExpectedQuantity).Append("\n");
            sb.Append("  LastAuditReconcileQuantity: ").Append(LastAuditReconcileQuantity).Append("\n");
            sb.Append("  LastAuditCountDiscrepancy: ").Append(LastAuditCountDiscrepancy).Append("\n");
            sb.Append("  MobileAssetInfo: ").Append(MobileAssetInfo).Append("\n");
            sb.Append("  ApplyOrElsePredicateOnStringSearches: ").Append(ApplyOrElsePredicateOnStringSearches).Append("\n");
            sb.Append("  AuditWindowId: ").Append(AuditWindowId).Append("\n");
            sb.Append("  AssetId: ").Append(AssetId).Append("\n");
            sb.Append("  AssetTag: ").Append(AssetTag).Append("\n");
            sb.Append("  TrackbyId: ").Append(TrackbyId).Append("\n");
            sb.Append("  FundingId: ").Append(FundingId).Append("\n");
            sb.Append("  ItemAlterNumber: ").Append(ItemAlterNumber).Append("\n");
            sb.Append("  Location: ").Append(Location).Append("\n");
            sb.Append("  LocationId: ").Append(LocationId).Append("\n");
            sb.Append("  Site: ").Append(Site).Append("\n");
            sb.Append("  SiteId: ").Append(SiteId).Append("\n");
            sb.Append("  TrackbyQtyCustom1: ").Append(TrackbyQtyCustom1).Append("\n");
            sb.Append("  TrackbyQtyCustom2: ").Append(TrackbyQtyCustom2).Append("\n");
            sb.Append("  TrackbyQtyCustom3: ").Append(TrackbyQtyCustom3).Append("\n");
            sb.Append("  TrackbyQtyCustom4: ").Append(TrackbyQtyCustom4).Append("\n");
            sb.Append("  TrackbyQtyCustom5: ").Append(TrackbyQtyCustom5).Append("\n");
            sb.Append("  TrackbyQtyCustom6: ").Append(TrackbyQtyCustom6).Append("\n");
            sb.Append("  TrackbyQtyCustom7: ").Append(TrackbyQtyCustom7).Append("\n");
            sb.Append("  TrackbyQtyCustom8: ").Append(TrackbyQtyCustom8).Append("\n");
            sb.Append("  TrackbyQtyCustom9: ").Append(TrackbyQtyCustom9).Append("\n");
            sb.Append("  TrackbyQtyCustom10: ").Append(TrackbyQtyCustom10).Append("\n");
            sb.Append("  TrackbyQtyDateCode: ").Append(TrackbyQtyDateCode).Append("\n");
            sb.Append("  TrackbyQtyLot: ").Append(TrackbyQtyLot).Append("\n");
            sb.Append("  TrackbyQtySerialNumber: ").Append(TrackbyQtySerialNumber).Append("\n");
            // The closing brace and trailing newline end the block, so several dumps concatenated
            // together still stay on separate lines.
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Get the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // Serializes by reflection over the annotated properties, so unlike ToString it picks
            // up new properties automatically; under Newtonsoft.Json's default settings null
            // values are written as explicit nulls, and Indented adds line breaks.
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }
    }
}
