/*
 * Copies an existing grading dimension onto other grading points in three clicks: pick a
 * dimension, pick the point where the copy starts, then pick the point where it ends. The first
 * click builds an echo, a preview view model and visual added to the clicked host, and every mouse
 * move redraws it; while the start point is still open the echo is dragged with the mouse. The
 * step field, the echo, the source dimension, the chosen start point and the base class's current
 * host are shared by all handlers, and each step relies on the fields set by the step before. The
 * last click writes the new dimensioning inside one transaction, then either restarts from the
 * same source or returns to the selection tool.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
  using System.Runtime.CompilerServices;
  using System.Windows;
  using System.Windows.Input;
  using Lanvemex.Components.Business;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
  using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
  using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
  using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
  using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
  using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
  using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
  using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
  using Lanvemex.Components.ViewModelFactory;
  using Lanvemex.Extensions;

  internal class CopyGradingDimensionDrawingTool : DrawingToolBase
  {
    #region Fields

    /// <summary>
    /// Chooses which handler a left click runs; Reset puts it back to Step1.
    /// </summary>
    private DrawingToolStepMode drawingToolStepMode;

    /// <summary>
    /// View model of the preview dimension; it exists only between StartAction and Reset.
    /// </summary>
    private GradingDimensionViewModel echoDimensionViewModel;

    /// <summary>
    /// Preview visual drawn for echoDimensionViewModel; it sits in the VisualCollection of the
    /// current host.
    /// </summary>
    private GradingDimension echoDimensionVisual;

    /// <summary>
    /// Grading point chosen in Step2; EndAction reads it as the start of the new dimensioning, so
    /// it must be set before Step3.
    /// </summary>
    private ITelrozoGradingPoint startGradingPoint;

    /// <summary>
    /// Dimension clicked in Step1; Reset does not clear it, and the multi-action branch of
    /// EndAction relies on that to restart from the same source.
    /// </summary>
    private GradingDimensionViewModel sourceDimensionViewModel;

    #endregion Fields

    #region Constructors

    public CopyGradingDimensionDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase) : base(telrozoViewViewModelBase, MouseCursorResource.CopyDimension)
    {
    }

    #endregion Constructors

    #region Methods

    internal override void OnMouseLeftButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs)
    {
      // Anything under the mouse that is not a view-modeled visual, including empty space, ends
      // the click here.
      var drawingVisual = telrozoSingleShapeVisualHost.DrawingVisualUnderMouse as DrawingVisualViewModeled;
      if (drawingVisual == null)
      {
        return;
      }

      switch (drawingToolStepMode)
      {
        case DrawingToolStepMode.Step1:
        {
          if (drawingVisual.SingleShapePartViewModel is GradingDimensionViewModel clickedDimensionViewModel)
          {
            // In Step1 only a dimension is accepted; a click on any other part leaves the step
            // unchanged.
            StartAction(telrozoSingleShapeVisualHost, clickedDimensionViewModel, mouseButtonEventArgs.GetPosition(telrozoSingleShapeVisualHost));
          }

          break;
        }

        case DrawingToolStepMode.Step2:
        {
          // In Steps 2 and 3 only grading points are accepted, so clicks on other parts keep the
          // tool in the same step.
          if (drawingVisual.SingleShapePartViewModel is ITelrozoGradingPoint clickedPointViewModel)
          {
            MiddleAction(telrozoSingleShapeVisualHost, clickedPointViewModel);
          }

          break;
        }

        case DrawingToolStepMode.Step3:
        {
          if (drawingVisual.SingleShapePartViewModel is ITelrozoGradingPoint endPointViewModelBase)
          {
            EndAction(telrozoSingleShapeVisualHost, endPointViewModelBase);
          }
          
          break;
        }
      }
    }

    internal override void OnMouseMove(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, System.Windows.Input.MouseEventArgs e)
    {
      Point currentMousePosition = e.GetPosition(telrozoSingleShapeVisualHost);
      // Hit-tests and highlights at the mouse, passing the echo visual along; the returned visual
      // may be null, which RefreshDimensionEchoPosition checks.
      DrawingVisualViewModeled drawingVisualViewModeled = HitTestAndHighlightingNew(telrozoSingleShapeVisualHost, currentMousePosition, echoDimensionVisual);

      // Only the host that holds the current action moves the echo; moves over other hosts still
      // highlight.
      if (IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
      {
        RefreshDimensionEchoPosition(telrozoSingleShapeVisualHost, currentMousePosition, drawingVisualViewModeled);
      }

      e.Handled = true;
    }

    /// <summary>
    /// Removes the echo from its host, cleans up its view model and marks the dimensions as targets
    /// again, so the next click starts at Step1.
    /// </summary>
    internal override void Reset()
    {
      IsActive = false;
      drawingToolStepMode = DrawingToolStepMode.Step1;

      // The host is null before the first StartAction, and the echo may already be gone, so both
      // are checked before Remove.
      if (CurrentActionedTelrozoSingleShapeVisualHost != null && CurrentActionedTelrozoSingleShapeVisualHost.VisualCollection.Contains(echoDimensionVisual))
      {
        CurrentActionedTelrozoSingleShapeVisualHost.VisualCollection.Remove(echoDimensionVisual);
      }

      echoDimensionVisual = null;
      echoDimensionViewModel?.Cleanup();
      echoDimensionViewModel = null;
      startGradingPoint = null;

      DrawingTargetsHelper.IdentifyTargetsForCopyDimensionStep1(TelrozoViewViewModelBase);
      CurrentActionedTelrozoSingleShapeVisualHost = null;
    }

    /// <summary>
    /// The mouse position parameter does not affect the result. sourceDimensionViewModel must be
    /// set before CreateDimensionEcho, which reads it, and the echo must exist before it is added
    /// to the host.
    /// </summary>
    internal void StartAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, GradingDimensionViewModel clickedDimensionViewModel, Point currentMousePosition)
    {
      if (clickedDimensionViewModel == null)
      {
        return;
      }

      IsActive = true;
      CurrentActionedTelrozoSingleShapeVisualHost = telrozoSingleShapeVisualHost;
      sourceDimensionViewModel = clickedDimensionViewModel;
      CreateDimensionEcho(telrozoSingleShapeVisualHost);
      telrozoSingleShapeVisualHost.VisualCollection.Add(echoDimensionVisual);
      // Marks the valid start points for the chosen dimension before the step moves on to Step2.
      DrawingTargetsHelper.IdentifyTargetsForCopyDimensionStep2(TelrozoViewViewModelBase, clickedDimensionViewModel);
      drawingToolStepMode = DrawingToolStepMode.Step2;
    }

    /// <summary>
    /// The echo reuses the source's dimensioning view models but gets two new grading point view
    /// models. Setting the echo's positions changes only these new objects and leaves the source's
    /// points where they are.
    /// </summary>
    private void CreateDimensionEcho(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost)
    {
      echoDimensionViewModel = new GradingDimensionViewModel(
        sourceDimensionViewModel.TelrozoSingleShapeViewModel,
        sourceDimensionViewModel.ConcreteDimensioningViewModel,
        sourceDimensionViewModel.SizeSpecificDimensioningViewModel,
        new TelrozoGradingPointViewModel(
          sourceDimensionViewModel.TelrozoSingleShapeViewModel,
          sourceDimensionViewModel.StartGradingPoint.TableItemGradingPointViewModel),
        new TelrozoGradingPointViewModel(
          sourceDimensionViewModel.TelrozoSingleShapeViewModel,
          sourceDimensionViewModel.EndGradingPoint.TableItemGradingPointViewModel));

      //Hide relation line
      echoDimensionVisual = new GradingDimension(telrozoSingleShapeVisualHost, echoDimensionViewModel)
      {
        ShowRelationLineToEndPoint = false,
        DrawingVisualState = { IsDrawingEcho = true }
      };
    }

    /// <summary>
    /// The measurement view model is used when it casts to the shared interface; otherwise the
    /// formula view model is used. The orientation of the shape data's grading points is only
    /// corrected when the shape data has more than one item. The dimensioning is added with
    /// DeleteExistingDimensioning set to true. If AddDimensioning returns null, a translated
    /// "dimension invalid" message is shown, and the transaction is still closed by the using
    /// block.
    /// </summary>
    private void EndAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint endPointViewModelBase)
    {
      if (endPointViewModelBase == null)
      {
        return;
      }

      var tableItemMeasurementOrFormulaViewModel =
        echoDimensionViewModel.ConcreteDimensioningViewModel.TableItemDimensioningViewModel.MeasurementViewModel as ITableItemRefMeasurementOrFormulaBaseViewModel ??
        echoDimensionViewModel.ConcreteDimensioningViewModel.TableItemDimensioningViewModel.FormulaViewModel;

      using (new TransactionUnit(TransactionId.CreateDefaultDimensioningFromSizeSpecificCommand, true))
      {
        //Correct the orientation of all tableItemGradingPoints of the shapeData
        if (startGradingPoint.TableItemGradingPointViewModel.FabricPieceViewModel.ShapeDataViewModel.Items.Count > 1)
        {
          echoDimensionViewModel.Shaping.MeasurementBusiness.CheckAndCorrectOrientationOfGps(
            startGradingPoint.TableItemGradingPointViewModel.FabricPieceViewModel.ShapeDataViewModel,
            startGradingPoint.TableItemGradingPointViewModel,
            endPointViewModelBase.TableItemGradingPointViewModel,
            echoDimensionViewModel.IsHorizontal);
        }

        //Influence our measurements
        if (echoDimensionViewModel.Shaping.MeasurementBusiness.AddDimensioning(
          new NewDimensioningParameter
          {
            TableItemMeasurementOrFormulaViewModel = tableItemMeasurementOrFormulaViewModel,
            StartGradingPointViewModel = startGradingPoint.TableItemGradingPointViewModel,
            EndGradingPointViewModel = endPointViewModelBase.TableItemGradingPointViewModel,
            IsDimensioningHorizontal = echoDimensionViewModel.IsHorizontal,
            DimensioningFactor = echoDimensionViewModel.ConcreteDimensioningViewModel.Factor,
            DeleteExistingDimensioning = true
          }) == null)
        {
          LanvemexMessageBox.Show(Lanvemex.Translation.TranslationManager.Translation["SingleShapeBox_Message_DimensionInvalid"].ToString());
        }          
      }

      // In multi-action mode Reset drops the echo, and StartAction builds a new one from the kept
      // source, so the next click is already handled as Step2.
      if (IsMultiAction)
      {
        Reset();
        StartAction(telrozoSingleShapeVisualHost, sourceDimensionViewModel, endPointViewModelBase.PositionInCm);
      }
      else
      {
        TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.Selection;
      }
    }

    /// <summary>
    /// When the start point is clicked in a different host from the one showing the echo, the echo
    /// visual moves to that host, takes that host's visual offset, and that host becomes the
    /// current one.
    /// </summary>
    private void MiddleAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint clickedPointViewModelBase)
    {
      // If selected shape is different from the one used for the echo
      if (!CurrentActionedTelrozoSingleShapeVisualHost.Equals(telrozoSingleShapeVisualHost))
      {
        if (CurrentActionedTelrozoSingleShapeVisualHost.VisualCollection.Contains(echoDimensionVisual))
        {
          CurrentActionedTelrozoSingleShapeVisualHost.VisualCollection.Remove(echoDimensionVisual);
        }

        telrozoSingleShapeVisualHost.VisualCollection.Add(echoDimensionVisual);
        CurrentActionedTelrozoSingleShapeVisualHost = telrozoSingleShapeVisualHost;
        echoDimensionVisual.VisualOffsetOfDrawingVisual = telrozoSingleShapeVisualHost.VisualOffsetOfDrawingVisuals;
      }

      startGradingPoint = clickedPointViewModelBase;

      // The echo keeps the source's offset from start to end. For example, a source running from
      // (2,3) to (7,3) gives (5,0); with the start clicked at (10,4), the echo end lands at
      // (15,4).
      var dimensionVector = sourceDimensionViewModel.EndGradingPoint.PositionInCm.Subtract(sourceDimensionViewModel.StartGradingPoint.PositionInCm);
      echoDimensionViewModel.StartGradingPoint.PositionInCm = clickedPointViewModelBase.PositionInCm;
      echoDimensionViewModel.EndGradingPoint.PositionInCm = echoDimensionViewModel.StartGradingPoint.PositionInCm.Addition(dimensionVector);
      // The relation line stays hidden while Step2 drags the echo and is turned on once the start
      // is fixed.
      echoDimensionVisual.ShowRelationLineToEndPoint = true;
      echoDimensionVisual.DoFollowTheMouse = true;
      // Marks the valid end points using the source's orientation and the chosen start, then moves
      // to Step3.
      DrawingTargetsHelper.IdentifyTargetsForCopyDimensionStep3(TelrozoViewViewModelBase, sourceDimensionViewModel.IsHorizontal, clickedPointViewModelBase);
      drawingToolStepMode = DrawingToolStepMode.Step3;
    }

    /// <summary>
    /// Does nothing until StartAction has created the echo. When it exists, the dimension is
    /// rebuilt first and then drawn, so the drawing reflects the latest positions.
    /// </summary>
    private void RefreshDimensionEcho()
    {
      if (echoDimensionVisual == null)
      {
        return;
      }

      echoDimensionVisual.CreateDimension();
      echoDimensionVisual.InitiateDrawing();
    }

    /// <summary>
    /// Only Step2 moves the echo. Its start snaps to the point under the mouse if there is one;
    /// otherwise it follows the mouse, converted to centimetres relative to the origin point. The
    /// end is then offset by the source vector. Steps 1 and 3 only redraw.
    /// </summary>
    private void RefreshDimensionEchoPosition(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, Point currentMousePosition, DrawingVisualViewModeled drawingVisualTarget)
    {
      if (echoDimensionVisual == null)
      {
        return;
      }

      var startPoint = echoDimensionViewModel.StartGradingPoint;
      var endPoint = echoDimensionViewModel.EndGradingPoint;

      var dimensionVector = sourceDimensionViewModel.EndGradingPoint.PositionInCm.Subtract(sourceDimensionViewModel.StartGradingPoint.PositionInCm);
      switch (drawingToolStepMode)
      {
        case DrawingToolStepMode.Step2:
        {
          if (drawingVisualTarget != null && drawingVisualTarget.SingleShapePartViewModel is PointViewModelBase pointViewModel)
          {
            startPoint.PositionInCm = pointViewModel.PositionInCm;
          }
          else
          {
            startPoint.PositionInCm = SingleShapeHelper.CalculatePositionRelatedToOriginPoint(telrozoSingleShapeVisualHost, currentMousePosition);
          }

          endPoint.PositionInCm = startPoint.PositionInCm.Addition(dimensionVector);

          break;
        }
        case DrawingToolStepMode.Step1:
          break;
        case DrawingToolStepMode.Step3:
          break;
      }

      RefreshDimensionEcho();
    }

    #endregion Methods

    #region Enums

    /// <summary>
    /// Step1 picks the dimension, Step2 picks the start point and Step3 picks the end point.
    /// </summary>
    private enum DrawingToolStepMode
    {
      Step1,
      Step2,
      Step3
    }

    #endregion Enums
  }
}
