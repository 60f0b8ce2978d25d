using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members that the grading point creation piece (Vision/GradingPointBusiness.cs) calls: the
    /// new point and its key, the split line and its mirror, the sides of a split pair, the new
    /// pair's mirror dependencies, the contour points, the positions relative to a reference and a
    /// new mark's place.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The sides a split line pair is put on: both left, both right, or the first left and the
        /// second right.
        /// </summary>
        private enum Location
        {
            Left,
            Right,
            Mixed
        }

        /// <summary>
        /// The offsets as shares of the line's size (each 0 where the line has no size on that
        /// axis); null where the line has no size at all.
        /// </summary>
        private Tuple<double, double> GetFactorTextSizeToMm(ITableItemShapeLineViewModel line, double offsetX, double offsetY)
        {
            if (line.LineSizeXInCm == 0.0 && line.LineSizeYInCm == 0.0)
            {
                return null;
            }
            return Tuple.Create(line.LineSizeXInCm == 0.0 ? 0.0 : offsetX / line.LineSizeXInCm, line.LineSizeYInCm == 0.0 ? 0.0 : offsetY / line.LineSizeYInCm);
        }

        /// <summary>
        /// The scale from one shape to another (of another size): the ratios of their widths and
        /// heights (1 where the first has none).
        /// </summary>
        private Tuple<double, double> GetFactorTextSizeToMm(ISingleShapeViewModel singleShape, ISingleShapeViewModel childShape)
        {
            return Tuple.Create(singleShape.Width == 0 ? 1.0 : (double)childShape.Width / singleShape.Width, singleShape.Height == 0 ? 1.0 : (double)childShape.Height / singleShape.Height);
        }

        /// <summary>
        /// The lowest key that no grading point of the table holds.
        /// </summary>
        private Key16 GetUniqueGradingPointKey(ITableRefGradingPoint gradingPoints)
        {
            ushort key = 1;
            while (gradingPoints.ContainsKey((Key16)key))
            {
                key++;
            }
            return (Key16)key;
        }

        /// <summary>
        /// A new grading point of the fabric piece's grading point table, with the key (a free one
        /// where none is given) and the shape type control.
        /// </summary>
        private ITableItemGradingPointViewModel CreateGradingPoint(ITableItemFabricPieceViewModel fabricPiece, Key16 gradingPointKey, Guid shapeTypeControlId)
        {
            ITableGradingPointViewModel table = fabricPiece.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel;
            ITableItemRefGradingPoint item = table.CreateItem();
            item.Key = gradingPointKey == Key16.Empty ? this.GetUniqueGradingPointKey(table.DataTable) : gradingPointKey;
            item.FabricPieceKey = fabricPiece.Key;
            item.ShapeTypeControlId = shapeTypeControlId;
            return table.AddItem(item);
        }

        private ITableItemGradingPointViewModel CreateGradingPoint(ITableItemFabricPieceViewModel fabricPiece)
        {
            return this.CreateGradingPoint(fabricPiece, Key16.Empty, Guid.Empty);
        }

        /// <summary>
        /// The line a new grading point is inserted on and whether after it: the line itself, at
        /// the side asked.
        /// </summary>
        private Tuple<ITableItemShapeLineViewModel, bool> SplitShapeLine(ITableItemShapeLineViewModel shapeLine, bool insertMirrored, bool afterLine)
        {
            return Tuple.Create(shapeLine, afterLine);
        }

        /// <summary>
        /// The line's mirrored twin on the other half (the lines keep theirs); the line
        /// itself where it has none.
        /// </summary>
        private ITableItemShapeLineViewModel CreateMirroredClone(ITableItemShapeLineViewModel shapeLine)
        {
            return shapeLine.ShapeLineMirroredViewModel ?? shapeLine;
        }

        /// <summary>
        /// Whether the point follows the fabric piece's contour (a contour dependency).
        /// </summary>
        private bool IsContour(ITableItemGradingPointViewModel gradingPoint)
        {
            return gradingPoint != null && gradingPoint.GradingPointDependenciesCollection.Any(d => d.Kind == GradingPointDependendyKind.FabricPieceContour);
        }

        private bool IsContour(ITableItemShapeLineViewModel shapeLine)
        {
            return shapeLine != null && this.IsContour(shapeLine.TableItemGradingPointViewModel);
        }

        /// <summary>
        /// The main point of the point's contour dependency; null where it has none.
        /// </summary>
        private ITableItemGradingPointViewModel GetContourParent(ITableItemGradingPointViewModel gradingPoint)
        {
            IGradingPointDependencyViewModel dependency = gradingPoint?.GradingPointDependenciesCollection.FirstOrDefault(d => d.Kind == GradingPointDependendyKind.FabricPieceContour);
            return dependency == null ? null : gradingPoint.TableGradingPointViewModel.Items.FirstOrDefault(g => g.Key == dependency.GradingPointDependencyData.MainGradingPointKey);
        }

        /// <summary>
        /// The new pair mirrored over the axis point (the given last point where there is one): a
        /// mirror dependency of the point on its partner, in the orientation, and of the partner on
        /// the point where both are asked.
        /// </summary>
        private void DependentGradingPoints(ITableItemGradingPointViewModel axis, ITableItemGradingPointViewModel gradingPoint, ITableItemGradingPointViewModel mirrored, bool both, GradingPointDependencyOrientation orientation = GradingPointDependencyOrientation.OnVerticalAxis, ITableItemGradingPointViewModel last = null)
        {
            AddMirrorDependency(gradingPoint, mirrored, last ?? axis, orientation);
            if (both)
            {
                AddMirrorDependency(mirrored, gradingPoint, last ?? axis, orientation);
            }
        }

        private static void AddMirrorDependency(ITableItemGradingPointViewModel gradingPoint, ITableItemGradingPointViewModel mirrored, ITableItemGradingPointViewModel axis, GradingPointDependencyOrientation orientation)
        {
            if (gradingPoint == null || mirrored == null || axis == null)
            {
                return;
            }
            IGradingPointDependencyRef dependency = gradingPoint.CreateDependency(GradingPointDependendyKind.Mirror);
            dependency.KindMirrorGradingPointMirrored = mirrored.Key;
            dependency.KindMirrorGradingPointAxis = axis.Key;
            dependency.Orientation = orientation;
            gradingPoint.AddDependency(dependency);
        }

        /// <summary>
        /// The points that the line's two end points follow by position, with the orientation of
        /// each dependency.
        /// </summary>
        private IEnumerable<Tuple<ITableItemGradingPointViewModel, GradingPointDependencyOrientation>> FindLastGradingPoints(ITableItemGradingPointViewModel first, ITableItemGradingPointViewModel last)
        {
            return new[] { first, last }
                .Where(g => g != null)
                .SelectMany(g => g.GradingPointDependenciesCollection)
                .Where(d => d.Kind == GradingPointDependendyKind.Position && d.KindPositionGradingPointViewModel != null)
                .Select(d => Tuple.Create(d.KindPositionGradingPointViewModel, d.Orientation))
                .ToList();
        }

        /// <summary>
        /// Puts a split line pair on its halves: both on the left or right half, or (mixed) the
        /// first on the left and the second on the right.
        /// </summary>
        private void SetShapeLineLocation(ITableItemShapeLineViewModel shapeLine, ITableItemShapeLineViewModel other, Location location)
        {
            if (shapeLine != null)
            {
                shapeLine.LineLocationForMainLine = location == Location.Right ? LineLocation.RightHalf : LineLocation.LeftHalf;
            }
            if (other != null)
            {
                other.LineLocationForMainLine = location == Location.Left ? LineLocation.LeftHalf : LineLocation.RightHalf;
            }
        }

        /// <summary>
        /// The X at the offset from the reference: towards smaller values on the left half (or in
        /// an inverted element, not both).
        /// </summary>
        private double GetFracX(double reference, double offset, bool inverted, LineLocation location)
        {
            return (inverted ^ (location == LineLocation.LeftHalf)) ? reference - offset : reference + offset;
        }

        private double GetFracY(double reference, double offset)
        {
            return reference + offset;
        }

        /// <summary>
        /// The marks of the line's shape placed again at their grading points.
        /// </summary>
        private void UpdateGradingPointPosition(ITableItemShapeLineViewModel shapeLine)
        {
            if (shapeLine != null)
            {
                ((ISingleShapeBusiness)(object)this).UpdateGradingPointMarks(shapeLine.SingleShapeViewModel);
            }
        }

        /// <summary>
        /// A new mark placed at its offset (its target so far) from its grading point's position
        /// in the shape; left at the offset where the point has no position there yet.
        /// </summary>
        private void SetShapeMarkPosition(ITableItemRefShapeMark shapeMark, ISingleShapeViewModel singleShape, ITableItemShapeLineViewModel shapeLine)
        {
            ITableItemGradingPointViewModel gradingPoint = singleShape.FabricPieceViewModel.GetGradingPoints().FirstOrDefault(g => g.Key == shapeMark.GradingPointKey);
            ITableItemRefPositionInfoBaseViewModel position = gradingPoint?.GetRefPositionInfoBaseVm(singleShape.ShapeSizeItemViewModel);
            if (position == null)
            {
                return;
            }
            shapeMark.SetAndMoveTargetPoint(new Position<double>(position.AbsolutePositionXInCm + shapeMark.TargetPositionInCm.X, position.AbsolutePositionYInCm + shapeMark.TargetPositionInCm.Y));
        }

        /// <summary>
        /// A position group number that no mark of the fabric piece's shapes holds yet.
        /// </summary>
        private int GetSharedRef(ITableItemFabricPieceViewModel fabricPiece)
        {
            return fabricPiece.GetSingleShapeViewModels().SelectMany(s => s.TableShapeMarkViewModel.DataTable).Select(m => m.MarkPositionSharedRef).DefaultIfEmpty(0).Max() + 1;
        }
    }
}
