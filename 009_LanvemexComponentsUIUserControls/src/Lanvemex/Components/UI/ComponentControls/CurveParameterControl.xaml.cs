/*
 * Code-behind that only loads the curve parameter control's XAML.
 */
namespace Lanvemex.Components.UI.ComponentControls
{
  using System.Windows;
  using System.Windows.Controls;

  using Lanvemex.Components.ViewModelFactory;

  public partial class CurveParameterControl : UserControlBase
  {
    public CurveParameterControl()
    {
      this.InitializeComponent();
    }
  }
}
