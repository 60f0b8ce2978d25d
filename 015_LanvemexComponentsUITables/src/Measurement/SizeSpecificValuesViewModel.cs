/*
 * Shows and edits the values of one shape size for a measurement, formula or dimensioning row, in
 * cm, inch and stitches. The constructor finds the per-size item for this shape size in the
 * parent's collection for its type, then subscribes to that item's ItemChanged. Reads go to that
 * item. Writes go through IShaping's MeasurementBusiness, taken from DependencyInjectionFactory,
 * inside a TransactionUnit. The setters raise no PropertyChanged; the shown values refresh only
 * when the item raises ItemChanged. Inch values are derived from cm and rounded to two places. For
 * a dimensioning, the shown length is base length plus correction.
 */
namespace Lanvemex.Components.UI.Tables.Measurement
{
    using System;
    using System.Linq;

    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.UI.BasicControls;
    using Lanvemex.Components.ViewModelFactory;

    /// <summary>
    /// View model for the size specific values of a measurement, formula or dimensioning.
    /// </summary>
    public class SizeSpecificValuesViewModel : BindingBase
    {
        /// <summary>
        /// Centimetres per inch. The inch getters divide cm values by it, and inch input is
        /// multiplied by it before being written as cm.
        /// </summary>
        private const double InchToCmFactor = 2.54;

        private const int DecimalPlacesForInch = 2;

        /// <summary>
        /// Set only when the parent's type is Dimensioning. For Measurement and Formula it stays
        /// null and only the other field is used.
        /// </summary>
        private readonly ISizeSpecificDimensioningViewModel sizeSpecificDimensioningViewModel;

        /// <summary>
        /// The size specific measurement or formula view model.
        /// </summary>
        private readonly ISizeSpecificMeasurementOrFormulaViewModel sizeSpecificMeasurementOrFormulaViewModel;

        /// <summary>
        /// Initialize a new instance of <see cref="SizeSpecificValuesViewModel"/>
        /// </summary>
        /// <param name="parentViewModel">The parent view model</param>
        /// <param name="shapeSizeItemViewModel">The shape size item view model</param>
        public SizeSpecificValuesViewModel(MeasurementBaseWrapperViewModel parentViewModel, IShapeSizeItemViewModel shapeSizeItemViewModel)
        {
            this.ParentViewModel = parentViewModel;
            this.ShapeSizeItemViewModel = shapeSizeItemViewModel;

            // Picks the per-size item whose ShapeSizeViewModel is this shape size. First throws
            // InvalidOperationException if the collection has no such item. A type outside the
            // three cases leaves both fields null.
            switch (this.ParentViewModel.MeasurementBaseType)
            {
                case MeasurementBaseType.Measurement:
                    this.sizeSpecificMeasurementOrFormulaViewModel =
                        this.ParentViewModel.TableItemMeasurementViewModel.SizeSpecificMeasurementOrFormulaCollection
                            .First(itm => itm.ShapeSizeViewModel == this.ShapeSizeItemViewModel);
                    break;
                case MeasurementBaseType.Formula:
                    this.sizeSpecificMeasurementOrFormulaViewModel =
                        this.ParentViewModel.TableItemFormulaViewModel.SizeSpecificMeasurementOrFormulaCollection
                            .First(itm => itm.ShapeSizeViewModel == this.ShapeSizeItemViewModel);
                    break;
                case MeasurementBaseType.Dimensioning:
                    this.sizeSpecificDimensioningViewModel =
                        this.ParentViewModel.TableItemDimensioningViewModel.SizeSpecificDimensioningCollection
                            .First(itm => itm.ShapeSizeViewModel == this.ShapeSizeItemViewModel);
                    break;
            }

            // Subscribes to whichever item was picked. The method group binds to the handler
            // overload whose argument type matches that item's event.
            switch (this.ParentViewModel.MeasurementBaseType)
            {
                case MeasurementBaseType.Measurement:
                case MeasurementBaseType.Formula:
                    this.sizeSpecificMeasurementOrFormulaViewModel.ItemChanged += this.OnSizeSpecificViewModelChanged;
                    break;
                case MeasurementBaseType.Dimensioning:
                    this.sizeSpecificDimensioningViewModel.ItemChanged += this.OnSizeSpecificViewModelChanged;
                    break;
            }
        }

        /// <summary>
        /// Gets or sets the correction in cm.
        /// </summary>
        public double CorrectionInCm
        {
            get
            {
                // Only a dimensioning has a correction; for Measurement and Formula the getter
                // returns -1.
                switch (this.ParentViewModel.MeasurementBaseType)
                {
                    case MeasurementBaseType.Dimensioning:
                        return this.sizeSpecificDimensioningViewModel.CorrectionInCm;
                }

                return -1;
            }

            set
            {
                // Stops an unchanged value before a transaction is opened. This compares with the
                // getter, so for a non-dimensioning type any value but -1 passes, and then the
                // switch writes nothing.
                if (this.CorrectionInCm.Equals(value))
                {
                    return;
                }

                var shapingManager = DependencyInjectionFactory.GetInstance<IShaping>();
                switch (this.ParentViewModel.MeasurementBaseType)
                {
                    case MeasurementBaseType.Dimensioning:
                        // The write runs inside a TransactionUnit that is disposed when the using
                        // block ends. No PropertyChanged is raised here; the refresh comes through
                        // the dimensioning ItemChanged handler.
                        using (new TransactionUnit(TransactionId.ChangeSizeSpecificValue, true))
                        {
                            shapingManager.MeasurementBusiness.SetCorrectionInCm(this.ParentViewModel.TableItemDimensioningViewModel, this.ShapeSizeItemViewModel, value);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the correction in inch.
        /// </summary>
        public double CorrectionInInch
        {
            get
            {
                // Rounded to two places with midpoints away from zero. For example, 1 cm is 0.3937
                // inch and shows as 0.39, and 1.27 cm gives exactly 0.5.
                var corrInInch = Math.Round(this.CorrectionInCm / InchToCmFactor, 2, MidpointRounding.AwayFromZero);
                return corrInInch;
            }

            set
            {
                // Compares with the rounded getter, so entering the shown value again writes
                // nothing. Entering 0.4 inch writes 1.016 cm through CorrectionInCm.
                if (!this.CorrectionInInch.Equals(value))
                {
                    this.CorrectionInCm = value * InchToCmFactor;
                }
            }
        }

        /// <summary>
        /// Gets or sets the correction in stitches.
        /// </summary>
        public short CorrectionInStitches
        {
            get
            {
                // Returns -1 for types without a correction, as CorrectionInCm does.
                switch (this.ParentViewModel.MeasurementBaseType)
                {
                    case MeasurementBaseType.Dimensioning:
                        return this.sizeSpecificDimensioningViewModel.CorrectionInStitches;
                }

                return -1;
            }

            set
            {
                // Only a changed value fetches IShaping, and only a dimensioning is then written,
                // inside its own transaction.
                if (this.CorrectionInStitches != value)
                {
                    var shapingManager = DependencyInjectionFactory.GetInstance<IShaping>();
                    switch (this.ParentViewModel.MeasurementBaseType)
                    {
                        case MeasurementBaseType.Dimensioning:
                            using (new TransactionUnit(TransactionId.ChangeSizeSpecificValue, true))
                            {
                                shapingManager.MeasurementBusiness.SetCorrectionInStitches(this.ParentViewModel.TableItemDimensioningViewModel, this.ShapeSizeItemViewModel, value);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the length in cm.
        /// </summary>
        public double LengthInCm
        {
            get
            {
                switch (this.ParentViewModel.MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                    case MeasurementBaseType.Formula:
                        return this.sizeSpecificMeasurementOrFormulaViewModel.LengthInCm;
                    case MeasurementBaseType.Dimensioning:
                        // A dimensioning shows its base length plus its correction. For example,
                        // 50 cm with a 1.5 cm correction shows 51.5 cm.
                        return this.sizeSpecificDimensioningViewModel.LengthInCm + this.sizeSpecificDimensioningViewModel.CorrectionInCm;
                }

                return -1;
            }

            set
            {
                if (this.LengthInCm.Equals(value))
                {
                    return;
                }

                var shapingManager = DependencyInjectionFactory.GetInstance<IShaping>();
                // Formula has no case here, so setting a formula's length passes the check and
                // writes nothing.
                switch (this.ParentViewModel.MeasurementBaseType)
                {
                    case MeasurementBaseType.Measurement:
                        using (new TransactionUnit(TransactionId.ChangeSizeSpecificValue, true))
                        {
                            shapingManager.MeasurementBusiness.SetLengthInCm(this.ParentViewModel.TableItemMeasurementViewModel, this.ShapeSizeItemViewModel, value);
                        }

                        break;
                    case MeasurementBaseType.Dimensioning:
                        // A dimensioning keeps its base length and stores the difference as a
                        // correction. For example, 52 cm over a 50 cm base sets the correction to
                        // 2 cm, through CorrectionInCm with its own check and transaction.
                        this.CorrectionInCm = value - this.sizeSpecificDimensioningViewModel.LengthInCm;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the length in inch.
        /// </summary>
        public double LengthInInch
        {
            get
            {
                // For a dimensioning this uses the summed length. For example, 51.5 cm is 20.2756
                // inch and shows as 20.28.
                var lengthInInch = Math.Round(this.LengthInCm / InchToCmFactor, 2, MidpointRounding.AwayFromZero);
                return lengthInInch;
            }

            set
            {
                // Writing 20.28 inch back gives 51.5112 cm, not 51.5 cm. Comparing with the
                // rounded value keeps that drift from being written when the shown value comes
                // back unchanged.
                if (!this.LengthInInch.Equals(value))
                {
                    this.LengthInCm = value * InchToCmFactor;
                }
            }
        }

        /// <summary>
        /// Gets the parent view model
        /// </summary>
        public MeasurementBaseWrapperViewModel ParentViewModel { get; }

        /// <summary>
        /// Gets the shape size item view model that matches the corresponding measurement size view model.
        /// </summary>
        public IShapeSizeItemViewModel ShapeSizeItemViewModel { get; }

        /// <summary>
        /// Handle measurement or formula property changes.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void OnSizeSpecificViewModelChanged(object sender, EventArgs<SizeSpecificMeasurementOrFormulaDataProperties> e)
        {
            SizeSpecificMeasurementOrFormulaDataProperties itemChanged = e.Argument;
            // Only a changed length affects the shown lengths; other properties raise nothing.
            if (itemChanged == SizeSpecificMeasurementOrFormulaDataProperties.LengthInCm)
            {
                // LengthInInch is computed from LengthInCm, so both are raised together.
                this.OnPropertyChanged(() => this.LengthInCm);
                this.OnPropertyChanged(() => this.LengthInInch);
            }
        }

        /// <summary>
        /// Handle dimensioning property changes.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void OnSizeSpecificViewModelChanged(object sender, EventArgs<SizeSpecificDimensioningViewModelProperties> e)
        {
            SizeSpecificDimensioningViewModelProperties property = e.Argument;
            switch (property)
            {
                // A correction is part of the shown length, so a correction change refreshes both
                // length properties as well as all three correction views.
                case SizeSpecificDimensioningViewModelProperties.CorrectionInCm:
                    this.OnPropertyChanged(() => this.LengthInCm);
                    this.OnPropertyChanged(() => this.LengthInInch);
                    this.OnPropertyChanged(() => this.CorrectionInCm);
                    this.OnPropertyChanged(() => this.CorrectionInInch);
                    this.OnPropertyChanged(() => this.CorrectionInStitches);
                    break;
                // Raises the same five properties as the cm case, only in another order.
                case SizeSpecificDimensioningViewModelProperties.CorrectionInStitches:
                    this.OnPropertyChanged(() => this.LengthInCm);
                    this.OnPropertyChanged(() => this.LengthInInch);
                    this.OnPropertyChanged(() => this.CorrectionInStitches);
                    this.OnPropertyChanged(() => this.CorrectionInCm);
                    this.OnPropertyChanged(() => this.CorrectionInInch);
                    break;
                // A change to the base length leaves the correction alone, so only the two length
                // properties are raised.
                case SizeSpecificDimensioningViewModelProperties.LengthInCm:
                    this.OnPropertyChanged(() => this.LengthInCm);
                    this.OnPropertyChanged(() => this.LengthInInch);
                    break;
            }
        }
    }
}
