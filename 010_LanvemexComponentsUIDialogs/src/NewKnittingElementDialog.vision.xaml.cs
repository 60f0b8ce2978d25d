/*
 * Defines a dialog for creating a knitting element, backed by its own view model, which it creates
 * in the constructor and sets as the DataContext. Callers preselect the element type with SetType
 * and read the result through KnittingElement. Key presses first pass through the hotkey
 * configuration, which can toggle the display of text resources; all other keys go on to the base
 * window.
 */
namespace Lanvemex.Components.UI.Dialogs
{
  using System.Windows.Input;
  using Lanvemex.Components.Data.PatternData.KnittingElement;
  using Lanvemex.Components.Infrastructure;
  using Lanvemex.Components.UI.Theme;

  /// <summary>
  /// Interaction logic for NewKnittingElementDialog.xaml
  /// </summary>
  public partial class NewKnittingElementDialog : DialogBase, INewKnittingElementDialog
  {
    #region constructor
    /// <summary>
    /// Defaults to a non-local dialog.
    /// </summary>
    public NewKnittingElementDialog()
      : this(false) { }

    public NewKnittingElementDialog(bool isLocal)
    {
      // The DataContext is set before InitializeComponent, so the XAML bindings resolve against
      // this view model from the start.
      this.DataContext = new NewKnittingElementDialogViewModel(isLocal);

      // The theme loads before InitializeComponent, so whatever it loads is in place when the XAML
      // is built.
      Lanvemex.Components.UI.Theme.GenericLoader.Load();

      this.InitializeComponent();
      this.ShowInTaskbar = true;
    }
    #endregion
    #region public property
    public IKnittingElementData KnittingElement
    {
      get
      {
        return this.ViewModel.KnittingElementData;
      }
    }

    public NewKnittingElementDialogViewModel ViewModel
    {
      get
      {
        return this.DataContext as NewKnittingElementDialogViewModel;
      }
    }
    #endregion
    #region public methode
    public void SetType(KnittingElementTypes type)
    {
      this.ViewModel.KnittingElementType = type;
    }
    #endregion
    #region protected methode/Window
    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
      // The hotkey configuration is resolved on every key press, and if none is registered a
      // contract failure is thrown.
      IHotkeyConfiguration configuration = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>();
      if (configuration == null)
      {
        throw StandardExceptions.ContractFailure<IHotkeyConfiguration>();
      }

      HotkeyActions hotKey = configuration.GetHotKey(this, e);
      if (hotKey == HotkeyActions.ToggleResources)
      {
        if (AccessSecurity.IsRightGranted(SecurityRights.ToggleVisualTextResources))
        {
          // Flipping the flag and then forcing a language change makes every translated text
          // refresh with the new setting.
          ResourceString.ShowResource = !ResourceString.ShowResource;
          Lanvemex.Translation.TranslationManager.ForceChangeLanguage();
        }

        // The toggle key is marked handled even when the right is not granted, so it never reaches
        // the base handling.
        e.Handled = true;
      }
      else
      {
        base.OnPreviewKeyDown(e);
      }
    }
    #endregion
  }
}
