/*
 * Mirrors a grading point across an axis through another grading point, using three clicks: the
 * start point, the axis point, then the target point. The first click turns off undo/redo.
 * EndAction turns it back on, runs the mirror inside a transaction with the direction inverted
 * from IsHorizontal, and then resets or returns to the selection tool. After each accepted click,
 * the clicked part is removed from the view's current drawing targets so it cannot be chosen
 * again.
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
  using System.Linq;

  internal class MirrorPointsOnAnyPointAxisDrawingTool : PointsDrawingToolBase
  {
    #region Fields

    private bool isHorizontal;

    #endregion Fields

    #region Constructors

    public MirrorPointsOnAnyPointAxisDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase) : base(telrozoViewViewModelBase, MouseCursorResource.MirrorPointsHorizontalOnOtherPoint)
    {
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// The cursor mapping is crossed: true shows the vertical cursor and false shows the horizontal
    /// one, which matches the !isHorizontal passed to the business call.
    /// </summary>
    internal bool IsHorizontal
    {
      get { return isHorizontal; }
      set
      {
        if (isHorizontal == value)
        {
          return;
        }

        isHorizontal = value;
        Cursor = isHorizontal ? MouseCursorResource.MirrorPointsVerticalOnOtherPoint : MouseCursorResource.MirrorPointsHorizontalOnOtherPoint;
      }
    }

    private ITelrozoGradingPoint StartGradingPoint { get; set; }

    /// <summary>
    /// Null until the second click; OnMouseLeftButtonDown uses this to tell the axis click from the
    /// final click.
    /// </summary>
    private ITelrozoGradingPoint MirrorAxisGradingPoint { get; set; }

    #endregion Properties

    #region Methods
    internal override void OnMouseLeftButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs)
    {
      DrawingVisualViewModeled currentDrawingVisualViewModeled = telrozoSingleShapeVisualHost.DrawingVisualUnderMouse as DrawingVisualViewModeled;

      if ((currentDrawingVisualViewModeled?.SingleShapePartViewModel as ITelrozoGradingPoint) == null)
      {
        return;
      }

      var gradingPoint = currentDrawingVisualViewModeled?.SingleShapePartViewModel as ITelrozoGradingPoint;

      // A click counts as the first click unless the clicked host is the current one. Within that
      // host, the second click sets the axis and the third click ends the action.
      if (!IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
      {
        StartAction(telrozoSingleShapeVisualHost, gradingPoint);
      }
      else
      {
        if (MirrorAxisGradingPoint == null)
        {
          MiddleAction(gradingPoint);
        }
        else
        {
          EndAction(gradingPoint);
        }
      }

      // remove the point that has been selected from the list of the ones that can still be selected
      var drawingVisualTargetList = TelrozoViewViewModelBase.SingleShapePartDrawingTargets.ToList();
      drawingVisualTargetList.Remove(currentDrawingVisualViewModeled.SingleShapePartViewModel);
      TelrozoViewViewModelBase.SingleShapePartDrawingTargets = drawingVisualTargetList;
    }

    /// <summary>
    /// Clears both chosen points, marks step-one targets and turns undo/redo back on.
    /// </summary>
    internal override void Reset()
    {
      base.Reset();
      StartGradingPoint = null;
      MirrorAxisGradingPoint = null;
      DrawingTargetsHelper.IdentifyTargetsForMirrorPointsOnAnyAxisStep1(TelrozoViewViewModelBase, IsHorizontal);
      DependencyInjectionFactory.GetInstance<ITransactionManager>().IsUndoRedoDisabled = false;
    }

    internal override void StartAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint gradingPoint)
    {
      IsActive = true;
      DependencyInjectionFactory.GetInstance<ITransactionManager>().IsUndoRedoDisabled = true;
      CurrentActionedTelrozoSingleShapeVisualHost = telrozoSingleShapeVisualHost;
      StartGradingPoint = gradingPoint;
      DrawingTargetsHelper.IdentifyTargetsForMirrorPointsOnAnyAxisStep2(TelrozoViewViewModelBase, StartGradingPoint, IsHorizontal);
    }

    private void MiddleAction(ITelrozoGradingPoint gradingPoint)
    {
      MirrorAxisGradingPoint = gradingPoint;
      // Step-three targets depend on the start point, the axis point and the orientation.
      DrawingTargetsHelper.IdentifyTargetsForMirrorPointsOnAnyAxisStep3(TelrozoViewViewModelBase, StartGradingPoint, MirrorAxisGradingPoint, IsHorizontal);
    }

    private void EndAction(ITelrozoGradingPoint clickedGradingPoint)
    {
      DependencyInjectionFactory.GetInstance<ITransactionManager>().IsUndoRedoDisabled = false;
      using (new TransactionUnit(TransactionId.GradingPoint_MirrorGradingPointOnGradingPointAxis, true))
      {
        // The mirror direction passed is the inverse of isHorizontal.
        DependencyInjectionFactory.GetInstance<IShaping>().GradingPointBusiness.MirrorGradingPointOnGradingPointAxis(StartGradingPoint.TableItemGradingPointViewModel, clickedGradingPoint.TableItemGradingPointViewModel, MirrorAxisGradingPoint.TableItemGradingPointViewModel, !isHorizontal);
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
