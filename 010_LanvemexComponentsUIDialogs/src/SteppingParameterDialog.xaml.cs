/*
 * Thin window wrapper for the stepping parameters. Its four step amounts and two visibility flags
 * each forward straight to the view model, so it keeps no state of its own. Callers set values
 * before showing the dialog and read them back afterwards.
 */
namespace Lanvemex.Components.UI.Dialogs
{
    public partial class SteppingParameterDialog : ISteppingParameterDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SteppingParameterDialog"/> class.
        /// </summary>
        public SteppingParameterDialog()
        {
            InitializeComponent();
        } 


        /// <summary>
        /// The base view model must be a SteppingParameterDialogViewModel before any property here
        /// is used, since the cast yields null otherwise and every forwarding member would then
        /// throw.
        /// </summary>
        public SteppingParameterDialogViewModel ViewModel
        {
            get
            {
                return base.ViewModel as SteppingParameterDialogViewModel;
            }
        }

        /// <summary>
        /// Each of these properties reads and writes the view model field directly, so values set
        /// before display appear in the bound inputs and edits are visible after closing.
        /// </summary>
        public int StepHeightNarrowing
        {
            get
            {
                return ViewModel.StepHeightNarrowing;
            }
            set
            {
                ViewModel.StepHeightNarrowing = value;
            }
        }

        public int StepWidthNarrowing
        {
            get
            {
                return ViewModel.StepWidthNarrowing;
            }
            set
            {
                ViewModel.StepWidthNarrowing = value;
            }
        }

        public int StepHeightWidening
        {
            get
            {
                return ViewModel.StepHeightWidening;
            }
            set
            {
                ViewModel.StepHeightWidening = value;
            }
        }

        public int StepWidthWidening
        {
            get
            {
                return ViewModel.StepWidthWidening;
            }
            set
            {
                ViewModel.StepWidthWidening = value;
            }
        }

        public bool IsNarrowingVisible
        {
            get
            {
                return ViewModel.IsNarrowingVisible;
            }
            set
            {
                ViewModel.IsNarrowingVisible = value;
            }
        }

        public bool IsWideningVisible
        {
            get
            {
                return ViewModel.IsWideningVisible;
            }
            set
            {
                ViewModel.IsWideningVisible = value;
            }
        }
    }
}
