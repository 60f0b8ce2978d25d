using System;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The range check of the print layout heights (PrintController's header and footer: "The
    /// value is kept within the allowed range, using the minimum header height in centimetres as
    /// the lower bound").
    /// </summary>
    internal static class MathHelper
    {
        public static double GetValueInCurrentMinMaxDefaultValueRange(double valueSetInCentimeter, double size)
        {
            return Math.Max(valueSetInCentimeter, size);
        }
    }
}
