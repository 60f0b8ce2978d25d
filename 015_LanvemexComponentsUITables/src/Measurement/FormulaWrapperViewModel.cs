/*
 * Wraps a formula item view model for the measurement table. It passes the parent control view
 * model and the item to the shared base and always reports its kind as Formula.
 */
namespace Lanvemex.Components.UI.Tables.Measurement
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using Lanvemex.Components.Data.PatternData.Tables;

    public class FormulaWrapperViewModel : MeasurementBaseWrapperViewModel
    {
        /// <summary>
        /// The item must be an ITableItemFormulaViewModel, which keeps it consistent with the
        /// Formula kind reported below.
        /// </summary>
        public FormulaWrapperViewModel(TableMeasurementControlViewModel parentViewModel, ITableItemFormulaViewModel itemViewModel)
            : base(parentViewModel, itemViewModel)
        {
        }

        public override MeasurementBaseType MeasurementBaseType
        {
            get { return MeasurementBaseType.Formula; }
        }
    }
}
