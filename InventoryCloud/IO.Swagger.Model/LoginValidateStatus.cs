/*
 * Values run 1–3, so the default 0 matches no named status.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum LoginValidateStatus
    {
        NotValidUser = 0x1,
        NotAuthenticated,
        ValidUser,
    }
}
