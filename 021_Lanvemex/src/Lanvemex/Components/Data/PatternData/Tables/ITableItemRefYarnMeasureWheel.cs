/*
 * Declares a yarn measure wheel table item: a cloneable, comparable entry linking a yarn carrier
 * key to a signed correction, with a description and a typed change event.
 */
using JetBrains.Annotations;
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface ITableItemRefYarnMeasureWheel : 
        ITableItemRefBase, 
        IDataContractRef,
        ILanvemexCloneable<ITableItemRefBase>,
        IComparable
    {
        [NotNull]new ITableItemRefYarnMeasureWheel LanvemexClone();

        Key16 YarnCarrierKey { get; set; }

        short Correction { get; set; }

        [NotNull]string Description { get; set; }
        event EventHandler<EventArgs<TableItemRefYarnMeasureWheelProperties>> TableItemChanged;
    } // Interface ITableItemRefYarnMeasureWheel
} // ns
