using System;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MobileICDataChanges
    /// </summary>
    public class MobileICDataChanges
    {
        /// <summary>
        /// Gets or Sets Categories
        /// </summary>
        [JsonProperty(PropertyName = "Categories")]
        public List<MobileCategoryModel> Categories { get; set; }

        /// <summary>
        /// Gets or Sets Customers
        /// </summary>
        [JsonProperty(PropertyName = "Customers")]
        public List<MobileCustomerModel> Customers { get; set; }

        /// <summary>
        /// Gets or Sets Employees
        /// </summary>
        [JsonProperty(PropertyName = "Employees")]
        public List<MobileEmployeeModel> Employees { get; set; }

        /// <summary>
        /// Gets or Sets Suppliers
        /// </summary>
        [JsonProperty(PropertyName = "Suppliers")]
        public List<MobileSupplierModel> Suppliers { get; set; }

        /// <summary>
        /// Gets or Sets Manufacturers
        /// </summary>
        [JsonProperty(PropertyName = "Manufacturers")]
        public List<MobileManufacturerModel> Manufacturers { get; set; }

        /// <summary>
        /// Gets or Sets Uoms
        /// </summary>
        [JsonProperty(PropertyName = "Uoms")]
        public List<MobileUomModel> Uoms { get; set; }

        /// <summary>
        /// Gets or Sets UomConversions
        /// </summary>
        [JsonProperty(PropertyName = "UomConversions")]
        public List<MobileUomConversionModel> UomConversions { get; set; }

        /// <summary>
        /// Gets or Sets Sites
        /// </summary>
        [JsonProperty(PropertyName = "Sites")]
        public List<MobileSiteModel> Sites { get; set; }

        /// <summary>
        /// Gets or Sets Locations
        /// </summary>
        [JsonProperty(PropertyName = "Locations")]
        public List<MobileLocationModel> Locations { get; set; }

        /// <summary>
        /// Gets or Sets Roles
        /// </summary>
        [JsonProperty(PropertyName = "Roles")]
        public List<MobileRoleModel> Roles { get; set; }

        /// <summary>
        /// Gets or Sets RoleSites
        /// </summary>
        [JsonProperty(PropertyName = "RoleSites")]
        public List<MobileRoleSiteModel> RoleSites { get; set; }

        /// <summary>
        /// Gets or Sets RolePrivileges
        /// </summary>
        [JsonProperty(PropertyName = "RolePrivileges")]
        public List<MobileRolePrivilegeModel> RolePrivileges { get; set; }

        /// <summary>
        /// Gets or Sets Items
        /// </summary>
        [JsonProperty(PropertyName = "Items")]
        public List<MobileItemModel> Items { get; set; }

        /// <summary>
        /// Gets or Sets ItemBOMs
        /// </summary>
        [JsonProperty(PropertyName = "ItemBOMs")]
        public List<MobileItemBOMModel> ItemBOMs { get; set; }

        /// <summary>
        /// Gets or Sets ItemPrimaryLocations
        /// </summary>
        [JsonProperty(PropertyName = "ItemPrimaryLocations")]
        public List<MobileItemPrimaryLocationModel> ItemPrimaryLocations { get; set; }

        /// <summary>
        /// Gets or Sets ItemSuppliers
        /// </summary>
        [JsonProperty(PropertyName = "ItemSuppliers")]
        public List<MobileItemSupplierModel> ItemSuppliers { get; set; }

        /// <summary>
        /// Gets or Sets ItemTrackbyType
        /// </summary>
        [JsonProperty(PropertyName = "ItemTrackbyType")]
        public List<MobileItemTrackbyTypeModel> ItemTrackbyType { get; set; }

        /// <summary>
        /// Gets or Sets Parms
        /// </summary>
        [JsonProperty(PropertyName = "Parms")]
        public List<MobileParmICModel> Parms { get; set; }

        /// <summary>
        /// Gets or Sets CurrentRowVersion
        /// </summary>
        [JsonProperty(PropertyName = "CurrentRowVersion")]
        public long? CurrentRowVersion { get; set; }

        /// <summary>
        /// Gets or Sets DownloadAllData
        /// </summary>
        [JsonProperty(PropertyName = "DownloadAllData")]
        public bool? DownloadAllData { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // This is a top-level dump only; the nested models are not expanded here.
            var sb = new StringBuilder();
            sb.Append("class MobileICDataChanges {\n");
            // Append on a List calls List<T>.ToString(), which gives only the type name, e.g.
            // "System.Collections.Generic.List`1[IO.Swagger.Model.MobileCategoryModel]", never the
            // count or the elements. A null list prints nothing after the label, so null and empty
            // look different, but neither shows contents.
            sb.Append("  Categories: ").Append(Categories).Append("\n");
            sb.Append("  Customers: ").Append(Customers).Append("\n");
            sb.Append("  Employees: ").Append(Employees).Append("\n");
            sb.Append("  Suppliers: ").Append(Suppliers).Append("\n");
            sb.Append("  Manufacturers: ").Append(Manufacturers).Append("\n");
            sb.Append("  Uoms: ").Append(Uoms).Append("\n");
            sb.Append("  UomConversions: ").Append(UomConversions).Append("\n");
            sb.Append("  Sites: ").Append(Sites).Append("\n");
            sb.Append("  Locations: ").Append(Locations).Append("\n");
            sb.Append("  Roles: ").Append(Roles).Append("\n");
            sb.Append("  RoleSites: ").Append(RoleSites).Append("\n");
            sb.Append("  RolePrivileges: ").Append(RolePrivileges).Append("\n");
            sb.Append("  Items: ").Append(Items).Append("\n");
            sb.Append("  ItemBOMs: ").Append(ItemBOMs).Append("\n");
            sb.Append("  ItemPrimaryLocations: ").Append(ItemPrimaryLocations).Append("\n");
            sb.Append("  ItemSuppliers: ").Append(ItemSuppliers).Append("\n");
            sb.Append("  ItemTrackbyType: ").Append(ItemTrackbyType).Append("\n");
            sb.Append("  Parms: ").Append(Parms).Append("\n");
            // CurrentRowVersion is a long?; when it is null, nothing is printed after the label.
            sb.Append("  CurrentRowVersion: ").Append(CurrentRowVersion).Append("\n");
            // A bool? prints as "True" or "False" here, while ToJson writes true or false; null
            // prints nothing.
            sb.Append("  DownloadAllData: ").Append(DownloadAllData).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Unlike ToString, this writes every list element in full, each with its own
            // JsonProperty keys. A null list becomes null and an empty one becomes [], so the two
            // stay distinct in the output and code reading it has to handle both.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

    }
}
