/*
 * Pairs a lazily created CommonPageView with a CommonPageViewModel that becomes its DataContext
 * during construction, and forwards ApplyData and Cleanup to that view model.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.UI.Dialogs
{
    public class CommonBasePageController : IBasePageController
    {
        private CommonPageView view;
        private CommonPageViewModel viewModel;

        public CommonBasePageController()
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
                return this.view ?? (this.view = new CommonPageView());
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
            this.viewModel = new CommonPageViewModel();
            // Reading View here creates the view before the view model is attached to it.
            this.View.DataContext = this.viewModel;
        }
    }
}
