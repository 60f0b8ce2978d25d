using System;

using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// View controller for the ShapeMarkPropertiesControl. The main window's mark properties tool
    /// window resolves it and calls no Init, so the view and its view model are made on first use.
    /// </summary>
    public class ShapeMarkPropertiesController : BindingBase, IShapeMarkPropertiesController
    {
        private ShapeMarkPropertiesControl view;
        private ShapeMarkPropertiesControlViewModel viewModel;

        /// <summary>
        /// Gets the title of the view.
        /// </summary>
        public string Title
        {
            get
            {
                return this.ViewModel.Title;
            }
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        public FrameworkElement View
        {
            get
            {
                if (this.view == null)
                {
                    this.view = new ShapeMarkPropertiesControl();
                    this.view.DataContext = this.ViewModel;
                }

                return this.view;
            }
        }

        private ShapeMarkPropertiesControlViewModel ViewModel
        {
            get
            {
                if (this.viewModel == null)
                {
                    this.viewModel = new ShapeMarkPropertiesControlViewModel();
                    this.viewModel.TitleChanged += this.OnTitleChanged;
                }

                return this.viewModel;
            }
        }

        /// <summary>
        /// Do cleanup of the viewmodel.
        /// </summary>
        public void Cleanup()
        {
            if (this.viewModel != null)
            {
                this.viewModel.TitleChanged -= this.OnTitleChanged;
                this.viewModel.Cleanup();
            }
        }

        private void OnTitleChanged(object sender, EventArgs e)
        {
            this.OnPropertyChanged(() => this.Title);
        }
    }
}
