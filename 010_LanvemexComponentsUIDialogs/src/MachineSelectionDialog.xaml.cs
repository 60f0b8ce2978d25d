/*
 * Dialog for changing the machine. It forwards MachineData, which is write-only here, to its
 * MachineSelectionDialogViewModel. The overload called with true marks the embedded machine
 * configuration control as opened from configuration.
 */
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Vision;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Dialogs
{
    public partial class MachineSelectionDialog : DialogBase, IMachineSelectionDialog
    {
        #region constructor

        public MachineSelectionDialog()
        {
            this.InitializeComponent();
        }

        public MachineSelectionDialog(bool calledFromConfiguration)
        {
            this.InitializeComponent();

            if(calledFromConfiguration)
            {
                // Runs after InitializeComponent, and relies on the view model's configuration
                // control already existing at this point.
                ViewModel.SetCalledFromConfiguration();
            }
        }

        #endregion

        #region public access

        public MachineSelectionDialogViewModel ViewModel
        {
            get
            {
                return base.ViewModel as MachineSelectionDialogViewModel;
            }
        }

        public IMachineData MachineData
        {
            set
            {
                ViewModel.MachineData = value;
            }
        }

        #endregion
    }
}
