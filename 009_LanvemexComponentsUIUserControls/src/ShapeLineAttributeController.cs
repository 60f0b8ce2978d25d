using System;
using System.Windows;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Controller to show ShapeLINE curve and pattern visualization.
    /// </summary>
    public class ShapeLineAttributeController : IShapeLineAttributeController
    {
        /// <summary>
        /// Both fields stay null until Init runs, so the event accessors, View and Cleanup all
        /// require Init to have been called first.
        /// </summary>
        private ShapeLineAttributeViewModel viewModel;
        private ShapeLineAttributeControl view;

        /// <summary>
        /// Occurs, when selected tab index has changed.
        /// </summary>
        public event EventHandler<EventArgs<ShapeLineAttributeCurrentTab>> SelectedTabIndexChanged
        {
            add
            {
                // Subscribers attach straight to the view model's event, so a handler added before
                // Init would hit a null view model, and handlers survive only as long as this view
                // model.
                this.viewModel.SelectedTabIndexChanged += value;
            }

            remove
            {
                this.viewModel.SelectedTabIndexChanged -= value;
            }
        }

        /// <summary>
        /// Gets the ShapeLINE detail dialog view.
        /// </summary>
        public FrameworkElement View
        {
            get
            {
                return this.view;
            }
        }

        /// <summary>
        /// Initializes the controller.
        /// </summary>
        /// <param name="shapeDataViewModel">Shape data view model.</param>
        /// <param name="isTelrozo">Parameter indicates, if its TELROZO or FS context.</param>
        public void Init(IShapeDataViewModel shapeDataViewModel, bool isTelrozo)
        {
            // Each Init call replaces both the view model and the view, so earlier subscribers of
            // SelectedTabIndexChanged stay on the discarded view model.
            this.viewModel = new ShapeLineAttributeViewModel(shapeDataViewModel, isTelrozo);
            this.view = new ShapeLineAttributeControl();
            this.view.DataContext = this.viewModel;
        }

        /// <summary>
        /// Cleanups anything that should happen on calling this controller.
        /// </summary>
        public void Cleanup()
        {
            this.viewModel.Cleanup();
        }
    }
}
