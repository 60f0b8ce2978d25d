/*
 * Ties one size-specific dimensioning view model to its data record and, if the parent row depends
 * on a formula or a measurement, to that source's entry for the same shape size. The constructor
 * subscribes to the data's Changed event and, where a source exists, to that entry's ItemChanged
 * event. Cleanup must be called to remove both handlers. Data changes raise PropertyChanged and
 * are then re-fired through ItemChanged. Only length changes from the source entry are forwarded.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Linq;

namespace Lanvemex.Components.ViewModelFactory
{
    public partial class SizeSpecificDimensioningViewModel
    {
        #region Constructors

        /// <summary>
        /// Stays null when the parent depends on neither a formula nor a measurement, which is why
        /// the constructor and Cleanup check it before using it.
        /// </summary>
        private readonly ISizeSpecificMeasurementOrFormulaViewModel dependentSizeSizeSpecificMeasurementOrFormulaViewModel;

        public SizeSpecificDimensioningViewModel(TableItemDimensioningViewModel parentViewModel, ISizeSpecificDimensioningData sizeSpecificDimensioningData)
        {
            ParentViewModel                 = parentViewModel;
            // This must come before the lookups below, because ShapeSizeId reads through this data
            // object.
            SizeSpecificDimensioningData    = sizeSpecificDimensioningData;

            SizeSpecificDimensioningData.Changed += OnSizeSpecificDimensioningChanged;

            if(ParentViewModel.IsDependentOnFormula)
            {
                // First throws InvalidOperationException if the formula has no entry with this
                // ShapeSizeId.
                dependentSizeSizeSpecificMeasurementOrFormulaViewModel = ParentViewModel.FormulaViewModel.SizeSpecificMeasurementOrFormulaCollection.First(itm => itm.ShapeSizeId == ShapeSizeId);
            }
            else if(ParentViewModel.IsDependentOnMeasurement)
            {
                dependentSizeSizeSpecificMeasurementOrFormulaViewModel = ParentViewModel.MeasurementViewModel.SizeSpecificMeasurementOrFormulaCollection.First(itm => itm.ShapeSizeId == ShapeSizeId);
            }

            if(dependentSizeSizeSpecificMeasurementOrFormulaViewModel != null)
            {
                dependentSizeSizeSpecificMeasurementOrFormulaViewModel.ItemChanged += OnDependentSizeSpecificChanged;
            }
        }

        #endregion

        #region Custom methods

        #region Properties

        /// <summary>
        /// Read live from the source entry with no cached copy, so it changes whenever that entry
        /// does.
        /// </summary>
        public double LengthInCm { get { return dependentSizeSizeSpecificMeasurementOrFormulaViewModel.LengthInCm; } }

        #endregion

        /// <summary>
        /// Undoes exactly the subscriptions made in the constructor, including the null case for
        /// the source entry.
        /// </summary>
        public void Cleanup()
        {
            SizeSpecificDimensioningData.Changed -= OnSizeSpecificDimensioningChanged;

            if(dependentSizeSizeSpecificMeasurementOrFormulaViewModel != null)
                dependentSizeSizeSpecificMeasurementOrFormulaViewModel.ItemChanged -= OnDependentSizeSpecificChanged;
        }

        #region Ui weak events / Events

        /// <summary>
        /// Subscribers are kept in this UiWeakEvent instead of a delegate field; the add and remove
        /// accessors below forward to it.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        public event EventHandler<EventArgs<SizeSpecificDimensioningViewModelProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        #endregion

        private void OnDependentSizeSpecificChanged(object sender, EventArgs<SizeSpecificMeasurementOrFormulaDataProperties> e)
        {
            var syncProperty = e.Argument;

            // Any other property of the source entry is ignored, so no notification is raised for
            // it.
            switch(syncProperty)
            {
                case SizeSpecificMeasurementOrFormulaDataProperties.LengthInCm:
                    OnPropertyChanged(() => LengthInCm);

                    itemChangedUiWeakEvent.FireEvent(this, new EventArgs<SizeSpecificDimensioningViewModelProperties>(SizeSpecificDimensioningViewModelProperties.LengthInCm));
                    break;
            }
        }

        private void OnSizeSpecificDimensioningChanged(object sender, EventArgs<SizeSpecificDimensioningDataProperties> e)
        {
            // The data enum is parsed by member name and then cast to the view-model enum. The
            // cast works by underlying value, so both enums must keep matching values for the
            // cases below and the re-fired argument to be correct.
            var itemChangedArg = (SizeSpecificDimensioningViewModelProperties)Enum.Parse(typeof(SizeSpecificDimensioningDataProperties), e.Argument.ToString());

            switch(itemChangedArg)
            {
                case SizeSpecificDimensioningViewModelProperties.ShapeSizeId: // Repository variables begin
                    OnPropertyChanged(() => ShapeSizeId);
                    // ShapeSizeViewModel is looked up by ShapeSizeId, so it is announced as
                    // changed too.
                    OnPropertyChanged(() => ShapeSizeViewModel);
                    break; // Repository variables end

                case SizeSpecificDimensioningViewModelProperties.CorrectionInCm: // Repository variables begin
                    OnPropertyChanged(() => CorrectionInCm);
                    break; // Repository variables end

                case SizeSpecificDimensioningViewModelProperties.CorrectionInStitches: // Repository variables begin
                    OnPropertyChanged(() => CorrectionInStitches);
                    break; // Repository variables end
            }

            // This runs for every data change, including arguments that no case above handles.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<SizeSpecificDimensioningViewModelProperties>(itemChangedArg));
        }

        #endregion
    }
}
