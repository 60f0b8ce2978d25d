namespace Lanvemex.Components.ViewModelFactory
{
    using System.Collections.Generic;

    using JetBrains.Annotations;

    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>Interface to all items in <see cref="ITableRefBaseViewModel"/> which can hold measurements or formulas.</summary>
    public interface ITableItemRefMeasurementOrFormulaBaseViewModel : ITableItemRefBaseViewModel
    {
        /// <summary>Gets the size specific measurement or formula view model of the current size.</summary>
        ISizeSpecificMeasurementOrFormulaViewModel CurrentSizeSpecificMeasurementOrFormula
        {
            // This property is get-only and covers only the current size. All sizes are in
            // SizeSpecificMeasurementOrFormulaCollection.
            get;
        }

        /// <summary>Gets or sets the description.</summary>
        /// <value>The description.</value>
        string Description
        {
            // The [NotNull] attribute sits on the getter only, so the non-null promise covers
            // reads. The setter carries no annotation.
            [NotNull]
            get; set;
        }

        /// <summary>
        /// Gets the translated description without the prefix.
        /// </summary>
        string DescriptionWithoutTranslation
        {
            get;
        }

        /// <summary>Gets the display index.</summary>
        /// <value>The display index.</value>
        string DisplayIndex
        {
            // DisplayIndex is a string, so it compares lexically: "10" sorts before "9". Use Index
            // for numeric order.
            get;
        }

        /// <summary>Gets or sets the index.</summary>
        /// <value>The index.</value>
        // ReSharper disable once UnusedMember.Global
        int Index
        {
            // Index is a settable int, separate from the string DisplayIndex.
            get; set;
        }

        /// <summary>Gets a value indicating whether this instance is a formula.</summary>
        /// <value><c>true</c> if this instance is a formula; otherwise, <c>false</c>.</value>
        bool IsFormula
        {
            // IsFormula and IsMeasurement are two independent get-only flags. Nothing in this
            // interface forces exactly one of them to be true.
            get;
        }

        /// <summary>Gets a value indicating whether this instance is a measurement.</summary>
        /// <value><c>true</c> if this instance is a measurement; otherwise, <c>false</c>.</value>
        bool IsMeasurement
        {
            get;
        }

        /// <summary>Gets or sets the item color.</summary>
        /// <value>The color.</value>
        [NotNull]
        DataColor ItemColor
        {
            // The [NotNull] attribute applies to both the getter and the setter.
            get; set;
        }

        /// <summary>Gets the shape data of the current size.</summary>
        /// <value>The measurement point associated shape data.</value>
        IShapeDataViewModel ShapeDataViewModel
        {
            // This property is get-only and covers only the current size.
            get;
        }

        /// <summary>Gets or sets the shape type control.</summary>
        /// <value>The shape type control.</value>
        // ReSharper disable once UnusedMember.Global
        System.Guid ShapeTypeControlId
        {
            // System.Guid is fully qualified because this file has no using System directive.
            get; set;
        }

        /// <summary>Gets the collection of all size-specific measurement or formulas.</summary>
        /// <value>The size specific measurement or formula collection.</value>
        System.Collections.ObjectModel.ReadOnlyObservableCollection<ISizeSpecificMeasurementOrFormulaViewModel> SizeSpecificMeasurementOrFormulaCollection
        {
            // This is a read-only observable view. Data changes go through the Add, Remove and
            // Clear methods below.
            get;
        }

        /// <summary>Gets the size specific measurement or formula data collection of the current item.</summary>
        /// <value>The size specific measurement or formula data collection.</value>
        IEnumerable<ISizeSpecificMeasurementOrFormulaData> SizeSpecificMeasurementOrFormulaDataCollection
        {
            // This is a plain IEnumerable of data objects, separate from the view-model collection
            // above.
            get;
        }

        /// <summary>Adds the size specific measurement or formula data.</summary>
        /// <param name="value">The value.</param>
        void AddSizeSpecificMeasurementOrFormulaData([NotNull] ISizeSpecificMeasurementOrFormulaData value);

        /// <summary>Clears the size specific measurement or formula data collection.</summary>
        void ClearAllSizeSpecificMeasurementOrFormulaData();

        /// <summary>
        /// Creates a new instance of size specific measurement or formula.
        /// </summary>
        /// <returns>A new instance of a class implementing the interface of <see cref="ISizeSpecificMeasurementOrFormulaData" />.</returns>
        [NotNull]
        ISizeSpecificMeasurementOrFormulaData CreateSizeSpecificMeasurementOrFormulaData();

        /// <summary>
        /// A validation rule checking the description to be valid as document name.
        /// </summary>
        /// <value>
        /// The validation rule.
        /// </value>
        IValidation MeasurementOrFormulaDescriptionValidation { get; }

        /// <summary>Removes the size specific measurement or formula data.</summary>
        /// <param name="value">The measurement or formula data to remove.</param>
        /// <returns><c>true</c> if the measurement or formula data was successfully removed; <c>false</c> otherwise.</returns>
        bool RemoveSizeSpecificMeasurementOrFormulaData([NotNull] ISizeSpecificMeasurementOrFormulaData value);
    }

    /// <summary>Measurement or formula item view model over a data table item of type TDataTableItem.</summary>
    public interface ITableItemRefMeasurementOrFormulaBaseViewModel<out TDataTableItem> : ITableItemRefMeasurementOrFormulaBaseViewModel, ITableItemRefBaseViewModel<TDataTableItem>
        where TDataTableItem : ITableItemRefBase
    {
    }
}
