/*
 * Drawing options tool window; the base class finds its content through the delay-host lookup.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
   public class ToolWindowDrawingOptions : ToolWindowBase<IDrawingOptionControl>, IToolWindowDrawingOptions
   {
      public ToolWindowDrawingOptions(IToolWindowHost toolWindowHost) : base(toolWindowHost) { }
   }
}
