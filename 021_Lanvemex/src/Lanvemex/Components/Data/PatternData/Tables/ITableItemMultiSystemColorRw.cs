using System;
using System.Collections.Generic;

using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Item for multi system colors.
    /// </summary>
    public interface ITableItemMultiSystemColorRw : ITableItemBaseRw
    {
        #region Properties

        /// <summary>
        /// Gets or sets the multi system to knitting.
        /// </summary>
        MultiSystem MultiSystemKnitting { get; set; }

        #endregion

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
        /// Gets the last direction from <see cref="Entities.YarnCarrierEntity"/> of specified device index.
        /// </summary>
        /// <param name="index">Index of select device.</param>
        /// <returns>Direction</returns>
        CarriageDirection? GetLastDirection(int index);

        /// <summary>
        /// Gets the <see cref="Entities.YarnCarrierEntity"/> and last direction from subtable of a index.
        /// </summary>
        /// <param name="index">Index of select device.</param>
        /// <param name="colorKey">Color key entity.</param>
        /// <param name="lastDirection">Direction of last carriage movement.</param>
        void GetYcColorAndLastDirection(int index, out Key16 colorKey, out CarriageDirection? lastDirection);

        /// <summary>
        /// Gets all yarn carrier colors and last directions.
        /// </summary>
        IEnumerable<Tuple<Key16, CarriageDirection?>> GetYcColorsAndLastDirections { get; }

        /// <summary>
        /// Resets the yarn carrier color and last direction from <see cref="Entities.YarnCarrierEntity"/> of specified device index.
        /// </summary>
        /// <param name="index">Index of select device.</param>
        void Reset(int index);

        /// <summary>
        /// Sets the yarn carrier color of a specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="colorKey">The color key to be set.</param>
        void SetYcColor(int index, Key16 colorKey);

        /// <summary>
        /// Sets the last direction from <see cref="Entities.YarnCarrierEntity"/> of specified device index.
        /// </summary>
        /// <param name="index">Index of select device.</param>
        /// <param name="lastDirection">Direction to be set.</param>
        void SetLastDirection(int index, CarriageDirection? lastDirection);

        /// <summary>
        /// Sets the <see cref="Entities.YarnCarrierEntity"/> and last direction of a specified index.
        /// </summary>
        /// <param name="index">Index of select device.</param>
        /// <param name="colorKey">Color key entity to be set.</param>
        /// <param name="lastDirection">Direction of last carriage movement to be set.</param>
        void SetYcColorAndLastDirection(int index, Key16 colorKey, CarriageDirection? lastDirection);

        #endregion
    }
}
