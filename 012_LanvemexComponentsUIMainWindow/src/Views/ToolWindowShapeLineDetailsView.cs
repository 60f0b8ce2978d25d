/*
 * Shape line details tool window that returns the injected controller as InnerContent, overriding
 * the base class lookup, so reading it never creates delayed content.
 */
using Lanvemex.Components.UI.Views;

namespace Lanvemex.Components.UI.MainWindow.Views
{
   public class ToolWindowShapeLineDetailsView : ToolWindowBase<IShapeLineDetailsViewController>, IToolWindowShapeLineDetailsView
   {
      public override IShapeLineDetailsViewController InnerContent { get; }
      public ToolWindowShapeLineDetailsView(IToolWindowHost toolWindowHost, IShapeLineDetailsViewController shapeLineDetailsViewController)
         : base(toolWindowHost)
      {
         InnerContent = shapeLineDetailsViewController;
      }
   }
}
