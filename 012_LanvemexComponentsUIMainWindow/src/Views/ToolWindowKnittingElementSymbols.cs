/*
 * Knitting element symbols tool window; InnerContent comes from the base class's delay-host
 * lookup.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
   public class ToolWindowKnittingElementSymbols : ToolWindowBase<IKnittingElementSymbolsControl>, IToolWindowKnittingElementSymbols
   {
      public ToolWindowKnittingElementSymbols(IToolWindowHost toolWindowHost) : base(toolWindowHost) { }
   }
}
