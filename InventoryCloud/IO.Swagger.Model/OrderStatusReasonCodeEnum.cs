/*
 * Enumerates order status reasons in numeric bands: general codes 0–11, 101–106, 200–207, 300–304
 * and 401–409, with NoReason at -1.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum OrderStatusReasonCodeEnum
    {
        Inherit = 0,
        OK = 1,
        ItemOverage = 2,
        ItemShortage = 3,
        ClosedWithDiscrepencies = 4,
        CompleteWithDiscrepencies = 5,
        PartialRecdeipt = 6,
        VendorCancel = 7,
        ReceiverCancel = 8,
        OrderRefused = 9,
        CustomerCancel = 10,
        GeneralCancel = 11,
        // - PO Status Reason codes --
        PoClosedShort = 101,
        PoClosedComplete = 102,
        PoInProgressReceived = 103,
        PoInProgressReceivedShort = 104,
        PoOpenIssued = 105,
        POReceivedComplete = 106,
        // - SO Status Reason codes --
        ProcessPicking = 200,
        ProcessPutaway = 201,
        ProcessAssembling = 202,
        ProcessDisassembling = 203,
        ProcessShort = 204,
        ProcessOver = 205,
        ProcessDisposed = 206,
        ProcessDisposing = 207,
        PoIssued = 300,
        PoPicked = 301,
        PickedShort = 302,
        ClosedWithBackorder = 303,
        PickComplete = 304,
        NewRequest = 401,
        Inprogress = 402,
        /// <summary>
        /// Complete here is 403, not the 4 of OrderStatusEnum.Complete. The two enums are separate
        /// types whose values do not line up.
        /// </summary>
        Complete = 403,
        Incomplete = 404,
        Declined = 405,
        PartsOnOrder = 406,
        Duplicate = 407,
        OnHold = 408,
        AwaitingApproval = 409,
        NoReason = -1,
        /// <summary>
        /// These aliases reuse values (_1 is 1, NEWONO is 200, RESTOCK is 201), so turning a value
        /// back into a name may give either member.
        /// </summary>
        _1 = OK,
        NEWONO = ProcessPicking,
        RESTOCK = ProcessPutaway
    }
}
