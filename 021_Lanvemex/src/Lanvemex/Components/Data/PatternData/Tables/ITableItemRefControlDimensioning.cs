using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for a used item in <see cref="ITable"/> in a shape.
    /// </summary>
    public interface ITableItemRefControlDimensioning : ITableItemRefBase
    {
        #region Functions

        /// <summary>
        /// Clone a new instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        [NotNull]
        new ITableItemRefControlDimensioning LanvemexClone();

        /// <summary>
        /// Add a new <see cref="ISizeSpecificDimensioningData"/> to control dimension.
        /// </summary>
        /// <param name="value">The value.</param>
        void AddSizeSpecificControlDimensioningData([NotNull] ISizeSpecificControlDimensioningData value);

        /// <summary>
        /// Remove a <see cref="ISizeSpecificDimensioningData"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        bool RemoveSizeSpecificControlDimensioningData([NotNull] ISizeSpecificControlDimensioningData value);

        /// <summary>
        /// Clear all <see cref="ISizeSpecificDimensioningData"/>.
        /// </summary>
        void ClearAllSizeSpecificControlDimensioningData();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the key of the start grading point.
        /// </summary>
        Key16 StartGradingPointKey { get; set; }

        /// <summary>
        /// Gets or sets the key of the end grading point.
        /// </summary>
        Key16 EndGradingPointKey { get; set; }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <remarks>Offset from 0/0 to first gradingpoint.</remarks>
        double Offset { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is horizontal].
        /// </summary>
        /// <remarks>Its a horizontal cord, refers to X and W part of position and size of templates.</remarks>
        bool IsHorizontal { get; set; }

        /// <summary>
        /// Gets the ControlDimensioning values.
        /// </summary>
        [NotNull]
        IEnumerable<ISizeSpecificControlDimensioningData> SizeSpecificControlDimensioningDataCollection { get; }

        /// <summary>
        /// Creates an empty <see cref="ISizeSpecificDimensioningData"/>.
        /// </summary>
        [NotNull]
        ISizeSpecificControlDimensioningData CreateSizeSpecificControlDimensioningData();

        #endregion
        event EventHandler<EventArgs<SizeSpecificControlDimensioningChangeType, ISizeSpecificControlDimensioningData>> SizeSpecificControlDimensioningDataCollectionChanged;
        event EventHandler<EventArgs<TableItemRefControlDimensioningProperties>> TableItemChanged;
    }
}
