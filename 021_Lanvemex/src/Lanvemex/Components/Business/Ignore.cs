using System;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Implicit values 0 to 3, so CalculationAndRasterize equals Calculation | Rasterize.
    /// </summary>
    [Flags]
    public enum Ignore : byte
    {
        None,
        Calculation,
        Rasterize,
        CalculationAndRasterize,

        // Set while the knitting range business updates a placement, so the placement is not
        // processed again during its own update.
        KnittingRangePlacement = 4
    }
}
