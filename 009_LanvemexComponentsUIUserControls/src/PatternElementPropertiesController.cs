/*
 * Creates a pattern element properties view and its view model as a pair and binds the view to the
 * view model through DataContext. A host then only handles the FrameworkElement, and later item
 * changes and cleanup are passed on to both parts.
 */
#region

using Lanvemex.Components.ViewModelFactory;

#endregion

namespace Lanvemex.Components.UI.UserControls
{
    using System.Windows;

    internal class PatternElementPropertiesController
    {
        private readonly PatternElementPropertiesView view;
        private readonly PatternElementPropertiesViewModel viewModel;

        public PatternElementPropertiesController(IPatternElementItemViewModel patternElementItemViewModel)
        {
            this.view = new PatternElementPropertiesView();
            this.viewModel = new PatternElementPropertiesViewModel(patternElementItemViewModel);
            this.view.DataContext = this.viewModel;
        }

        public IPatternElementItemViewModel PatternElementItemViewModel
        {
            // Replacing the item goes through the view model setter, which rebuilds the history
            // and the thumbnail.
            set { this.viewModel.PatternElementItemViewModel = value; }
        }

        public FrameworkElement View => this.view;

        public void Cleanup()
        {
            this.view.Cleanup();
            this.viewModel.Cleanup();
        }
    }
}
