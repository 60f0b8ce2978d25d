using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for SearchAndReplaceDialog
    /// </summary>
    /// <seealso cref="Lanvemex.Components.UI.Dialogs.DialogBase" />
    /// <seealso cref="Lanvemex.Components.UI.Dialogs.ISearchAndReplaceDialog" />
    public partial class SearchAndReplaceDialog : DialogBase, ISearchAndReplaceDialog
    {
        /// <summary>
        /// The viewmodel for this dialog
        /// </summary>
        private SearchAndReplaceDialogViewModel viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchAndReplaceDialog" /> class.
        /// </summary>
        public SearchAndReplaceDialog()
        {
            this.InitializeComponent();

            // The DataContext is left unset here and only assigned in Init, after the view model
            // has a controller and a state.
            this.viewModel = new SearchAndReplaceDialogViewModel();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="stateData">The state data.</param>
        public void Init(IStateDataBase stateData)
        {
            // The view model must be initialised before it becomes the DataContext, because its
            // bindings reach into SearchAndReplaceControl, which Init creates.
            this.viewModel.Init(stateData);
            this.DataContext = this.viewModel;

            this.InitViewModel();
        }

        /// <summary>
        /// Activates the state.
        /// </summary>
        /// <param name="currentState">The current state.</param>
        public void ActivateState(IStateDataBase currentState)
        {
            this.viewModel.ActivateState(currentState);
        }

        /// <summary>
        /// Cleanups the state.
        /// </summary>
        /// <param name="stateData">The state data.</param>
        public void CleanupState(IStateDataBase stateData)
        {
            this.viewModel.CleanupState(stateData);
        }

        public void FindNext()
        {
            this.viewModel.SearchAndReplaceControl.FindNext();
        }

        public void ReplaceNext()
        {
            this.viewModel.SearchAndReplaceControl.ReplaceNext();
        }

        public void ReplaceAll()
        {
            this.viewModel.SearchAndReplaceControl.ReplaceAll();
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            // The view model is released after the base cleanup has run.
            base.Cleanup();

            this.viewModel = null;
        }
    }
}
