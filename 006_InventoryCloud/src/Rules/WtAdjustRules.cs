using System;
using IO.Swagger.Model;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtAdjustRules
    {
        /// <summary>
        /// Turns the computation chosen on the Adjust screen (0 by count, 1 adjust down, 2 adjust up) into the
        /// adjustment's type.
        /// </summary>
        public static AdjustTypeFlags ProcessAdjustReason(int nSelection)
        {
            switch (nSelection)
            {
                case 1:
                    return AdjustTypeFlags.RelativeDown;
                case 2:
                    return AdjustTypeFlags.RelativeUp;
                default:
                    return AdjustTypeFlags.AdjustAbsolute;
            }
        }
    }
}
