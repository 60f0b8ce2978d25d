/*
 * Global status monitor tool window; InnerContent comes from the base class's delay-host lookup.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
   public class ToolWindowGlobalStatusMonitor : ToolWindowBase<IGlobalStatusMonitor>, IToolWindowGlobalStatusMonitor
   {
      public ToolWindowGlobalStatusMonitor(IToolWindowHost toolWindowHost) : base(toolWindowHost) { }
   }
}
