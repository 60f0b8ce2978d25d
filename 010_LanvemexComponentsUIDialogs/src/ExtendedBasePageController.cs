/*
 * Pairs a lazily created ExtendedPageView with an ExtendedPageViewModel that becomes its
 * DataContext during construction, and passes ApplyData and Cleanup on to that view model.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.UI.Dialogs
{
    public class ExtendedBasePageController : IBasePageController
    {
        private ExtendedPageView view;
        private ExtendedPageViewModel viewModel;

        public ExtendedBasePageController()
        {
            this.Init();
        }

        /// <summary>
        /// Gets the controller's view.
        /// </summary>
        public UserControl View
        {
            get
            {
                // Creates the view on first read; Init reads it, so the view exists once
                // construction ends.
                return this.view ?? (this.view = new ExtendedPageView());
            }
        }

        public void ApplyData()
        {
            this.viewModel.ApplyData();
        }

        public void Cleanup()
        {
            this.viewModel.Cleanup();
        }

        private void Init()
        {
            this.viewModel = new ExtendedPageViewModel();
            // Reading View here creates the view before the view model is set as its data context.
            this.View.DataContext = this.viewModel;
        }
    }
}
