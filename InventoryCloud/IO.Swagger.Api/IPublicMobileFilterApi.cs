/*
 * Declares one parameterless call that returns mobile filter names as a list.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicMobileFilterApi
    {
        PelmeviaResultOfListOfWtDualObject PublicMobileFilterGetMobileFilterNames();
    }
}
