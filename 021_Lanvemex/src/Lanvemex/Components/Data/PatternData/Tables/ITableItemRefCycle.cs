using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for a used item in <see cref="ITable"/> in a shape.
    /// </summary>
    public interface ITableItemRefCycle : ITableItemRefParameterBase<ITableItemRefNodeCycle>, IModifyEnqueue
    {
        #region Functions

        /// <summary>
        /// Clone a new instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        [NotNull]
        new ITableItemRefCycle LanvemexClone();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the content of the cycle element.
        /// </summary>
        TableItemCycleType ItemType { get; set; }

        /// <summary>
        /// Gets or sets the index of the 16 bit multi gauge value.
        /// </summary>
        [CanBeNull]
        ushort? RSIndex { get; set; }

        /// <summary>
        /// Gets or sets the counter name.
        /// </summary>
        [NotNull]
        string CounterName { get; set; }

        /// <summary>
        /// Gets the actual value.
        /// </summary>
        ushort Counter { get; }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        ushort MinValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        ushort MaxValue { get; set; }

        /// <summary>
        /// Gets or sets the type of the counter.
        /// </summary>
        CycleBehaviorType CycleBehavior { get; set; }

        /// <summary>
        /// Gets the top most node.
        /// </summary>
        ITableItemRefNodeCycle MainNode { get; }

        #endregion

        /// <summary>
        /// Calculates the cycle value, min and max value are counting not depending of the complete process (onetime setup).
        /// </summary>
        /// <param name="region">The design region for calculation.</param>
        /// <returns>The calculated value.</returns>
        ushort GetValue([NotNull] IDesignRegionData region);

        /// <summary>
        /// Provides a calculated description for cycle item.
        /// </summary>
        /// <param name="region">The design region for calculation.</param>
        /// <returns>The description of the item.</returns>
        string GetDescription([NotNull] IDesignRegionData region);
        event EventHandler<EventArgs<TableItemRefCycleProperties>> TableItemChanged;
    }
}
