/*
 * Declares number generators for customers and items, each returning one string, and for serial
 * numbers, which returns a list of strings.
 */
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    public interface IPublicNumberGeneratingApi
    {
        PelmeviaResultOfString PublicNumberGeneratingGetGeneratedCustomerNumber(CustomerModel customerDetails);
        PelmeviaResultOfString PublicNumberGeneratingGetGeneratedItemNumber(AssetModel assetModel);
        PelmeviaResultOfListOfString PublicNumberGeneratingGetGeneratedSerialNumber(ItemSerialNumberModel serialModel);
    }
}
