/*
 * Declares a second stitch length parameter item: a typed, optionally indexed entry with a main
 * node, whose description and value are read per design region.
 */
using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface ITableItemRefStitchLengthSecond : ITableItemRefParameterBase<ITableItemRefNodeStitchLengthSecond>, IModifyEnqueue
    {
        [NotNull]
        new ITableItemRefStitchLengthSecond LanvemexClone();

        TableItemStitchLengthSecondType ItemType { get; set; }

        /// <summary>
        /// Nullable, so an item may have no index set.
        /// </summary>
        UInt16? NpsIndex { get; set; }

        ITableItemRefNodeStitchLengthSecond MainNode { get; }

        string GetDescription([NotNull]IDesignRegionData region);

        Int16 GetValue([NotNull]IDesignRegionData region);
        event EventHandler<EventArgs<TableItemRefStitchLengthSecondProperties>> TableItemChanged;
    }
}
