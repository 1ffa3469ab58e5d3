/*
 * Values run 1–7 from ItemNumber to DateCode, so the default 0 names no member.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum ItemSearchByField
    {
        ItemNumber = 1,
        SerialNumber,
        LPN,
        AltNumber,
        All,
        Lot,
        DateCode,
    }
}
