/*
 * A Thumb that rotates the MixedItemBorder held in its DataContext as the user drags around the
 * border's transform origin. DragStarted records the pivot, the starting mouse vector in canvas
 * coordinates and the existing RotateTransform angle. DragDelta sets the transform to that angle
 * plus the rounded angle swept since the start. DragCompleted hands the final angle to the
 * border's ResizeRotateViewModelBase inside a transaction. A DrawingToolInfoController popup opens
 * at the start, follows the pointer during the drag and closes on completion.
 */
using ActiproSoftware.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.ElleMex.Common.Extensions;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.DrawingToolInfo;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;

namespace Lanvemex.Components.UI.ElleMex.Common.FrameworkElements
{
  public class RotateThumb : Thumb
  {
    #region Members

    /// <summary>
    /// Set in DragStarted and read by the later drag events; canvas, centerPoint and startVector
    /// are all in the canvas's coordinate space.
    /// </summary>
    private Canvas canvas;
    private Point centerPoint;
    private MixedItemBorder mixedItemBorder;
    private double initialAngle;
    private RotateTransform rotateTransform;
    private Vector startVector;

    #endregion Members

    #region Constructor

    public RotateThumb()
    {
      DragDelta += RotateThumb_DragDelta;
      DragStarted += RotateThumb_DragStarted;
      DragCompleted += RotateThumb_DragCompleted;
    }

    #endregion Constructor

    #region Methods

    private void RotateThumb_DragStarted(object sender, DragStartedEventArgs e)
    {
      mixedItemBorder = DataContext as MixedItemBorder;

      if (!(mixedItemBorder?.DataContext is ResizeRotateViewModelBase viewModel))
      {
        return;
      }

      DrawingToolInfoController.Show(viewModel);

      if (mixedItemBorder != null)
      {
        canvas = VisualTreeHelperExtended.GetAncestor(mixedItemBorder, typeof(Canvas)) as Canvas;
        if (canvas != null)
        {
          // The pivot is the RenderTransformOrigin scaled to the border's actual size; for
          // example, 200x100 with origin (0.5,0.5) gives (100,50), which is then translated into
          // canvas coordinates.
          centerPoint = mixedItemBorder.TranslatePoint(
            new Point(
              mixedItemBorder.ActualWidth * mixedItemBorder.RenderTransformOrigin.X,
              mixedItemBorder.ActualHeight * mixedItemBorder.RenderTransformOrigin.Y),
              canvas);

          var startPoint = Mouse.GetPosition(canvas);
          startVector = Point.Subtract(startPoint, centerPoint);

          // Seeds the displayed angle before any movement.
          viewModel.CurrentAngle = viewModel.NegatedAngle;

          rotateTransform = mixedItemBorder.RenderTransform as RotateTransform;

          // Without an existing RotateTransform, a zero-angle one is installed so DragDelta has
          // something to rotate.
          if (rotateTransform == null)
          {
            mixedItemBorder.RenderTransform = new RotateTransform(0);
            initialAngle = 0;
          }
          else
          {
            initialAngle = rotateTransform.Angle;
          }
        }
      }
    }

    private void RotateThumb_DragDelta(object sender, DragDeltaEventArgs e)
    {
      if (mixedItemBorder != null && canvas != null)
      {
        var currentPoint = Mouse.GetPosition(canvas);
        var deltaVector = Point.Subtract(currentPoint, centerPoint);

        // Signed angle in degrees between the start and current vectors; rounding keeps the
        // rotation to whole degrees, for example 30 + 44.6 gives 75.
        var angle = Vector.AngleBetween(startVector, deltaVector);

        if (mixedItemBorder.RenderTransform is RotateTransform rotateTransform)
        {
          if (!(mixedItemBorder.DataContext is ResizeRotateViewModelBase viewModel))
          {
            return;
          }

          DrawingToolInfoController.SetWindowPosition(canvas.PointToScreen(currentPoint));

          rotateTransform.Angle = initialAngle + Math.Round(angle, 0);
          // The displayed angle counts down from NegatedAngle by the transform's angle.
          viewModel.CurrentAngle = viewModel.NegatedAngle - rotateTransform.Angle;
        }

        mixedItemBorder.InvalidateMeasure();
      }
    }

    private void RotateThumb_DragCompleted(object sender, DragCompletedEventArgs e)
    {
      if (mixedItemBorder != null && canvas != null)
      {
        if (!(mixedItemBorder.DataContext is ResizeRotateViewModelBase viewModel))
        {
          return;
        }

        if (mixedItemBorder.RenderTransform is RotateTransform rotateTransform)
        {
          using (new TransactionUnit(TransactionId.MoveCanvasItemUnit, true))
          {
            viewModel.RotationCompleted(rotateTransform.Angle);

            // For Telrozo fabric pieces the element's transform goes back to 0 once the view model
            // has the angle.
            if (viewModel is TelrozoFabricPieceViewModel && rotateTransform != null)
            {
              rotateTransform.Angle = 0;
            }
          }
        }
      }

      // Runs even when the drag never set up a border or canvas, so the popup is always closed.
      DrawingToolInfoController.Close();
    }

    #endregion Methods
  }
}
