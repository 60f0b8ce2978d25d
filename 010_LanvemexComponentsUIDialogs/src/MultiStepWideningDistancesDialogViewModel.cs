/*
 * Drives the multi-step widening distances dialog by passing Init, Update and Cleanup to a single
 * widening-distance controller, and always accepts OK.
 */
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;


namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for MultiStepWideningDistancesDialog.xaml
    /// </summary>
    [HelpTopicAttribute(HelpTopicId.Dialog_MultiStepWideningDistances)]
    public class MultiStepWideningDistancesDialogViewModel : DialogViewModelBase
    {
        private IMultiStepWideningDistanceController multiStepWideningDistanceController;

        public IMultiStepWideningDistanceController MultiStepWideningDistanceController
        {
            get
            {
                // The null-coalescing assignment resolves the controller on first access and
                // caches it, so every later call, including Cleanup, uses the same instance.
                return multiStepWideningDistanceController ??
                    (multiStepWideningDistanceController = DependencyInjectionFactory.GetInstance<IMultiStepWideningDistanceController>());
            }
        }

        /// <summary>
        /// Cleans up this instance.
        /// </summary>
        public sealed override void Cleanup()
        {
            // Cleanup is sealed, so subclasses cannot reorder it: the controller is cleaned first,
            // then the base view model.
            this.MultiStepWideningDistanceController.Cleanup();

            base.Cleanup();
        }

        public void Init(ISingleShapeViewModel singleShapeViewModel, ITableItemShapeLineViewModel shapeLineTableItemViewModel)
        {
            this.MultiStepWideningDistanceController.Init(singleShapeViewModel, shapeLineTableItemViewModel);
        }

        public void Update(ITableItemShapeLineViewModel shapeLineTableItemViewModel)
        {
            this.MultiStepWideningDistanceController.Update(shapeLineTableItemViewModel);
        }

        /// <summary>
        /// Called when the user clicks the 'OK' button.
        /// </summary>
        /// <returns>Always <c>true</c>.</returns>
        protected override bool OnOk()
        {
            // No validation happens here; the OK request is always accepted.
            return true;
        }
    }
}
