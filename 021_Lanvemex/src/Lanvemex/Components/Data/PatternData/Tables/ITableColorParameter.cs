namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for a table for color parameterization.
    /// </summary>
    public interface ITableColorParameter : ITable<ITableItemColorParameter, ITableItemColorParameterRw>
    {
        /// <summary>
        /// Gets the item defaults with a key.
        /// </summary>
        /// <remarks>
        /// The defaults may be from another table or from hard implementation.
        /// </remarks>
        /// <param name="key">Key of the item.</param>
        /// <returns>The item for defaults.</returns>
        ITableItemColorParameter GetWithDefaults(Key16 key);

        /// <summary>
        /// Raises the table's change event and marks its presenter modified.
        /// </summary>
        void ForceModify();
    }
}
