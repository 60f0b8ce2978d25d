using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for a used item in <see cref="ITable"/> in a shape.
    /// </summary>
    public interface ITableItemRefFormula : ITableItemRefMeasurementOrFormulaBase
    {
        #region Functions

        /// <summary>
        /// Clone a new instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        [NotNull]
        new ITableItemRefFormula LanvemexClone();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the formula expression.
        /// </summary>
        [NotNull]
        string FormulaExpression { get; set; }

        /// <summary>
        /// Gets or sets the description with the user designed format.
        /// </summary>
        [NotNull]
        string UserFormatFormulaExpression { get; set; }

        /// <summary>
        /// Gets the referenced measurements or formulas which are used in this formula.
        /// </summary>
        [CanBeNull]
        UsedMeasurementOrFormulaReference[] UsedMeasurementOrFormula { get; set; }

        #endregion
        event EventHandler<EventArgs<TableItemRefFormulaProperties>> TableItemChanged;

        /// <summary>
        /// Gets or sets the unit of the formula's value a template (setters 120 to 123) gives it;
        /// keeps what is set.
        /// </summary>
        Lanvemex.Components.Data.WellKnownData.UoM UoM { get; set; }

        /// <summary>
        /// The change state a template (setter 27) gives a formula; keeps what is set.
        /// </summary>
        string ChangeState { get; set; }
    }
}
