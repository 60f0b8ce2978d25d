using System;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    internal static class ObjectExtensions
    {
        /// <summary>
        /// Only a boxed true returns true. Null and non-Boolean values return false.
        /// </summary>
        internal static Boolean ToBool(this Object value)
        {
            if (value == null)
            {
                return false;
            }

            if (!(value is Boolean))
            {
                return false;
            }

            return (Boolean)value;
        }

        /// <summary>
        /// Only a boxed Double is read. Ints, strings and null all give 0, not a conversion.
        /// </summary>
        internal static Double ToDouble(this Object source)
        {
            if (source == null)
            {
                return 0d;
            }

            if (source is Double)
            {
                return (Double) source;
            }

            return 0d;
        }
    }
}
