/*
 * Declares one call that auto-builds an assembly from an AssembleRequestModel.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicItemProcessOrderApi
    {
        PelmeviaResultOfProcessOrderResponseModel PublicItemProcessOrderAutoBuildAssembly(AssembleRequestModel request);
    }
}
