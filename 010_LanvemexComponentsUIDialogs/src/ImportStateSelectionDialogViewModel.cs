/*
 * Holds the state list and the chosen state for the import state selection dialog. Each setter
 * raises a change notification only when it receives a different value, and OK performs no
 * validation.
 */
using Lanvemex.Components.UI;
using System.Linq.Expressions;

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopic(HelpTopicId.Dialog_ImportStateSelection)]
    public class ImportStateSelectionDialogViewModel : DialogViewModelBase
    {

        #region members

        private string[] states;
        private string selectedState;

        #endregion

        public string[] States
        {
            get
            {
                return states;
            }
            set
            {
                // Reference comparison: a new array with the same contents still replaces the old
                // one and notifies.
                if (states != value)
                {
                    states = value;
                    OnPropertyChanged(() => States);
                }
            }
        }

        public string SelectedState
        {
            get
            {
                return selectedState;
            }
            set
            {
                if (selectedState != value)
                {
                    selectedState = value;
                    OnPropertyChanged(() => SelectedState);
                }
            }
        }

        /// <summary>
        /// Performs no check and returns true whatever SelectedState holds, including null.
        /// </summary>
        protected override bool OnOk()
        {
            return true;
        }
    }
}
