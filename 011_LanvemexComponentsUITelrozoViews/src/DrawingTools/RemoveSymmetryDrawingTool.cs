/*
 * Removes the symmetry of one grading point with a single click, passing a one-item list to
 * ViewModelCommandHelper. In multi-action mode the targets are recomputed after each removal so
 * more points can be cleared; otherwise the tool switches back to the selection tool.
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

  internal class RemoveSymmetryDrawingTool : PointsDrawingToolBase
  {
    #region Constructors

    public RemoveSymmetryDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase) : base(telrozoViewViewModelBase, MouseCursorResource.UnsetMirroring)
    {
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// The helper takes a list, so the clicked point is wrapped in a one-item list.
    /// </summary>
    internal void RemoveSymmetryAction(ITelrozoGradingPoint gradingPoint)
    {
      ViewModelCommandHelper.RemoveSymmetryOfGradingPoints(new List<ITelrozoGradingPoint>() { gradingPoint });
    }

    internal override void Reset()
    {
      base.Reset();

      DrawingTargetsHelper.IdentifyTargetsForRemoveSymmetry(TelrozoViewViewModelBase);
    }

    internal override void StartAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint gradingPoint)
    {
      RemoveSymmetryAction(gradingPoint);

      if (IsMultiAction)
      {
        // Re-marks the targets after the removal, so the changed point is checked again in its new
        // state.
        DrawingTargetsHelper.IdentifyTargetsForRemoveSymmetry(TelrozoViewViewModelBase);
      }
      else
      {
        TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.Selection;
      }
    }

    #endregion Methods
  }
}
