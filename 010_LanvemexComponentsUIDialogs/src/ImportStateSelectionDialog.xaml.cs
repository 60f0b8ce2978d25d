/*
 * Dialog for picking one state from a list of strings. States and SelectedState pass straight
 * through to the ImportStateSelectionDialogViewModel held by DialogBase, so callers work with the
 * dialog and never touch the view model.
 */
using Lanvemex.Components.UI;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Dialogs
{
    public partial class ImportStateSelectionDialog : DialogBase, IImportStateSelectionDialog
    {
        #region constructor

        public ImportStateSelectionDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        public ImportStateSelectionDialogViewModel ViewModel
        {
            get
            {
                // Every property below goes through this cast, so the base view model must be an
                // ImportStateSelectionDialogViewModel.
                return base.ViewModel as ImportStateSelectionDialogViewModel;
            }
        }

        public string SelectedState
        {
            get
            {
                return ViewModel.SelectedState;
            }
            set
            {
                ViewModel.SelectedState = value;
            }
        }

        public string[] States
        {
            get
            {
                return ViewModel.States;
            }
            set
            {
                ViewModel.States = value;
            }
        }
    }
}
