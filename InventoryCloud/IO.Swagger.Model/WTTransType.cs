using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// Available operations and actions in the application, therefore also available in the system journal reflecting user transactions
    /// </summary>
    /// <value>Available operations and actions in the application, therefore also available in the system journal reflecting user transactions</value>
    public enum WtTransType
    {
        /// <summary>
        /// Used to present empty list
        /// </summary>
        None = 0,
        /// <summary>
        /// schema: enum
        /// </summary>
        Add = 100,
        /// <summary>
        /// schema: enum
        /// </summary>
        CreateFixed = 105,
        /// <summary>
        /// schema: enum
        /// </summary>
        CreateInventoried = 106,
        /// <summary>
        /// schema: enum
        /// </summary>
        Receive = 110,
        /// <summary>
        /// schema: enum
        /// </summary>
        Recover = 120,
        /// <summary>
        /// schema: enum
        /// </summary>
        Dispose = 150,
        /// <summary>
        /// schema: enum
        /// </summary>
        Remove = 160,
        /// <summary>
        /// schema: enum
        /// </summary>
        QuickPick = 160,
        /// <summary>
        /// schema: enum
        /// </summary>
        Pick = 163,
        /// <summary>
        /// schema: enum
        /// </summary>
        RemoveKit = 165,
        /// <summary>
        /// schema: enum
        /// </summary>
        Ship = 170,
        /// <summary>
        /// schema: enum
        /// </summary>
        Purchase = 180,
        /// <summary>
        /// schema: enum
        /// </summary>
        MoveIn = 200,
        /// <summary>
        /// schema: enum
        /// </summary>
        MoveOut = 250,
        /// <summary>
        /// schema: enum
        /// </summary>
        CheckInBaseValue = 300,
        /// <summary>
        /// schema: enum
        /// </summary>
        CheckInCustomer = 301,
        /// <summary>
        /// schema: enum
        /// </summary>
        CheckInEmployee = 302,
        /// <summary>
        /// schema: enum
        /// </summary>
        CheckInSupplier = 303,
        /// <summary>
        /// schema: enum
        /// </summary>
        CheckOutBaseValue = 350,
        /// <summary>
        /// schema: enum
        /// </summary>
        CheckOutCustomer = 351,
        /// <summary>
        /// schema: enum
        /// </summary>
        CheckOutEmployee = 352,
        /// <summary>
        /// schema: enum
        /// </summary>
        CheckOutSupplier = 353,
        /// <summary>
        /// schema: enum
        /// </summary>
        AdjustIn = 400,
        /// <summary>
        /// schema: enum
        /// </summary>
        AdjustOut = 450,
        /// <summary>
        /// schema: enum
        /// </summary>
        AdjustAbsolute = 455,
        /// <summary>
        /// schema: enum
        /// </summary>
        AuditIn = 500,
        /// <summary>
        /// schema: enum
        /// </summary>
        AuditReconcile = 550,
        /// <summary>
        /// schema: enum
        /// </summary>
        FundingAudit = 551,
        /// <summary>
        /// schema: enum
        /// </summary>
        AuditStart = 560,
        /// <summary>
        /// schema: enum
        /// </summary>
        AuditCount = 570,
        /// <summary>
        /// schema: enum
        /// </summary>
        Maintenance = 600,
        /// <summary>
        /// schema: enum
        /// </summary>
        ConvertTo = 700,
        /// <summary>
        /// schema: enum
        /// </summary>
        TrackTo = 701,
        /// <summary>
        /// schema: enum
        /// </summary>
        ConvertFrom = 750,
        /// <summary>
        /// schema: enum
        /// </summary>
        TrackFrom = 751,
        /// <summary>
        /// schema: enum
        /// </summary>
        EditAsset = 999,
        /// <summary>
        /// schema: enum
        /// </summary>
        TransHistoryUserModify = 10000,
        /// <summary>
        /// schema: enum
        /// </summary>
        ExtendDueDate = 10001,
        /// <summary>
        /// schema: enum
        /// </summary>
        TransHistoryAutoSystemModify = 10010,
        /// <summary>
        /// schema: enum
        /// </summary>
        TransHistAutoRelocate = 10012,
        /// <summary>
        /// schema: enum
        /// </summary>
        TransHistAutoRelocateRedo = 10013,
        /// <summary>
        /// schema: enum
        /// </summary>
        TransHistTrackbyDummyAuditCount = 10014,
        /// <summary>
        /// schema: enum
        /// </summary>
        TransHistUserDataReset = 10015,
        /// <summary>
        /// schema: enum
        /// </summary>
        TransHistSystemDataReset = 10016,
        /// <summary>
        /// schema: enum
        /// </summary>
        TransHistUserComment = 10017,
        /// <summary>
        /// schema: enum
        /// </summary>
        TransHistSystemComment = 10018,
        /// <summary>
        /// schema: enum
        /// </summary>
        TransSetupNewPurchaseOrderScreen = 2000000000
    }
}
