/*
 * Keeps a shape line's step sublines, markers, coordinates and mirror keys in line with other
 * lines or with given step data. SetPredefinedStepSublinesAndBasePoints grows or shrinks a line's
 * sublines to match the step list, writes each step's values, then turns the sublines into base
 * point columns; ConvertStepSublines switches every shape element between the two forms.
 * CopyPointPropertiesTo copies a grading point's position info to another point and to that
 * point's vertical-axis mirror, through SetLineElementPositionInfoRef for line references.
 * SetLineElementPositionInfoRef in turn uses FindMirroredMasterBasePoint to carry mirror keys
 * over. Structural changes go through the aua and aub fields, and the methods that change points
 * end by calling UpdateShapeLine.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>Step stitches of a table item shape line are decreased or increased</summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// Subline i of the line, in SubIndex order, receives step i of predefinedSteppings.Key;
        /// the Value part is stored unchanged as the line's step positions. For example, two
        /// existing sublines and five steps add three new sublines, while five sublines and two
        /// steps remove the last three.
        /// </summary>
        public bool SetPredefinedStepSublinesAndBasePoints(ITableItemShapeLineViewModel shapeLine, KeyValuePair<IList<ILineObject>, IList<Position<int>>> predefinedSteppings)
        {
            // We create internally a step subline for each predefined step and set the step move lengthes and step angles for each subline.
            // When the first base point has step sublines, instead of the first step subline of a line a base point column will be created internally

            if (shapeLine == null)
            {
                // Nothing changes on a null line, so the step data stays as it was.
                return false;
            }

            // An empty step list also returns before ShapeLineSteps is written, so the line keeps
            // its old sublines and steps.
            if (predefinedSteppings.Key == null || predefinedSteppings.Key.Count == 0)
            {
                return false;
            }

            if (predefinedSteppings.Value != null)
            {
                // A null Value is stored as an empty array, so ShapeLineSteps is never left null
                // by this method.
                shapeLine.DataItem.ShapeLineSteps = predefinedSteppings.Value.ToArray();
            }
            else
            {
                shapeLine.DataItem.ShapeLineSteps = new Position<int>[0];
            }

            // find shape element
            var sShapeElement = shapeLine.ShapeElementViewModel;

            // find markers of the existing sublines
            var markers = shapeLine.SubTableItemShapeLineCollection.OrderBy(p => p.SubIndex).Select(p => p.Key).ToList();

            // The markers are the keys of the existing sublines in SubIndex order, and that order
            // decides which step each one gets in the loop below.
            if (markers.Count < predefinedSteppings.Key.Count)
            {
                int iDif = predefinedSteppings.Key.Count - markers.Count;

                for (int i = 0; i < iDif; i++)
                {
                    // Each new subline goes behind the last existing one, or right behind the main
                    // line when it has none yet, so the new sublines keep the order of the steps.
                    var startMarker = markers.Any() ? markers.Last() : shapeLine.Key;

                    // The data table supplies a fresh key from the main line's key on each pass,
                    // so each added subline gets its own key.
                    var newMarker = shapeLine.SingleShapeViewModel.TableShapeLineViewModel.DataTable.GetNextSublineKey(shapeLine.Key);

                    // add step subline behind the start marker
                    sShapeElement.ShapeElement.AddShapeLines(new List<Key16> { newMarker }, startMarker, false);

                    // The new key is registered twice: in the shape element's line order above and
                    // here as a table row that refers to the same shape element.
                    var refStepLine = shapeLine.SingleShapeViewModel.TableShapeLineViewModel.CreateItem();

                    refStepLine.Key = newMarker;
                    refStepLine.ShapeElementRefKey = shapeLine.ShapeElementViewModel.Key;

                    // add the line of the new step subline
                    var shapeLineVm = shapeLine.SingleShapeViewModel.TableShapeLineViewModel.AddItem(refStepLine);

                    // Adding the key here makes the next pass insert behind this subline and lets
                    // the step loop find it by index.
                    markers.Add(newMarker);
                }
            }
            else if (markers.Count > predefinedSteppings.Key.Count)
            {
                // Surplus sublines are removed from the end, so the first sublines in SubIndex
                // order keep their keys.
                int iDif = markers.Count - predefinedSteppings.Key.Count;

                for (int i = 0; i < iDif; i++)
                {
                    var lastMarker = markers.Last();

                    var removeMarkerResult = aua.RemoveLine(shapeLine.SingleShapeViewModel.SingleShape, sShapeElement.ShapeElement, shapeLine.SingleShapeViewModel.TableShapeLineViewModel.DataTable, lastMarker, true);

                    // The removed key is dropped from the list so the next pass takes the new last
                    // one.
                    var removed = markers.Remove(lastMarker);
                }
            }

            // After the counts match, markers[j] and step j line up one to one.
            for (ushort j = 0; j < predefinedSteppings.Key.Count; j++)
            {
                var startMarker = markers[j];

                var item = shapeLine.SingleShapeViewModel.TableShapeLineViewModel.DataTable[startMarker];

                if (item == null)
                {
                    // A key with no table row gets no step values, and the remaining steps are
                    // still written.
                    continue;
                }

                item.RelativeStepAngle = predefinedSteppings.Key[j].Angle;
                item.RelativeStepAngleAbs = predefinedSteppings.Key[j].AngleAbs;
                item.RelativeStepLength = predefinedSteppings.Key[j].Length;
                item.RelativeStepLengthAbs = predefinedSteppings.Key[j].LengthAbs;
            }

            // make internal base point columns from step sublines
            SetTableItemShapeLinesToBasePointColumns(shapeLine, true);

            return true;
        }

        /// <summary>copy the reference to the reference point info from source point to target point</summary>
        public void CopyPointPropertiesTo(ITableItemGradingPointViewModel sourcePoint, ITableItemGradingPointViewModel targetPoint, ISingleShapeViewModel targetSingleShape)
        {
            // get the referenced position infos
            var sourcePointPositionInfo = sourcePoint.GetRefPositionInfoBaseVm(targetSingleShape.ShapeSizeItemViewModel);
            // Both infos are resolved against the target single shape's size item. The source
            // comes from the point itself and the target from the grading point business.
            var targetPointPositionInfo = aub.GradingPointBusiness.GetRefPositionInfoBaseVm(targetPoint, targetSingleShape.ShapeSizeItemViewModel);

            // A line reference and a non-line reference cannot be copied into each other, so the
            // method stops here without changing anything or updating lines.
            if (sourcePointPositionInfo.IsShapeLine != targetPointPositionInfo.IsShapeLine)
            {
                return;
            }

            if (sourcePointPositionInfo.IsShapeMark)
            {
                var sourcePositionInfoMark = (ITableItemShapeMarkViewModel)sourcePointPositionInfo;
                var targetPositionInfoMark = (ITableItemShapeMarkViewModel)targetPointPositionInfo;

                // For marks, the target mark data is overwritten with the source mark data.
                sourcePositionInfoMark.DataItem.CopyTo(targetPositionInfoMark.DataItem, false);

                // if (target) point is a master base point, copy the references to its mirrored point as well
                if (targetPoint.HasMirroringDependency)
                {
                    // The opposite point is found across the vertical origin axis and takes the
                    // target's freshly copied data, so the mirror pair stays equal.
                    var oppositePoint = aub.GradingPointBusiness.GetMirroredOnVerticalOriginAxisGradingPoint(targetPoint);

                    // The opposite info is cast only when it is also a mark; otherwise it is left
                    // alone.
                    if (aub.GradingPointBusiness.GetRefPositionInfoBaseVm(oppositePoint, targetSingleShape.ShapeSizeItemViewModel).IsShapeMark)
                    {
                        var oppositePositionInfo = (ITableItemShapeMarkViewModel)aub.GradingPointBusiness.GetRefPositionInfoBaseVm(oppositePoint, targetSingleShape.ShapeSizeItemViewModel);

                        targetPositionInfoMark.DataItem.CopyTo(oppositePositionInfo.DataItem, false);
                    }
                }
            }
            else
            {
                var sourcePositionInfoLine = (ITableItemShapeLineViewModel)sourcePointPositionInfo;
                var targetPositionInfoLine = (ITableItemShapeLineViewModel)targetPointPositionInfo;

                // Line references copy coordinates, sublines, steppings and mirror keys in one
                // call by passing ReferenceAll.
                SetLineElementPositionInfoRef(sourcePositionInfoLine, targetPositionInfoLine, ReferenceFlags.ReferenceAll);

                // if (target) point is a master base point, copy the references to the line of its mirrored point as well
                if (targetPoint.HasMirroringDependency)
                {
                    var oppositePoint = aub.GradingPointBusiness.GetMirroredOnVerticalOriginAxisGradingPoint(targetPoint);

                    var oppositePositionInfo = aub.GradingPointBusiness.GetRefPositionInfoBaseVm(oppositePoint, targetSingleShape.ShapeSizeItemViewModel);

                    // As with marks, the opposite line is only updated when its info is also a
                    // shape line.
                    if (oppositePositionInfo.IsShapeLine)
                    {
                        var oppositeTargetPositionInfoLine = (ITableItemShapeLineViewModel)oppositePositionInfo;

                        SetLineElementPositionInfoRef(targetPositionInfoLine, oppositeTargetPositionInfoLine, ReferenceFlags.ReferenceAll);
                    }
                }
            }

            // update the shape lines of all single shapes of the shape
            foreach (var singleShape in targetSingleShape.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                ((ISingleShapeBusiness)(object)this).UpdateShapeLine(singleShape, true, false, false, targetPoint);
            }
        }

        /// <summary>
        /// Returns the key of the shape line mirrored to the master base point of the given line,
        /// or Key16.Empty when there is no base point key, no such line, no master base point, or
        /// the mirror pair does not resolve consistently.
        /// </summary>
        public Key16 FindMirroredMasterBasePoint(ISingleShapeViewModel singleShape, Key16 basePointIndex)
        {
            // An empty base point key gives an empty result before the table is consulted.
            if (basePointIndex.Key == Key16.Empty.Key)
            {
                return Key16.Empty;
            }

            // Only shapes with a SideCharacteristic of 0 can carry a mirrored master base point;
            // any other value always gives Key16.Empty.
            if (!singleShape.FabricPieceViewModel.IsSingleShapeSymmetrical)
            {
                return Key16.Empty;
            }

            // check whether this is a shape line of the table
            var baseItemShapeLine = singleShape.TableShapeLineViewModel.DataTable.ContainsKey(basePointIndex) ? singleShape.TableShapeLineViewModel.DataTable[basePointIndex] : null;

            // Keys that are not rows of the shape line table give an empty result.
            if (baseItemShapeLine == null)
            {
                return Key16.Empty;
            }

            var baseTableItemShapeLine = singleShape.GetShapeLineItemViewModel(baseItemShapeLine);

            // A subline key is resolved to its main line, so every subline of a line gives the
            // same result as the main line.
            if (!baseTableItemShapeLine.IsMainLine)
            {
                baseTableItemShapeLine = baseTableItemShapeLine.GetMainLine();
            }

            var basePoint = baseTableItemShapeLine != null ? baseTableItemShapeLine.TableItemGradingPointViewModel : null;

            // Only a grading point with a mirroring dependency counts as a master base point.
            if (basePoint == null || !basePoint.HasMirroringDependency)
            {
                return Key16.Empty;
            }

            // The grading point mirrored across the vertical origin axis; its outgoing line is the
            // candidate result.
            var masterMirroredGradingPoint = aub.GradingPointBusiness.GetMirroredOnVerticalOriginAxisGradingPoint(basePoint);

            if (masterMirroredGradingPoint == null)
            {
                return Key16.Empty;
            }

            var shapeElement = baseTableItemShapeLine.ShapeElementViewModel.ShapeElement;

            // The mirror of the given key found through the shape element; used together with the
            // lookup back below to check that the pair resolves both ways.
            var mirroredBasePoint = aua.FindMirroredBasePoint(singleShape.TableShapeLineViewModel.DataTable, shapeElement, basePointIndex, false);

            // get mirrored shape line
            var mirroredShapeLine = masterMirroredGradingPoint.GetOutgoingShapeLine(singleShape.TableShapeLineViewModel)?.DataItem;

            if (mirroredShapeLine == null)
            {
                return Key16.Empty;
            }

            // The lookup back starts from the candidate line and should lead to the given line's
            // side.
            var backMirroredBasePoint = aua.FindMirroredBasePoint(singleShape.TableShapeLineViewModel.DataTable, shapeElement, mirroredShapeLine.Key, false);

            // When either lookup finds nothing, the candidate line is returned without the
            // round-trip check.
            if (backMirroredBasePoint.Key == Key16.Empty.Key || mirroredBasePoint.Key == Key16.Empty.Key)
            {
                return mirroredShapeLine.Key;
            }

            // the mirrored base point has to lead back to its own grading point
            var mirroredItemShapeLine = singleShape.TableShapeLineViewModel.DataTable[mirroredBasePoint];
            // The round-trip check: the grading point of the first lookup's line is mirrored
            // across the axis, and that mirror must carry a mirroring dependency and lead back to
            // the same grading point.
            var mirroredGradingPoint = singleShape.GetShapeLineItemViewModel(mirroredItemShapeLine).TableItemGradingPointViewModel;
            var backMirroredGradingPoint = aub.GradingPointBusiness.GetMirroredOnVerticalOriginAxisGradingPoint(mirroredGradingPoint);

            if (backMirroredGradingPoint == null)
            {
                return Key16.Empty;
            }

            if (mirroredGradingPoint != null && backMirroredGradingPoint != null)
            {
                if (!backMirroredGradingPoint.HasMirroringDependency || mirroredGradingPoint != aub.GradingPointBusiness.GetMirroredOnVerticalOriginAxisGradingPoint(backMirroredGradingPoint))
                {
                    return Key16.Empty;
                }
            }

            // Reached only when the pair resolves the same way in both directions.
            return mirroredShapeLine.Key;
        }

        /// <summary>
        /// The bind-off or start width as a percentage of the line's X size in stitches, taken as
        /// an absolute value and capped at 100. For example, a width of 30 on a line of -60
        /// stitches gives 50, while 150 on 100 gives 150, capped to 100.
        /// </summary>
        public double CalcPercentualBindOffWidth(ITableItemShapeLineViewModel shapeLine)
        {
            // A zero width, or a line of zero X size, gives 0 and also avoids the division.
            if (shapeLine.DataItem.GetLineObject().CalculateBindOffOrStartWidthLength() != 0)
            {
                if (shapeLine.LineSizeXInStitches != 0)
                {
                    return Math.Min(100.0, Math.Abs((double)shapeLine.DataItem.GetLineObject().CalculateBindOffOrStartWidthLength() / shapeLine.LineSizeXInStitches) * 100.0);
                }
            }

            return 0.0;
        }

        /// <summary>
        ///     Turns the step sublines of all shape elements into base point columns or back
        /// </summary>
        public void ConvertStepSublines(ISingleShapeViewModel singleShape, bool toBasePointColumns)
        {
            // Step sublines of each element are collected into a list first, so converting them
            // does not change the sequence being walked.
            foreach (var shapeElement in singleShape.ShapeElementViewModelCollection)
            {
                var stepSublines = shapeElement.TableItemShapeLineCollection.Where(p => IsStepLine(p, false)).ToList();

                if (stepSublines.Any())
                {
                    var sShape = singleShape.SingleShape;
                    var sShapeElement = shapeElement.ShapeElement;
                    var sTable = singleShape.TableShapeLineViewModel.DataTable;

                    foreach (var stepSubline in stepSublines)
                    {
                        if (toBasePointColumns)
                        {
                            // Each step subline is converted by its key, within its own shape
                            // element and the single shape's table.
                            aua.SetSublineToBasePointColumn(singleShape.SingleShape, sShapeElement, sTable, stepSubline.Key);
                        }
                        else
                        {
                            aua.SetBasePointColumnToSubline(singleShape.SingleShape, sShapeElement, sTable, stepSubline.Key);
                        }
                    }
                }
            }

            // UpdateShapeLine runs once for the whole single shape, and only when base point
            // columns are turned back into sublines.
            if (!toBasePointColumns)
            {
                ((ISingleShapeBusiness)(object)this).UpdateShapeLine(singleShape, true, false, false, null);
            }
        }

        /// <summary>
        /// Replaces all markers of the target line with copies of the source's markers and returns
        /// the keys of the new markers, in source order.
        /// </summary>
        internal IEnumerable<Key16> CopyMarkers(ITableItemShapeLineViewModel sourceShapeLine, ITableItemShapeLineViewModel targetShapeLine)
        {
            // Copying within the same shape element mirrors each marker to the other side of the
            // line.
            var isSameShapeElement = sourceShapeLine.ShapeElementViewModel.Key == targetShapeLine.ShapeElementViewModel.Key;

            // reset marker
            foreach (var markKey in targetShapeLine.ShapeMarkKeys.ToList())
            {
                // The mark keys are copied to a list first, so removing marks does not change the
                // sequence being walked.
                var removed = targetShapeLine.DataItem.RemoveShapeMark(markKey);
            }

            // collect usable markers
            var markerIndexPool = new List<Key16>();

            foreach (var sourceMarkerLine in sourceShapeLine.TableItemShapeMarkCollection)
            {
                var targetMark = targetShapeLine.AddLineDependentTableItemShapeMark(targetShapeLine.CreateTableItemShapeMark()).DataItem;

                if (targetMark == null)
                {
                    // A marker that could not be created is skipped and its key is not returned.
                    continue;
                }

                markerIndexPool.Add(targetMark.Key);

                // take the marker's properties from the source marker
                sourceMarkerLine.DataItem.CopyTo(targetMark, false);

                if (isSameShapeElement)
                {
                    // Only the X offsets are negated (12 stitches become -12), and Y keeps the
                    // value the target holds after the copy. Left becomes Right, and any other
                    // side becomes Left.
                    targetMark.OffsetInStitchesAtShapeLine = new Position<int>(-sourceMarkerLine.DataItem.OffsetInStitchesAtShapeLine.X, targetMark.OffsetInStitchesAtShapeLine.Y);
                    targetMark.OffsetInUnitAtShapeLine = new Position<double>(-sourceMarkerLine.DataItem.OffsetInUnitAtShapeLine.X, targetMark.OffsetInUnitAtShapeLine.Y);
                    targetMark.RefSide = sourceMarkerLine.DataItem.RefSide == Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Left ? Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Right : Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Left;
                }
            }

            return markerIndexPool;
        }

        internal void CopyRefShapeLineData(ITableItemShapeLineViewModel sourceShapeLine, ITableItemShapeLineViewModel targetShapeLine)
        {
            // The target's data item is overwritten with the source's data.
            sourceShapeLine.DataItem.CopyTo(targetShapeLine.DataItem, false);
        }

        /// <summary>
        ///     Copies encoded information of existing shape lines
        /// </summary>
        internal void SetLineElementPositionInfoRef(ITableItemShapeLineViewModel sourceShapeLine, ITableItemShapeLineViewModel targetShapeLine, ReferenceFlags flags)
        {
            // Does nothing when either line is missing. ReferenceAll runs every branch below,
            // while a single flag runs only the branches that name it, because the flags are
            // compared by equality.
            if (sourceShapeLine == null || targetShapeLine == null)
            {
                return;
            }

            var singleShape = targetShapeLine.SingleShapeViewModel;
            var sShape = singleShape.SingleShape;
            // The table and shape element belong to the target line, so any sublines created below
            // go into the target shape.
            var sTable = singleShape.TableShapeLineViewModel.DataTable;
            var sShapeElement = targetShapeLine.ShapeElementViewModel.ShapeElement;

            if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceBasePoint))
            {
                sourceShapeLine.DataItem.CopyCoordinatesTo(targetShapeLine.DataItem);
            }

            if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceEnd))
            {
                sourceShapeLine.DataItem.CopyCoordinatesTo(targetShapeLine.DataItem);
            }

            // create the same number of sublines as the source line has
            if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceBasePoint))
            {
                // Only contour and spline targets get their subline count rebuilt; other line
                // types keep their sublines.
                if (targetShapeLine.ShapeLineType == ShapeLineType.Contour || targetShapeLine.ShapeLineType == ShapeLineType.Spline)
                {
                    var sourceSublines = sourceShapeLine.SubTableItemShapeLineCollection.OrderBy(p => p.SubIndex).ToList();
                    var targetSublines = targetShapeLine.SubTableItemShapeLineCollection.OrderBy(p => p.SubIndex).ToList();

                    if (sourceSublines.Count != targetSublines.Count)
                    {
                        // When the counts differ, all target sublines are removed and rebuilt.
                        // Each new key combines the target's main index with the source subline's
                        // sub index, and each new subline is inserted behind the previous one so
                        // the source order is kept.
                        var sublinesRemoved = aua.RemoveSubLines(sShape, sShapeElement, sTable, targetShapeLine.Key, false);

                        var previousKey = targetShapeLine.Key;

                        foreach (var sourceSubline in sourceSublines)
                        {
                            var newKey = Key16.Empty.CreateKey16FromMainAndSubKey(targetShapeLine.MainIndex, sourceSubline.SubIndex);

                            sShapeElement.AddShapeLines(new List<Key16> { newKey }, previousKey, false);

                            var refShapeLine = sTable.CreateItem();

                            refShapeLine.Key = newKey;
                            refShapeLine.ShapeElementRefKey = targetShapeLine.ShapeElementViewModel.Key;

                            var added = sTable.Add(refShapeLine);

                            previousKey = newKey;
                        }
                    }
                }
            }

            var sourceLines = sourceShapeLine.SubTableItemShapeLineCollection.OrderBy(p => p.SubIndex).ToList();
            var targetLines = targetShapeLine.SubTableItemShapeLineCollection.OrderBy(p => p.SubIndex).ToList();

            // With equal counts, sublines are paired by position in SubIndex order.
            if (sourceLines.Count == targetLines.Count)
            {
                for (ushort s = 0; s < sourceLines.Count; s++)
                {
                    var targetRefShapeLine = targetLines[s].DataItem;

                    if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceBasePoint))
                    {
                        if (targetShapeLine.ShapeLineType == ShapeLineType.Contour || targetShapeLine.ShapeLineType == ShapeLineType.Spline)
                        {
                            sourceLines[s].DataItem.CopyCoordinatesTo(targetRefShapeLine);
                        }
                    }

                    if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceEnd))
                    {
                        sourceLines[s].DataItem.CopyCoordinatesTo(targetRefShapeLine);
                    }
                }
            }
            else
            {
                // With unequal counts, only the last sublines of the two lines are paired, and
                // only when both lines have one.
                var sourceLastSubline = sourceShapeLine.SubTableItemShapeLineCollection.OrderBy(p => p.SubIndex).LastOrDefault();
                var targetLastSubline = targetShapeLine.SubTableItemShapeLineCollection.OrderBy(p => p.SubIndex).LastOrDefault();

                if (sourceLastSubline != null && targetLastSubline != null)
                {
                    if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceBasePoint))
                    {
                        sourceLastSubline.DataItem.CopyCoordinatesTo(targetLastSubline.DataItem);
                    }

                    if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceEnd))
                    {
                        sourceLastSubline.DataItem.CopyCoordinatesTo(targetLastSubline.DataItem);
                    }
                }
            }

            if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceMirror))
            {
                // Both mirrored master lines are looked up in their own single shapes; either one
                // may be empty.
                var sourceMirroredMasterBasePoint = FindMirroredMasterBasePoint(sourceShapeLine.SingleShapeViewModel, sourceShapeLine.Key);
                var targetMirroredMasterBasePoint = FindMirroredMasterBasePoint(targetShapeLine.SingleShapeViewModel, targetShapeLine.Key);

                if (targetShapeLine.DataItem != null)
                {
                    if (sourceShapeLine.DataItem != null)
                    {
                        // Steppings are copied only when both data items are present.
                        sourceShapeLine.DataItem.CopySteppingsTo(targetShapeLine.DataItem);
                    }
                }

                // the target line is the mirrored line of the source line itself
                if (sourceShapeLine.SingleShapeViewModel == targetShapeLine.SingleShapeViewModel && targetShapeLine.Key.Key == sourceMirroredMasterBasePoint.Key)
                {
                    // When the target is the source's own mirror partner in the same single shape,
                    // it keeps its own mirror key and the mirror keys below are not copied.
                    return;
                }

                targetShapeLine.DataItem.ShapeLineMirroredKey = sourceShapeLine.DataItem.ShapeLineMirroredKey;

                if (sourceMirroredMasterBasePoint.Key != Key16.Empty.Key && targetMirroredMasterBasePoint.Key != Key16.Empty.Key)
                {
                    // When both lines have a mirrored master line, the target's partner takes the
                    // mirror key of the source's partner, so both pairs point the same way.
                    var targetMirroredShapeLine = sTable[targetMirroredMasterBasePoint];

                    if (targetMirroredShapeLine != null)
                    {
                        targetMirroredShapeLine.ShapeLineMirroredKey = sourceShapeLine.SingleShapeViewModel.TableShapeLineViewModel.DataTable[sourceMirroredMasterBasePoint].ShapeLineMirroredKey;
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the mirrored shape line of a shape line and whether it is a step line
        /// </summary>
        internal Tuple<ITableItemShapeLineViewModel, bool> GetMirroredShapeLine(ISingleShapeViewModel singleShape, ITableItemShapeLineViewModel shapeLine, bool mirror, bool skipDefiningPoints)
        {
            // Returns the mirror of a line and whether it is a step line. Without mirroring, the
            // line itself comes back with the step flag false.
            if (!mirror)
            {
                return Tuple.Create(shapeLine, false);
            }

            // With skipDefiningPoints, lines whose grading point has a mirroring dependency, and
            // start or end points, are returned as they are.
            if (skipDefiningPoints)
            {
                var gradingPoint = shapeLine.TableItemGradingPointViewModel;

                if (gradingPoint.HasMirroringDependency)
                {
                    return Tuple.Create(shapeLine, false);
                }

                if (shapeLine.DataItem.IsStartPoint || shapeLine.DataItem.IsEndPoint)
                {
                    return Tuple.Create(shapeLine, false);
                }
            }

            // Step lines are mirrored through their base point and other lines through the shape
            // line lookup; Item2 reports which of the two lookups was used.
            var isStepLine = IsStepLine(shapeLine, false);

            var mirroredKey = isStepLine
                ? aua.FindMirroredBasePoint(singleShape.TableShapeLineViewModel.DataTable, shapeLine.ShapeElementViewModel.ShapeElement, shapeLine.Key, false)
                : aua.FindMirroredShapeLine(singleShape.TableShapeLineViewModel.DataTable, shapeLine.ShapeElementViewModel.ShapeElement, shapeLine.Key, false);

            var mirroredRefShapeLine = singleShape.TableShapeLineViewModel.DataTable[mirroredKey];

            return Tuple.Create(singleShape.GetShapeLineItemViewModel(mirroredRefShapeLine), isStepLine);
        }
    }
}
