/*
 * Declares the binding contract for one grading data record. It bundles nine table view models,
 * the wrapped IGradingData, and the definition, properties, shape and configuration view models.
 * It also holds the shape-size selection. Implementers report changes through
 * INotifyPropertyChanged and through ItemChanged, whose argument names the changed
 * GradingDataProperties member.
 */
using System;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IGradingDataViewModel :
        IRepositoryBindingBase, INotifyPropertyChanged
    {
        ITableControlDimensioningViewModel TableControlDimensioningViewModel { get; }
        ITableStitchDensityViewModel TableStitchDensityViewModel { get; }
        ITableMeasurementViewModel TableMeasurementViewModel { get; }
        ITableGradingPointViewModel TableGradingPointViewModel { get; }
        ITableGradingPointGroupingViewModel TableGradingPointGroupingViewModel { get; }
        ITableDimensioningViewModel TableDimensioningViewModel { get; }
        ITableFabricPieceViewModel TableFabricPieceViewModel { get; }
        ITableKnittingRangeViewModel TableKnittingRangeViewModel { get; }
        ITableFormulaViewModel TableFormulaViewModel { get; }
        IGradingData GradingData { get; }

        IGradingDefinitionViewModel GradingDefinitionViewModel { get; }
        IGradingPropertiesDataViewModel GradingPropertiesDataViewModel { get; }
        /// <summary>
        /// Only the id is settable here. SelectedShapeSizeViewModel below has no setter, so through
        /// this interface a size is selected by its Guid.
        /// </summary>
        Guid SelectedShapeSizeId { get; set; }
        /// <summary>
        /// Read-only view model for the selected size, exposed next to UserSizeViewModel so both
        /// sizes can be bound at once.
        /// </summary>
        IShapeSizeItemViewModel SelectedShapeSizeViewModel { get; }
        /// <summary>
        /// Gets the size the user drew the shape in (the base size), to which the other sizes are graded.
        /// </summary>
        IShapeSizeItemViewModel UserSizeViewModel { get; }

        IShapeDataViewModel ShapeDataViewModel { get; }
        IGradingConfigurationViewModel GradingConfigurationViewModel { get; }
        /// <summary>
        /// Typed change event whose EventArgs carries which GradingDataProperties member changed,
        /// so listeners need not parse property-name strings.
        /// </summary>
        event EventHandler<EventArgs<GradingDataProperties>> ItemChanged;
    }
}
