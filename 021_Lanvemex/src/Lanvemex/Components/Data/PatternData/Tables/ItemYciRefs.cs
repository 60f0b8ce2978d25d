using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.State;
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary> Таблица YCI </summary>
    public partial interface ITableYci : ITable<ITableItemYci, ITableItemYciRw> { }

    /// <summary>
    /// Read-only index item describing a yc or a yd, as IsYC says; edit through GetWriteable.
    /// </summary>
    public partial interface ITableItemYci : 
        ITableItemBase,
        IDataContract,
        ILanvemexCloneable<ITableItemBase>,
        IComparable
    {
        /// <summary>
        /// If <c>true</c> item defines a yc, otherwise a yd
        /// </summary>
        Boolean IsYC { get; }

        /// <summary>
        /// Each nullable value below is null when not set.
        /// </summary>
        short? EngagingWidth { get; }
        SByte? HeightOffset { get; }
        short? Ka { get; }
        short? Kb { get; }
        short? KIa { get; }
        short? KIb { get; }
        UInt16? MSEC { get; }
        /// <summary>
        /// Display name of the item.
        /// </summary>
        string Name { get; }
        byte? V { get; }
        /// <summary>
        /// Index number; read-only on both interfaces.
        /// </summary>
        ushort YCI { get; }

        /// <summary>
        /// Returns the editable form of this item.
        /// </summary>
        ITableItemYciRw GetWriteable();

        /// <summary>
        /// The yarn carrier the row sets up (an M1 .spf import matches its rows by it).
        /// </summary>
        Key16 YarnCarrierKey { get; }
    }

    /// <summary>
    /// Writable index item; YCI and IsYC stay read-only here as well.
    /// </summary>
    public partial interface ITableItemYciRw : 
        ITableItemBaseRw,
        IDataContract,
        ILanvemexCloneable<ITableItemBaseRw>
    {
        /// <summary>
        /// Nullable values may be cleared back to null.
        /// </summary>
        short? EngagingWidth { get; set; }
        SByte? HeightOffset { get; set; }
        
        /// <summary>
        /// If <c>true</c> item defines a <see cref="ITableItemYc"/>, otherwise a <see cref="ITableItemYd"/>
        /// </summary>
        Boolean IsYC { get; }

        /// <summary>
        /// Ka, Kb, KIa and KIb are nullable signed values.
        /// </summary>
        short? Ka { get; set; }
        short? Kb { get; set; }
        short? KIa { get; set; }
        short? KIb { get; set; }
        UInt16? MSEC { get; set; }
        /// <summary>
        /// Display name of the item.
        /// </summary>
        string Name { get; set; }
        byte? V { get; set; }
        /// <summary>
        /// Read-only; the index is not changed through this interface.
        /// </summary>
        UInt16 YCI { get; }

        /// <summary>
        /// The initial data of a yarn carrier that an M1 .spf import reads: the carrier, its yarn and
        /// its reservoir and feeding values, each kept as set.
        /// </summary>
        Key16 YarnCarrierKey { get; set; }

        Key16 YarnKey { get; set; }

        UInt16? SpecialColorSequenceSize { get; set; }

        UInt16? YarnReservoirSize { get; set; }

        UInt16? YarnReservoirCapacity { get; set; }

        UInt16? MaximumYarnReservoirRings { get; set; }

        UInt16? MaximumYarnReservoirDiameter { get; set; }

        UInt16? MaximumYarnReservoirDiameterAtMinimumLength { get; set; }

        UInt16? DefaultBoost { get; set; }

        UInt16? DefaultSpernrate { get; set; }

        UInt16? SpernInterval { get; set; }
    }
} // ns
