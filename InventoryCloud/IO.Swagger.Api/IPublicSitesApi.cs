/*
 * Declares exact site lookup by raw string or by mobile SearchStringBaseModel.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicSitesApi
    {
        PelmeviaResultOfSiteListModel PublicSitesGetExactSite(string val);
        PelmeviaResultOfSiteListModel PublicSitesGetExactSiteMobile(SearchStringBaseModel val);
    }
}
