/*
 * Declares exact-match container lookups by location and LPN. The Mobile variant takes a
 * SearchStringBaseModel instead of a raw string.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicItemContainerApi
    {
        PelmeviaResultOfListOfLicensedContainerModel PublicItemContainerGetExactMatchLocationAndLPN(string searchString);
        PelmeviaResultOfListOfLicensedContainerModel PublicItemContainerGetExactMatchLocationAndLPNMobile(SearchStringBaseModel searchString);
    }
}
