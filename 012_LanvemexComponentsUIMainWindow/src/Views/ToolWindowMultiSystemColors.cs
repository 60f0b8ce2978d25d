/*
 * Multi-system color tool window; InnerContent comes from the base class's delay-host lookup.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
   public class ToolWindowMultiSystemColors : ToolWindowBase<IMultiSystemColorControl>, IToolWindowMultiSystemColors
   {
      public ToolWindowMultiSystemColors(IToolWindowHost toolWindowHost) : base(toolWindowHost) { }
   }
}
