/*
 * Declares device checks: the supported app version for a device type, plus name-uniqueness and
 * validity queries that both take DeviceQueryModel.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicMobileDataApi
    {
        PelmeviaResultOfString PublicMobileDataGetSupportedAppVersion(string deviceType);
        PelmeviaResultOfDeviceQueryResultModel PublicMobileDataIsDeviceNameUnique(DeviceQueryModel deviceInfo);
        PelmeviaResultOfString PublicMobileDataIsDeviceValid(DeviceQueryModel deviceInfo);
    }
}
