/*
 * Exposes the grading properties of one shape to a WPF view. Every value is read through the
 * shape's grading properties data view model, and each change is written inside a
 * DataApplicationGrading transaction that also passes it to the shaping business layer. The
 * grading setters raise no notification themselves. Instead, the data view model's ItemChanged
 * event goes through OnGradingPropertiesDataViewModelChanged, which raises the view model
 * properties derived from the changed value. Editor bounds, step sizes and decimal places are
 * computed from the input unit and the deviation monitoring mode. The shape type's name and
 * thumbnail come from an embedded XML template, loaded at construction and again after the adjust
 * dialog closes with Ok.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.ViewModelFactory;
using Guid = System.Guid;

namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Media;
    using System.Xml.Linq;

    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Grading;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;
    using Lanvemex.Components.UI.Dialogs;
    using Lanvemex.Components.ViewModelFactory;

    using Guid = System.Guid;

    /// <summary>
    /// The constructor needs a shape data view model whose grading data is set, because
    /// GradingPropertiesDataViewModel is reached through it on every access. Call Cleanup when the
    /// view is discarded so the ItemChanged handler is detached.
    /// </summary>
    [HelpTopic(HelpTopicId.Control_ShapeGradingProperties)]
    public class ShapeGradingPropertiesViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Created on the first read of AdjustShapeTypeCommand and reused on every later read.
        /// </summary>
        private ActionCommand adjustShapeTypeCommand;

        /// <summary>
        /// Filled lazily by the ShapeGradingDefaultsController getter and null until that first
        /// read.
        /// </summary>
        private IShapeGradingDefaultsController shapeGradingDefaultsController;

        /// <summary>
        /// This field and shapeTypeName are set by LoadGradingShapeTemplate. Both keep their last
        /// values when the template lookup finds nothing.
        /// </summary>
        private System.Windows.Media.ImageSource shapeTypeImage;

        private string shapeTypeName;

        #endregion

        #region Constructors and destructors

        public ShapeGradingPropertiesViewModel(IShapeDataViewModel shapeDataViewModel)
        {
            // Assigned first because GradingPropertiesDataViewModel resolves through
            // ShapeDataViewModel. Subscribing before this line would dereference null.
            this.ShapeDataViewModel = shapeDataViewModel;
            this.GradingPropertiesDataViewModel.ItemChanged += this.OnGradingPropertiesDataViewModelChanged;
            // Fills ShapeTypeName and ShapeTypeImage and announces the defaults controller, so the
            // view starts with the shape type shown.
            this.UpdateViewModels();
        }

        #endregion

        #region Properties

        public ActionCommand AdjustShapeTypeCommand
        {
            get
            {
                // The command wraps AdjustShapeType, and the same instance is returned after the
                // first read.
                return this.adjustShapeTypeCommand ??
                       (this.adjustShapeTypeCommand = new ActionCommand(this.AdjustShapeType));
            }
        }

        /// <summary>
        /// Decimal places shown for the deviation limits. Linear monitoring follows the input unit: 1
        /// place in cm and 2 in inch, because inch values are about 2.5 times smaller. Stitches
        /// monitoring uses whole numbers.
        /// </summary>
        public int DecimalPlacesDeviation
        {
            get
            {
                switch (this.MonitoredUnit)
                {
                    case DeviationMeasuringUnitMonitoring.Stitches:
                        return 0;
                    case DeviationMeasuringUnitMonitoring.Linear:
                        return this.IsInputInCm ? 1 : 2;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Pairs with StepSizeInputUnit: 1 decimal with 0.1 steps in cm, 2 decimals with 0.01 steps
        /// in inch.
        /// </summary>
        public int DecimalPlacesInputUnit
        {
            get
            {
                return this.IsInputInCm ? 1 : 2;
            }
        }

        public DeviationMeasuringUnitMonitoring DeviationMeasuringUnitMonitoring
        {
            get
            {
                return this.GradingPropertiesDataViewModel.DeviationMeasuringUnitMonitoring;
            }

            set
            {
                // An equal value skips the transaction and the push to every single shape.
                if (this.DeviationMeasuringUnitMonitoring != value)
                {
                    // The data change and UpdatePropertiesToAllSingleShapes run inside one
                    // DataApplicationGrading transaction. The view refreshes later through
                    // ItemChanged, not through this setter.
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.DataApplicationGrading,
                        () =>
                        {
                            this.GradingPropertiesDataViewModel.DeviationMeasuringUnitMonitoring = value;
                            DependencyInjectionFactory.GetInstance<IShaping>().GradingPropertiesBusiness.UpdatePropertiesToAllSingleShapes(this.GradingPropertiesDataViewModel);
                        });
                }
            }
        }

        public IGradingPropertiesDataViewModel GradingPropertiesDataViewModel
        {
            get
            {
                // Resolved again on each access, so it follows whatever grading data the shape
                // view model holds at that moment.
                return this.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel;
            }
        }

        public SteppingLogic SteppingLogic
        {
            get
            {
                return this.GradingPropertiesDataViewModel.SteppingLogic;
            }

            set
            {
                if (this.SteppingLogic != value)
                {
                    // Same flow as DeviationMeasuringUnitMonitoring: assign on the data view
                    // model, then propagate to all single shapes.
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.DataApplicationGrading,
                        () =>
                        {
                            this.GradingPropertiesDataViewModel.SteppingLogic = value;
                            DependencyInjectionFactory.GetInstance<IShaping>().GradingPropertiesBusiness.UpdatePropertiesToAllSingleShapes(this.GradingPropertiesDataViewModel);
                        });
                }
            }
        }

        public bool IsHandKnittingMethod
        {
            get
            {
                return this.GradingPropertiesDataViewModel.IsHandKnittingMethod;
            }

            set
            {
                if (this.IsHandKnittingMethod != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.DataApplicationGrading,
                        () =>
                        {
                            this.GradingPropertiesDataViewModel.IsHandKnittingMethod = value;
                            // Unlike the other grading setters, this one calls
                            // ConvertShapeToHandKnittingMethod with the new flag instead of
                            // UpdatePropertiesToAllSingleShapes.
                            DependencyInjectionFactory.GetInstance<IShaping>().GradingPropertiesBusiness.ConvertShapeToHandKnittingMethod(this.GradingPropertiesDataViewModel, value);
                        });
                }
            }
        }

        public bool IsInputInCm
        {
            get
            {
                return this.GradingPropertiesDataViewModel.IsInputInCm;
            }

            set
            {
                if (this.IsInputInCm != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.DataApplicationGrading,
                        () =>
                        {
                            // The unit is assigned before the deviations are rescaled, so the
                            // bound properties read below are evaluated after the unit change.
                            this.GradingPropertiesDataViewModel.UserInputUnit = value ? ShapeInputUnit.cm : ShapeInputUnit.inch;
                            // Deviations are rescaled only in Linear monitoring. Stitches values do not
                            // depend on the unit.
                            if (this.GradingPropertiesDataViewModel.DeviationMeasuringUnitMonitoring == DeviationMeasuringUnitMonitoring.Linear)
                            {
                                if (value)
                                {
                                    // Inch to cm: multiply by 2.54, round to 2 places, then clamp
                                    // into the bounds. For example, 4 in gives 10.16, which is cut
                                    // to 10.0 when the cm upper bound applies.
                                    var maximumDeviationLength = Math.Round(this.GradingPropertiesDataViewModel.MaximumDeviationLength * 2.54, 2);
                                    maximumDeviationLength = Math.Max(this.MinimumValueDeviation, Math.Min(this.MaximumValueDeviation, maximumDeviationLength));
                                    this.GradingPropertiesDataViewModel.MaximumDeviationLength = maximumDeviationLength;
                                    var maximumDeviationWidth = Math.Round(this.GradingPropertiesDataViewModel.MaximumDeviationWidth * 2.54, 2);
                                    maximumDeviationWidth = Math.Max(this.MinimumValueDeviation, Math.Min(this.MaximumValueDeviation, maximumDeviationWidth));
                                    this.GradingPropertiesDataViewModel.MaximumDeviationWidth = maximumDeviationWidth;
                                }
                                else
                                {
                                    // Cm to inch: divide by 2.54, round to 2 places, then only
                                    // raise the result to the lower bound. For example, 10 cm
                                    // gives 3.94 and 0.5 cm gives 0.2.
                                    var maximumDeviationLength = Math.Round(this.GradingPropertiesDataViewModel.MaximumDeviationLength / 2.54, 2);
                                    maximumDeviationLength = Math.Max(this.MinimumValueDeviation, maximumDeviationLength);
                                    this.GradingPropertiesDataViewModel.MaximumDeviationLength = maximumDeviationLength;
                                    var maximumDeviationWidth = Math.Round(this.GradingPropertiesDataViewModel.MaximumDeviationWidth / 2.54, 2);
                                    maximumDeviationWidth = Math.Max(this.MinimumValueDeviation, maximumDeviationWidth);
                                    this.GradingPropertiesDataViewModel.MaximumDeviationWidth = maximumDeviationWidth;
                                }
                            }

                            // Called last, after both deviations hold values in the new unit, so
                            // the business layer receives the unit together with the rescaled
                            // limits.
                            DependencyInjectionFactory.GetInstance<IShaping>().GradingPropertiesBusiness.UpdateUserInputUnit(this.GradingPropertiesDataViewModel);
                        });
                }
            }
        }

        public double MaximumDeviationLength
        {
            get
            {
                return this.GradingPropertiesDataViewModel.MaximumDeviationLength;
            }

            set
            {
                // Exact double comparison: any difference, however small, starts a transaction and
                // a push to all single shapes.
                if (!this.MaximumDeviationLength.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.DataApplicationGrading,
                        () =>
                        {
                            this.GradingPropertiesDataViewModel.MaximumDeviationLength = value;
                            DependencyInjectionFactory.GetInstance<IShaping>().GradingPropertiesBusiness.UpdatePropertiesToAllSingleShapes(this.GradingPropertiesDataViewModel);
                        });
                }
            }
        }

        public double MaximumDeviationWidth
        {
            get
            {
                return this.GradingPropertiesDataViewModel.MaximumDeviationWidth;
            }

            set
            {
                // Same flow as MaximumDeviationLength, for the width limit.
                if (!this.MaximumDeviationWidth.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.DataApplicationGrading,
                        () =>
                        {
                            this.GradingPropertiesDataViewModel.MaximumDeviationWidth = value;
                            DependencyInjectionFactory.GetInstance<IShaping>().GradingPropertiesBusiness.UpdatePropertiesToAllSingleShapes(this.GradingPropertiesDataViewModel);
                        });
                }
            }
        }

        /// <summary>
        /// Upper bound for the deviation editors. In Linear monitoring the inch value 3.94 is 10 cm /
        /// 2.54, rounded. Any other monitoring mode returns 0.
        /// </summary>
        public double MaximumValueDeviation
        {
            get
            {
                switch (this.MonitoredUnit)
                {
                    case DeviationMeasuringUnitMonitoring.Stitches:
                        return 50.0;
                    case DeviationMeasuringUnitMonitoring.Linear:
                        return this.IsInputInCm ? 10.0 : 3.94;
                    default:
                        return 0.0;
                }
            }
        }

        /// <summary>
        /// Lower bound for the deviation editors. In Linear monitoring 0.12 in is roughly 0.5 cm / 2.54
        /// = 0.197, but it is not an exact conversion of 0.5, so cm to inch to cm round trips can
        /// drift.
        /// </summary>
        public double MinimumValueDeviation
        {
            get
            {
                switch (this.MonitoredUnit)
                {
                    case DeviationMeasuringUnitMonitoring.Stitches:
                        return 1.0;
                    case DeviationMeasuringUnitMonitoring.Linear:
                        return this.IsInputInCm ? 0.5 : 0.12;
                    default:
                        return 0.0;
                }
            }
        }

        public string Name
        {
            get
            {
                // Read through the shape metadata on each access. No change notification is raised
                // for it in this class.
                return this.ShapeDataViewModel.ShapeMetaDataViewModel.Name;
            }
        }

        public IShapeDataViewModel ShapeDataViewModel { get; private set; }

        public IShapeGradingDefaultsController ShapeGradingDefaultsController
        {
            get
            {
                // Created once on the first read and initialised with this shape's grading
                // properties data view model. Later reads return that same instance.
                if (this.shapeGradingDefaultsController != null)
                {
                    return this.shapeGradingDefaultsController;
                }

                this.shapeGradingDefaultsController = DependencyInjectionFactory.GetInstance<IShapeGradingDefaultsController>();
                // Init runs before the instance is stored and returned, so callers only ever
                // receive an initialised controller.
                this.shapeGradingDefaultsController.Init(this.GradingPropertiesDataViewModel);
                return this.shapeGradingDefaultsController;
            }
        }

        public System.Windows.Media.ImageSource ShapeTypeImage
        {
            get
            {
                return this.shapeTypeImage;
            }

            set
            {
                this.shapeTypeImage = value;
                // The literal name must match the property name for bindings to refresh.
                this.OnAutoPropertyChanged("ShapeTypeImage");
            }
        }

        public string ShapeTypeName
        {
            get
            {
                return this.shapeTypeName;
            }

            set
            {
                this.shapeTypeName = value;
                this.OnAutoPropertyChanged("ShapeTypeName");
            }
        }

        public decimal StepSizeDeviation
        {
            get
            {
                // Stitches steps by whole stitches, matching 0 decimal places. Linear steps by the
                // last shown decimal of the unit, 0.1 in cm and 0.01 in inch.
                switch (this.MonitoredUnit)
                {
                    case DeviationMeasuringUnitMonitoring.Stitches:
                        return 1.0m;
                    case DeviationMeasuringUnitMonitoring.Linear:
                        return this.IsInputInCm ? 0.1m : 0.01m;
                    default:
                        return 0.0m;
                }
            }
        }

        public decimal StepSizeInputUnit
        {
            get
            {
                return this.IsInputInCm ? (decimal)0.1 : (decimal)0.01;
            }
        }

        public double StitchDensity
        {
            get
            {
                // In cm the stored StitchDensityTo is shown rounded to 1 place. In inch it is
                // divided by 2.54 and rounded to 2 places, so 5.0 shows as 1.97.
                return this.IsInputInCm
                           ? Math.Round(this.GradingPropertiesDataViewModel.StitchDensityTo, 1)
                           : Math.Round(this.GradingPropertiesDataViewModel.StitchDensityTo / 2.54, 2);
            }

            set
            {
                // newValue, the entry multiplied by 2.54 in inch mode, is used only for the change
                // check. SetStitchDensityTo receives value as entered.
                var newValue = value;
                if (this.IsInputInCm == false)
                {
                    newValue *= 2.54;
                }

                if (!this.StitchDensity.Equals(newValue))
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.DataApplicationGrading,
                        () => DependencyInjectionFactory.GetInstance<IShaping>().GradingPropertiesBusiness.SetStitchDensityTo(this.GradingPropertiesDataViewModel, value));
                }
            }
        }

        public double StitchDensityMinimum
        {
            get
            {
                // Lower bound for the stitch density editor: 0.39 in inch mode and 1 in cm mode.
                return this.IsInputInCm == false ? 0.39 : 1;
            }
        }

        public string UnitText
        {
            get
            {
                // Looked up in the translation table on each read, so a UserInputUnit notification
                // is enough to switch the label.
                return this.IsInputInCm
                           ? this.Translation["OptionsDlgGradingControl_RadioButton_Cm"].ToString()
                           : this.Translation["OptionsDlgGradingControl_RadioButton_Inch"].ToString();
            }
        }

        private DeviationMeasuringUnitMonitoring MonitoredUnit
        {
            get
            {
                // Shorthand used by the switch-based bound, step and decimal properties.
                return this.GradingPropertiesDataViewModel.DeviationMeasuringUnitMonitoring;
            }
        }
        #endregion

        #region Public Methods and Operators

        public void AdjustShapeType()
        {
            // Shows the new grading shape dialog modally over the main window, initialised with
            // this shape's data.
            var dialog = DependencyInjectionFactory.GetInstance<INewGradingShapeDialog>();
            dialog.Init(this.ShapeDataViewModel.ShapeData, true);
            dialog.DoModal(Application.Current.MainWindow);
            // Only an Ok exit reloads the shape type name and image. Any other exit leaves them as
            // they were.
            if (dialog.ExitState == DialogExitState.Ok)
            {
                this.UpdateViewModels();
            }

            // Cleanup runs for every exit state once the modal call returns.
            dialog.Cleanup();
        }

        public override void Cleanup()
        {
            // Guarded because GradingPropertiesDataViewModel dereferences ShapeDataViewModel.
            // Removing the handler drops the data view model's reference to this instance.
            if (this.ShapeDataViewModel != null)
            {
                this.GradingPropertiesDataViewModel.ItemChanged -= this.OnGradingPropertiesDataViewModelChanged;
            }

            base.Cleanup();
        }
        #endregion

        #region Methods

        private void LoadGradingShapeTemplate()
        {
            // Must equal the manifest name of the embedded template exactly, or the method returns
            // without changing anything.
            const string resourceName = "Lanvemex.Components.UI.UserControls.ShapeGradingProperties.NewGradingShapeTemplate.xml";

            var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            // Each lookup step returns early on a miss, leaving ShapeTypeName and ShapeTypeImage
            // unchanged.
            if (resourceStream == null)
            {
                return;
            }

            var xDocument = XDocument.Load(resourceStream);
            if (xDocument.Root == null)
            {
                return;
            }

            // Template Id attributes take the form gid:{id}. The match ignores letter case, so the
            // configured ShapeId may use either case.
            var shapeId = "gid:{" + this.ShapeDataViewModel.GradingDataViewModel.GradingData.GradingConfiguration.ShapeId + "}";
            var xElement = xDocument
               .Descendants("ShapeType")
               .FirstOrDefault(c => c.Attribute("Id") is XAttribute xAttribute && string.Equals(xAttribute.Value, shapeId, StringComparison.OrdinalIgnoreCase));

            if (xElement == null)
            {
                return;
            }

            // Text
            this.ShapeTypeName = Lanvemex.Translation.TranslationManager.GetTextByGID(xElement.Attribute("Id").Value);

            // Without a Thumbnail element only the name is updated, and the previous image stays.
            var bindingXElement = xElement.Descendants("Thumbnail").FirstOrDefault();
            if (bindingXElement != null)
            {
                // Key names a vector graphic in the image library, which is rendered to a 64 by 64
                // bitmap.
                this.ShapeTypeImage = ImageLibrary.LoadVectorGraphic(bindingXElement.Attribute("Key").Value).CreateBitmap(64, 64);
            }
        }

        private void OnGradingPropertiesDataViewModelChanged(object sender, System.EventArgs<GradingPropertiesDataProperties> e)
        {
            // Maps each changed data property to the view model properties derived from it. Values
            // not listed raise nothing.
            switch (e.Argument)
            {
                // The unit drives every unit-dependent value: bounds, steps, decimals, stitch
                // density display and the unit label.
                case GradingPropertiesDataProperties.UserInputUnit:
                    this.OnPropertyChanged(() => this.IsInputInCm);
                    this.OnPropertyChanged(() => this.DecimalPlacesInputUnit);
                    this.OnPropertyChanged(() => this.MaximumValueDeviation);
                    this.OnPropertyChanged(() => this.MinimumValueDeviation);
                    this.OnPropertyChanged(() => this.StepSizeDeviation);
                    this.OnPropertyChanged(() => this.StepSizeInputUnit);
                    this.OnPropertyChanged(() => this.StitchDensity);
                    this.OnPropertyChanged(() => this.StitchDensityMinimum);
                    this.OnPropertyChanged(() => this.UnitText);
                    this.OnPropertyChanged(() => this.DecimalPlacesDeviation);
                    break;
                case GradingPropertiesDataProperties.StitchDensityTo:
                    this.OnPropertyChanged(() => this.StitchDensity);
                    break;
                case GradingPropertiesDataProperties.IsHandKnittingMethod:
                    this.OnPropertyChanged(() => this.IsHandKnittingMethod);
                    break;
                case GradingPropertiesDataProperties.SteppingLogic:
                    this.OnPropertyChanged(() => this.SteppingLogic);
                    break;
                // The monitoring mode affects only the deviation editor settings and the mode
                // itself, not the input unit values.
                case GradingPropertiesDataProperties.DeviationMeasuringUnitMonitoring:
                    this.OnPropertyChanged(() => this.MinimumValueDeviation);
                    this.OnPropertyChanged(() => this.MaximumValueDeviation);
                    this.OnPropertyChanged(() => this.DecimalPlacesDeviation);
                    this.OnPropertyChanged(() => this.StepSizeDeviation);
                    this.OnPropertyChanged(() => this.DeviationMeasuringUnitMonitoring);
                    break;
                case GradingPropertiesDataProperties.MaximumDeviationLength:
                    this.OnPropertyChanged(() => this.MaximumDeviationLength);
                    break;
                case GradingPropertiesDataProperties.MaximumDeviationWidth:
                    this.OnPropertyChanged(() => this.MaximumDeviationWidth);
                    break;
            }
        }

        private void UpdateViewModels()
        {
            // The template is loaded first, then the defaults controller is announced so its
            // bindings re-read it.
            this.LoadGradingShapeTemplate();
            this.OnPropertyChanged(() => this.ShapeGradingDefaultsController);
        }
        #endregion
    }
}
