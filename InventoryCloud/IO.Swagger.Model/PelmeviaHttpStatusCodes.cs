/*
 * Enumerates response codes by HTTP status number, from 200 to 500. BusinessLogicError shares 300
 * with MultipleChoices.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum PelmeviaHttpStatusCodes
    {
        OK = 200,
        NoContent = 204,
        Warning = 207,

        MultipleChoices = 300,
        BusinessLogicError = MultipleChoices, //300
        
        BadRequest = 400,
        Forbidden = 403,
        NotFound = 404,
        GoneNoLongerAvailable = 410,
        UnprocessableEntity = 422,
        UpgradeRequired = 426,

        InternalServerError = 500        
    }
}
