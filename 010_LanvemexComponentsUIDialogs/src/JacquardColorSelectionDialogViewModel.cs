using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// The viewmodel for the dialog to select colors for jacquard tables.
    /// </summary>
    [HelpTopic(HelpTopicId.Dialog_JacquardColorSelection)]
    public class JacquardColorSelectionDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// The jacquard color selection controller
        /// </summary>
        private readonly IJacquardColorSequenceController jacquardColorSelectionController = DependencyInjectionFactory.GetInstance<IJacquardColorSequenceController>();

        /// <summary>
        /// The current jacquard table item view model
        /// </summary>
        private IJacquardItemViewModel jacquardItem;

        /// <summary>
        /// Gets the controller.
        /// </summary>
        /// <value>The jacquard color selection controller</value>
        public IJacquardColorSequenceController JacquardColorSelectionController
        {
            get { return this.jacquardColorSelectionController; }
        }

        /// <summary>
        /// Gets the jacquard status text.
        /// </summary>
        public string JacquardStatusText
        {
            get
            {
                return this.jacquardItem is null ? string.Empty : this.jacquardItem.JacquardStatusText;
            }
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            this.jacquardColorSelectionController.Cleanup();

            base.Cleanup();
        }

        /// <summary>
        /// Initializes the specified jacquard item.
        /// </summary>
        /// <param name="tables">table data</param>
        /// <param name="jacquardItemViewModel">The jacquard item.</param>
        /// <param name="isColor">Determines if design is for a color pattern</param>
        public void Init(ITableData tables, IJacquardItemViewModel jacquardItemViewModel, bool isColor)
        {
            this.jacquardItem = jacquardItemViewModel;

            // A colour design puts the controller in colour board mode; any other design uses
            // pattern board mode.
            this.JacquardColorSelectionController.Init(tables, jacquardItemViewModel, isColor ? JacquardColorSequenceControlMode.ColorBoard : JacquardColorSequenceControlMode.PatternBoard);

            // The colour selection is seeded with the colour indices of the item's first colour
            // sequence.
            this.JacquardColorSelectionController.UpdateColorsOutOfSelection(jacquardItemViewModel.FirstColorSequence.Select(d => d.ColorIndex));
        }

        /// <summary>
        /// Called when [ok].
        /// </summary>
        protected override bool OnOk()
        {
            return true;
        }

        /// <summary>
        /// Called when [ok command can execute]
        /// </summary>
        /// <param name="obj">the parameter of the command</param>
        /// <returns>true if the command can be executed</returns>
        protected override bool OnOkCommandCanExecute(object obj)
        {
            // OK stays disabled until Init has supplied an item.
            if (this.jacquardItem is null)
            {
                return false;
            }

            // The status text has no change notification of its own, so it is refreshed each time
            // WPF re-queries whether OK can execute.
            this.OnPropertyChanged(() => this.JacquardStatusText);

            // OK is enabled only while the item reports no jacquard error.
            return this.jacquardItem.ErrorState == JacquardErrorState.NoError;
        }
    }
}
