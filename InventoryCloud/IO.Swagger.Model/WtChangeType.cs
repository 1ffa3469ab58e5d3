/*
 * Values run 0–3, with Nothing as the default.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum WtChangeType
    {
        Nothing = 0,
        Add = 1,
        Update = 2,
        Delete = 3,
    }
}
