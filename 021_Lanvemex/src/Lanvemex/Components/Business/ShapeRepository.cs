using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The single shapes of the fabric pieces as the fabric piece business copies them (the hub's
    /// <c>ShapeRepository</c>, which the copy of a piece also names <c>ShapeBusiness</c>).
    /// </summary>
    internal sealed class ShapeRepository
    {
        /// <summary>
        /// Copies a single shape to the target piece in the same size: its elements with their
        /// lines and their lines' marks (the elements' own duplicate), the grading points of the
        /// lines and marks taken from the map or made anew for the target piece and added to the
        /// map (old key to new key), so that the copies in the other sizes share them. Returns the copy's view model, or null
        /// where the size makes none.
        /// </summary>
        public ISingleShapeViewModel Copy(ITableItemRefFabricPiece targetFabricPiece, ISingleShapeViewModel sourceSingleShape, Dictionary<Key16, Key16> oldNewKeyPairs)
        {
            return Copy(sourceSingleShape.ShapeDataViewModel, sourceSingleShape.ShapeSizeItemViewModel, targetFabricPiece, sourceSingleShape.SingleShape, oldNewKeyPairs);
        }

        /// <summary>
        /// The same copy into the given shape data and size, from a single shape that may belong to
        /// another shape data (a template's piece, which the shape link logic creates).
        /// </summary>
        public ISingleShapeViewModel Copy(IShapeDataViewModel targetShapeData, IShapeSizeItemViewModel shapeSizeItemViewModel, ITableItemRefFabricPiece targetFabricPiece, ISingleShape source, Dictionary<Key16, Key16> oldNewKeyPairs)
        {
            var copy = targetShapeData.ShapeData.CreateSingleShape(shapeSizeItemViewModel.ShapeSize);
            if (copy == null)
            {
                return null;
            }
            copy.FabricPieceKey = targetFabricPiece.Key;
            copy.MetaData.Name = targetFabricPiece.Description;
            var gradingPointTable = targetShapeData.GradingDataViewModel.TableGradingPointViewModel;
            Key16 GetNewKey(Key16 oldKey)
            {
                if (oldKey.Equals(Key16.Empty))
                {
                    return oldKey;
                }
                if (!oldNewKeyPairs.TryGetValue(oldKey, out var newKey))
                {
                    var gradingPoint = gradingPointTable.CreateItem();
                    gradingPoint.Key = gradingPointTable.DataTable.GetNextFreeMainKey();
                    gradingPoint.FabricPieceKey = targetFabricPiece.Key;
                    gradingPointTable.AddItem(gradingPoint);
                    newKey = gradingPoint.Key;
                    oldNewKeyPairs.Add(oldKey, newKey);
                }
                return newKey;
            }
            foreach (var shapeElement in source.AllShapeElements.ToList())
            {
                var duplicate = shapeElement.CopyForDuplicate();
                foreach (var shapeLine in duplicate.Item2)
                {
                    shapeLine.GradingPointKey = GetNewKey(shapeLine.GradingPointKey);
                    // The element's duplicate puts the copies of the line's marks into the source
                    // shape's mark table; they belong to the copy.
                    foreach (var shapeMarkKey in shapeLine.ShapeMarkKeys)
                    {
                        var shapeMark = source.TableShapeMark[shapeMarkKey];
                        source.TableShapeMark.Remove(shapeMarkKey);
                        shapeMark.GradingPointKey = GetNewKey(shapeMark.GradingPointKey);
                        copy.TableShapeMark.Add(shapeMark);
                    }
                }
                if (shapeElement == source.BaseShapeElement)
                {
                    var baseShapeElement = copy.CreateBaseShapeElement();
                    foreach (var shapeLine in duplicate.Item2)
                    {
                        copy.TableShapeLine.Add(shapeLine);
                    }
                    baseShapeElement.ShapeLineKeys = duplicate.Item2.Select(shapeLine => shapeLine.Key).ToArray();
                }
                else
                {
                    copy.PasteForDuplicate(duplicate);
                }
            }
            return shapeSizeItemViewModel.SingleShapeCollection.FirstOrDefault(singleShape => singleShape.SingleShape == copy);
        }

        /// <summary>
        /// Makes an element of the type on the single shape run through the grading points in
        /// their order: one main line a point of the grading table, at the point's position moved
        /// by the offset, with its stepping height and, where given, the stroke colour. The
        /// outline (<see cref="ShapeElementType.Base"/>) goes on the shape's base element, any
        /// other type on a new additional element.
        /// </summary>
        public void SetPolyShape(ISingleShapeViewModel singleShapeViewModel, ShapeElementType shapeElementType, ITableRefGradingPoint gradingPointTable,
            List<Tuple<ITableItemRefGradingPoint, Position<double>, SteppingHeight>> gradingPoints, Position<double> offsetPosition, Key16 strokeLineTypeKey)
        {
            var singleShape = singleShapeViewModel.SingleShape;
            var shapeElement = shapeElementType == ShapeElementType.Base
                ? singleShape.BaseShapeElement ?? singleShape.CreateBaseShapeElement()
                : singleShape.CreateAdditionalShapeElement(shapeElementType);
            var shapeLineTable = singleShape.TableShapeLine;
            var shapeLineKeys = shapeElement.ShapeLineKeys.ToList();
            foreach (var gradingPoint in gradingPoints.Where(gradingPoint => gradingPointTable.ContainsKey(gradingPoint.Item1.Key)))
            {
                var shapeLine = shapeLineTable.CreateItem();
                shapeLine.Key = shapeLineTable.GetFreeMainKey();
                shapeLine.GradingPointKey = gradingPoint.Item1.Key;
                shapeLine.AbsolutePositionInCm = new Position<double>(gradingPoint.Item2.X + offsetPosition.X, gradingPoint.Item2.Y + offsetPosition.Y);
                shapeLine.LineData.SteppingHeightDraft = gradingPoint.Item3;
                if (!strokeLineTypeKey.Equals(Key16.Empty))
                {
                    shapeLine.ShapeRefLineColor = strokeLineTypeKey;
                }
                shapeLineTable.Add(shapeLine);
                shapeLineKeys.Add(shapeLine.Key);
            }
            shapeElement.ShapeLineKeys = shapeLineKeys.ToArray();
        }
    }
}
