using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.State;
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary> Таблица YDI </summary>
    public interface ITableYdi : ITable<ITableItemYdi, ITableItemYdiRw>
    {
        /// <summary>
        /// A new row for the yarn carrier, under a free key of the table.
        /// </summary>
        ITableItemYdiRw CreateItem(Key16 yarnCarrierKey);
    }

    /// <summary>
    /// Read-only yd index item; edit through GetWriteable.
    /// </summary>
    public partial interface ITableItemYdi : 
        ITableItemBase,
        IDataContract,
        ILanvemexCloneable<ITableItemBase>,
        IComparable
    {
        /// <summary>
        /// Index number; read-only on both interfaces.
        /// </summary>
        UInt16 YDI { get; }
        /// <summary>
        /// Read-only on both interfaces.
        /// </summary>
        Boolean IsYD { get; }
        /// <summary>
        /// Display name of the item.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Track of the item; the writable interface has no Track member.
        /// </summary>
        byte Track { get; }
        /// <summary>
        /// Positions are null when not set.
        /// </summary>
        UInt16? PositionLeft { get; }
        UInt16? PositionRight { get; }

        /// <summary>
        /// Returns the editable form of this item.
        /// </summary>
        ITableItemYdiRw GetWriteable();

        /// <summary>
        /// The yarn carrier the row feeds (an M1 .spf import matches its rows by it).
        /// </summary>
        Key16 YarnCarrierKey { get; }
    }

    /// <summary>
    /// Writable yd index item; only the name and the positions can be set.
    /// </summary>
    public partial interface ITableItemYdiRw : 
        ITableItemBaseRw,
        IDataContract,
        ILanvemexCloneable<ITableItemBaseRw>
    {
        /// <summary>
        /// Read-only here as well.
        /// </summary>
        UInt16 YDI { get; }
        Boolean IsYD { get; }
        /// <summary>
        /// Display name of the item.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Nullable; setting null clears the position.
        /// </summary>
        UInt16? PositionLeft { get; set; }
        UInt16? PositionRight { get; set; }

        /// <summary>
        /// The feeding data of a yarn carrier that an M1 .spf import reads: the carrier, its yarn and
        /// its package values, each kept as set.
        /// </summary>
        Key16 YarnCarrierKey { get; set; }

        Key16 YarnKey { get; set; }

        UInt16? CamLadingStitchPacage { get; set; }

        UInt16? CarStitchPackageOne { get; set; }

        UInt16? CarStitchPackageTwo { get; set; }

        UInt16? FeedYarnPackage { get; set; }

        UInt16? WarmWaterTemperaturePackage { get; set; }
    }
} // ns
