using System;

namespace Lanvemex.Components.Data
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// Rounds the value to the nearest whole number.
        /// </summary>
        public static int ToInt(this double value)
        {
            return (int)Math.Round(value);
        }
    }
}
