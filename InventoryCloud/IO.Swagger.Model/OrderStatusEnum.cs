/*
 * Enumerates order statuses, many sharing a value: 2 covers MaintenanceOrderSave, Open, _2 and
 * Created, and 3 covers InProgress, _3, Confirmed and SHIPPED.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum OrderStatusEnum
    {
        Draft = 1,
        MaintenanceOrderSave = 2, 
        Open = 2, 
        InProgress = 3,
        CloseCompleted = 4, Complete = 4,
        Closed = 5, CloseIncomplete = 5,
        Cancelled = 6,
        Deleted = 7,
        Rejected = 8,
        Reopen = 9,
        NoStatus = -1,
        _2 = Open, Created = Open,
        _3 = InProgress, Confirmed = InProgress, SHIPPED = InProgress
    }
}
