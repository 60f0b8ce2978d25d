/*
 * Message dialog with caller-supplied buttons. Show fills the view model, installs the commit
 * command, and blocks in ShowDialog. The command's parameter is stored as the result and returned
 * once the window closes.
 */
using System.Collections.Generic;
using System.Windows;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaktionslogik für TMultipleChoiceMessageDialog.xaml
    /// </summary>
    public partial class TMultipleChoiceMessageDialog : IMultipleChoiceMessageDialog
    {
        public TMultipleChoiceMessageDialog()
        {
            InitializeComponent();
        }


        public TMultipleChoiceMessageDialogViewModel ViewModel
        {
            get { return DataContext as TMultipleChoiceMessageDialogViewModel; }
        }

        public string Show( string title, string messageBoxText, MessageBoxImage icon, IEnumerable<string> buttons )
        {
            Title = title;
            // The view model comes from DataContext, so it must be set by the XAML before Show is
            // called.
            ViewModel.MessageBoxText = messageBoxText;
            ViewModel.Icon = icon;
            ViewModel.Buttons = buttons;

            // The command is created for each call and bound to this window's handler, which
            // records the choice and closes.
            ViewModel.CommitCommand = new ActionCommand< string >( OnCommitCommandExecute );
            
            ShowDialog();

            // Returns the committed string, or whatever Result already held (null for a fresh view
            // model) if the window was closed another way.
            return ViewModel.Result;
        }

        private void OnCommitCommandExecute( string param )
        {
            ViewModel.Result = param;

            Close();
        }        
    }
}
