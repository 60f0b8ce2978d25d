using Lanvemex.Components.Data;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// The <see cref="DataContext"/> of the <see cref="KnittingElementSelectorDialog"/>.
    /// </summary>
    public class KnittingElementSelectorDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Re-implements <see cref="DialogViewModelBase.OnOk()"/>, which is called when the user clicks the 'OK' button.
        /// </summary>
        /// <returns>Return <c>true</c> if all data entered are required and valid.</returns>
        protected override bool OnOk()
        {
            // OK always succeeds; the dialog has no validation.
            return true;
        }
    }
}
