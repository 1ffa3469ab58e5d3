/*
 * Each non-zero value is one bit, so DoNotExecuteMove with DisallowMissingLocationContainerId
 * gives 0x410.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum OperationFlags
    {
        Default = 0,
        DoNotExecuteMove = 0x00000010,
        DisallowMissingLocationContainerId = 0x00000400,
        DisableAmbiguousCheckInSpacialValidation = 0x00001000,
        DisallowPartialCheckInForExplicitSpacialLocation = 0x00004000
    }
}
