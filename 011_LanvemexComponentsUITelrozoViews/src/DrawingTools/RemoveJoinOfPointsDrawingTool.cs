/*
 * Removes the join of one grading point with a single click. ViewModelCommandHelper gets a
 * one-item list. In multi-action mode the targets are recomputed after each removal so the next
 * point can be picked; otherwise the tool hands control back to the selection tool.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
  using System.Collections.Generic;
  using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
  using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
  using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
  using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
  using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
  using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
  using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;

  internal class RemoveJoinOfPointsDrawingTool : PointsDrawingToolBase
  {
    #region Constructors

    public RemoveJoinOfPointsDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase) : base(telrozoViewViewModelBase, MouseCursorResource.RemovePointArrangement)
    {
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Wraps the single point in a list because the helper works on a list of grading points.
    /// </summary>
    internal void RemoveSymmetryAction(ITelrozoGradingPoint gradingPoint)
    {
      ViewModelCommandHelper.RemoveJoinOfGradingPoints(new List<ITelrozoGradingPoint>() { gradingPoint });
    }

    internal override void Reset()
    {
      base.Reset();

      DrawingTargetsHelper.IdentifyTargetsForRemoveJoinOfPoints(TelrozoViewViewModelBase);
    }

    internal override void StartAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint gradingPoint)
    {
      RemoveSymmetryAction(gradingPoint);

      if (IsMultiAction)
      {
        // Targets are recomputed after the removal, so the changed point is marked according to
        // its new state.
        DrawingTargetsHelper.IdentifyTargetsForRemoveJoinOfPoints(TelrozoViewViewModelBase);
      }
      else
      {
        TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.Selection;
      }
    }

    #endregion Methods
  }
}
