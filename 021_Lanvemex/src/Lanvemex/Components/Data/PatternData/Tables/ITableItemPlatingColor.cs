using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Item for a plating color.
    /// </summary>
    public interface ITableItemPlatingColor : ITableItemBase
    {
        #region Methods

        /// <summary>
        /// Gets the yarn carrier color of a specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The yarn carrier color.</returns>
        Key16 GetYcColor(int index);

        /// <summary>
        /// Gets all yarn carrier colors.
        /// </summary>
        IEnumerable<Key16> GetYcColors { get; }

        /// <summary>
        /// Gets the YPI color of a specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The YPI color.</returns>
        Key16 GetYpiKey(int index);

        /// <summary>
        /// gets the YC and YPI keys from subtable of a index.
        /// </summary>
        /// <param name="index">Index of select device.</param>
        /// <param name="colorKey">YC color key.</param>
        /// <param name="ypiKey">YPI key.</param>
        void GetYcColorAndYpiKey(int index, out Key16 colorKey, out Key16 ypiKey);

        /// <summary>
        /// Gets all YC colors and YPI keys.
        /// </summary>
        IEnumerable<Tuple<Key16, Key16>> GetYcColorsAndYpiKeys { get; }

        /// <summary>
        /// Gets the item writeable.
        /// </summary>
        /// <returns>The item.</returns>
        ITableItemPlatingColorRw GetWriteable();

        #endregion
    }
}
