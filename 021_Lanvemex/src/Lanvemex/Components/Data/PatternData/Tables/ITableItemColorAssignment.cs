using System.Collections.ObjectModel;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Item for color assignment, key normal from SRF.
    /// </summary>
    public interface ITableItemColorAssignment : ITableItemBase
    {
        #region Constraints

        /// <summary>
        /// Gets the color mappings.
        /// </summary>
        ReadOnlyDictionary<Key16, Key16> ColorMappings { get; }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether any color mapping exists.
        /// </summary>
        bool IsAnyMapping { get; }

        #endregion

        #region Functions

        /// <summary>
        /// Gets the item writeable.
        /// </summary>
        /// <returns>The item.</returns>
        ITableItemColorAssignmentRw GetWriteable();

        #endregion
    }
}
