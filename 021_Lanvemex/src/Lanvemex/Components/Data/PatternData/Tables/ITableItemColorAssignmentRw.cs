using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Item for color assignment, key normal from SRF.
    /// </summary>
    public interface ITableItemColorAssignmentRw : ITableItemBaseRw
    {
        #region Constraints

        /// <summary>
        /// Gets the color mappings.
        /// </summary>
        IDictionary<Key16, Key16> ColorMappings { get; }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether any color mapping exists.
        /// </summary>
        bool IsAnyMapping { get; }

        #endregion

        #region Functions

        /// <summary>
        /// Adds a color mapping.
        /// </summary>
        /// <param name="sourceKey">The source color key.</param>
        /// <param name="mappedKey">The mapped color key.</param>
        void AddColorMapping(Key16 sourceKey, Key16 mappedKey);

        #endregion
    }
}
