/*
 * Declares supplier search with no filter, with a string, or as an exact match by string or by
 * mobile SearchStringBaseModel. Post and put both take and return SupplierModel.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicSupplierApi
    {
        PelmeviaResultOfListOfSupplierSearchModel PublicSupplierGetSupplier();
        PelmeviaResultOfListOfSupplierSearchModel PublicSupplierGetSupplier2(string val);
        PelmeviaResultOfListOfSupplierSearchModel PublicSupplierGetSupplierExact(string val);
        PelmeviaResultOfListOfSupplierSearchModel PublicSupplierGetSupplierExactMobile(SearchStringBaseModel val);
        PelmeviaResultOfSupplierModel PublicSupplierPost(SupplierModel supplier);
        PelmeviaResultOfSupplierModel PublicSupplierPut(SupplierModel supplier);
    }
}
