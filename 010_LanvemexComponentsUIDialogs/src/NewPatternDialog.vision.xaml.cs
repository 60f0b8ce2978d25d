/*
 * Window for creating a new pattern. It loads the shared themes before building its XAML, takes
 * its height from inter-process data and returns the pattern held by its view model. For users
 * with the customer administration right, a hotkey toggles ResourceString.ShowResource and
 * refreshes all translated texts.
 */
using System.Windows.Input;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.UI.Theme;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Interaction logic for NewPatternDialog.xaml
  /// </summary>
  public partial class NewPatternDialog : DialogBase, INewPatternDialog
  {
    /// <summary>
    /// Runs once per type before the first instance, so every dialog shares one IInterProcessData
    /// instance.
    /// </summary>
    static NewPatternDialog()
    {
      InterProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
    }

    public NewPatternDialog()
    {
      #region It is necessary to load the themes in for webOfIce!!
      GenericLoader.Load();
      #endregion

      // The view model is in place before InitializeComponent builds the bindings.
      this.DataContext = new NewPatternDialogViewModel();
      this.InitializeComponent();

      // Set after InitializeComponent, so it overrides any height given in the XAML.
      this.Height = InterProcessData.GetNewPatternDialogHeight();
      this.ShowInTaskbar = true;
    }

    public static IInterProcessData InterProcessData
    {
      get;
      private set;
    }

    /// <summary>
    /// Returns the Viewmodel of this control
    /// </summary>
    public NewPatternDialogViewModel ControlViewModel
    {
      get
      {
        return base.ViewModel as NewPatternDialogViewModel;
      }
    }

    /// <summary>
    /// Returns the created pattern
    /// </summary>
    public IPatternData Pattern
    {
      // Reads the view model's PatternData at the time of the call.
      get { return ControlViewModel.PatternData; }
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
      // Resolved on every key press; a missing configuration throws rather than letting keys
      // through.
      IHotkeyConfiguration configuration = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>();
      if (configuration == null)
        throw Infrastructure.StandardExceptions.ContractFailure<IHotkeyConfiguration>();

      HotkeyActions action = configuration.GetHotKey(this, e);

      switch (action)
      {
        case HotkeyActions.ToggleResources:
          {
            if (Infrastructure.AccessSecurity.IsRightGranted(Infrastructure.SecurityRights.CustomerAdministration))
            {
              // The flag is global; ForceChangeLanguage makes translated texts refresh so the
              // switch shows at once.
              ResourceString.ShowResource = !ResourceString.ShowResource;
              Translation.TranslationManager.ForceChangeLanguage();
            }
            // Marked handled even without the right, so this hotkey never reaches the base
            // handler.
            e.Handled = true;
            break;
          }
        // All other keys get the base dialog handling.
        default:
          base.OnPreviewKeyDown(e);
          break;
      }
    }
  }
}
