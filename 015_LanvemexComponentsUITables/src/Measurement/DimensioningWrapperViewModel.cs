/*
 * Wraps a dimensioning item view model for the measurement table. It hands the parent control view
 * model and the item to the shared base and reports its kind as Dimensioning.
 */
namespace Lanvemex.Components.UI.Tables.Measurement
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;

    public class DimensioningWrapperViewModel : MeasurementBaseWrapperViewModel
    {
        /// <summary>
        /// The item must be an ITableItemDimensioningViewModel, which matches the Dimensioning kind
        /// returned below.
        /// </summary>
        public DimensioningWrapperViewModel(TableMeasurementControlViewModel parentViewModel, ITableItemDimensioningViewModel itemViewModel)
            : base(parentViewModel, itemViewModel)
        {
        }

        public override MeasurementBaseType MeasurementBaseType
        {
            get { return MeasurementBaseType.Dimensioning; }
        }
    }
}
