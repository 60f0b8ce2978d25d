/*
 * Pairs a numeric factor with its display text, and drives the multi-step narrowing distances
 * dialog by passing its calls to one narrowing-distance controller. The dialog code-behind hands
 * Init and Update straight to this view model, which forwards them unchanged. Cleanup releases the
 * controller and then the base view model, and OK is always accepted.
 */
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;


namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Both values are fixed at construction because the setters are private, so an item cannot
    /// change after it is built.
    /// </summary>
    public class FactorItem
    {
        public FactorItem(double factor, string displayText)
        {
            this.Factor = factor;
            this.DisplayText = displayText;
        }

        public double Factor
        {
            get; 
            private set;
        }

        public string DisplayText
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Interaction logic for MultiStepNarrowingDistancesDialog.xaml
    /// </summary>
    [HelpTopicAttribute(HelpTopicId.Dialog_MultiStepNarrowingDistances)]
    public class MultiStepNarrowingDistancesDialogViewModel : DialogViewModelBase
    {
        private IMultiStepNarrowingDistanceController multiStepNarrowingDistanceController;

        public IMultiStepNarrowingDistanceController MultiStepNarrowingDistanceController
        {
            get
            {
                // The first access resolves the controller from the dependency injection factory
                // and caches it, so Init, Update and Cleanup all reach the same instance. Calling
                // Cleanup before Init still resolves a controller.
                if (this.multiStepNarrowingDistanceController == null)
                {
                    return this.multiStepNarrowingDistanceController = DependencyInjectionFactory.GetInstance<IMultiStepNarrowingDistanceController>();
                }
                else
                {
                    return multiStepNarrowingDistanceController;
                }
            }
        }

        public void Init(ISingleShapeViewModel singleShapeViewModel, ITableItemShapeLineViewModel shapeLineTableItemViewModel)
        {
            this.MultiStepNarrowingDistanceController.Init(singleShapeViewModel, shapeLineTableItemViewModel);
        }

        public void Update(ITableItemShapeLineViewModel shapeLineTableItemViewModel)
        {
            this.MultiStepNarrowingDistanceController.Update(shapeLineTableItemViewModel);
        }

        /// <summary>
        /// Cleans up this instance.
        /// </summary>
        public sealed override void Cleanup()
        {
            this.MultiStepNarrowingDistanceController.Cleanup();

            base.Cleanup();
        }

        /// <summary>
        /// Called when the user clicks the 'OK' button.
        /// </summary>
        /// <returns>Always <c>true</c>.</returns>
        protected override bool OnOk()
        {
            return true;
        }
    }
}
