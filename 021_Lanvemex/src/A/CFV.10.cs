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
    internal sealed partial class CFV
    {
        /// <summary>
        /// Returns false, and changes nothing, when the line is null or no steps are given;
        /// otherwise returns true even when some sublines could not be resolved.
        /// </summary>
        public bool SetPredefinedStepSublinesAndBasePoints(ITableItemShapeLineViewModel shapeLine, KeyValuePair<IList<ILineObject>, IList<Position<int>>> predefinedSteppings)
        {
            // We create internally a step subline for each predefined step and set the step move lengthes and step angles for each subline.
            // When the first base point has step sublines, instead of the first step subline of a line a base point column will be created internally

            if (shapeLine == null)
            {
                return false;
            }

            // With no predefined steps nothing is changed, not even the stored step positions.
            if (predefinedSteppings.Key == null || predefinedSteppings.Key.Count == 0)
            {
                return false;
            }

            // A null position list stores an empty array, so ShapeLineSteps is never left null by
            // this method.
            if (predefinedSteppings.Value != null)
            {
                shapeLine.RefShapeLine.ShapeLineSteps = predefinedSteppings.Value.ToArray();
            }
            else
            {
                shapeLine.RefShapeLine.ShapeLineSteps = new Position<int>[0];
            }

            // find shape element
            var sShapeElement = shapeLine.ParentShapeElement;

            // find markers of the existing sublines
            var markers = shapeLine.Sublines.OrderBy(p => p.SubLineIndex).Select(p => p.Key).ToList();

            // The subline count is brought to the number of predefined steps, so that after this
            // block markers has exactly one entry per step and markers[j] below stays in range.
            if (markers.Count < predefinedSteppings.Key.Count)
            {
                int iDif = predefinedSteppings.Key.Count - markers.Count;

                for (int i = 0; i < iDif; i++)
                {
                    // Each new subline is chained behind the last existing subline, or behind the
                    // line itself when it has none yet, so the sublines keep their index order.
                    var startMarker = markers.Any() ? markers.Last() : shapeLine.Key;

                    var newMarker = shapeLine.ParentSingleShape.TableItemShapeLines.RefTable.GetNextSublineKey(shapeLine.Key);

                    // add step subline behind the start marker
                    sShapeElement.ShapeElement.AddShapeLine(newMarker, startMarker, false);

                    var refStepLine = shapeLine.ParentSingleShape.TableItemShapeLines.NewRefShapeLine();

                    refStepLine.Key = newMarker;
                    refStepLine.ParentShapeElementKey = shapeLine.ParentShapeElementKey;

                    // add the line of the new step subline
                    var shapeLineVm = shapeLine.ParentSingleShape.TableItemShapeLines.AddShapeLine(refStepLine);

                    // The new key becomes the start marker for the next added subline.
                    markers.Add(newMarker);
                }
            }
            else if (markers.Count > predefinedSteppings.Key.Count)
            {
                int iDif = markers.Count - predefinedSteppings.Key.Count;

                for (int i = 0; i < iDif; i++)
                {
                    // Sublines are removed from the end only, so the leading sublines keep their
                    // step values and their position.
                    var lastMarker = markers.Last();

                    var removeMarkerResult = aua.RemoveLastSublineAndSubBasePoint(shapeLine.ParentSingleShape.SingleShape, sShapeElement.ShapeElement, shapeLine.ParentSingleShape.TableItemShapeLines.RefTable, lastMarker, true);

                    var removed = markers.Remove(lastMarker);
                }
            }

            // Steps are applied in subline index order: step j goes to the j-th subline by
            // SubLineIndex.
            for (ushort j = 0; j < predefinedSteppings.Key.Count; j++)
            {
                var startMarker = markers[j];

                var item = shapeLine.ParentSingleShape.TableItemShapeLines.RefTable.GetItem(startMarker);

                // Lines the table cannot resolve keep no step values and are skipped without
                // failing the whole call.
                if (item == null)
                {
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
            var sourcePointPositionInfo = sourcePoint.GetPositionInfoRef(targetSingleShape.TableAccess);
            var targetPointPositionInfo = aub.GradingPoints.GetPositionInfo(targetPoint, targetSingleShape);

            // References are only copied between points of the same kind; a mark is never copied
            // onto a line or the other way round.
            if (sourcePointPositionInfo.IsShapeLine != targetPointPositionInfo.IsShapeLine)
            {
                return;
            }

            if (sourcePointPositionInfo.IsShapeMark)
            {
                var sourcePositionInfoMark = (ITableItemShapeMarkViewModel)sourcePointPositionInfo;
                var targetPositionInfoMark = (ITableItemShapeMarkViewModel)targetPointPositionInfo;

                sourcePositionInfoMark.TableItemRefShapeMark.CopyReferencesTo(targetPositionInfoMark.TableItemRefShapeMark);

                // if (target) point is a master base point, copy the references to its mirrored point as well
                if (targetPoint.IsMasterBasePoint)
                {
                    var oppositePoint = aub.GradingPoints.GetMirroredGradingPoint(targetPoint);

                    if (aub.GradingPoints.GetPositionInfo(oppositePoint, targetSingleShape).IsShapeMark)
                    {
                        var oppositePositionInfo = (ITableItemShapeMarkViewModel)aub.GradingPoints.GetPositionInfo(oppositePoint, targetSingleShape);

                        targetPositionInfoMark.TableItemRefShapeMark.CopyReferencesTo(oppositePositionInfo.TableItemRefShapeMark);
                    }
                }
            }
            else
            {
                var sourcePositionInfoLine = (ITableItemShapeLineViewModel)sourcePointPositionInfo;
                var targetPositionInfoLine = (ITableItemShapeLineViewModel)targetPointPositionInfo;

                SetLineElementPositionInfoRef(sourcePositionInfoLine, targetPositionInfoLine, ReferenceFlags.ReferenceAll);

                // if (target) point is a master base point, copy the references to the line of its mirrored point as well
                if (targetPoint.IsMasterBasePoint)
                {
                    var oppositePoint = aub.GradingPoints.GetMirroredGradingPoint(targetPoint);

                    var oppositePositionInfo = aub.GradingPoints.GetPositionInfo(oppositePoint, targetSingleShape);

                    if (oppositePositionInfo.IsShapeLine)
                    {
                        var oppositeTargetPositionInfoLine = (ITableItemShapeLineViewModel)oppositePositionInfo;

                        SetLineElementPositionInfoRef(targetPositionInfoLine, oppositeTargetPositionInfoLine, ReferenceFlags.ReferenceAll);
                    }
                }
            }

            // update the shape lines of all single shapes of the shape
            foreach (var singleShape in targetSingleShape.ParentShape.SingleShapes)
            {
                UpdateShapeLineReferences(singleShape, true, false, false, targetPoint);
            }
        }

        /// <summary>
        /// Returns the key of the shape line mirrored to the master base point of the given line,
        /// or Key16.Null when there is no base point key, no such line, no master base point, or
        /// the mirror pair does not resolve consistently.
        /// </summary>
        public Key16 FindMirroredMasterBasePoint(ISingleShapeViewModel singleShape, Key16 basePointIndex)
        {
            if (basePointIndex.Key == Key16.Null.Key)
            {
                return Key16.Null;
            }

            // Only shapes with a SideCharacteristic of 0 can carry a mirrored master base point;
            // any other value always gives Key16.Null.
            if (singleShape.ParentShape.SideCharacteristic != 0)
            {
                return Key16.Null;
            }

            // check whether this is a shape line of the table
            var baseItemShapeLine = singleShape.TableItemShapeLines.RefTable.ContainsItem(basePointIndex) ? singleShape.TableItemShapeLines.RefTable.GetItem(basePointIndex) : null;

            if (baseItemShapeLine == null)
            {
                return Key16.Null;
            }

            var baseTableItemShapeLine = singleShape.GetTableItemShapeLine(baseItemShapeLine);

            // Sublines have no grading point of their own, so the lookup goes through the main
            // line.
            if (!baseTableItemShapeLine.IsMainLine)
            {
                baseTableItemShapeLine = baseTableItemShapeLine.MainLine;
            }

            var basePoint = baseTableItemShapeLine != null ? baseTableItemShapeLine.GradingPoint : null;

            if (basePoint == null || !basePoint.IsMasterBasePoint)
            {
                return Key16.Null;
            }

            var masterMirroredGradingPoint = aub.GradingPoints.GetMirroredGradingPoint(basePoint);

            if (masterMirroredGradingPoint == null)
            {
                return Key16.Null;
            }

            var shapeElement = baseTableItemShapeLine.ParentShapeElement.ShapeElement;

            var mirroredBasePoint = aua.FindMirroredBasePoint(singleShape.TableItemShapeLines.RefTable, shapeElement, basePointIndex, false);

            // get mirrored shape line
            var mirroredShapeLine = singleShape.TableItemShapeLines.RefTable.FirstOrDefault(p => p.DefiningTransShapeMark == masterMirroredGradingPoint.RefShapeMark.Key);

            if (mirroredShapeLine == null)
            {
                return Key16.Null;
            }

            var backMirroredBasePoint = aua.FindMirroredBasePoint(singleShape.TableItemShapeLines.RefTable, shapeElement, mirroredShapeLine.Key, false);

            // When either direction of the mirror lookup finds no base point, the mirrored line
            // found through the grading point is taken as it is, without the round-trip check
            // below.
            if (backMirroredBasePoint.Key == Key16.Null.Key || mirroredBasePoint.Key == Key16.Null.Key)
            {
                return mirroredShapeLine.Key;
            }

            // the mirrored base point has to lead back to its own grading point
            var mirroredItemShapeLine = singleShape.TableItemShapeLines.RefTable.GetItem(mirroredBasePoint);
            var mirroredGradingPoint = singleShape.GetTableItemShapeLine(mirroredItemShapeLine).GradingPoint;
            var backMirroredGradingPoint = aub.GradingPoints.GetMirroredGradingPoint(mirroredGradingPoint);

            if (backMirroredGradingPoint == null)
            {
                return Key16.Null;
            }

            // The null check on backMirroredGradingPoint is already covered by the early return
            // above, so only the null check on mirroredGradingPoint decides here.
            if (mirroredGradingPoint != null && backMirroredGradingPoint != null)
            {
                // The round trip has to close: the mirrored grading point must mirror back to a
                // master base point whose own mirror is that same grading point, otherwise no
                // mirrored line is reported.
                if (!backMirroredGradingPoint.IsMasterBasePoint || mirroredGradingPoint != aub.GradingPoints.GetMirroredGradingPoint(backMirroredGradingPoint))
                {
                    return Key16.Null;
                }
            }

            return mirroredShapeLine.Key;
        }

        public double CalcPercentualBindOffWidth(ITableItemShapeLineViewModel shapeLine)
        {
            if (shapeLine.BindOffLine.Width != 0)
            {
                if (shapeLine.Width != 0)
                {
                    // Returns |bind-off width / line width| as a percent, capped at 100: a
                    // bind-off width of 30 on a line width of -120 gives 25.0, one of 150 on 120
                    // gives 100.0. A zero width on either side gives 0.0 and avoids the division.
                    return Math.Min(100.0, Math.Abs((double)shapeLine.BindOffLine.Width / (double)shapeLine.Width) * 100.0);
                }
            }

            return 0.0;
        }

        /// <summary>
        ///     Turns the step sublines of all shape elements into base point columns or back
        /// </summary>
        public void ConvertStepSublines(ISingleShapeViewModel singleShape, bool toBasePointColumns)
        {
            foreach (var shapeElement in singleShape.ShapeElements)
            {
                var stepSublines = shapeElement.TableItemShapeLines.Where(p => p.IsStepSubline).ToList();

                if (stepSublines.Any())
                {
                    var sShape = singleShape.SingleShape;
                    var sShapeElement = shapeElement.ShapeElement;
                    var sTable = sShape.TableAccess.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);

                    foreach (var stepSubline in stepSublines)
                    {
                        if (toBasePointColumns)
                        {
                            aua.SetSublineToBasePointColumn(singleShape.SingleShape, sShapeElement, sTable, stepSubline.Key);
                        }
                        else
                        {
                            aua.SetBasePointColumnToSubline(singleShape.SingleShape, sShapeElement, sTable, stepSubline.Key);
                        }
                    }
                }
            }

            // Only the conversion back to sublines refreshes the shape line references here.
            if (!toBasePointColumns)
            {
                UpdateShapeLineReferences(singleShape, true, false, false, null);
            }
        }

        /// <summary>
        /// Replaces all marks of the target line with copies of the source marks and returns the
        /// keys of the new marks.
        /// </summary>
        internal IEnumerable<Key16> CopyMarkers(ITableItemShapeLineViewModel sourceShapeLine, ITableItemShapeLineViewModel targetShapeLine)
        {
            var isSameShapeElement = sourceShapeLine.ParentShapeElementKey == targetShapeLine.ParentShapeElementKey;

            // reset marker
            foreach (var markKey in targetShapeLine.PointMarks().ToList())
            {
                var removed = targetShapeLine.RefShapeLine.RemoveMark(markKey);
            }

            // collect usable markers
            var markerIndexPool = new List<Key16>();

            foreach (var sourceMarkerLine in sourceShapeLine.TableItemShapeMarkLines)
            {
                var targetMark = targetShapeLine.RefShapeLine.AddMark();

                // A mark that cannot be added is skipped, so the returned keys may be fewer than
                // the source marks.
                if (targetMark == null)
                {
                    continue;
                }

                markerIndexPool.Add(targetMark.Key);

                // take the marker's properties from the source marker
                sourceMarkerLine.TableItemRefShapeMark.CopyTo(targetMark, false);

                // Inside the same shape element the copy is the mirror image: the X of the
                // reference point and of its fraction is negated, Y is kept from the copy, and the
                // side is swapped. Any side other than left becomes left.
                if (isSameShapeElement)
                {
                    targetMark.ReferencePoint = new Position<int>(-sourceMarkerLine.TableItemRefShapeMark.ReferencePoint.X, targetMark.ReferencePoint.Y);
                    targetMark.ReferencePointFraction = new Position<double>(-sourceMarkerLine.ReferencePointFraction.X, targetMark.ReferencePointFraction.Y);
                    targetMark.RefSide = sourceMarkerLine.RefSide == ShapeSide.shapeLeft ? ShapeSide.shapeRight : ShapeSide.shapeLeft;
                }
            }

            return markerIndexPool;
        }

        internal void CopyRefShapeLineData(ITableItemShapeLineViewModel sourceShapeLine, ITableItemShapeLineViewModel targetShapeLine)
        {
            sourceShapeLine.RefShapeLine.CopyTo(targetShapeLine.RefShapeLine);
        }

        /// <summary>
        ///     Copies encoded information of existing shape lines
        /// </summary>
        internal void SetLineElementPositionInfoRef(ITableItemShapeLineViewModel sourceShapeLine, ITableItemShapeLineViewModel targetShapeLine, ReferenceFlags flags)
        {
            if (sourceShapeLine == null || targetShapeLine == null)
            {
                return;
            }

            var singleShape = targetShapeLine.ParentSingleShape;
            var sShape = singleShape.SingleShape;
            var sTable = singleShape.TableItemShapeLines.RefTable;
            var sShapeElement = targetShapeLine.ParentShapeElement.ShapeElement;

            if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceBasePoint))
            {
                sourceShapeLine.RefShapeLine.CopyBasePointReferenceTo(targetShapeLine.RefShapeLine);
            }

            if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceEnd))
            {
                sourceShapeLine.RefShapeLine.CopyEndPointReferenceTo(targetShapeLine.RefShapeLine);
            }

            // create the same number of sublines as the source line has
            if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceBasePoint))
            {
                if (targetShapeLine.ShapeLineType == ShapeLineType.Contour || targetShapeLine.ShapeLineType == ShapeLineType.Spline)
                {
                    var sourceSublines = sourceShapeLine.Sublines.OrderBy(p => p.SubLineIndex).ToList();
                    var targetSublines = targetShapeLine.Sublines.OrderBy(p => p.SubLineIndex).ToList();

                    if (sourceSublines.Count != targetSublines.Count)
                    {
                        var sublinesRemoved = aua.RemoveSublines(sShape, sShapeElement, sTable, targetShapeLine.Key, false);

                        var previousKey = targetShapeLine.Key;

                        foreach (var sourceSubline in sourceSublines)
                        {
                            // Each new subline is keyed from the previous key, so the rebuilt
                            // chain follows the source subline indexes.
                            var newKey = Key16.CreateSublineKey(previousKey, targetShapeLine.BasePointIndex, sourceSubline.SubLineIndex);

                            sShapeElement.AddShapeLine(newKey, previousKey, false);

                            var refShapeLine = sTable.CreateItem();

                            refShapeLine.Key = newKey;
                            refShapeLine.ParentShapeElementKey = targetShapeLine.ParentShapeElementKey;

                            var added = sTable.AddItem(refShapeLine);

                            previousKey = newKey;
                        }
                    }
                }
            }

            var sourceLines = sourceShapeLine.Sublines.OrderBy(p => p.SubLineIndex).ToList();
            var targetLines = targetShapeLine.Sublines.OrderBy(p => p.SubLineIndex).ToList();

            // With equal counts references are copied subline by subline; otherwise only the last
            // sublines are matched.
            if (sourceLines.Count == targetLines.Count)
            {
                for (ushort s = 0; s < sourceLines.Count; s++)
                {
                    var targetRefShapeLine = targetLines[s].RefShapeLine;

                    if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceBasePoint))
                    {
                        if (targetShapeLine.ShapeLineType == ShapeLineType.Contour || targetShapeLine.ShapeLineType == ShapeLineType.Spline)
                        {
                            sourceLines[s].RefShapeLine.CopyBasePointReferenceTo(targetRefShapeLine);
                        }
                    }

                    if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceEnd))
                    {
                        sourceLines[s].RefShapeLine.CopyEndPointReferenceTo(targetRefShapeLine);
                    }
                }
            }
            else
            {
                var sourceLastSubline = sourceShapeLine.Sublines.FirstOrDefault(p => p.IsLastSubline);
                var targetLastSubline = targetShapeLine.Sublines.FirstOrDefault(p => p.IsLastSubline);

                if (sourceLastSubline != null && targetLastSubline != null)
                {
                    if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceBasePoint))
                    {
                        sourceLastSubline.RefShapeLine.CopyBasePointReferenceTo(targetLastSubline.RefShapeLine);
                    }

                    if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceEnd))
                    {
                        sourceLastSubline.RefShapeLine.CopyEndPointReferenceTo(targetLastSubline.RefShapeLine);
                    }
                }
            }

            if ((flags == ReferenceFlags.ReferenceAll) || (flags == ReferenceFlags.ReferenceMirror))
            {
                var sourceMirroredMasterBasePoint = FindMirroredMasterBasePoint(sourceShapeLine.ParentSingleShape, sourceShapeLine.Key);
                var targetMirroredMasterBasePoint = FindMirroredMasterBasePoint(targetShapeLine.ParentSingleShape, targetShapeLine.Key);

                if (targetShapeLine.StepDefinition != null)
                {
                    if (sourceShapeLine.StepDefinition != null)
                    {
                        targetShapeLine.StepDefinition.SetSteps(sourceShapeLine.StepDefinition.Steps);
                    }
                }

                // the target line is the mirrored line of the source line itself
                if (sourceShapeLine.ParentSingleShape == targetShapeLine.ParentSingleShape && targetShapeLine.Key.Key == sourceMirroredMasterBasePoint.Key)
                {
                    return;
                }

                sourceShapeLine.RefShapeLine.MirrorInfo.CopyTo(targetShapeLine.RefShapeLine.MirrorInfo);

                // The mirror info of the mirrored partners is copied as well, but only when both
                // lines have a mirrored master base point.
                if (sourceMirroredMasterBasePoint.Key != Key16.Null.Key && targetMirroredMasterBasePoint.Key != Key16.Null.Key)
                {
                    var targetMirroredShapeLine = sTable.GetItem(targetMirroredMasterBasePoint);

                    if (targetMirroredShapeLine != null)
                    {
                        sourceShapeLine.ParentSingleShape.TableItemShapeLines.RefTable.GetItem(sourceMirroredMasterBasePoint).MirrorInfo.CopyTo(targetMirroredShapeLine.MirrorInfo);
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the mirrored shape line of a shape line and whether it is a step line
        /// </summary>
        internal Tuple<ITableItemShapeLineViewModel, bool> GetMirroredShapeLine(ISingleShapeViewModel singleShape, ITableItemShapeLineViewModel shapeLine, bool mirror, bool skipDefiningPoints)
        {
            if (!mirror)
            {
                return Tuple.Create(shapeLine, false);
            }

            // Master base points and start or end points are returned as they are, without
            // mirroring, when defining points are skipped.
            if (skipDefiningPoints)
            {
                var gradingPoint = shapeLine.GradingPoint;

                if (gradingPoint.IsMasterBasePoint)
                {
                    return Tuple.Create(shapeLine, false);
                }

                if (gradingPoint.IsStartPoint || gradingPoint.IsEndPoint)
                {
                    return Tuple.Create(shapeLine, false);
                }
            }

            var isStepLine = IsStepLine(shapeLine, false);

            // Step lines are mirrored through their base point, other lines directly through the
            // mirrored shape line.
            var mirroredKey = isStepLine
                ? aua.FindMirroredBasePoint(singleShape.TableItemShapeLines.RefTable, shapeLine.ParentShapeElement.ShapeElement, shapeLine.Key, false)
                : aua.FindMirroredShapeLine(singleShape.TableItemShapeLines.RefTable, shapeLine.ParentShapeElement.ShapeElement, shapeLine.Key, false);

            var mirroredRefShapeLine = singleShape.TableItemShapeLines.RefTable.GetItem(mirroredKey);

            return Tuple.Create(singleShape.GetTableItemShapeLine(mirroredRefShapeLine), isStepLine);
        }
    }
}
