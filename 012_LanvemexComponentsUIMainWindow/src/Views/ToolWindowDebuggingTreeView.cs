/*
 * Tool window that returns the injected debugging tree view controller as InnerContent, in place
 * of the base class's delay-host lookup.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
   public class ToolWindowDebuggingTreeView : ToolWindowBase<IDebuggingTreeViewController>
   {
      public override IDebuggingTreeViewController InnerContent { get; }
      public ToolWindowDebuggingTreeView(IToolWindowHost toolWindowHost, IDebuggingTreeViewController debuggingTreeViewController):base(toolWindowHost)
      {
         InnerContent = debuggingTreeViewController;
      }
   }
}
