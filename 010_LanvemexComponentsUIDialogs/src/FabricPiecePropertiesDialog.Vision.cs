using System;
using System.Windows;
using System.Windows.Input;

using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  ///   Interaction logic for FabricPiecePropertiesDialog.xaml
  /// </summary>
  public partial class FabricPiecePropertiesDialog : DialogBase, IFabricPiecePropertiesDialog
  {
    #region Constructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="FabricPiecePropertiesDialog" /> class.
    /// </summary>
    public FabricPiecePropertiesDialog()
    {
      InitializeComponent();
    }

    #endregion Constructors

    #region Public Methods

    /// <summary>
    ///   Initializes the specified fabric piece view model.
    /// </summary>
    /// <param name="fabricPieceViewModel">The fabric piece view model.</param>
    public void Init(ITableItemFabricPieceViewModel fabricPieceViewModel)
    {
      var viewModel = new FabricPiecePropertiesDialogViewModel(fabricPieceViewModel);
      DataContext = viewModel;
      // The view model has to be set before InitViewModel.
      InitViewModel();
      // The saved geometry is applied first, then clamped to the screen size and finally moved
      // onto a visible screen, so a stored position from a removed monitor still shows up.
      LoadDialogSize();
      SizeToScreen();
      MoveIntoView();
    }

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    ///   Called when the <see cref="E:System.Windows.Window.Closed" /> event occurs.
    ///   Save the current size of the dialog
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
    protected override void OnClosed(EventArgs e)
    {
      SaveDialogSize();
      base.OnClosed(e);
    }

    /// <summary>
    /// Raises the <see cref="E:PreviewKeyDown" /> event.
    /// </summary>
    /// <param name="e">An <see cref="KeyEventArgs"/> that contains the event data.</param>
    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
      var hotkeys = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>();

      if (hotkeys == null)
      {
        // A missing hotkey configuration is treated as a contract failure rather than being
        // skipped silently.
        throw StandardExceptions.ContractFailure<IHotkeyConfiguration>();
      }

      var action = hotkeys.GetHotKey(this, e);

      if (action == HotkeyActions.ToggleResources)
      {
        // Toggle ResourceStrings info need special right.
        if (AccessSecurity.IsRightGranted(SecurityRights.Developer))
        {
          ResourceString.ShowResource = !ResourceString.ShowResource;
          // Forcing a language change re-renders all translated text, so the toggle takes effect
          // immediately.
          Translation.TranslationManager.ForceChangeLanguage();
        }

        e.Handled = true;

        return;
      }

      base.OnPreviewKeyDown(e);
    }

    #endregion Protected Methods

    #region Private Methods

    /// <summary>
    ///   Loads the size of the dialog.
    /// </summary>
    private void LoadDialogSize()
    {
      var interProcessData = DependencyInjectionFactory.GetInstance<Data.IInterProcessData>();

      var size = interProcessData.GetFabricPiecePropertiesDialogPosition();

      try
      {
        this.WindowSettings = size;
      }
      catch (Exception e)
      {
        // A stored position that cannot be applied is ignored, and the dialog keeps its default
        // placement.
        string.Concat("Wrong positions: ", size, "Exception: ", e);
      }
    }

    /// <summary>
    ///   Saves the size of the dialog.
    /// </summary>
    private void SaveDialogSize()
    {
      var interProcessData = DependencyInjectionFactory.GetInstance<Data.IInterProcessData>();

      interProcessData.SetFabricPiecePropertiesDialogPosition(this.WindowSettings);
    }

    #endregion Private Methods
  }

  /// <summary>
  ///   ViewModel for <see cref="FabricPiecePropertiesDialog" />
  /// </summary>
  [HelpTopic(HelpTopicId.Dialog_FabricPieceProperties)]
  public class FabricPiecePropertiesDialogViewModel : DialogViewModelBase
  {
    #region Constructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="FabricPiecePropertiesDialogViewModel" /> class.
    /// </summary>
    /// <param name="fabricPieceViewModel">The fabric piece view model.</param>
    public FabricPiecePropertiesDialogViewModel(ITableItemFabricPieceViewModel fabricPieceViewModel)
    {
      FabricPiecePropertiesControl = DependencyInjectionFactory.GetInstance<IFabricPiecePropertyControl>();
      FabricPiecePropertiesControl.Init(fabricPieceViewModel);
    }

    #endregion Constructors

    #region Public Properties

    /// <summary>
    ///   Gets the fabric piece properties control.
    /// </summary>
    /// <value>
    ///   The fabric piece properties control.
    /// </value>
    public IFabricPiecePropertyControl FabricPiecePropertiesControl { get; }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    ///   Performs cleanup at closing time.
    /// </summary>
    public override void Cleanup()
    {
      FabricPiecePropertiesControl.Cleanup();

      base.Cleanup();
    }

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    ///   Called when [ok].
    /// </summary>
    protected override bool OnOk()
    {
      // OK always succeeds; this dialog does not validate anything itself.
      return true;
    }

    #endregion Protected Methods
  }
}
