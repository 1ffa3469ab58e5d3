/*
 * Enumerates order types 0–10 with 3 unused. Template types add the 1000 offset, so
 * WorkOrderTemplate is 1006 and MaintenanceOrderTemplate is 1010.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum OrderTypeEnum
    {
        NoOrder = 0,
        PurchaseOrder = 1,
        SalesOrder = 2,
        PackOrder = 4,
        RMA = 5,
        WorkOrder = 6,
        ProcessOrder = 7,
        PickPackShipOrder = 8,
        MoveOrder = 9,
        MaintenanceOrder = 10,
        /// <summary>
        /// Subtracting this offset from a template value gives its base order type.
        /// </summary>
        SchedulingTemplateOrderTypeIdMinOffset = 1000,
        WorkOrderTemplate = WorkOrder + SchedulingTemplateOrderTypeIdMinOffset,
        MaintenanceOrderTemplate = MaintenanceOrder + SchedulingTemplateOrderTypeIdMinOffset,
    }
}
