/*
 * Fluent wrappers for Double arithmetic: rounding to a number of decimals with Math.Round's
 * default midpoint rule, negation, addition and subtraction. Under that rule Math.Round(2.5, 0)
 * gives 2.
 */
using System;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    internal static class DoubleExtensions
    {
        internal static Double Round(this Double source, int roundDecimalPoints)
        {
            return Math.Round(source, roundDecimalPoints);
        }
        internal static Double Invert(this Double source)
        {
            return source * -1d;
        }
        internal static Double Addition(this Double source, Double value)
        {
            return source + value;
        }
        internal static Double Subtract(this Double source, Double value)
        {
            return source - value;
        }
    }
}
