/*
 * Enumerates record states 0–9. RePending and Repenting share the value 5.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum WtDatabaseRecordStatus
    {
        Unknown = 0,
        Active = 1,
        Inactive = 2,
        Delete = 3,
        Pending = 4,
        RePending = 5, Repenting = 5,
        Downgrade = 6,
        Completed = 7,
        Cancelled = 8,
        Incomplete = 9,
    }
}
