/*
 * Numeric codes, 1001 to 1003, for serial number, lot and date code.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum TrackByTypeFlags
    {
        SerialNumber = 1001,
        Lot = 1002,
        DateCode = 1003,
    }
}
