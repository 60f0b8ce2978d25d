/*
 * Shared base for tools driven by clicks on grading points. By default every click on a grading
 * point calls StartAction, and clicks on anything else are ignored. The remove tools rely on this
 * one-click behaviour, while the join and mirror tools override the click handler to add further
 * steps.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
  using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
  using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
  using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
  using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
  using System.Windows.Input;

  internal abstract class PointsDrawingToolBase : DrawingToolBase
  {
    #region Constructors


    protected PointsDrawingToolBase(TelrozoViewViewModelBase telrozoViewViewModelBase, Cursor cursor) : base(telrozoViewViewModelBase, cursor)
    {
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Called with the clicked host and grading point; each tool decides what a first, or only,
    /// click does.
    /// </summary>
    internal abstract void StartAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint gradingPoint);

    internal override void OnMouseLeftButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs)
    {
      if (!((telrozoSingleShapeVisualHost.DrawingVisualUnderMouse as DrawingVisualViewModeled)?.SingleShapePartViewModel is ITelrozoGradingPoint gradingPoint))
      {
        return;
      }

      StartAction(telrozoSingleShapeVisualHost, gradingPoint);
    }

    #endregion Methods
  }
}
