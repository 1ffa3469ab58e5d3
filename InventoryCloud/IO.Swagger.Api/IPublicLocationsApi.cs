/*
 * Declares one call that posts a LocationModel and returns a location result.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicLocationsApi
    {
        PelmeviaResultOfLocationModel PublicLocationsPost(LocationModel location);
    }
}
