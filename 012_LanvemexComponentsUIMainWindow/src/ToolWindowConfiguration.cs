/*
 * Configuration tool window whose InnerContent is the controller passed in at construction, not
 * content found through the base class's delay host, so reading it creates nothing.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow
{
   public class ToolWindowConfiguration : ToolWindowBase<IConfigurationController>, IToolWindowConfiguration
   {
      private readonly IConfigurationController configurationController;

      public ToolWindowConfiguration(IToolWindowHost toolWindowHost, IConfigurationController configurationController)
         : base(toolWindowHost)
      {
         this.configurationController = configurationController;
      }

      public override IConfigurationController InnerContent => configurationController;
   }
}
