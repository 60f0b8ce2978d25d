/*
 * Wraps a measurement table item for the table views. The parent and item go straight to the base
 * class, and the type is fixed to Measurement, which selects the measurement branches in code that
 * switches on it.
 */
namespace Lanvemex.Components.UI.Tables.Measurement
{
    using Lanvemex.Components.ViewModelFactory;

    public class MeasurementWrapperViewModel : MeasurementBaseWrapperViewModel
    {
        public MeasurementWrapperViewModel(TableMeasurementControlViewModel parentViewModel, ITableItemMeasurementViewModel itemViewModel)
            : base(parentViewModel, itemViewModel)
        {
        }

        public override MeasurementBaseType MeasurementBaseType
        {
            get
            {
                return MeasurementBaseType.Measurement;
            }
        }
    }
}
