/*
 * Machine configuration tool window; InnerContent comes from the base class's delay-host lookup.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
   public class ToolWindowMachineConfiguration : ToolWindowBase<IMachineConfigurationControl>, IToolWindowMachineConfiguration
   {
      public ToolWindowMachineConfiguration(IToolWindowHost toolWindowHost) : base(toolWindowHost) { }
   }
}
