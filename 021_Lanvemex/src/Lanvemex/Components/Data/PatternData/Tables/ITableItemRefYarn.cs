using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Yarn table item; cloneable and comparable, so items can be ordered in their table.
    /// </summary>
    public interface ITableItemRefYarn : 
        ITableItemRefBase, 
        IDataContractRef, 
        ILanvemexCloneable<ITableItemRefBase>,
        IComparable
    {
        /// <summary>
        /// Hides the base clone so callers get a yarn back without a cast.
        /// </summary>
        [NotNull]new ITableItemRefYarn LanvemexClone();

        /// <summary>
        /// Never null, so every yarn has a display color.
        /// </summary>
        [NotNull]
        DataColor ItemColor { get; set; }

        /// <summary>
        /// Never null; use an empty string for no description.
        /// </summary>
        [NotNull]string Description { get; set; }

        /// <summary>
        /// Text, not a numeric value; it is read together with QualityUnit.
        /// </summary>
        [NotNull]string YarnNumber { get; set; }

        /// <summary>
        /// Unit in which Quality is expressed.
        /// </summary>
        YarnQualityUnit QualityUnit { get; set; }

        /// <summary>
        /// Yarn quality in the unit given by QualityUnit.
        /// </summary>
        double Quality { get; set; }

        /// <summary>
        /// Count of threads the yarn consists of.
        /// </summary>
        int ThreadsInYarn { get; set; }

        /// <summary>
        /// Key of the yarn image.
        /// </summary>
        Key16 ImageKey { get; set; }

        /// <summary>
        /// Never null; use an empty string when the vendor is unknown.
        /// </summary>
        [NotNull]string Vendor { get; set; }

        /// <summary>
        /// The count on the yarn's label, read with <see cref="Weight"/> in <see cref="WeightUnit"/>
        /// to give the yarn's weight factor.
        /// </summary>
        double YarnLabel { get; set; }

        int Weight { get; set; }

        YarnQualityUnit WeightUnit { get; set; }
        event EventHandler<EventArgs<TableItemRefYarnProperties>> TableItemChanged;

        /// <summary> The yarn's short name, as the stepping info's yarn text shows it; kept as set. </summary>
        string Alias { get; set; }

        /// <summary> The yarn's comment, as the stepping info's yarn text shows it; kept as set. </summary>
        string Comment { get; set; }
    } // Interface ITableItemRefYarn
} // ns
