/*
 * Properties window for a shape. It loads the shared themes before building its XAML and passes
 * the shape through to its view model. Its key handling matches NewPatternDialog: for users with
 * the customer administration right, a hotkey toggles ResourceString.ShowResource and refreshes
 * translated texts.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Theme;
using ActiproSoftware.Windows.Controls.Ribbon;

namespace Lanvemex.Components.UI.Dialogs
{
  public partial class ShapeFilePropertiesDialog : DialogBase, IShapeFilePropertiesDialog
  {
    static ShapeFilePropertiesDialog()
    {
      // Resolved once per type and shared by all instances.
      IPC = DependencyInjectionFactory.GetInstance<IInterProcessData>();
    }

    public ShapeFilePropertiesDialog()
    {
      //it needs to load the themes accessible through the resourcedictionary
      GenericLoader.Load();

      this.InitializeComponent();
      // Gives the dialog its own taskbar entry.
      this.ShowInTaskbar = true;
    }

    public static IInterProcessData IPC
    {
      get;
      private set;
    }

    /// <summary>
    /// Returns the Viewmodel of this control
    /// </summary>
    public ShapeFilePropertiesDialogViewModel ViewModel
    {
      get
      {
        return base.ViewModel as ShapeFilePropertiesDialogViewModel;
      }
    }

    public IShapeData Shape
    {
      // Forwarded both ways to ShapeData on the view model; the dialog keeps no copy.
      get { return this.ViewModel.ShapeData; }
      set { this.ViewModel.ShapeData = value; }
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
      // Resolved per key press; throws when no configuration is registered.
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
              ResourceString.ShowResource = !ResourceString.ShowResource;
              Translation.TranslationManager.ForceChangeLanguage();
            }
            // Marked handled whether or not the right is granted.
            e.Handled = true;
            break;
          }
        default:
          base.OnPreviewKeyDown(e);
          break;
      }
    }
  }
}
