/*
 * Declares check-in and check-out calls that take signature request models and return nested
 * result lists, plus a parameterless picture upload that returns an Int32.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IWifiApi
    {
        PelmeviaResultOfListOfPelmeviaResultOfCheckInTransactionResponseModel WifiCheckInAddTransaction(CheckInWithSignatureRequestModel checkInRequest);
        PelmeviaResultOfListOfPelmeviaResultOfCheckOutTransactionResponseModel WifiCheckOutAddTransaction(CheckOutWithSignatureRequestModel checkOutRequest);
        PelmeviaResultOfInt32 WifiUploadPicture();
    }
}
