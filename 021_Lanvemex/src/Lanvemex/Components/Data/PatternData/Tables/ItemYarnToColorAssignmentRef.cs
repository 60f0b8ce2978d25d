using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary> Таблица движений </summary>
    public interface ITableYarnToColorAssignment : ITable<ITableItemYarnToColorAssignment, ITableItemYarnToColorAssignmentRw> { }

    /// <summary>
    /// Read-only assignment of a yarn, with its thread count, to a color; edit through
    /// GetWriteable.
    /// </summary>
    public partial interface ITableItemYarnToColorAssignment : 
        ITableItemBase,
        IDataContract,
        ILanvemexCloneable<ITableItemBase>, 
        IComparable
    {
        /// <summary>
        /// Key of the assigned yarn.
        /// </summary>
        Key16 YarnKey { get; }

        /// <summary>
        /// Count of threads used for the assignment.
        /// </summary>
        UInt16 ThreadCount { get; }

        /// <summary>
        /// Whether the assignment's yarn is printed in the yarn table (read by the print job,
        /// PrintingManager.PrintableTableYarnItems).
        /// </summary>
        bool PrintOn { get; }

        /// <summary>
        /// The yarn's share of the colour's consumption; zero or less is the whole amount.
        /// </summary>
        double RelativeConsumption { get; }

        /// <summary>
        /// Key of the technique the colour's yarn is knitted in, as the stepping info's yarn text
        /// shows it; kept as set.
        /// </summary>
        Key16 TechniqueKey { get; }

        /// <summary>
        /// Returns the editable form of this assignment.
        /// </summary>
        ITableItemYarnToColorAssignmentRw GetWriteable();
    }

    /// <summary>
    /// Writable form of the yarn-to-color assignment.
    /// </summary>
    public partial interface ITableItemYarnToColorAssignmentRw : 
        ITableItemBaseRw, 
        IDataContract,
        ILanvemexCloneable<ITableItemBaseRw>
    {
        /// <summary>
        /// Key of the assigned yarn.
        /// </summary>
        Key16 YarnKey { get; set; }

        /// <summary>
        /// Count of threads used for the assignment.
        /// </summary>
        UInt16 ThreadCount { get; set; }

        /// <summary>
        /// Whether the assignment's yarn is printed in the yarn table (set by the yarn manager,
        /// YarnManager.UpdateYarnAssignments).
        /// </summary>
        bool PrintOn { get; set; }
    }
} // ns
