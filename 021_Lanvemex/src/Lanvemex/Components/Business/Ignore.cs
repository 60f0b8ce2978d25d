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
        // Named by the fabric piece business.
        PinIgnore = 4,
        GradingPointIgnore = 8,
        DoNotSetMeasure = 16,
        Model = 32,
        Binding = 64,
        SelectionToBinding = 128,

        // Set while the knitting range business updates a placement, so the placement is not
        // processed again during its own update. It is only compared whole, and the byte's bits are
        // all taken, so it takes a value that no member has.
        KnittingRangePlacement = 5
    }
}
