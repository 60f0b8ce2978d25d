/*
 * Joins two grading points in the direction given by IsHorizontal, using two clicks on points. The
 * first click records the start point, turns off undo/redo and marks the valid partners. A second
 * click on a point in the host that holds the current action runs the join inside a transaction.
 * After that the tool either resets for another pair or returns to the selection tool.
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

  internal class JoinPointsDrawingTool : PointsDrawingToolBase
  {
    #region Fields

    /// <summary>
    /// Backing field for IsHorizontal, and it is passed directly as the direction of the join.
    /// </summary>
    private bool isHorizontal;

    #endregion Fields

    #region Constructors

    public JoinPointsDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase) : base(telrozoViewViewModelBase, MouseCursorResource.ArrangePointsVertical)
    {
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Setting the same value returns early. Any change swaps the cursor between the horizontal and
    /// vertical arrange-points cursors.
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
        Cursor = isHorizontal ? MouseCursorResource.ArrangePointsHorizontal : MouseCursorResource.ArrangePointsVertical;
      }
    }

    private ITelrozoGradingPoint StartGradingPoint { get; set; }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Clicks on anything that is not a grading point are ignored. A click starts the action unless
    /// IsCurrentActionedSingleShapePanel reports the clicked host as the current one, in which case
    /// it completes the join.
    /// </summary>
    internal override void OnMouseLeftButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs)
    {
      if (!((telrozoSingleShapeVisualHost.DrawingVisualUnderMouse as DrawingVisualViewModeled)?.SingleShapePartViewModel is ITelrozoGradingPoint gradingPoint))
      {
        return;
      }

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
    /// Turns undo/redo back on, so a cancelled action does not leave it off.
    /// </summary>
    internal override void Reset()
    {
      base.Reset();

      DependencyInjectionFactory.GetInstance<ITransactionManager>().IsUndoRedoDisabled = false;
      StartGradingPoint = null;
      DrawingTargetsHelper.IdentifyTargetsForJoinPointsStep1(TelrozoViewViewModelBase, IsHorizontal);
    }

    internal override void StartAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint gradingPoint)
    {
      IsActive = true;
      // Undo/redo stays off between the two clicks; EndAction and Reset turn it back on.
      DependencyInjectionFactory.GetInstance<ITransactionManager>().IsUndoRedoDisabled = true;
      CurrentActionedTelrozoSingleShapeVisualHost = telrozoSingleShapeVisualHost;
      StartGradingPoint = gradingPoint;
      DrawingTargetsHelper.IdentifyTargetsForJoinPointsStep2(TelrozoViewViewModelBase, StartGradingPoint, IsHorizontal);
    }

    private void EndAction(ITelrozoGradingPoint clickedGradingPoint)
    {
      // Undo/redo is turned back on before the transaction that records the join opens.
      DependencyInjectionFactory.GetInstance<ITransactionManager>().IsUndoRedoDisabled = false;
      using (new TransactionUnit(TransactionId.GradingPoint_JoinGradingPoints, true))
      {
        DependencyInjectionFactory.GetInstance<IShaping>().GradingPointBusiness.JoinGradingPoints(StartGradingPoint.TableItemGradingPointViewModel, clickedGradingPoint.TableItemGradingPointViewModel, isHorizontal, true);
      }

      if (IsMultiAction)
      {
        // Reset clears the start point, so the next click starts a new pair.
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
