/*
 * Backs the dialog for creating a new line shape. A static constructor resolves the inter-process
 * data once, and every instance shares it. The shape is read through the typed view model. Key
 * presses are intercepted first, so the debug hotkey can toggle resource-key display for users
 * with the resource admin right.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Theme;
using System.Windows.Input;

namespace Lanvemex.Components.UI.Dialogs
{
    public partial class NewLineShapeDialog : DialogBase, INewLineShapeDialog
    {
        static NewLineShapeDialog()
        {
            Ipc = DependencyInjectionFactory.GetInstance<IInterProcessData>();
        }
        public NewLineShapeDialog()
        {
            GenericLoader.Load();
            this.InitializeComponent();
            this.ShowInTaskbar = true;
        }

        /// Gets the inter process data
        public static IInterProcessData Ipc
        {
            get;
            private set;
        }
        
        /// Gets the view model
        public NewLineShapeDialogViewModel ViewModel
        {
            get
            {
                // The "as" cast yields null when the base view model is unset or of another type.
                return base.ViewModel as NewLineShapeDialogViewModel;
            }
        }
        
        /// Gets the shape
        public IShapeData Shape
        {
            get
            {
                return this.ViewModel.ShapeData;
            }
        }
                
        /// Toggles the display of resource keys on the debug hotkey and passes all other keys on.
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            IHotkeyConfiguration hotkeyConfiguration = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>();
            if (hotkeyConfiguration == null)
            {
                // Every key press throws here if no hotkey configuration is registered.
                throw StandardExceptions.ContractFailure<IHotkeyConfiguration>();
            }

            HotkeyActions hotkeyAction = hotkeyConfiguration.GetHotKey(this, e);
            if (HotkeyActions.ToggleResources == hotkeyAction)
            {
                if (AccessSecurity.IsRightGranted(SecurityRights.ResourceAdmin))
                {
                    ResourceString.ShowResource = !ResourceString.ShowResource;
                    // Forces translated text to refresh, so the toggled key display shows at once.
                    Translation.TranslationManager.ForceChangeLanguage();
                }

                // The hotkey is consumed even without the right, so it never reaches the base
                // handler.
                e.Handled = true;
                return;
            }

            base.OnPreviewKeyDown(e);
        }
    }
}
