using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members of the single shape business's copy and line pieces (SingleShapeBusiness.PointAndShapeCopies.cs)
    /// that they call.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The insert point number a new mark of the fabric piece is named by: one above the highest
        /// that a mark of the piece's shapes holds.
        /// </summary>
        private int GetInsertPointNumber(ITableItemFabricPieceViewModel fabricPiece)
        {
            return fabricPiece.GetSingleShapeViewModels()
                .SelectMany(shape => shape.TableShapeMarkViewModel.Items)
                .Select(mark => mark.DataItem.OrientationPointName)
                .DefaultIfEmpty(0)
                .Max() + 1;
        }

        /// <summary>
        /// Sets the mark's offset from the line it refers to, worked out from the position just set:
        /// its distance from the line's position, or, with no line, from the shape's origin.
        /// </summary>
        private void SetOffsetForMarkValue(ITableItemRefShapeMark mark, ISingleShapeViewModel singleShape, ITableItemRefShapeLine line)
        {
            Position<double> position = mark.AbsolutePositionInCm;
            mark.OffsetInUnitAtShapeLine = line == null
                ? position
                : new Position<double>(position.X - line.AbsolutePositionInCm.X, position.Y - line.AbsolutePositionInCm.Y);
        }

        /// <summary>
        /// The position the line, drawn from the given one, ends at: its offset across, its length
        /// along.
        /// </summary>
        private Position<double> MovePosition(Position<double> position, IShapeElement element, ITableItemRefShapeLine line)
        {
            return new Position<double>(position.X + line.Offset, position.Y + line.Length);
        }

        /// <summary>
        /// Gives the dependent point a position dependency on the source point in the direction, relative
        /// to the reference point, as the grading point business joins two points; with an update the
        /// dependent point's shapes are updated.
        /// </summary>
        private void AddDependency(ITableItemGradingPointViewModel dependentPoint, ITableItemGradingPointViewModel sourcePoint, bool withUpdate, GradingPointDependencyOrientation orientation, ITableItemGradingPointViewModel referencePoint)
        {
            IGradingPointDependencyRef dependency = dependentPoint.CreateDependency(GradingPointDependendyKind.Position);
            dependency.KindPositionGradingPoint = sourcePoint.Key;
            dependency.Orientation = orientation;
            if (referencePoint != null)
            {
                dependency.ReferencedPointId = referencePoint.DataItem.PointId;
            }
            dependentPoint.AddDependency(dependency);
            if (withUpdate)
            {
                foreach (ISingleShapeViewModel shape in dependentPoint.FabricPieceViewModel.GetSingleShapeViewModels())
                {
                    ((ISingleShapeBusiness)(object)this).UpdateShapeLine(shape, false, true, false, dependentPoint);
                }
            }
        }

        /// <summary>
        /// Points the shape's marks at the grading points that replace theirs in the copy (the lookup
        /// VerifyGradingPoints fills for the lines).
        /// </summary>
        private void MarkVerification(ISingleShapeViewModel singleShape, Dictionary<Key16, Key16> lookupGradingPoint)
        {
            foreach (ITableItemShapeMarkViewModel mark in singleShape.TableShapeMarkViewModel.Items)
            {
                if (lookupGradingPoint.TryGetValue(mark.GradingPointKey, out Key16 newKey))
                {
                    mark.GradingPointKey = newKey;
                }
            }
        }
    }
}
