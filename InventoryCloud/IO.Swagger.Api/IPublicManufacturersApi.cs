/*
 * Declares exact manufacturer lookup, by raw string or by mobile SearchStringBaseModel, plus a
 * post that takes and returns manufacturer models.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicManufacturersApi
    {
        PelmeviaResultOfListOfManufacturerSearchModel PublicManufacturersGetManufacturersExact(string val);
        PelmeviaResultOfListOfManufacturerSearchModel PublicManufacturersGetManufacturersExactMobile(SearchStringBaseModel val);
        PelmeviaResultOfManufacturerModel PublicManufacturersPost(ManufacturerModel manufacturer);
    }
}
