/*
 * Declares one lookup of a user's privileges by string user id.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicUsersApi
    {
        PelmeviaResultOfUserPrivilegeModel PublicUsersGetUserPrivileges(string userId);
    }
}
