/*
 * Hosts the grading-shape editor in a dialog and adds a hotkey that toggles resource-name display.
 * The caller must call Init before reading ShapeData, since Init creates the view model that
 * ShapeData reads through. Key presses are intercepted before child controls see them, so the
 * toggle works wherever focus is.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Theme;

namespace Lanvemex.Components.UI.Dialogs
{
    public partial class NewGradingShapeDialog : INewGradingShapeDialog
    {
        #region INewGradingShapeDialog implementation

        /// <summary>
        /// Reads the shape from the view model's control, so it is only valid after Init has set
        /// the DataContext.
        /// </summary>
        public IShapeData ShapeData { get { return ( ViewModel ).NewGradingShapeControl.ShapeData; } }

        public void Init( IShapeData shapeData, bool useAsAdjustShapeType )
        {
            // Runs first so that whatever it loads is in place before the view model and XAML are
            // built.
            GenericLoader.Load();

            var viewModel = new NewGradingShapeDialogViewModel( shapeData, useAsAdjustShapeType );

            // The DataContext is set before InitializeComponent, so bindings in the XAML resolve
            // against this view model as soon as they are created.
            DataContext = viewModel;

            InitializeComponent();
            InitViewModel();

            ShowInTaskbar = true;
        }

        #endregion INewGradingShapeDialog implementation

        public NewGradingShapeDialogViewModel ViewModel
        {
            // Yields null if the base view model is of another type, and every member that goes
            // through it then fails.
            get { return base.ViewModel as NewGradingShapeDialogViewModel; }
        }
    }

    #region Zusatzfeature: Anzeige von ResourceNames
    public partial class NewGradingShapeDialog
    {
        protected override void OnPreviewKeyDown( KeyEventArgs e )
        {
            var hotkeyConfiguration = DependencyInjectionFactory.GetInstance< IHotkeyConfiguration >();
            // A missing hotkey configuration is treated as a broken contract rather than as "no
            // hotkey".
            if( hotkeyConfiguration == null )
            {
                throw StandardExceptions.ContractFailure< IHotkeyConfiguration >();
            }

            var hotkeyAction = hotkeyConfiguration.GetHotKey( this, e );

            if( hotkeyAction == HotkeyActions.ToggleResources )
            {
                // Without the ResourceAdmin right the key does nothing, but it is still marked
                // handled below so it never reaches other handlers.
                if( AccessSecurity.IsRightGranted( SecurityRights.ResourceAdmin ) )
                {
                    // show ResourceNames
                    ResourceString.ShowResource = !ResourceString.ShowResource;
                    // Forces a language change after flipping the flag, so the new setting is
                    // applied to the texts already shown.
                    Translation.TranslationManager.ForceChangeLanguage();
                }

                e.Handled = true;
            }
            else
            {
                // Only keys that are not the toggle reach the normal key handling.
                base.OnPreviewKeyDown( e );
            }
        }
    }
    #endregion Zusatzfeature: Anzeige von ResourceNames
}
