/*
 * Dialog that creates its own NewShapeElementDialogViewModel as DataContext before
 * InitializeComponent, so the XAML bindings see it once the view is built. The caller passes the
 * shape in through the write-only SingleShape property. Preview key handling catches the
 * resource-toggle hotkey before the rest of the dialog sees it.
 */
using System.Windows;
using System.Windows.Input;

using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Theme;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Interaction logic for NewShapeElementDialog.xaml
  /// </summary>
  public partial class NewShapeElementDialog : DialogBase, INewShapeElementDialog
  {
    #region Constructors (1) 

    public NewShapeElementDialog()
    {
      GenericLoader.Load();

      this.DataContext = new NewShapeElementDialogViewModel();
      InitializeComponent();
    }

    #endregion Constructors 

    #region Properties (2) 

    public NewShapeElementDialogViewModel ViewModel
    {
      get { return base.ViewModel as NewShapeElementDialogViewModel; }
    }

    public ISingleShape SingleShape
    {
      set
      {
        // Write-only: the dialog only passes the shape to its view model.
        ViewModel.SingleShape = value;
      }
    }
    #endregion Properties 

    #region Methods (1) 

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
      var hotkeyConfig = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>();

      if (hotkeyConfig == null)
      {
        throw StandardExceptions.ContractFailure<IHotkeyConfiguration>();
      }

      var hotkeyAction = hotkeyConfig.GetHotKey(this, e);

      // The toggle hotkey is marked handled even when the right is not granted, so it never
      // reaches the base key handling.
      if (hotkeyAction == HotkeyActions.ToggleResources)
      {
        if (AccessSecurity.IsRightGranted(SecurityRights.ToggleVisualTextResources))
        {
          ResourceString.ShowResource = !ResourceString.ShowResource;
          // Forcing a language change makes the displayed texts pick up the flipped ShowResource
          // setting.
          TranslationManager.ForceChangeLanguage();
        }

        e.Handled = true;
      }
      else
      {
        // Every other key follows the normal preview handling.
        base.OnPreviewKeyDown(e);
      }
    }

    #endregion Methods 
  }
}
