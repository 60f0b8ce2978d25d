/*
 * Exposes the dialog's view model under its concrete type and forwards SingleShape to it; the cast
 * yields null if the base ViewModel is not an AnchorPointsDialogViewModel.
 */
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.Dialogs
{
    public partial class AnchorPointsDialog : DialogBase, IAnchorPointsDialog
    {
        public AnchorPointsDialog()
        {
            this.InitializeComponent();
        }

        public new AnchorPointsDialogViewModel ViewModel
        {
            get { return base.ViewModel as AnchorPointsDialogViewModel; }
        }

        public ISingleShape SingleShape
        {
            get { return this.ViewModel.SingleShape; }
            set { this.ViewModel.SingleShape = value; }
        }
    }
}
