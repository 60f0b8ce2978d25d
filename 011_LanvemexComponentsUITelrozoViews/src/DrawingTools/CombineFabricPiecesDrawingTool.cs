/*
 * Runs a four-click workflow that picks two pairs of grading points and then combines two fabric
 * pieces. OnMouseLeftButtonDown picks the step by checking which point and echo properties are
 * still null: the first click starts, the second ends the first pair, the third starts the second
 * pair and the fourth finishes. While a pair's end is unset, mouse moves stretch its echo line
 * from the start point to the cursor. Undo/redo is switched off from StartAction until EndAction
 * or Reset. Each step asks DrawingTargetsHelper to mark which points may be clicked next.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.ITelrozoViews;
using Lanvemex.Extensions;
using ActiproSoftware.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
    internal class CombineFabricPiecesDrawingTool : DrawingToolBase
    {
        public CombineFabricPiecesDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase) : base(telrozoViewViewModelBase, MouseCursorResource.CombineFabricPieces)
        {
        }

        /// <summary>
        /// Rubber-band line for the first pair, set on the first click; while it exists and
        /// EndGradingPoint1 is null, OnMouseMove drags its end.
        /// </summary>
        private CombinePointsEcho PointsEcho1 { get; set; }

        /// <summary>
        /// Rubber-band line for the second pair; while it is null after EndGradingPoint1 is set,
        /// the next click starts the second pair.
        /// </summary>
        private CombinePointsEcho PointsEcho2 { get; set; }

        /// <summary>
        /// Grading point of the first click, passed first to CombineFabricPieces and used to
        /// compute targets for steps 2 and 3.
        /// </summary>
        private ITelrozoGradingPoint StartGradingPoint1 { get; set; }

        /// <summary>
        /// Set on the second click; while it is null, the next click completes the first pair.
        /// </summary>
        private ITelrozoGradingPoint EndGradingPoint1 { get; set; }

        /// <summary>
        /// Set on the third click and passed second to CombineFabricPieces.
        /// </summary>
        private ITelrozoGradingPoint StartGradingPoint2 { get; set; }

        private ITelrozoGradingPoint EndGradingPoint2 { get; set; }

        /// <summary>
        /// Fabric piece whose active single shape belongs to the host clicked for the first pair's
        /// end, or null if none matches.
        /// </summary>
        private TelrozoFabricPieceViewModel RightTelrozoFabricPieceViewModel { get; set; }

        #region Private Methods

        internal override void OnMouseMove(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseEventArgs e)
        {
            // Position relative to the host under the mouse, used for hover hit-testing and, once
            // offset, for the echo end points.
            var actionedPosition = e.GetPosition(telrozoSingleShapeVisualHost);

            HitTestAndHighlightingNew(telrozoSingleShapeVisualHost, actionedPosition, null);

            // Only the host where the action started drags the echo, so moving over another
            // piece's host leaves the line where it was last drawn.
            if (PointsEcho1 != null && EndGradingPoint1 == null && IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
            {
                var offset = CurrentActionedTelrozoSingleShapeVisualHost.VisualOffsetOfDrawingVisuals;

                // Subtracting the host's drawing-visual offset puts the cursor in the echo's
                // coordinate space, e.g. cursor (120,80) with offset (50,30) gives end point
                // (70,50).
                PointsEcho1.EndPoint = actionedPosition.Subtract(offset);
                PointsEcho1.InitiateDrawing();
            }

            if (PointsEcho2 != null && EndGradingPoint2 == null && IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
            {
                var offset = CurrentActionedTelrozoSingleShapeVisualHost.VisualOffsetOfDrawingVisuals;

                PointsEcho2.EndPoint = actionedPosition.Subtract(offset);
                PointsEcho2.InitiateDrawing();
            }


            // Marked handled on every move, even when no echo changes.
            e.Handled = true;
        }

        internal override void OnMouseLeftButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Clicks that are not on a grading point visual are ignored and leave the current step
            // unchanged.
            var clickedGradingPoint = (telrozoSingleShapeVisualHost.DrawingVisualUnderMouse as DrawingVisualViewModeled)?.SingleShapePartViewModel as ITelrozoGradingPoint;
            if (clickedGradingPoint == null)
            {
                return;
            }

            if (!IsActive)
            {
                StartAction(telrozoSingleShapeVisualHost, clickedGradingPoint);
                return;
            }

            if (EndGradingPoint1 == null)
            {
                EndGradingPoint1Action(telrozoSingleShapeVisualHost, clickedGradingPoint);
                return;
            }

            if (PointsEcho2 == null)
            {
                StartGradingPoint2Action(telrozoSingleShapeVisualHost, clickedGradingPoint);
                return;
            }

            if (EndGradingPoint2 == null)
            {
                // Used when no Canvas ancestor exists; the position on the first Canvas up, the grading
                // view's items canvas that places each piece at its grading view position, is passed
                // on to the combine call.
                var uiPointerPositionRelativeToScreen = new Point(100, 100);
                var ancestor = ActiproSoftware.Windows.Media.VisualTreeHelperExtended.GetAncestor(telrozoSingleShapeVisualHost, typeof(Canvas));
                // A null result from GetAncestor also fails this type test, so the default
                // position is kept.
                if (ancestor is IInputElement)
                {
                    uiPointerPositionRelativeToScreen = mouseButtonEventArgs.GetPosition(ancestor as IInputElement);
                }

                EndAction(clickedGradingPoint, uiPointerPositionRelativeToScreen);
            }
        }

        internal override void Reset()
        {
            // Turns undo/redo back on, so cancelling partway through does not leave it disabled.
            DependencyInjectionFactory.GetInstance<ITransactionManager>().IsUndoRedoDisabled = false;

            // The echoes are copied to a list before removal; if no action ever started, the host
            // is null and nothing is removed.
            var combinePointsEchos = CurrentActionedTelrozoSingleShapeVisualHost?.VisualCollection.OfType<CombinePointsEcho>().ToList();
            CurrentActionedTelrozoSingleShapeVisualHost?.VisualCollection.RemoveRange(combinePointsEchos);

            base.Reset();

            // Nulling the echoes and points makes the null checks in OnMouseLeftButtonDown match a
            // fresh sequence again.
            PointsEcho1 = null;
            PointsEcho2 = null;

            StartGradingPoint1 = null;
            EndGradingPoint1 = null;
            StartGradingPoint2 = null;
            EndGradingPoint2 = null;

            // Marks the points that are valid for a first click.
            DrawingTargetsHelper.IdentifyTargetsForCombineFabricPiecesStep1(TelrozoViewViewModelBase);
        }

        internal void StartAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint clickedGradingPoint)
        {
            // With IsActive set, later clicks go past StartAction to the later steps.
            IsActive = true;

            // Both echoes are added to this host, and only this host's mouse moves drag them.
            CurrentActionedTelrozoSingleShapeVisualHost = telrozoSingleShapeVisualHost;

            DependencyInjectionFactory.GetInstance<ITransactionManager>().IsUndoRedoDisabled = true;

            StartGradingPoint1 = clickedGradingPoint;

            // Points Echo
            PointsEcho1 = new CombinePointsEcho(telrozoSingleShapeVisualHost)
            {
                StartPoint = clickedGradingPoint.PositionInCm.InvertY()
            };

            CurrentActionedTelrozoSingleShapeVisualHost.VisualCollection.Add(PointsEcho1);

            // Step 2 targets are worked out from the first pair's start point.
            DrawingTargetsHelper.IdentifyTargetsForCombineFabricPiecesStep2(TelrozoViewViewModelBase, StartGradingPoint1);
        }

        private void EndGradingPoint1Action(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint clickedGradingPoint)
        {
            EndGradingPoint1 = clickedGradingPoint;

            // Find the Right fabric Piece
            var rightSingleShapeViewModel = SingleShapeHelper.GetSingleShapeViewModel(telrozoSingleShapeVisualHost);

            var allFabricPieceViewModels = TelrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>().ToList();
            RightTelrozoFabricPieceViewModel = allFabricPieceViewModels.FirstOrDefault(c => c.ActiveTelrozoSingleShapeViewModel.Equals(rightSingleShapeViewModel));

            // Step 3 targets are also worked out from StartGradingPoint1.
            DrawingTargetsHelper.IdentifyTargetsForCombineFabricPiecesStep3(TelrozoViewViewModelBase, StartGradingPoint1);
        }

        private void StartGradingPoint2Action(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint clickedGradingPoint)
        {
            // Points Echo
            PointsEcho2 = new CombinePointsEcho(telrozoSingleShapeVisualHost)
            {
                StartPoint = clickedGradingPoint.PositionInCm.InvertY()
            };

            // Added to the host stored in StartAction, not necessarily the clicked one, so Reset
            // removes both echoes from that host.
            CurrentActionedTelrozoSingleShapeVisualHost.VisualCollection.Add(PointsEcho2);
            StartGradingPoint2 = clickedGradingPoint;

            // Step 4 targets are worked out from the first pair's end point.
            DrawingTargetsHelper.IdentifyTargetsForCombineFabricPiecesStep4(TelrozoViewViewModelBase, EndGradingPoint1);
        }

        private void EndAction(ITelrozoGradingPoint clickedGradingPoint, Point uiPosition)
        {
            // Undo/redo is turned back on before the transaction opens, so the combine runs with
            // it enabled.
            DependencyInjectionFactory.GetInstance<ITransactionManager>().IsUndoRedoDisabled = false;
            using (new TransactionUnit(TransactionId.TMG_FabricPiece_CombineFabricPieces))
            {
                // Argument order is first-pair start, second-pair start, first-pair end, then the
                // final clicked point, followed by the canvas position.
                TelrozoViewViewModelBase.Shaping.FabricPieceBusiness.CombineFabricPieces(
                    StartGradingPoint1.TableItemGradingPointViewModel,
                    StartGradingPoint2.TableItemGradingPointViewModel,
                    EndGradingPoint1.TableItemGradingPointViewModel,
                    clickedGradingPoint.TableItemGradingPointViewModel,
                    uiPosition);
            }

            // In multi-action mode the tool goes back to step 1; otherwise the active tool is
            // switched off.
            if (IsMultiAction)
            {
                Reset();
            }
            else
            {
                TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.None;
            }
        }

        #endregion
    }
}
