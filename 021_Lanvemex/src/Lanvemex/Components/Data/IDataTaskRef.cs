using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Provide an interface for property changes to hold data TaskRefs with old and new values.
    /// </summary>
    /// <typeparam name="T">The manifold type of the old and new values.</typeparam>
    public interface IDataTaskRef<T> : IDataTaskRef
    {
        /// <summary>
        /// Gets or sets the old value, prior to the property change.
        /// </summary>
        T OldValue { get; set; }

        /// <summary>
        /// Gets or sets the new value, after changing the property.
        /// </summary>
        T NewValue { get; set; }
    }
}
