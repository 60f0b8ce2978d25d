/*
 * Pairs a lazily created PatternPageView with a PatternPageViewModel that becomes its DataContext
 * during construction. It passes ApplyData and Cleanup to that view model. The write-only Parent
 * is handed down to the view model, which passes it on to its grid options control.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.UI.Dialogs
{
    public class PatternBasePageController : IBasePageController
    {
        private PatternPageView view;
        private PatternPageViewModel viewModel;

        public PatternBasePageController()
        {
            this.Init();
        }

        public Window Parent
        {
            set
            {
                // Valid only after construction, when Init has created the view model.
                this.viewModel.Parent = value;
            }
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
                return this.view ?? (this.view = new PatternPageView());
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
            this.viewModel = new PatternPageViewModel();
            // Reading View here creates the view before the view model is attached to it.
            this.View.DataContext = this.viewModel;
        }
    }
}
