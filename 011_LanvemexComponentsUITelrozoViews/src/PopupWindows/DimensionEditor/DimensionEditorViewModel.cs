/*
 * Backs the dimension editor popup with bindable properties for one grading dimension at one shape
 * size: the total length, the correction in cm and in stitches, and the matching measurement
 * length. The constructor subscribes to ItemChanged on three shared view models and turns their
 * changes into PropertyChanged for the properties they affect. Setters write through
 * IShaping.MeasurementBusiness inside a TransactionUnit. The correction values then refresh only
 * through those ItemChanged handlers. Cleanup removes every subscription and must run before the
 * view model is dropped, as DimensionEditorController.Close does.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.DimensionEditor
{
    public class DimensionEditorViewModel : ViewModelBase
    {
        public DimensionEditorViewModel(GradingDimensionViewModel gradingDimensionViewModel)
        {
            this.GradingDimensionViewModel = gradingDimensionViewModel;

            // These subscriptions keep this view model reachable from the shared view models until
            // Cleanup removes them.
            this.GradingDimensionViewModel.SizeSpecificDimensioningViewModel.ItemChanged += this.SizeSpecificDimensioningViewModelOnItemChanged;
            this.GradingDimensionViewModel.TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.ItemChanged += this.GradingPropertiesDataViewModelOnItemChanged;
            // The ?. yields null when MeasurementViewModel is null, and then no measurement entry
            // is tracked.
            var sizeSpecificMeasurementOrFormulaList = ((ITableItemRefMeasurementOrFormulaBaseViewModel)this.GradingDimensionViewModel.ConcreteDimensioningViewModel.TableItemDimensioningViewModel.MeasurementViewModel)?.SizeSpecificMeasurementOrFormulaCollection;

            if (sizeSpecificMeasurementOrFormulaList != null)
            {
                // Picks the measurement entry for the same shape size as the dimensioning; if none
                // matches, the property stays null and no handler is attached.
                this.SizeSpecificMeasurementOrFormulaViewModel = sizeSpecificMeasurementOrFormulaList.FirstOrDefault(c => c.ShapeSizeId.Equals(this.GradingDimensionViewModel.SizeSpecificDimensioningViewModel.ShapeSizeId));

                if (this.SizeSpecificMeasurementOrFormulaViewModel != null)
                {
                    this.SizeSpecificMeasurementOrFormulaViewModel.ItemChanged += this.SizeSpecificMeasurementOrFormulaViewModelOnItemChanged;
                }
            }
        }

        private void GradingPropertiesDataViewModelOnItemChanged(object sender, EventArgs<GradingPropertiesDataProperties> eventArgs)
        {
            GradingPropertiesDataProperties gradingPropertiesDataProperties = eventArgs.Argument;

            // Only a change of the input unit matters here; every other grading property is
            // ignored.
            switch (gradingPropertiesDataProperties)
            {
                case GradingPropertiesDataProperties.UserInputUnit:
                    this.OnPropertyChanged(() => this.CorrectionInCm); // refresh binding that uses converter based on IsInputInCm value
                    this.OnPropertyChanged(() => this.CorrectionInStitches);
                    this.OnPropertyChanged(() => this.SizeSpecificDimensioningLengthInCm);// refresh binding that uses converter based on IsInputInCm value
                    this.OnPropertyChanged(() => this.SizeSpecificMeasurementLengthInCm);// refresh binding that uses converter based on IsInputInCm value
                    break;
                default:
                    return;
            }
        }

        private void SizeSpecificDimensioningViewModelOnItemChanged(object sender, EventArgs<SizeSpecificDimensioningViewModelProperties> eventArgs)
        {
            var sizeSpecificDimensioningViewModelProperties = eventArgs.Argument;

            switch (sizeSpecificDimensioningViewModelProperties)
            {
                // Either correction changes both correction values and the total, since
                // SizeSpecificDimensioningLengthInCm adds CorrectionInCm to the length.
                case SizeSpecificDimensioningViewModelProperties.CorrectionInCm:
                case SizeSpecificDimensioningViewModelProperties.CorrectionInStitches:
                    this.OnPropertyChanged(() => this.CorrectionInCm);
                    this.OnPropertyChanged(() => this.CorrectionInStitches);
                    this.OnPropertyChanged(() => this.SizeSpecificDimensioningLengthInCm);
                    break;

                default:
                    return;
            }
        }

        private void SizeSpecificMeasurementOrFormulaViewModelOnItemChanged(object sender, EventArgs<SizeSpecificMeasurementOrFormulaDataProperties> eventArgs)
        {
            var sizeSpecificMeasurementOrFormulaDataProperties = eventArgs.Argument;
            switch (sizeSpecificMeasurementOrFormulaDataProperties)
            {
                // A new measurement length refreshes both the measurement value and the
                // dimensioning total.
                case SizeSpecificMeasurementOrFormulaDataProperties.LengthInCm:
                    this.OnPropertyChanged(() => this.SizeSpecificMeasurementLengthInCm);
                    this.OnPropertyChanged(() => this.SizeSpecificDimensioningLengthInCm);
                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// Both accessors read through SizeSpecificMeasurementOrFormulaViewModel, so they rely on
        /// the constructor having found an entry for this shape size.
        /// </summary>
        public double SizeSpecificMeasurementLengthInCm
        {
            get => this.SizeSpecificMeasurementOrFormulaViewModel.LengthInCm;

            set
            {
                if (this.SizeSpecificMeasurementOrFormulaViewModel.LengthInCm.Equals(value))
                {
                    return;
                }

                IShaping shaping = DependencyInjectionFactory.GetInstance<IShaping>();

                // The length is first written through MeasurementBusiness for this table item and
                // shape size inside a TableItemMeasurement transaction, then copied onto the
                // size-specific view model once the transaction unit is disposed.
                using (new Data.TransactionUnit(TransactionId.TableItemMeasurement))
                {
                    // The as cast yields null when the view model is not an
                    // ITableItemMeasurementViewModel, and that null is passed on to SetLengthInCm.
                    var tableItemMeasurementViewModel = this.SizeSpecificMeasurementOrFormulaViewModel.TableItemRefMeasurementOrFormulaBaseViewModel as ITableItemMeasurementViewModel;
                    shaping.MeasurementBusiness.SetLengthInCm(tableItemMeasurementViewModel, this.SizeSpecificMeasurementOrFormulaViewModel.ShapeSizeViewModel, value);
                }

                this.SizeSpecificMeasurementOrFormulaViewModel.LengthInCm = value;
            }
        }

        /// <summary>
        /// The shown total is the dimensioning length plus its correction, and only the correction
        /// is writable, so setting a total stores the difference. Example: length 40 and correction
        /// 1.5 show 41.5; entering 42 sets CorrectionInCm to 2.
        /// </summary>
        public double SizeSpecificDimensioningLengthInCm
        {
            get => this.GradingDimensionViewModel.SizeSpecificDimensioningViewModel.LengthInCm + this.GradingDimensionViewModel.SizeSpecificDimensioningViewModel.CorrectionInCm;

            set
            {
                // An equal total skips the write, so re-entering the shown value opens no
                // transaction.
                if (this.SizeSpecificDimensioningLengthInCm.Equals(value))
                {
                    return;
                }

                this.CorrectionInCm = value - this.GradingDimensionViewModel.SizeSpecificDimensioningViewModel.LengthInCm;
            }
        }

        public double CorrectionInCm
        {
            get => this.GradingDimensionViewModel.SizeSpecificDimensioningViewModel.CorrectionInCm;

            set
            {
                if (this.CorrectionInCm.Equals(value))
                {
                    return;
                }

                // No PropertyChanged is raised here; the new value appears once
                // SizeSpecificDimensioningViewModel reports CorrectionInCm or CorrectionInStitches
                // through ItemChanged.
                IShaping shaping = DependencyInjectionFactory.GetInstance<IShaping>();
                using (new Data.TransactionUnit(TransactionId.TableItemDimensioningCorrection))
                {
                    shaping.MeasurementBusiness.SetCorrectionInCm(this.GradingDimensionViewModel.ConcreteDimensioningViewModel.TableItemDimensioningViewModel, this.GradingDimensionViewModel.SizeSpecificDimensioningViewModel.ShapeSizeViewModel, value);
                }
            }
        }

        /// <summary>
        /// Works like CorrectionInCm, but writes a whole-stitch correction through
        /// SetCorrectionInStitches in the same kind of transaction.
        /// </summary>
        public short CorrectionInStitches
        {
            get => this.GradingDimensionViewModel.SizeSpecificDimensioningViewModel.CorrectionInStitches;

            set
            {
                if (this.CorrectionInStitches.Equals(value))
                {
                    return;
                }

                IShaping shaping = DependencyInjectionFactory.GetInstance<IShaping>();
                using (new Data.TransactionUnit(TransactionId.TableItemDimensioningCorrection))
                {
                    shaping.MeasurementBusiness.SetCorrectionInStitches(this.GradingDimensionViewModel.ConcreteDimensioningViewModel.TableItemDimensioningViewModel, this.GradingDimensionViewModel.SizeSpecificDimensioningViewModel.ShapeSizeViewModel, value);
                }
            }
        }

        public ISizeSpecificMeasurementOrFormulaViewModel SizeSpecificMeasurementOrFormulaViewModel { get; set; }
        public GradingDimensionViewModel GradingDimensionViewModel { get; set; }
        private ICommand closeCommand;
        /// <summary>
        /// Created on first read and always executable. Closing goes through the controller so that
        /// Cleanup runs before the window closes.
        /// </summary>
        public ICommand CloseCommand => this.closeCommand ?? (this.closeCommand = new ActionCommand(this.CloseCommand_Executed, _ => true));

        public override void Cleanup()
        {
            // Each unsubscription is guarded against a missing source. The long chain uses ?. so a
            // null link anywhere along it skips that step instead of throwing.
            if (this.GradingDimensionViewModel.SizeSpecificDimensioningViewModel != null)
            {
                this.GradingDimensionViewModel.SizeSpecificDimensioningViewModel.ItemChanged -= this.SizeSpecificDimensioningViewModelOnItemChanged;
            }

            if (this.GradingDimensionViewModel.TelrozoSingleShapeViewModel?.TelrozoViewViewModelBase?.ShapeDataViewModel?.GradingDataViewModel?.GradingPropertiesDataViewModel != null)
            {
                this.GradingDimensionViewModel.TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.ItemChanged -= this.GradingPropertiesDataViewModelOnItemChanged;
            }

            if (this.SizeSpecificMeasurementOrFormulaViewModel != null)
            {
                this.SizeSpecificMeasurementOrFormulaViewModel.ItemChanged -= this.SizeSpecificMeasurementOrFormulaViewModelOnItemChanged;
            }
        }

        private void CloseCommand_Executed()
        {
            DimensionEditorController.Close();
        }
    }
}
