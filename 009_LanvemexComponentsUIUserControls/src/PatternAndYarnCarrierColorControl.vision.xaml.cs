/*
 * Hosts a pattern color selection control and a yarn carrier color selection control, both named
 * in the markup. Its visibility flags pass through to the pattern control only, Cleanup reaches
 * both, and a pick-color hotkey pressed anywhere inside is caught here before the children see it.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using System.Windows.Markup;

  /// <summary>Interaction logic for PatternAndYarnCarrierColorControl.xaml</summary>
  public partial class PatternAndYarnCarrierColorControl :
    Lanvemex.Components.UI.UserControlBase, IPatternColorControl
  {
    #region Constructors and Destructors

    public PatternAndYarnCarrierColorControl()
    {
      this.InitializeComponent();
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Passes through to the pattern control, which exists only after InitializeComponent has run
    /// in the constructor.
    /// </summary>
    public bool ShowMagazineColor
    {
      get
      {
        return this.PatternColorSelectionControl.ShowMagazineColor;
      }

      set
      {
        this.PatternColorSelectionControl.ShowMagazineColor = value;
      }
    }

    public bool ShowTechnicalColor
    {
      get
      {
        return this.PatternColorSelectionControl.ShowTechnicalColor;
      }

      set
      {
        this.PatternColorSelectionControl.ShowTechnicalColor = value;
      }
    }

    public bool ShowYarnColor
    {
      get
      {
        return this.PatternColorSelectionControl.ShowYarnColor;
      }

      set
      {
        this.PatternColorSelectionControl.ShowYarnColor = value;
      }
    }



    #endregion

    #region Public Methods and Operators

    public override void Cleanup()
    {
      this.PatternColorSelectionControl.Cleanup();
      this.YarnCarrierColorSelectionControl.Cleanup();
    }

    /// <summary>Called before the <see cref="E:System.Windows.UIElement.PreviewKeyDown" /> event occurs.</summary>
    /// <param name="e">Event data.</param>
    protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
    {
      // The hotkey setup is fetched on every key press; a missing registration stops with a
      // contract failure instead of ignoring keys.
      var hotkeyConfiguration = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.UI.IHotkeyConfiguration>();
      if (hotkeyConfiguration == null)
      {
        throw Lanvemex.Components.Infrastructure.StandardExceptions.ContractFailure<Lanvemex.Components.UI.IHotkeyConfiguration>();
      }

      var action = hotkeyConfiguration.GetHotKey(this, e);
      switch (action)
      {
        case Lanvemex.Components.UI.HotkeyActions.PickColor:
          Lanvemex.Components.UI.UserControls.ColorSelection.ColorElement.HandlePickColor();
          // Marking the preview event handled keeps the key from reaching the inner controls' key
          // handlers; other keys pass on untouched.
          e.Handled = true;
          break;
        default:
          break;
      }

      base.OnPreviewKeyDown(e);
    }


    #endregion
  }
}
