using JetBrains.Annotations;
using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Business operations on measurements, formulas and dimensionings of a shape.
    /// </summary>
    public interface IMeasurementBusiness
    {
        #region Methods
        /// <summary>
        /// Creates a dimensioning from the given parameters and returns its view model.
        /// </summary>
        ITableItemDimensioningViewModel AddDimensioning(NewDimensioningParameter newDimensioningParameter);

        /// <summary>
        /// Checks whether a dimensioning between the two grading points would create a cyclic
        /// dependency in the given direction. This should be done before AddDimensioning.
        /// </summary>
        bool CheckNewDimensioningForCycleDependency(ITableItemGradingPointViewModel startGradingPointViewModel,
            ITableItemGradingPointViewModel endGradingPointViewModel, bool isHorizontal);

        /// <summary>
        /// Creates a formula for the shape. success is written through out, so it is set even when
        /// creation fails.
        /// </summary>
        ITableItemFormulaViewModel CreateNewFormula(
            IShapeDataViewModel shapeViewModel,
            string newFormulaName,
            string formulaExpression,
            out bool success);

        /// <summary>
        /// Creates a named measurement for the shape and returns its view model.
        /// </summary>
        ITableItemMeasurementViewModel CreateNewMeasurement(
            IShapeDataViewModel shapeViewModel,
            string newMeasurementName);

        /// <summary>
        /// Gets the dependent dimensionings for the given <see cref="ITableItemRefMeasurementOrFormulaBaseViewModel">measurement or formula</see>.
        /// </summary>
        /// <param name="tableItemRefMeasurementOrFormulaBaseViewModel">The measurement or formula view model.</param>
        /// <returns>The enumerable of dependent dimensioning view models.</returns>
        IEnumerable<ITableItemDimensioningViewModel> GetDependentDimensionings(
            ITableItemRefMeasurementOrFormulaBaseViewModel tableItemRefMeasurementOrFormulaBaseViewModel);

        /// <summary>
        /// Returns the names in an unformatted formula that are not valid measurements of the
        /// shape.
        /// </summary>
        IEnumerable<string> GetInvalidMeasurements(
            IShapeDataViewModel shapeDataViewModel,
            string                                unformattedFormula);

        /// <summary>
        /// Returns the fabric pieces into which a copied dimensioning can be inserted.
        /// </summary>
        IEnumerable<ITableItemFabricPieceViewModel> GetPossibleFabricPiecesForInsertCopiedDimensioning(
            ITableItemDimensioningViewModel tableItemDimensioningViewModel);

        /// <summary>
        /// Lists the formulas of a fabric piece, filtered by horizontal or vertical direction.
        /// </summary>
        IEnumerable<ITableItemFormulaViewModel> GetPossibleFormulasForFabricPiece(
            ITableItemFabricPieceViewModel tableItemFabricPieceViewModel,
            bool                           isHorizontal);

        /// <summary>
        /// Lists the measurements of a fabric piece, filtered by horizontal or vertical direction.
        /// </summary>
        IEnumerable<ITableItemMeasurementViewModel> GetPossibleMeasurementsForFabricPiece(
            ITableItemFabricPieceViewModel tableItemFabricPieceViewModel,
            bool                           isHorizontal);

        /// <summary>
        /// Moves the source formula item to the position of the target.
        /// </summary>
        void MoveFormulaItem(
            ITableItemFormulaViewModel source,
            ITableItemFormulaViewModel target);

        /// <summary>
        /// Moves the source measurement item to the position of the target.
        /// </summary>
        void MoveMeasurementItem(
            ITableItemMeasurementViewModel source,
            ITableItemMeasurementViewModel target);

        /// <summary>
        /// Removes each of the given concrete dimensionings.
        /// </summary>
        void RemoveConcreteDimensionings(
            IEnumerable<IConcreteDimensioningViewModel> itemsToRemove);

        /// <summary>
        /// Removes the dimensioning only between the given start and end grading points.
        /// </summary>
        void RemoveDimensioningBetweenGradingPoints(
            ITableItemDimensioningViewModel tableItemDimensioningViewModel,
            ITableItemGradingPointViewModel startGradingPointViewModel,
            ITableItemGradingPointViewModel endGradingPointViewModel);

        /// <summary>
        /// Removes the formula from its table.
        /// </summary>
        void RemoveFormula(
            ITableItemFormulaViewModel tableItemFormulaViewModel);

        /// <summary>
        /// Removes the measurement from its table.
        /// </summary>
        void RemoveMeasurement(
            ITableItemMeasurementViewModel tableItemMeasurementViewModel);

        /// <summary>
        /// Sets the correction in centimeters for one shape size.
        /// </summary>
        void SetCorrectionInCm(
            ITableItemDimensioningViewModel tableItemDimensioningViewModel, IShapeSizeItemViewModel  shapeSizeItemViewModel, double newValue);

        /// <summary>
        /// Sets the correction in stitches for one shape size. The value is a short, so it is
        /// limited to the short range.
        /// </summary>
        void SetCorrectionInStitches(
            ITableItemDimensioningViewModel tableItemDimensioningViewModel, IShapeSizeItemViewModel  shapeSizeItemViewModel, short newValue);

        /// <summary>
        /// Sets the formula expression.
        /// </summary>
        /// <param name="tableItemFormulaViewModel">The table item formula view model.</param>
        /// <param name="unformattedFormula">The unformatted formula.</param>
        /// <returns></returns>
        bool SetFormulaExpression(
            ITableItemFormulaViewModel tableItemFormulaViewModel, string unformattedFormula);

        /// <summary>
        /// Sets the length in cm.
        /// </summary>
        /// <param name="tableItemRefMeasurementOrFormula">The table item refmeasurementorformula.</param>
        /// <param name="shapeSizeItemViewModel">The shape size itemview model.</param>
        /// <param name="newValue">The new value.</param>
        void SetLengthInCm(
            ITableItemMeasurementViewModel tableItemRefMeasurementOrFormula, IShapeSizeItemViewModel shapeSizeItemViewModel, double newValue);


        /// <summary>
        /// Re-parses every formula of the shape in the current unit system.
        /// </summary>
        void UpdateCalculation(IShapeDataViewModel shapeViewModel);

        /// <summary>
        /// All three arguments are declared non-null. Checks the start and end grading points
        /// against the given direction and corrects their orientation when it does not match.
        /// </summary>
        void CheckAndCorrectOrientationOfGps([NotNull] IShapeDataViewModel shapeDataVM,
            [NotNull] ITableItemGradingPointViewModel startGp, [NotNull] ITableItemGradingPointViewModel endGp,
            bool isHorizontal);


        /// <summary>
        /// Sets if a dimensioning is the master dimensioning.
        /// </summary>
        /// <param name="concreteDimensioningViewModel">The concrete dimensioning view model.</param>
        void SetMasterDimensioning(
            IConcreteDimensioningViewModel concreteDimensioningViewModel);

        /// <summary>
        /// Refreshes the description of a measurement or formula.
        /// </summary>
        void UpdateDescription(ITableItemRefMeasurementOrFormulaBaseViewModel tableItem);
        #endregion
    }
}
