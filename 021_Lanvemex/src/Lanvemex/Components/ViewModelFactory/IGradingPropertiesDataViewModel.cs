/*
 * Declares the bindable grading settings: deviation limits and their monitoring, stepping logic,
 * stitch density, input unit and the knitting method flag. It exposes both the wrapped
 * IGradingPropertiesData and its default shape line values, raw and as a view model.
 * GradingDataViewModel points back to the parent, whose GradingPropertiesDataViewModel points
 * here. ItemChanged reports which GradingPropertiesDataProperties member changed.
 */
using System;
using System.ComponentModel;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IGradingPropertiesDataViewModel : IRepositoryBindingBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Raw default line values. DefaultShapeLineValuesViewModel below is the bindable
        /// counterpart.
        /// </summary>
        IDefaultShapeLineValues DefaultShapeLineValues { get; }
        DeviationMeasuringUnitMonitoring DeviationMeasuringUnitMonitoring { get; set; }
        IGradingPropertiesData GradingPropertiesData { get; }
        bool IsHandKnittingMethod { get; set; }
        double MaximumDeviationLength { get; set; }
        double MaximumDeviationWidth { get; set; }
        /// <summary>
        /// Whether a line's deviation in cm is held to the maximum deviations exactly, not to half again as much (kept as set).
        /// </summary>
        bool UseExactLimits { get; set; }
        SteppingLogic SteppingLogic { get; set; }
        double StitchDensityTo { get; set; }
        ShapeInputUnit UserInputUnit { get; set; }

        IDefaultShapeLineValuesViewModel DefaultShapeLineValuesViewModel { get; }
        /// <summary>
        /// Back reference to the owning grading data view model.
        /// </summary>
        IGradingDataViewModel GradingDataViewModel { get; }
        /// <summary>
        /// Read-only, unlike the settable UserInputUnit.
        /// </summary>
        bool IsInputInCm { get; }

        event EventHandler<EventArgs<GradingPropertiesDataProperties>> ItemChanged;
    }
}
