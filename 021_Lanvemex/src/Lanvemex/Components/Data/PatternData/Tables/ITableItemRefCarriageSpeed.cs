using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for a used item in <see cref="ITable"/> in a shape.
    /// </summary>
    public interface ITableItemRefCarriageSpeed : ITableItemRefParameterBase<ITableItemRefNodeCarriageSpeed>, IModifyEnqueue
    {
        #region Functions

        /// <summary>
        /// Clone a new instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        [NotNull]
        new ITableItemRefCarriageSpeed LanvemexClone();
        
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the item type.
        /// </summary>
        TableItemCarriageSpeedType ItemType { get; set; }

        /// <summary>
        /// Gets or sets the msec index.
        /// </summary>
        ushort? MsecIndex { get; set; }

        /// <summary>
        /// Gets the top most node.
        /// </summary>
        ITableItemRefNodeCarriageSpeed MainNode { get; }

        #endregion

        /// <summary>
        /// Provides a calculated description for item.
        /// </summary>
        /// <param name="region">The design region for calculation.</param>
        /// <returns>The description of the item.</returns>
        string GetDescription([NotNull] IDesignRegionData region);

        /// <summary>
        /// Calculates the carriage speed from formula.
        /// </summary>
        /// <param name="region">The design region for calculation.</param>
        /// <returns>The calculated speed.</returns>
        ushort GetSpeed([NotNull] IDesignRegionData region);
        event EventHandler<EventArgs<TableItemRefCarriageSpeedProperties>> TableItemChanged;
    }
}
