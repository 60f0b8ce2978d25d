using System;

namespace Lanvemex.Components.UI.CommonResources.Helpers
{
    /// <summary>
    /// Checks the table item view models make before they write a value to their item.
    /// </summary>
    public static class ValidationOperation
    {
        /// <summary>
        /// Whether a nullable value differs from the stored one (two nulls are equal), so that an
        /// unchanged value is neither written nor raised.
        /// </summary>
        public static bool HasNullAbleChanged<T>(T? newValue, T? oldValue) where T : struct
        {
            return !Nullable.Equals(newValue, oldValue);
        }
    }
}
