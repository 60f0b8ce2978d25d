/*
 * Thin window over ColorSelectionDialogViewModel that exposes its colour and alpha settings
 * through the IColorSelectionDialog contract. The constructor builds the view and then the view
 * model. Every property here reads through ViewModel, so that order must hold.
 */
namespace Lanvemex.Components.UI.Dialogs
{
    using Components.UI.Theme;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for ColorSelectionDialog.xaml
    /// </summary>
    public partial class ColorSelectionDialog : DialogBase,
                                                IColorSelectionDialog
    {
        public ColorSelectionDialog()
        {
            this.InitializeComponent();
            this.InitViewModel();
        }

        /// <summary>
        /// Cast of the base view model. It is null if InitViewModel did not produce a
        /// ColorSelectionDialogViewModel, and the other properties would then throw.
        /// </summary>
        public ColorSelectionDialogViewModel ViewModel
        {
            get
            {
                return base.ViewModel as ColorSelectionDialogViewModel;
            }
        }

        public Color SelectedColor
        {
            get
            {
                return this.ViewModel.SelectedColor;
            }

            // Writes both colours, so a value set before showing becomes the starting point and
            // the current choice alike.
            set
            {
                this.ViewModel.InitialColor = value;
                this.ViewModel.SelectedColor = value;
            }
        }

        public bool CanChangeAlpha
        {
            get
            {
                return this.ViewModel.CanChangeAlpha;
            }

            set
            {
                this.ViewModel.CanChangeAlpha = value;
            }
        }
    }
}
