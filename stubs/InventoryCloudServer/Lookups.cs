// Stand-in for the tenant's InventoryCloud server: look-ups and creation of master records (sites, locations,
// suppliers, customers, manufacturers), custom fields, mobile filters, and the picture and signature uploads.
// Rows created here reach the device through the delta (change_log triggers).
using System;
using System.Collections.Generic;
using IO.Swagger.Model;
using Newtonsoft.Json;

namespace InventoryCloudServer
{
    public partial class Server
    {
        /// <summary>A site by name: exact (IsExactMatch) or containing the text; Data null when none.</summary>
        [ServerPath("sites/get-exact-site-mobile")]
        object GetExactSiteMobile(Call call)
        {
            SearchStringBaseModel search = call.Read<SearchStringBaseModel>();
            string sText = (search.SearchString ?? "").Trim();
            Row site = search.IsExactMatch == false
                ? m_store.QueryRow("SELECT * FROM sites WHERE site_name LIKE @p0 ORDER BY site_id", "%" + sText + "%")
                : m_store.QueryRow("SELECT * FROM sites WHERE site_name = @p0 COLLATE NOCASE ORDER BY site_id", sText);
            return Reply<PelmeviaResultOfSiteListModel>(site == null ? null : new SiteListModel { SiteId = site.Int("site_id"), SiteName = site.Text("site_name") });
        }

        /// <summary>Locations whose code is the search text (any site); an empty list when none.</summary>
        [ServerPath("itemcontainer/get-exact-match-location-and-lpn-mobile")]
        object GetExactMatchLocationAndLpnMobile(Call call)
        {
            SearchStringBaseModel search = call.Read<SearchStringBaseModel>();
            List<LicensedContainerModel> locations = new List<LicensedContainerModel>();
            foreach (Row row in m_store.Query("SELECT * FROM locations WHERE location_code = @p0 COLLATE NOCASE ORDER BY location_id", (search.SearchString ?? "").Trim()))
            {
                locations.Add(new LicensedContainerModel { LocationId = row.Int("location_id"), LocationCode = row.Text("location_code"), SiteId = row.Int("site_id") });
            }
            return Reply<PelmeviaResultOfListOfLicensedContainerModel>(locations);
        }

        /// <summary>Creates a location on a site; a code already on that site is refused.</summary>
        [ServerPath("locations/post")]
        object PostLocation(Call call)
        {
            LocationModel location = call.Read<LocationModel>();
            string sCode = (location.LocationCode ?? "").Trim();
            int nSiteId = location.SiteId ?? 0;
            if (sCode.Length == 0)
            {
                throw new BusinessException("Location code is required.", WtResultCode.REQUIRED_FIELD_MISSING, "LocationCode");
            }
            if (m_store.ScalarInt("SELECT COUNT(*) FROM sites WHERE site_id = @p0", nSiteId) == 0)
            {
                throw new BusinessException("Site is not valid.", WtResultCode.SITE_INVALID, "SiteId");
            }
            if (m_store.ScalarInt("SELECT COUNT(*) FROM locations WHERE site_id = @p0 AND location_code = @p1 COLLATE NOCASE", nSiteId, sCode) > 0)
            {
                throw new BusinessException("Location already exists.", WtResultCode.LOCATION_DUPLICATE_ERROR, "LocationCode");
            }
            int nId = m_store.NextId("locations", "location_id");
            m_store.Execute("INSERT INTO locations (location_id, location_code, site_id, location_sequence, location_zone, location_sellable, guid, sync_status, created_by_user_id) VALUES (@p0, @p1, @p2, 0, 0, 1, @p3, 1, 0)",
                nId, sCode, nSiteId, Guid.NewGuid().ToString());
            return Reply<PelmeviaResultOfLocationModel>(new LocationModel { LocationId = nId, LocationCode = sCode, SiteId = nSiteId });
        }

        List<SupplierSearchModel> SuppliersNumbered(string sNumber)
        {
            List<SupplierSearchModel> suppliers = new List<SupplierSearchModel>();
            foreach (Row row in m_store.Query("SELECT * FROM suppliers WHERE supplier_number = @p0 COLLATE NOCASE ORDER BY supplier_id", (sNumber ?? "").Trim()))
            {
                suppliers.Add(new SupplierSearchModel { SupplierId = row.Int("supplier_id"), SupplierNumber = row.Text("supplier_number") });
            }
            return suppliers;
        }

        /// <summary>The supplier with this number (a list of one, or empty).</summary>
        [ServerPath("supplier/get-supplier-exact")]
        object GetSupplierExact(Call call)
        {
            return Reply<PelmeviaResultOfListOfSupplierSearchModel>(SuppliersNumbered(call.Query("val")));
        }

        /// <summary>The supplier with this number (a list of one, or empty).</summary>
        [ServerPath("supplier/get-supplier-exact-mobile")]
        object GetSupplierExactMobile(Call call)
        {
            return Reply<PelmeviaResultOfListOfSupplierSearchModel>(SuppliersNumbered(call.Read<SearchStringBaseModel>().SearchString));
        }

        /// <summary>Creates a supplier; a number already used is refused.</summary>
        [ServerPath("supplier/post")]
        object PostSupplier(Call call)
        {
            SupplierModel supplier = call.Read<SupplierModel>();
            string sNumber = CheckSupplierNumber(supplier.SupplierNumber, 0);
            int nId = m_store.NextId("suppliers", "supplier_id");
            m_store.Execute("INSERT INTO suppliers (supplier_id, supplier_number, supplier_name, guid, sync_status, created_by_user_id) VALUES (@p0, @p1, @p2, @p3, 1, 0)",
                nId, sNumber, supplier.SupplierName, Guid.NewGuid().ToString());
            return Reply<PelmeviaResultOfSupplierModel>(new SupplierModel { SupplierId = nId, SupplierNumber = sNumber, SupplierName = supplier.SupplierName });
        }

        /// <summary>Changes a supplier's number and name.</summary>
        [ServerPath("supplier/put")]
        object PutSupplier(Call call)
        {
            SupplierModel supplier = call.Read<SupplierModel>();
            int nId = supplier.SupplierId ?? 0;
            if (m_store.ScalarInt("SELECT COUNT(*) FROM suppliers WHERE supplier_id = @p0", nId) == 0)
            {
                throw new BusinessException("Supplier not found.", WtResultCode.SUPPLIER_INVALID, "SupplierId");
            }
            string sNumber = CheckSupplierNumber(supplier.SupplierNumber, nId);
            m_store.Execute("UPDATE suppliers SET supplier_number = @p1, supplier_name = @p2 WHERE supplier_id = @p0", nId, sNumber, supplier.SupplierName);
            return Reply<PelmeviaResultOfSupplierModel>(new SupplierModel { SupplierId = nId, SupplierNumber = sNumber, SupplierName = supplier.SupplierName });
        }

        string CheckSupplierNumber(string sNumber, int nOwnId)
        {
            sNumber = (sNumber ?? "").Trim();
            if (sNumber.Length == 0)
            {
                throw new BusinessException("Supplier number is required.", WtResultCode.REQUIRED_FIELD_MISSING, "SupplierNumber");
            }
            if (m_store.ScalarInt("SELECT COUNT(*) FROM suppliers WHERE supplier_number = @p0 COLLATE NOCASE AND supplier_id <> @p1", sNumber, nOwnId) > 0)
            {
                throw new BusinessException("Supplier number already exists.", WtResultCode.SUPPLIER_DUPLICATE_ERROR, "SupplierNumber");
            }
            return sNumber;
        }

        /// <summary>The customer with this number (a list of one, or empty).</summary>
        [ServerPath("customer/get-customer-exact")]
        object GetCustomerExact(Call call)
        {
            List<CustomerSearchModel> customers = new List<CustomerSearchModel>();
            foreach (Row row in m_store.Query("SELECT * FROM customers WHERE customer_number = @p0 COLLATE NOCASE ORDER BY customer_id", (call.Query("val") ?? "").Trim()))
            {
                customers.Add(new CustomerSearchModel { CustomerId = row.Int("customer_id"), CustomerNumber = row.Text("customer_number") });
            }
            return Reply<PelmeviaResultOfListOfCustomerSearchModel>(customers);
        }

        /// <summary>Creates a customer; a number already used is refused.</summary>
        [ServerPath("customer/post")]
        object PostCustomer(Call call)
        {
            CustomerModel customer = call.Read<CustomerModel>();
            string sNumber = (customer.CustomerNumber ?? "").Trim();
            if (sNumber.Length == 0)
            {
                throw new BusinessException("Customer number is required.", WtResultCode.REQUIRED_FIELD_MISSING, "CustomerNumber");
            }
            if (m_store.ScalarInt("SELECT COUNT(*) FROM customers WHERE customer_number = @p0 COLLATE NOCASE", sNumber) > 0)
            {
                throw new BusinessException("Customer number already exists.", WtResultCode.CUSTOMER_DUPLICATE_ERROR, "CustomerNumber");
            }
            int nId = m_store.NextId("customers", "customer_id");
            m_store.Execute("INSERT INTO customers (customer_id, customer_number, customer_first_name, customer_last_name, company_name, guid, sync_status, created_by_user_id) VALUES (@p0, @p1, @p2, @p3, NULL, @p4, 1, 0)",
                nId, sNumber, customer.CustomerFirstName, customer.CustomerLastName, Guid.NewGuid().ToString());
            return Reply<PelmeviaResultOfCustomerModel>(new CustomerModel { CustomerId = nId, CustomerNumber = sNumber, CustomerFirstName = customer.CustomerFirstName, CustomerLastName = customer.CustomerLastName });
        }

        List<ManufacturerSearchModel> ManufacturersNamed(string sName)
        {
            // ManufacturerSearchModel has no properties in the client: one (empty) element per match.
            List<ManufacturerSearchModel> manufacturers = new List<ManufacturerSearchModel>();
            foreach (Row row in m_store.Query("SELECT manufacturer_id FROM manufacturers WHERE manufacturer_name = @p0 COLLATE NOCASE ORDER BY manufacturer_id", (sName ?? "").Trim()))
            {
                manufacturers.Add(new ManufacturerSearchModel());
            }
            return manufacturers;
        }

        /// <summary>The manufacturers with this name.</summary>
        [ServerPath("manufacturers/get-manufacturers-exact")]
        object GetManufacturersExact(Call call)
        {
            return Reply<PelmeviaResultOfListOfManufacturerSearchModel>(ManufacturersNamed(call.Query("val")));
        }

        /// <summary>The manufacturers with this name.</summary>
        [ServerPath("manufacturers/get-manufacturers-exact-mobile")]
        object GetManufacturersExactMobile(Call call)
        {
            return Reply<PelmeviaResultOfListOfManufacturerSearchModel>(ManufacturersNamed(call.Read<SearchStringBaseModel>().SearchString));
        }

        /// <summary>Creates a manufacturer; a name already used is refused.</summary>
        [ServerPath("manufacturers/post")]
        object PostManufacturer(Call call)
        {
            ManufacturerModel manufacturer = call.Read<ManufacturerModel>();
            string sName = (manufacturer.ManufacturerName ?? "").Trim();
            if (sName.Length == 0)
            {
                throw new BusinessException("Manufacturer name is required.", WtResultCode.REQUIRED_FIELD_MISSING, "ManufacturerName");
            }
            if (m_store.ScalarInt("SELECT COUNT(*) FROM manufacturers WHERE manufacturer_name = @p0 COLLATE NOCASE", sName) > 0)
            {
                throw new BusinessException("Manufacturer already exists.", WtResultCode.MANUFACTURER_DUPLICATE_ERROR, "ManufacturerName");
            }
            int nId = m_store.NextId("manufacturers", "manufacturer_id");
            m_store.Execute("INSERT INTO manufacturers (manufacturer_id, manufacturer_name, guid, sync_status, created_by_user_id) VALUES (@p0, @p1, @p2, 1, 0)",
                nId, sName, Guid.NewGuid().ToString());
            return Reply<PelmeviaResultOfManufacturerModel>(new ManufacturerModel { ManufacturerId = nId, ManufacturerName = sName });
        }

        /// <summary>
        /// The custom fields of an item type: the global ones (DCF_type_id 1) and those linked to the type in
        /// DCF_asset_types, with their pick lists.
        /// </summary>
        [ServerPath("dcf/get-custom-fields-for-asset-type")]
        object GetCustomFieldsForAssetType(Call call)
        {
            List<MetaDataModel> fields = new List<MetaDataModel>();
            foreach (Row row in m_store.Query("SELECT * FROM DCF WHERE DCF_type_id = 1 OR DCF_id IN (SELECT DCF_id FROM DCF_asset_types WHERE asset_type_id = @p0) ORDER BY DCF_id", call.QueryInt("assetTypeId")))
            {
                int nDcfId = row.Int("DCF_id");
                List<DCFPickListValueModel> values = new List<DCFPickListValueModel>();
                foreach (Row value in m_store.Query("SELECT * FROM DCF_pick_list_value WHERE DCF_id = @p0 ORDER BY DCFplv_display_order", nDcfId))
                {
                    values.Add(new DCFPickListValueModel { DCFPLVId = value.Int("DCFplv_id"), DCFId = nDcfId, DCFplvValue = value.Text("DCF_plv_value"), DCFplvDisplayOrder = value.Int("DCFplv_display_order"), DCFplvRecordStatus = 1 });
                }
                fields.Add(new MetaDataModel
                {
                    FfmId = nDcfId, DcfId = nDcfId, DcfDisplayOrder = nDcfId, FfmField = "DCF_" + nDcfId, FflLabel = row.Text("DCF_label"),
                    FfmVisible = row.Flag("DCF_visible"), FfmRequired = row.Flag("DCF_required"), FfmDataType = row.Int("DCF_data_type"),
                    DcfAllowOtherValue = row.Flag("DCF_allow_other_value"), DcfType = row.Int("DCF_type_id"), FfmDecimalPlace = row.Int("DCF_decimal_place"),
                    FirstAsDefault = row.Flag("DCF_first_as_default"), DcfPickListValues = values, FfmSentToDevice = true
                });
            }
            return Reply<PelmeviaResultOfListOfMetaDataModel>(fields);
        }

        /// <summary>The mobile filter names: the store keeps none, so an empty list.</summary>
        [ServerPath("mobilefilter/get-mobile-filter-names")]
        object GetMobileFilterNames(Call call)
        {
            return Reply<PelmeviaResultOfListOfWtDualObject>(new List<WtDualObject>());
        }

        /// <summary>Picture upload: the call carries no picture, so nothing is stored (Data 0).</summary>
        [ServerPath("wifi/upload-picture")]
        object UploadPicture(Call call)
        {
            return Reply<PelmeviaResultOfInt32>(0);
        }

        /// <summary>Signature upload: stores the image the call carries (a base64 JSON string).</summary>
        [ServerPath("batch/upload-signature")]
        object UploadSignature(Call call)
        {
            StoreSignature(JsonConvert.DeserializeObject<string>(call.Body));
            return Reply<PelmeviaResultOfString>(null);
        }
    }
}
