/*
 * Values count up from 0x7FFFFFF3, so Container is 0x7FFFFFF8.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum AssetTypeEnum
    {
        InventoryItem = 0x7FFFFFF3,
        NonInventoryItem,
        Kit,
        Assembly,
        Service,
        Container
    }
}
