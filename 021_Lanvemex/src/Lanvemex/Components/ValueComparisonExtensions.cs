namespace Lanvemex.Components
{
    /// <summary>
    /// The inequality the measurement and formula items test a value's change with before they
    /// record it.
    /// </summary>
    internal static class ValueComparisonExtensions
    {
        public static bool NotEquals<T>(this T value, T other)
        {
            return !Equals(value, other);
        }
    }
}
