using System;

using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// View controller for the ShapeLinePropertiesControl.
    /// </summary>
    public class ShapeLinePropertiesController : BindingBase, IShapeLinePropertiesController
    {
        private ShapeLinePropertiesControl view;
        private ShapeLinePropertiesControlViewModel viewModel;

        /// <summary>
        /// Initialize the view controller.
        /// </summary>
        public void Init()
        {
            // Subscribing before the view exists means a title change during construction already
            // reaches OnTitleChanged.
            this.viewModel = new ShapeLinePropertiesControlViewModel();
            this.viewModel.TitleChanged += this.OnTitleChanged;
            this.view = new ShapeLinePropertiesControl();
            this.view.DataContext = this.viewModel;
        }

        /// <summary>
        /// Gets the title of the dialog view.
        /// </summary>
        public string Title
        {
            get
            {
                return this.viewModel.Title;
            }
        }

        /// <summary>
        /// Gets the dialog view.
        /// </summary>
        public FrameworkElement View
        {
            get
            {
                return this.view;
            }
        }

        /// <summary>
        /// Do cleanup of the viewmodel.
        /// </summary>
        public void Cleanup()
        {
            // Unsubscribing first keeps title events raised during the view model's cleanup from
            // reaching this controller.
            this.viewModel.TitleChanged -= this.OnTitleChanged;
            this.viewModel.Cleanup();
        }

        private void OnTitleChanged(object sender, EventArgs e)
        {
            // Relays the view model's title change as this controller's own Title change, so
            // bindings on the controller refresh.
            this.OnPropertyChanged(() => this.Title);
        }
    }
}
