using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Measurement Collection
    /// </summary>
    public interface ITableRefMeasurement : ITableRefBase<ITableItemRefMeasurement>
    {
        /// <summary>
        /// Gets the next free main key in the table.
        /// </summary>
        /// <returns>The next free main key in the table.</returns>
        Key16 GetNextFreeMainKey();

        /// <summary>
        /// Creates a new measurement item with the specific properties.
        /// </summary>
        /// <param name="key">The key of the measurement item.</param>
        /// <param name="description">The measurement item description.</param>
        /// <param name="isPrintOut">The measurement item print out flag.</param>
        /// <returns>The created table item of type <see cref="ITableItemRefMeasurement"/>.</returns>
        ITableItemRefMeasurement CreateItem(Key16 key, string description, bool isPrintOut);
    }

    #endregion Interfaces
}
