/*
 * Knitting element list tool window; InnerContent comes from the base class's delay-host lookup.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
   public class ToolWindowKnittingElements : ToolWindowBase<IKnittingElementListControl>, IToolWindowKnittingElements
   {
      public ToolWindowKnittingElements(IToolWindowHost toolWindowHost) : base(toolWindowHost) { }
   }
}
