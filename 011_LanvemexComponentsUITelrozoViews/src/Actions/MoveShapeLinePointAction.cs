/*
 * Drags a main shape line point, and its mirrored twin when it has one, through the grading-point
 * move base. While the drag lasts, the regular main shape lines at the point are taken out of the
 * host and replaced by temporary echo lines to the neighbouring points. Each MoveTo redraws every
 * echo after the base step, and MoveCompleted removes them all. The constructor must assign
 * MirroredPoint before removing lines, since the removal also covers the twin's lines.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.ExtensionMethods;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Actions
{
    internal class MoveShapeLinePointAction : MoveGradingPointActionBase<MainShapeLinePoint>
    {
        internal MoveShapeLinePointAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            MainShapeLinePoint movingMainShapeLinePoint)
            : base(telrozoSingleShapeVisualHost, movingMainShapeLinePoint)
        {
            CreateShapeLineEcho(telrozoSingleShapeVisualHost, movingMainShapeLinePoint);
            var mainLinePointViewModel = movingMainShapeLinePoint.MainShapeLinePointViewModel;
            var mirroredGradingPoint = movingMainShapeLinePoint.MainShapeLinePointViewModel.Shaping.GradingPointBusiness
                .GetMirroredGradingPointOfVerticalOriginAxis(movingMainShapeLinePoint.MainShapeLinePointViewModel.TableItemGradingPointViewModel);
            // A twin is only looked for when the point is flagged as mirrored and the business
            // layer returns a counterpart grading point.
            if (mainLinePointViewModel.TableItemGradingPointViewModel.IsMirroredOnVerticalOriginAxis && mirroredGradingPoint != null)
            {
                var mainShapeLinePoints = telrozoSingleShapeVisualHost.VisualCollection.OfType<MainShapeLinePoint>().Where(item => ((MainShapeLinePointViewModel)item.SingleShapePartViewModel).ShapeElement.Equals(mainLinePointViewModel.ShapeElement)).ToList();
                // The counterpart is searched only among points of the same shape element; if none
                // matches, no second echo is made.
                MirroredPoint = mainShapeLinePoints.FirstOrDefault(item => ((MainShapeLinePointViewModel)item.SingleShapePartViewModel).TableItemGradingPointViewModel.Equals(mirroredGradingPoint));
                if (MirroredPoint != null)
                {
                    CreateShapeLineEcho(telrozoSingleShapeVisualHost, MirroredPoint);
                }
            }
            // Runs after MirroredPoint is assigned because GradingPointsToRemove reads it.
            RemoveOriginMainShapeLines();
        }

        public override void MoveTo(Point delta)
        {
            base.MoveTo(delta);
            // Every echo in the host is redrawn after the base has moved the point or points.
            TelrozoSingleShapeVisualHost.VisualCollection.OfType<MainShapeLineEcho>().ForEach(item => item.InitiateDrawing());
        }

        public override void MoveCompleted()
        {
            base.MoveCompleted();
            var shapeLineEchos = TelrozoSingleShapeVisualHost.VisualCollection.OfType<MainShapeLineEcho>().ToList();
            // Echoes live only for the drag; ToList copies them before RemoveRange changes the
            // collection.
            TelrozoSingleShapeVisualHost.VisualCollection.RemoveRange(shapeLineEchos);
        }

        /// <summary>
        /// Adds two echoes for one point: from its preceding point to it, and from it to its
        /// following point, both taken from the points of the same shape element. Adds nothing if
        /// the visual is not a MainShapeLinePoint with a MainShapeLinePointViewModel.
        /// </summary>
        private void CreateShapeLineEcho(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, GradingPointBase gradingPointBaseToMove)
        {
            var shapeLinePointToMove = gradingPointBaseToMove as MainShapeLinePoint;
            var shapeLinePointViewModelToMove = shapeLinePointToMove?.SingleShapePartViewModel as MainShapeLinePointViewModel;
            if (shapeLinePointViewModelToMove == null)
            {
                return;
            }
            var mainShapeLinePoints = telrozoSingleShapeVisualHost.VisualCollection.OfType<MainShapeLinePoint>().Where(item => ((MainShapeLinePointViewModel)item.SingleShapePartViewModel).ShapeElement.Equals(shapeLinePointViewModelToMove.ShapeElement)).ToList();
            // The predecessor is the point whose next line is the moved point's own line and which
            // lies on the same half.
            var firstPoint = mainShapeLinePoints.FirstOrDefault(c => c.MainShapeLinePointViewModel.NextMainShapeLineViewModel != null && c.MainShapeLinePointViewModel.NextMainShapeLineViewModel.Equals(shapeLinePointViewModelToMove.MainShapeLineViewModel) &&
                                                                     c.MainShapeLinePointViewModel.IsLocationLeftHalf.Equals(shapeLinePointToMove.MainShapeLinePointViewModel.IsLocationLeftHalf));
            if (firstPoint == null)
            {
                // With no predecessor, elements other than RegularShapeElement wrap to the last
                // point; for a regular element, the echo's start stays null.
                if (!shapeLinePointToMove.MainShapeLinePointViewModel.ShapeElement.ShapeElementType.Equals(ShapeElementType.RegularShapeElement))
                {
                    firstPoint = mainShapeLinePoints.Last();
                }
            }
            var mainShapeLine = new MainShapeLineEcho(TelrozoSingleShapeVisualHost) { StartMainShapeLinePoint = firstPoint, EndMainShapeLinePoint = shapeLinePointToMove };
            telrozoSingleShapeVisualHost.VisualCollection.Add(mainShapeLine);

            if (shapeLinePointViewModelToMove.IsLastGradingPoint)
            {
                // The other last-grading-point visuals leave the host. The local list was built
                // earlier and still holds them, so the lookups below can still pick them.
                mainShapeLinePoints.Where(item => item.TelrozoGradingPoint.IsLastGradingPoint && !item.Equals(shapeLinePointToMove)).ForEach(item => telrozoSingleShapeVisualHost.VisualCollection.Remove(item));
            }

            var mainShapeLineEcho = new MainShapeLineEcho(TelrozoSingleShapeVisualHost);
            var nextMainShapeLineViewModel = shapeLinePointViewModelToMove.NextMainShapeLineViewModel;
            MainShapeLinePoint nextMainShapeLinePoint = null;
            if (shapeLinePointViewModelToMove.IsLastGradingPoint)
            {
                // Among several last grading points, the follower is the point whose next line
                // equals the moved point's next line and whose half matches that line's
                // IsLocationLeftHalf.
                if (mainShapeLinePoints.Count(item => item.TelrozoGradingPoint.IsLastGradingPoint) > 1)
                {
                    nextMainShapeLinePoint = mainShapeLinePoints.FirstOrDefault(item => ((MainShapeLinePointViewModel)item.SingleShapePartViewModel).NextMainShapeLineViewModel != null && ((MainShapeLinePointViewModel)item.SingleShapePartViewModel).NextMainShapeLineViewModel.Equals(nextMainShapeLineViewModel) && ((MainShapeLinePointViewModel)item.SingleShapePartViewModel).IsLocationLeftHalf == nextMainShapeLineViewModel.IsLocationLeftHalf);
                }
            }

            if (nextMainShapeLinePoint == null)
            {
                // Otherwise, the follower is the point owning the moved point's next line; if none
                // does, the echo wraps to the list's first point.
                nextMainShapeLinePoint = mainShapeLinePoints.FirstOrDefault(item => item.SingleShapePartViewModel != null && ((MainShapeLinePointViewModel)item.SingleShapePartViewModel).MainShapeLineViewModel.Equals(nextMainShapeLineViewModel));
            }

            if (nextMainShapeLinePoint != null)
            {
                mainShapeLineEcho.EndMainShapeLinePoint = nextMainShapeLinePoint;
            }
            else
            {
                mainShapeLineEcho.EndMainShapeLinePoint = mainShapeLinePoints.First();
            }
            mainShapeLineEcho.StartMainShapeLinePoint = shapeLinePointToMove;
            telrozoSingleShapeVisualHost.VisualCollection.Add(mainShapeLineEcho);
        }

        /// <summary>
        /// Lazily yields the grading points whose lines are removed at drag start: the moved
        /// point's own and its next line's, then the same pair for MirroredPoint when that is a
        /// main shape line point.
        /// </summary>
        private IEnumerable<ITableItemGradingPointViewModel> GradingPointsToRemove()
        {
            var mainLinePointViewModel = DrawingVisual.MainShapeLinePointViewModel;
            if (mainLinePointViewModel == null)
            {
                yield break;
            }
            yield return mainLinePointViewModel.TableItemGradingPointViewModel;
            if (mainLinePointViewModel.NextMainShapeLineViewModel != null)
            {
                yield return mainLinePointViewModel.NextMainShapeLineViewModel.TableItemGradingPointViewModel;
            }
            if (MirroredPoint == null)
            {
                yield break;
            }
            if ((mainLinePointViewModel = MirroredPoint.SingleShapePartViewModel as MainShapeLinePointViewModel) == null)
            {
                yield break;
            }
            yield return mainLinePointViewModel.TableItemGradingPointViewModel;
            if (mainLinePointViewModel.NextMainShapeLineViewModel != null)
            {
                yield return mainLinePointViewModel.NextMainShapeLineViewModel.TableItemGradingPointViewModel;
            }
        }

        private IEnumerable<MainShapeLine> LinesToRemove()
        {
            // all mainshapelines of the same ShapeElement type
            IEnumerable<MainShapeLine> mainShapeLines = TelrozoSingleShapeVisualHost.VisualCollection.OfType<MainShapeLine>().Where(c => c.MainShapeLineViewModel.ShapeElement.ShapeElementType
                .Equals(DrawingVisual.MainShapeLinePointViewModel.ShapeElement.ShapeElementType));
            // all gradingpoints belonging to MainShapeLines of current ShapeElement which should be removed
            IEnumerable<ITableItemGradingPointViewModel> gradingPointsToRemove = GradingPointsToRemove();
            // Lines qualify by shape element type, not by the element itself. Contains re-runs the
            // lazy GradingPointsToRemove for each line.
            return mainShapeLines.Where(item => gradingPointsToRemove.Contains(((MainShapeLineViewModel)item.SingleShapePartViewModel).TableItemGradingPointViewModel));
        }

        private void RemoveOriginMainShapeLines()
        {
            // ToList materializes the matches first, since the query reads the VisualCollection
            // that Remove modifies.
            LinesToRemove().ToList().ForEach(item => TelrozoSingleShapeVisualHost.VisualCollection.Remove(item));
        }
    }
}
