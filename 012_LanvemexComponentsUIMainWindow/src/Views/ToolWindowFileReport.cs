/*
 * File report tool window typed to IImportReport; the base class supplies its content.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
   public class ToolWindowFileReport : ToolWindowBase<IImportReport>, IToolWindowFileReport
   {
      public ToolWindowFileReport(IToolWindowHost toolWindowHost) : base(toolWindowHost) { }
   }
}
