using System;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Value corrections of the shape logic.
    /// </summary>
    internal static class CustomLogicUtil
    {
        /// <summary>
        /// The value corrected to the nearest whole number: the shape file import reads rotation
        /// and translation as decimals and places elements on whole stitches.
        /// </summary>
        internal static int IntegerCorrection(double value)
        {
            return (int)Math.Round(value);
        }
    }
}
