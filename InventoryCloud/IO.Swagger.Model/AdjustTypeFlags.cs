/*
 * Values 0–2 select a mode, and 16, 32, 64 and 128 are single bits that don't overlap, e.g.
 * RelativeUp with IsCountScan gives 130.
 */
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    public enum AdjustTypeFlags
    {
        AdjustAbsolute = 0,
        RelativeDown = 1,
        RelativeUp = 2,
        AutoCancelReservedQuantities = 16,
        AutoCheckInReservedQuantities = 32,
        /// <summary>
        /// This shares 0 with AdjustAbsolute, so a default value reads as absolute.
        /// </summary>
        None = AdjustAbsolute,
        Standard = 64,
        IsCountScan = 128
    }
}
