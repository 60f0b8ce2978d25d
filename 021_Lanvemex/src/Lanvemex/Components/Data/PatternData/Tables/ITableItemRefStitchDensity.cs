using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Part of <see cref="ITableItemStitchDensity"/>
    /// </summary>
    public interface ITableItemRefStitchDensity : 
        ITableItemRefBase,
        IDataContractRef,
        IDataContract,
        ILanvemexCloneable<ITableItemRefBase>,
        IComparable
    {
        /// <summary>
        /// Hides the base clone so callers get a density item back without a cast.
        /// </summary>
        [NotNull]new ITableItemRefStitchDensity LanvemexClone();

        /// <summary>
        /// Never null, so every density has a display color.
        /// </summary>
        [NotNull]
        DataColor ItemColor { get; set; }

        /// <summary>
        /// The getter never returns null.
        /// </summary>
        string Description { [NotNull] get; set; }

        /// <summary>
        /// Rows and Needles form the planned density; they are doubles, so fractional values are
        /// allowed.
        /// </summary>
        double Rows { get; set; }
        double Needles { get; set; }

        /// <summary>
        /// Optional measured values after knitting, used for checking; null when not measured.
        /// </summary>
        double? RowsAfterKnitForChecking { get; set; }
        double? NeedlesAfterKnitForChecking { get; set; }
        /// <summary>
        /// The add-on to the density, null where it has none (an old file's add-on is doubled on
        /// load where its measurements are scaled); kept as set.
        /// </summary>
        double? AddOn { get; set; }
        /// <summary>
        /// The note the vectorized piece's density is marked with when it is taken over or made; kept as set.
        /// </summary>
        string Comment { get; set; }
        /// <summary>
        /// The wished density and the real one that the scripting console's automation sets
        /// (SetStitchDensity).
        /// </summary>
        double Wish { get; set; }
        double RealValue { get; set; }
        event EventHandler<EventArgs<TableItemRefStitchDensityProperties>> TableItemChanged;
    } // Interface ITableItemRefStitchDensity
} // nsp
