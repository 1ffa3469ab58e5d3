/*
 * Manual is the only member, at 1, so the default 0 is unnamed.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum OrderSourceEnum
    {
        Manual = 1,
    }
}
