/*
 * Both overloads return true when target is less than or equal to source: 5.IsInRange(3) is true
 * and 3.IsInRange(5) is false.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    public static class RangeExtensions
    {
        public static bool IsInRange(this int source, int target)
        {
            return target <= source;
        }
        public static bool IsInRange(this double source, double target)
        {
            return target <= source;
        }
    }
}
