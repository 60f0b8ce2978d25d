using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// The viewmodel for the dialog for shape element property inspection.
    /// </summary>
    [HelpTopic(HelpTopicId.Dialog_ShapeElementProperties)]
    public class ShapeElementPropertiesDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Gets the shape element properties controller.
        /// </summary>
        /// <value>The shape element properties controller.</value>
        public IShapeElementPropertiesController ShapeElementPropertiesController { get; set; }

        /// <summary>
        /// Initializes the specified shape element view model.
        /// </summary>
        /// <param name="shapeElementViewModel">The shape element view model.</param>
        public void Init(IShapeElementViewModel shapeElementViewModel)
        {
            this.ShapeElementPropertiesController = DependencyInjectionFactory.GetInstance<IShapeElementPropertiesController>();

            this.ShapeElementPropertiesController.Init(shapeElementViewModel);
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            this.ShapeElementPropertiesController.Cleanup();

            base.Cleanup();
        }

        /// <summary>
        /// Called when [ok].
        /// </summary>
        protected override bool OnOk()
        {
            // OK returns false, so the dialog is not closed by OK.
            return false;
        }
    }
}
