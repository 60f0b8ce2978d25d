/*
 * Backs the machine selection dialog by wrapping a machine configuration control from the
 * dependency injection factory. The control is created lazily on the first read of
 * MachineConfigurationCtrl and flagged for use in the machine change dialog. MachineData is stored
 * and handed straight to it. Cleanup releases the control and clears the field, so a later read
 * creates a fresh one.
 */
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.UI.Theme;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Vision;

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopic(HelpTopicId.Dialog_MachineSelection)]
    public class MachineSelectionDialogViewModel : DialogViewModelBase
    {
        #region members
        
        // backing stores for bindable members
        private IMachineConfigurationControl machineConfigurationCtrl;
        private IMachineData machineData;

        #endregion

        public IMachineConfigurationControl MachineConfigurationCtrl
        {
            get
            {
                if (machineConfigurationCtrl == null)
                {
                    // Created only on first read, and the flag is set once at creation. An
                    // instance assigned through the setter does not get the flag from this code.
                    machineConfigurationCtrl = DependencyInjectionFactory.GetInstance<IMachineConfigurationControl>();
                    machineConfigurationCtrl.UsedInMachineChangeDialog = true;
                }
                return machineConfigurationCtrl;
            }
            set
            {
                machineConfigurationCtrl = value;
            }
        }

        public IMachineData MachineData
        {
            get
            {
                return machineData;
            }
            set
            {
                machineData = value;
                // Reading the property here creates the control if it does not exist yet.
                MachineConfigurationCtrl.MachineData = value;
                // An empty property name tells bindings that every property may have changed.
                OnPropertyChanged(string.Empty);  
            }
        }

        /// <summary>
        /// Called by ViewModel base when disposed
        /// </summary>
        public override void Cleanup()
        {
            if (machineConfigurationCtrl != null)
            {
                machineConfigurationCtrl.Cleanup();
                machineConfigurationCtrl = null;
            }

            base.Cleanup();
        }
        
        /// <summary>
        /// Uses the field, not the property, so the control must already exist, created by an
        /// earlier read of MachineConfigurationCtrl or by an assignment.
        /// </summary>
        public void SetCalledFromConfiguration()
        {
            machineConfigurationCtrl.IsCalledFromConfiguration = true;
        }

        /// <summary>
        /// Called when Ok button is pushed
        /// </summary>
        /// <returns></returns>
        protected override bool OnOk()
        {
            // Performs no validation and always returns true.
            return true;
        }
    }
}
