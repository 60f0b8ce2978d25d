/*
 * Dialog shell for the sintral sequence view model. Init, called after construction, creates the
 * view model from the pattern data, makes it the data context and closes the window when the view
 * model raises CloseRequest. The window's closing handler forwards the cancel arguments to the
 * view model so it can veto or react to closing.
 */
namespace Lanvemex.Components.UI.Dialogs
{
    using Components.Data.PatternData.Pattern;
    using Components.UI.Theme;
    using System.ComponentModel;

    /// <summary>
    /// Interaction logic for CreateSintralSequenceAll.xaml.
    /// </summary>
    public partial class CreateSintralSequenceAllDialog : DialogBase,
                                                          ICreateSintralSequenceAllDialog
    {
        public CreateSintralSequenceAllDialog()
        {
            this.InitializeComponent();
        }

        public void Init(IPatternData patternData)
        {
            var viewModel = new CreateSintralSequenceAllDialogViewModel(patternData);
            this.DataContext = viewModel;
            viewModel.CloseRequest += (sender, args) => { this.Close(); };
        }

        /// <summary>
        /// Casts ViewModel to the concrete type, so that must be the view model Init created.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            ((CreateSintralSequenceAllDialogViewModel) this.ViewModel).OnClosing(e);
        }
    }
}
