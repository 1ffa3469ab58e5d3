/*
 * Carries one purchase order line as JSON: ids, descriptive text, costs, quantities, units of
 * measure, status enums, audit stamps, a row version and two nested lists of OrderLineTrackedItem
 * and OrderLineTrackedItemTrackby entries. Newtonsoft.Json fills and writes it through the
 * JsonProperty key on each property. ToString and ToJson only read the fields, and the class holds
 * no logic tying costs, quantities or units together.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;



namespace IO.Swagger.Model
{
    /// <summary>
    /// With no constructor, defaults or validation, a new instance has every nullable number,
    /// string and list null, and each enum field at its default (underlying value 0).
    /// </summary>
    public class PurchaseOrderLineModel {

        /// <summary>
        /// ToLocationId and ToContainerId are both nullable, so a line may leave either unset;
        /// nothing here requires one or both.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ToLocationId")]
        public int? ToLocationId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ToContainerId")]
        public int? ToContainerId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ItemType")]
        public string ItemType { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ItemName")]
        public string ItemName { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "SupplierSku")]
        public string SupplierSku { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ItemDescription")]
        public string ItemDescription { get; set; }
        /// <summary>
        /// The cost fields are separate double? values; nothing in this class sums TaxCost,
        /// ShippingCost, HandlingCost or TotalLineCost into GrandTotalLineCost, so any total is
        /// whatever was set or received.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "TaxCost")]
        public double? TaxCost { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ShippingCost")]
        public double? ShippingCost { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "HandlingCost")]
        public double? HandlingCost { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "GrandTotalLineCost")]
        public double? GrandTotalLineCost { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "UomAbbreviation")]
        public string UomAbbreviation { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "UomName")]
        public string UomName { get; set; }
        /// <summary>
        /// These quantity texts are free strings kept beside the numeric quantities below; they are
        /// not parsed or checked against QuantityRequested or QuantityComplete.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "OrderedQuantityText")]
        public string OrderedQuantityText { get; set; }
        /// <summary>
        /// The JSON key is exactly 'ReceivedQuanityText' as written in the attribute; serialization
        /// writes that spelling, so editing the string changes the key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ReceivedQuanityText")]
        public string ReceivedQuanityText { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "OrderLineId")]
        public int? OrderLineId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "OrderId")]
        public int? OrderId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "AssetId")]
        public int? AssetId { get; set; }
        /// <summary>
        /// OrderStatusId, OrderStatusReasonCodeId and ItemTypeId are non-nullable enums: a payload
        /// without the key leaves the underlying value 0, ToJson always writes a value for them,
        /// and an explicit JSON null for them makes Newtonsoft.Json throw during deserialization.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "OrderStatusId")]
        public OrderStatusEnum OrderStatusId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "OrderStatusReasonCodeId")]
        public OrderStatusReasonCodeEnum OrderStatusReasonCodeId { get; set; }
        /// <summary>
        /// Quantities are double?, so fractional amounts such as 1.5 survive; nothing here checks
        /// that QuantityComplete or QuantityInvoiced stay within QuantityRequested.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "QuantityRequested")]
        public double? QuantityRequested { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "QuantityComplete")]
        public double? QuantityComplete { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "QuantityAdjusted")]
        public double? QuantityAdjusted { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "QuantityInvoiced")]
        public double? QuantityInvoiced { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "QuantityAvailable")]
        public double? QuantityAvailable { get; set; }
        /// <summary>
        /// UomId, BaseUomId and OrderUomId are independent keys, as are the abbreviation and name
        /// strings below; this class does no unit conversion between them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "UomId")]
        public int? UomId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "BaseUomId")]
        public int? BaseUomId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "OrderUomId")]
        public int? OrderUomId { get; set; }
        /// <summary>
        /// ItemTypeId is an AssetTypeEnum, while AssetTypeId further down is an int? under a
        /// different key; the two are stored separately and nothing keeps them in agreement.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ItemTypeId")]
        public AssetTypeEnum ItemTypeId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "Unit")]
        public string Unit { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "BaseUnitAbbreviation")]
        public string BaseUnitAbbreviation { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "OrderUnitAbbreviation")]
        public string OrderUnitAbbreviation { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "BaseUnitName")]
        public string BaseUnitName { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "OrderUnitName")]
        public string OrderUnitName { get; set; }
        /// <summary>
        /// CreatedById and UpdatedById are strings, unlike the int? ids above; CreateDate and
        /// UpdateDate are DateTime? values handled by Newtonsoft.Json's default date settings.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "CreatedById")]
        public string CreatedById { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "UpdatedById")]
        public string UpdatedById { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "CreateDate")]
        public DateTime? CreateDate { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "UpdateDate")]
        public DateTime? UpdateDate { get; set; }
        /// <summary>
        /// Newtonsoft.Json writes a byte array as a base64 string and reads it back the same way,
        /// so RowVersion round-trips through JSON intact, though ToString cannot show its bytes.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "RowVersion")]
        public byte[] RowVersion { get; set; }
        /// <summary>
        /// DiscountTypeId is a plain int? and DiscountAmount a double?; how the amount applies to
        /// ItemPrice is not decided in this class.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "DiscountTypeId")]
        public int? DiscountTypeId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "DiscountAmount")]
        public double? DiscountAmount { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ItemPrice")]
        public double? ItemPrice { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "TotalLineCost")]
        public double? TotalLineCost { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "AssetTag")]
        public string AssetTag { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "AssetDescription")]
        public string AssetDescription { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "AlterNumber")]
        public string AlterNumber { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "AssetType")]
        public string AssetType { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "AssetTypeId")]
        public int? AssetTypeId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "SalesCodeId")]
        public int? SalesCodeId { get; set; }
        /// <summary>
        /// NotEnoughAvailable is a nullable flag sent or received as is; the class does not derive
        /// it from QuantityAvailable.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "NotEnoughAvailable")]
        public bool? NotEnoughAvailable { get; set; }
        /// <summary>
        /// TrackedItems and ItemTrackbySet may be null, empty or filled; ToJson writes each element
        /// as a nested object, an empty list as [] and a null list as null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "TrackedItems")]
        public List<OrderLineTrackedItem> TrackedItems { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ItemHasTrackby")]
        public bool? ItemHasTrackby { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "ItemTrackbySet")]
        public List<OrderLineTrackedItemTrackby> ItemTrackbySet { get; set; }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            // Fields are listed by hand in declaration order, so a new property needs its own line
            // here or it is left out of this text, though ToJson still includes it.
            var sb = new StringBuilder();
            sb.Append("class PurchaseOrderLineModel {\n");
            sb.Append("  ToLocationId: ").Append(ToLocationId).Append("\n");
            sb.Append("  ToContainerId: ").Append(ToContainerId).Append("\n");
            sb.Append("  ItemType: ").Append(ItemType).Append("\n");
            sb.Append("  ItemName: ").Append(ItemName).Append("\n");
            sb.Append("  SupplierSku: ").Append(SupplierSku).Append("\n");
            sb.Append("  ItemDescription: ").Append(ItemDescription).Append("\n");
            sb.Append("  TaxCost: ").Append(TaxCost).Append("\n");
            sb.Append("  ShippingCost: ").Append(ShippingCost).Append("\n");
            sb.Append("  HandlingCost: ").Append(HandlingCost).Append("\n");
            sb.Append("  GrandTotalLineCost: ").Append(GrandTotalLineCost).Append("\n");
            sb.Append("  UomAbbreviation: ").Append(UomAbbreviation).Append("\n");
            sb.Append("  UomName: ").Append(UomName).Append("\n");
            sb.Append("  OrderedQuantityText: ").Append(OrderedQuantityText).Append("\n");
            sb.Append("  ReceivedQuanityText: ").Append(ReceivedQuanityText).Append("\n");
            sb.Append("  OrderLineId: ").Append(OrderLineId).Append("\n");
            sb.Append("  OrderId: ").Append(OrderId).Append("\n");
            sb.Append("  AssetId: ").Append(AssetId).Append("\n");
            // Enum values print through their ToString, giving the defined member name, or the
            // number when the value matches no defined member.
            sb.Append("  OrderStatusId: ").Append(OrderStatusId).Append("\n");
            sb.Append("  OrderStatusReasonCodeId: ").Append(OrderStatusReasonCodeId).Append("\n");
            sb.Append("  QuantityRequested: ").Append(QuantityRequested).Append("\n");
            sb.Append("  QuantityComplete: ").Append(QuantityComplete).Append("\n");
            sb.Append("  QuantityAdjusted: ").Append(QuantityAdjusted).Append("\n");
            sb.Append("  QuantityInvoiced: ").Append(QuantityInvoiced).Append("\n");
            sb.Append("  QuantityAvailable: ").Append(QuantityAvailable).Append("\n");
            sb.Append("  UomId: ").Append(UomId).Append("\n");
            sb.Append("  BaseUomId: ").Append(BaseUomId).Append("\n");
            sb.Append("  OrderUomId: ").Append(OrderUomId).Append("\n");
            sb.Append("  ItemTypeId: ").Append(ItemTypeId).Append("\n");
            sb.Append("  Unit: ").Append(Unit).Append("\n");
            sb.Append("  BaseUnitAbbreviation: ").Append(BaseUnitAbbreviation).Append("\n");
            sb.Append("  OrderUnitAbbreviation: ").Append(OrderUnitAbbreviation).Append("\n");
            sb.Append("  BaseUnitName: ").Append(BaseUnitName).Append("\n");
            sb.Append("  OrderUnitName: ").Append(OrderUnitName).Append("\n");
            sb.Append("  CreatedById: ").Append(CreatedById).Append("\n");
            sb.Append("  UpdatedById: ").Append(UpdatedById).Append("\n");
            sb.Append("  CreateDate: ").Append(CreateDate).Append("\n");
            sb.Append("  UpdateDate: ").Append(UpdateDate).Append("\n");
            // A byte array goes through Append(object) and prints as 'System.Byte[]', not its
            // contents.
            sb.Append("  RowVersion: ").Append(RowVersion).Append("\n");
            sb.Append("  DiscountTypeId: ").Append(DiscountTypeId).Append("\n");
            sb.Append("  DiscountAmount: ").Append(DiscountAmount).Append("\n");
            sb.Append("  ItemPrice: ").Append(ItemPrice).Append("\n");
            sb.Append("  TotalLineCost: ").Append(TotalLineCost).Append("\n");
            sb.Append("  AssetTag: ").Append(AssetTag).Append("\n");
            sb.Append("  AssetDescription: ").Append(AssetDescription).Append("\n");
            sb.Append("  AlterNumber: ").Append(AlterNumber).Append("\n");
            sb.Append("  AssetType: ").Append(AssetType).Append("\n");
            sb.Append("  AssetTypeId: ").Append(AssetTypeId).Append("\n");
            sb.Append("  SalesCodeId: ").Append(SalesCodeId).Append("\n");
            sb.Append("  NotEnoughAvailable: ").Append(NotEnoughAvailable).Append("\n");
            // Lists print their type name, e.g.
            // 'System.Collections.Generic.List`1[IO.Swagger.Model.OrderLineTrackedItem]', not
            // their elements; ToJson shows the tracked items in full.
            sb.Append("  TrackedItems: ").Append(TrackedItems).Append("\n");
            sb.Append("  ItemHasTrackby: ").Append(ItemHasTrackby).Append("\n");
            sb.Append("  ItemTrackbySet: ").Append(ItemTrackbySet).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Get the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // The indented output includes every property, with nulls written explicitly under
            // Newtonsoft.Json's default settings, and shows the list contents and the base64
            // RowVersion in full.
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }
    }
}
