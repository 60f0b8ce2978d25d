using System;
using Lanvemex.Components.Data;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the view model of grading properties data.
    /// </summary>
    public class GradingPropertiesDataViewModel : BindingBase, IGradingPropertiesDataViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The default shape line values view model.
        /// </summary>
        private DefaultShapeLineValuesViewModel defaultShapeLineValuesViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="GradingPropertiesDataViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="gradingPropertiesData">The grading properties data.</param>
        public GradingPropertiesDataViewModel(GradingDataViewModel parentViewModel, Lanvemex.Components.Data.PatternData.Grading.IGradingPropertiesData gradingPropertiesData)
        {
            // Unlike the grading definition, the properties data may be null; only the
            // subscription is guarded, so the property getters still throw when it is null.
            ParentViewModel = parentViewModel;
            GradingPropertiesData = gradingPropertiesData;

            if (GradingPropertiesData != null)
            {
                // Cleanup must remove this handler with the same null check, or the data keeps
                // this view model alive.
                GradingPropertiesData.Changed += OnGradingPropertiesDataChanged;
            }
        }

        /// <summary>
        /// Gets the DefaultShapeLineValues.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Tables.IDefaultShapeLineValues DefaultShapeLineValues
        {
            get
            {
                return GradingPropertiesData.DefaultShapeLineValues;
            }
        }

        /// <summary>
        /// Gets the DefaultShapeLineValuesViewModel.
        /// </summary>
        public IDefaultShapeLineValuesViewModel DefaultShapeLineValuesViewModel
        {
            get
            {
                // The child view model is created on first access and then reused, so Cleanup only
                // reaches it if it was ever requested.
                if (defaultShapeLineValuesViewModel == null)
                {
                    defaultShapeLineValuesViewModel = new DefaultShapeLineValuesViewModel(this, DefaultShapeLineValues);
                }

                return defaultShapeLineValuesViewModel;
            }
        }

        /// <summary>
        /// Gets or sets the DeviationMeasuringUnitMonitoring.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Grading.DeviationMeasuringUnitMonitoring DeviationMeasuringUnitMonitoring
        {
            get
            {
                return GradingPropertiesData.DeviationMeasuringUnitMonitoring;
            }

            set
            {
                if (DeviationMeasuringUnitMonitoring != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingPropertiesData.DeviationMeasuringUnitMonitoring = value);
                }
            }
        }

        /// <summary>
        /// Gets the GradingDataViewModel.
        /// </summary>
        public IGradingDataViewModel GradingDataViewModel
        {
            get
            {
                return ParentViewModel;
            }
        }

        /// <summary>
        /// Gets the grading properties data.
        /// </summary>
        public IGradingPropertiesData GradingPropertiesData { get; }

        /// <summary>
        /// Gets or sets the IsHandKnittingMethod.
        /// </summary>
        public bool IsHandKnittingMethod
        {
            get
            {
                return GradingPropertiesData.IsHandKnittingMethod;
            }

            set
            {
                if (IsHandKnittingMethod != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingPropertiesData.IsHandKnittingMethod = value);
                }
            }
        }

        /// <summary>
        /// Gets the IsInputInCm.
        /// </summary>
        public bool IsInputInCm
        {
            get
            {
                // This is derived from UserInputUnit and has no event of its own; it is raised
                // together with UserInputUnit in the change handler.
                return UserInputUnit == ShapeInputUnit.cm;
            }
        }

        /// <summary>
        /// Gets or sets the MaximumDeviationLength.
        /// </summary>
        public double MaximumDeviationLength
        {
            get
            {
                return GradingPropertiesData.MaximumDeviationLength;
            }

            set
            {
                // double.Equals is used so that NaN counts as equal to NaN; with != a NaN value
                // would open a new transaction on every assignment.
                if (!MaximumDeviationLength.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingPropertiesData.MaximumDeviationLength = value);
                }
            }
        }

        public bool UseExactLimits { get; set; }

        /// <summary>
        /// Gets or sets the MaximumDeviationWidth.
        /// </summary>
        public double MaximumDeviationWidth
        {
            get
            {
                return GradingPropertiesData.MaximumDeviationWidth;
            }

            set
            {
                if (!MaximumDeviationWidth.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingPropertiesData.MaximumDeviationWidth = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the SteppingLogic.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Shape.SteppingLogic SteppingLogic
        {
            get
            {
                return GradingPropertiesData.SteppingLogic;
            }

            set
            {
                if (SteppingLogic != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingPropertiesData.SteppingLogic = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the StitchDensityTo.
        /// </summary>
        public double StitchDensityTo
        {
            get
            {
                return GradingPropertiesData.StitchDensityTo;
            }

            set
            {
                if (!StitchDensityTo.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingPropertiesData.StitchDensityTo = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the UserInputUnit.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Shape.ShapeInputUnit UserInputUnit
        {
            get
            {
                return GradingPropertiesData.UserInputUnit;
            }

            set
            {
                if (UserInputUnit != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingPropertiesData.UserInputUnit = value);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="GradingDataViewModel"/> to which this instance belongs to.
        /// </summary>
        internal GradingDataViewModel ParentViewModel { get; }

        /// <summary>
        /// Calls cleanup for the current instance.
        /// </summary>
        public void Cleanup()
        {
            if (GradingPropertiesData != null)
            {
                GradingPropertiesData.Changed -= OnGradingPropertiesDataChanged;
            }

            // The child exists only if DefaultShapeLineValuesViewModel was read, hence the
            // null-conditional call.
            defaultShapeLineValuesViewModel?.Cleanup();
        }

        /// <summary>
        /// Occurs when something get changed in <see cref="ParentViewModel"/> or in class members.
        /// </summary>
        private readonly Infrastructure.UiWeakEvent itemChangedUiWeakEvent = new Infrastructure.UiWeakEvent();

        /// <summary>
        /// Occurs when something get changed in <see cref="ParentViewModel" /> or in class members.
        /// </summary>
        public event EventHandler<EventArgs<GradingPropertiesDataProperties>> ItemChanged
        {
            add
            {
                itemChangedUiWeakEvent.Add(value);
            }

            remove
            {
                itemChangedUiWeakEvent.Remove(value);
            }
        }

        /// <summary>
        /// Called after a language change has occurred. Can be used to refresh e.g. localized properties.
        /// </summary>
        public void OnLanguageChanged()
        {
            OnPropertyChanged(() => Translation);
        }

        /// <summary>
        /// Called when GradingPropertiesData changed.
        /// </summary>
        /// <param name="sender">The sender instance..</param>
        /// <param name="e">Event argument with argument.</param>
        private void OnGradingPropertiesDataChanged(object sender, EventArgs<GradingPropertiesDataProperties> e)
        {
            switch (e.Argument)
            {
                case GradingPropertiesDataProperties.UserInputUnit:
                    // A unit change also raises IsInputInCm, whose value comes only from
                    // UserInputUnit.
                    OnPropertyChanged(() => UserInputUnit);
                    OnPropertyChanged(() => IsInputInCm);
                    break;

                case GradingPropertiesDataProperties.StitchDensityTo:
                    OnPropertyChanged(() => StitchDensityTo);
                    break;

                case GradingPropertiesDataProperties.IsHandKnittingMethod:
                    OnPropertyChanged(() => IsHandKnittingMethod);
                    break;

                case GradingPropertiesDataProperties.SteppingLogic:
                    OnPropertyChanged(() => SteppingLogic);
                    break;

                case GradingPropertiesDataProperties.DeviationMeasuringUnitMonitoring:
                    OnPropertyChanged(() => DeviationMeasuringUnitMonitoring);
                    break;

                case GradingPropertiesDataProperties.MaximumDeviationLength:
                    OnPropertyChanged(() => MaximumDeviationLength);
                    break;

                case GradingPropertiesDataProperties.MaximumDeviationWidth:
                    OnPropertyChanged(() => MaximumDeviationWidth);
                    break;
            }

            // Subscribers are told about every change, after the property notifications.
            itemChangedUiWeakEvent.FireEvent(this, e);
        }
    }
}
