/*
 * Mirrors one grading point onto another with two clicks: the first click on a point records the
 * source and marks the valid targets, and the second click in the same host runs MirrorTo inside a
 * transaction. This tool does not change undo/redo. Its Reset clears its own state without calling
 * the base Reset, and after the action it either resets for another pair or returns to the
 * selection tool.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
  using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
  using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
  using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
  using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
  using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
  using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
  using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Business;
  using Lanvemex;

  internal class MirrorPointsVerticalOnOriginAxisDrawingTool : PointsDrawingToolBase
  {
    #region Fields

    private ITelrozoGradingPoint startGradingPoint;

    #endregion Fields

    #region Constructors

    public MirrorPointsVerticalOnOriginAxisDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase) : base(telrozoViewViewModelBase, MouseCursorResource.MirroringCustom)
    {
    }

    #endregion Constructors

    #region Methods

    internal override void OnMouseLeftButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs)
    {
      
      var currentDrawingVisualViewModeled = telrozoSingleShapeVisualHost.DrawingVisualUnderMouse as DrawingVisualViewModeled;
     
      // Non-point clicks are ignored. A click in the current host ends the action; a click
      // anywhere else starts it.
      if ((currentDrawingVisualViewModeled?.SingleShapePartViewModel as ITelrozoGradingPoint) == null)
      {
        return;
      }

      var gradingPoint = currentDrawingVisualViewModeled?.SingleShapePartViewModel as ITelrozoGradingPoint;

      if (!IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
      {
        StartAction(telrozoSingleShapeVisualHost, gradingPoint);
      }
      else
      {
        EndAction(gradingPoint);
      }
    }

    /// <summary>
    /// Does not call base.Reset; it clears the start point, IsActive and the current host itself,
    /// then marks the step-one targets.
    /// </summary>
    internal override void Reset()
    {
      startGradingPoint = null;
      IsActive = false;
      DrawingTargetsHelper.IdentifyTargetsForMirrorPointsVerticalOnOriginAxisStep1(TelrozoViewViewModelBase);
      CurrentActionedTelrozoSingleShapeVisualHost = null;
    }

    internal override void StartAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint clickedGradingPoint)
    {
      IsActive = true;
      CurrentActionedTelrozoSingleShapeVisualHost = telrozoSingleShapeVisualHost;
      startGradingPoint = clickedGradingPoint;
      DrawingTargetsHelper.IdentifyTargetsForMirrorPointsVerticalOnOriginAxisStep2(TelrozoViewViewModelBase, startGradingPoint);
    }

    private void EndAction(ITelrozoGradingPoint gradingPoint)
    {
      using (new TransactionUnit(TransactionId.MirrorPoints, true))
      {
        // Mirrors from the point picked first to the point picked now; the using block closes the
        // transaction even if the call throws.
        DependencyInjectionFactory.GetInstance<IShaping>().GradingPointBusiness.MirrorTo(startGradingPoint.TableItemGradingPointViewModel, gradingPoint.TableItemGradingPointViewModel);
      }

      if (IsMultiAction)
      {
        Reset();
      }
      else
      {
        TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.Selection;
      }
    }

    #endregion Methods
  }
}
