using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The pattern business's placing of the shape elements of the fabric pieces (the fabric piece
    /// business's element copy, move, removal and new pieces call it): an element's number in its
    /// type is its <see cref="IShapeElement.ZIndex"/>, its place its anchor's element position, and
    /// its positions are recalculated by the single shape business's shape update.
    /// </summary>
    internal sealed class ShapeElementPositioner
    {
        private readonly PatternBusiness patternBusiness;

        public ShapeElementPositioner(PatternBusiness patternBusiness)
        {
            this.patternBusiness = patternBusiness;
        }

        /// <summary>
        /// The next number of an element of the type on the piece: one more than the highest its
        /// elements of that type have in any of its shapes (1 for the first).
        /// </summary>
        public int GetNextNumberInTypeForShapeElement(ITableItemFabricPieceViewModel fabricPiece, ShapeElementType shapeElementType)
        {
            var numbers = fabricPiece.GetSingleShapeViewModels()
                .SelectMany(shape => shape.SingleShape.AllShapeElements)
                .Where(element => element.ShapeElementType == shapeElementType)
                .Select(element => element.ZIndex)
                .ToList();
            return numbers.Count == 0 ? 1 : numbers.Max() + 1;
        }

        /// <summary>
        /// The element copied into the target shape: a new element of its type and mirror type,
        /// numbered, with a main line for each of its lines on the copied grading point (the key
        /// map's, else the same), at the line's place moved by the position.
        /// </summary>
        public void MirrorShapeElementFromSameGradingPoints(IShapeElementViewModel sourceElement, ISingleShapeViewModel targetShape, int number,
            Dictionary<Key16, Key16> oldNewGradingPointKeys, Position<double> elementPosition)
        {
            var singleShape = targetShape.SingleShape;
            var newElement = singleShape.CreateAdditionalShapeElement(sourceElement.ShapeElementType);
            newElement.Name = sourceElement.Name;
            newElement.MirrorType = sourceElement.MirrorType;
            newElement.ZIndex = number;
            var shapeLineTable = singleShape.TableShapeLine;
            var shapeLineKeys = newElement.ShapeLineKeys.ToList();
            foreach (var sourceLine in sourceElement.ShapeLinesRef)
            {
                var newLine = shapeLineTable.CreateItem();
                newLine.Key = shapeLineTable.GetFreeMainKey();
                sourceLine.CopyAttributesTo(newLine);
                newLine.LineLocationForMainLine = sourceLine.LineLocationForMainLine;
                newLine.GradingPointKey = oldNewGradingPointKeys.TryGetValue(sourceLine.GradingPointKey, out var newKey) ? newKey : sourceLine.GradingPointKey;
                newLine.AbsolutePositionInCm = new Position<double>(sourceLine.AbsolutePositionInCm.X + elementPosition.X, sourceLine.AbsolutePositionInCm.Y + elementPosition.Y);
                shapeLineTable.Add(newLine);
                shapeLineKeys.Add(newLine.Key);
            }

            newElement.ShapeLineKeys = shapeLineKeys.ToArray();
            var anchor = sourceElement.ShapeElement.ElementAnchorRef.PositionElement;
            newElement.ElementAnchorRef.PositionElement = new Position<double>(anchor.X + elementPosition.X, anchor.Y + elementPosition.Y);
        }

        /// <summary>
        /// The positions of the shape's elements recalculated: the single shape business's shape
        /// update with the positions reset.
        /// </summary>
        public void RecalculatePositionsForFabricPartShapeElements(ISingleShapeViewModel singleShape)
        {
            patternBusiness.ShapesBusiness.UpdateShapeLine(singleShape, true, true, true, null);
        }

        /// <summary>
        /// The element at the index of the shape's elements removed from the shape; the grading
        /// points of its lines are added to the set.
        /// </summary>
        public void RemoveShapeElementFromSizePart(ISingleShapeViewModel singleShape, int index, ref HashSet<Key16> associatedGradingPoints)
        {
            var elements = singleShape.ShapeElementViewModelCollection.ToList();
            if (index < 0 || index >= elements.Count)
            {
                return;
            }

            var element = elements[index];
            foreach (var shapeLine in element.ShapeLinesRef)
            {
                associatedGradingPoints.Add(shapeLine.GradingPointKey);
            }

            singleShape.RemoveAdditionalShapeElement(element.ShapeElement);
        }

        /// <summary>
        /// The element's lines moved by the offset; with the anchor, its anchor too.
        /// </summary>
        public void MoveShapeElement(IShapeElementViewModel shapeElement, Point offset, bool withAnchor)
        {
            foreach (var shapeLine in shapeElement.ShapeLinesRef)
            {
                shapeLine.AbsolutePositionInCm = new Position<double>(shapeLine.AbsolutePositionInCm.X + offset.X, shapeLine.AbsolutePositionInCm.Y + offset.Y);
            }

            if (withAnchor)
            {
                var anchor = shapeElement.ShapeElement.ElementAnchorRef;
                anchor.PositionElement = new Position<double>(anchor.PositionElement.X + offset.X, anchor.PositionElement.Y + offset.Y);
            }
        }

        /// <summary>
        /// The shape's elements of the type whose lines run through the grading points moved by the
        /// offset (its X turned where mirroring), each numbered with the number given, the anchor
        /// moved with them where asked.
        /// </summary>
        public void MoveShapeElementsOfSingleShapeWhereGradingPointMovedTo(ISingleShapeViewModel singleShape, ShapeElementType shapeElementType, bool withAnchor,
            int number, List<ITableItemRefGradingPoint> gradingPoints, Position<double> offset, bool isMirroring)
        {
            var keys = new HashSet<Key16>(gradingPoints.Select(gradingPoint => gradingPoint.Key));
            var move = new Point(isMirroring ? -offset.X : offset.X, offset.Y);
            foreach (var element in singleShape.ShapeElementViewModelCollection.Where(element => element.ShapeElementType == shapeElementType).ToList())
            {
                if (!element.ShapeLinesRef.Any(shapeLine => keys.Contains(shapeLine.GradingPointKey)))
                {
                    continue;
                }

                MoveShapeElement(element, move, withAnchor);
                element.ZIndex = number;
            }
        }

        /// <summary>
        /// An element of the type placed on the shape: the outline on the shape's base element, any
        /// other type a new element, numbered, anchored at the position, with a main line on each
        /// grading point given (none where none are given).
        /// </summary>
        public void PositionItem(ISingleShapeViewModel singleShapeViewModel, ShapeElementType shapeElementType, bool sizeDependent, int number,
            List<ITableItemRefGradingPoint> gradingPoints, Position<double> position, bool isNew)
        {
            var singleShape = singleShapeViewModel.SingleShape;
            var gradingTable = singleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint;
            if (gradingPoints != null && gradingPoints.Count > 0)
            {
                patternBusiness.ShapeRepository.SetPolyShape(singleShapeViewModel, shapeElementType, gradingTable,
                    gradingPoints.Select(gradingPoint => System.Tuple.Create(gradingPoint, position, SteppingHeight.End)).ToList(), new Position<double>(), Key16.Empty);
                return;
            }

            var element = shapeElementType == ShapeElementType.Base
                ? singleShape.BaseShapeElement ?? singleShape.CreateBaseShapeElement()
                : singleShape.CreateAdditionalShapeElement(shapeElementType);
            element.ZIndex = number;
            element.ElementAnchorRef.PositionElement = position;
        }

        /// <summary>
        /// The shape's outline begun at the position: a main line of the grading point of the key on
        /// its base element.
        /// </summary>
        public void PositionItem(ISingleShapeViewModel singleShapeViewModel, Key16 gradingPointKey, Position<double> position)
        {
            var gradingTable = singleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint;
            var gradingPoint = gradingTable.FirstOrDefault(item => item.Key == gradingPointKey);
            if (gradingPoint == null)
            {
                return;
            }

            PositionItem(singleShapeViewModel, ShapeElementType.Base, false, 1, new List<ITableItemRefGradingPoint> { gradingPoint }, position, false);
        }
    }
}
