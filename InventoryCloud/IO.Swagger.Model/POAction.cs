/*
 * Values run from NoAction at 0 to CancelCustomer at 8, counting up from Save at 1.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum POAction
    {
        NoAction = 0,
        Save = 1,
        SaveSend,
        SaveClose,
        Cancel,
        CancelVendor,
        CloseCreateBO,
        Delete,
        CancelCustomer,
    }
}
