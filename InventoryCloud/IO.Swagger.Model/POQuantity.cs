/*
 * Short is 0, so an unset value reads as Short.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum POQuantity
    {
        Short = 0,
        Exact = 1,
        Over = 2,
    }
}
