/*
 * Edits the shape lines of one shape element held in a shape line table: it inserts main and sub
 * lines, removes lines, recalculates coordinates after a lock change, builds mirrored copies,
 * copies attributes between linked lines, and groups or ungroups lines. Lines are addressed by
 * Key16 keys, which split into a main number and a sub number, and each item can point to a
 * partner line through ShapeLineMirroredKey. MirrorLines sets that link in both directions, and
 * CalculateCoordinates and CopyAttributesToMirroredLine follow it. Grouping writes a shared line
 * group and main line onto items, then calls SetSubLinesCoordinate so that dependent sub lines are
 * recomputed. Most public methods reject a null shape, element or table up front and return false
 * or Key16.Empty instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Grading;

using CoordinateType = Lanvemex.Components.Business.CoordinateType;
namespace Lanvemex.Vision.Business
{
    /// <summary>
    /// Handles shape line business.
    /// </summary>
    internal sealed partial class ShapeLines : ShapeLineBase, IShapeLines
    {
        /// <summary>
        /// The trace switch.
        /// </summary>
        private static readonly TraceSwitch traceSwitch = new TraceSwitch("ShapeLineBusiness", "Shape line business");

        private bool recreateSubLines;

        /// <summary>
        /// Inserts the main line.
        /// </summary>
        public Key16 InsertMainLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable,
            Key16 currentLineKey, bool afterCurrent, LineLocation lineLocation, bool insertMirrored)
        {
            if (shapeLineTable == null || shapeElement == null)
            {
                return Key16.Empty;
            }

            // When the line is not inserted mirrored, a RepeatMirrored element is switched to
            // RepeatMirroredRight before the insert. The mode is changed on the element passed in,
            // so the change outlasts this call.
            if (insertMirrored == false)
            {
                if (shapeElement.MirrorType == ShapeMirrorType.RepeatMirrored)
                {
                    shapeElement.MirrorType = ShapeMirrorType.RepeatMirroredRight;
                }
            }

            // Only the non-mirrored overload receives lineLocation. The mirrored overload does not
            // take it, so the location is ignored in that case.
            return insertMirrored == false ? InsertMainLine(shapeLineTable, shapeElement, currentLineKey, afterCurrent, lineLocation) : InsertMainLine(shapeLineTable, shapeElement, currentLineKey, afterCurrent);
        }

        /// <summary>
        /// Inserts the sub line.
        /// </summary>
        public bool InsertSubLine(ISingleShape singleShape, IShapeElement shapeElement,
            ITableRefShapeLine shapeLineTable, Key16 currentLine, bool afterCurrent, bool insertMirrored)
        {
            // currentLine must already be one of the element's keys. A key from another element,
            // or Key16.Empty, is refused before anything is changed.
            if (singleShape == null || shapeElement == null || !shapeElement.ShapeLineKeys.Contains(currentLine))
            {
                return false;
            }

            // This is the reverse of InsertMainLine: a non-mirrored sub line insert turns
            // RepeatMirroredRight back into RepeatMirrored.
            if (insertMirrored == false)
            {
                if (shapeElement.MirrorType == ShapeMirrorType.RepeatMirroredRight)
                {
                    shapeElement.MirrorType = ShapeMirrorType.RepeatMirrored;
                }
            }

            ushort mainLineIndex;
            ushort subLineIndex;
            mainLineIndex = currentLine.GetTableMainNumber(); subLineIndex = currentLine.GetTableSubNumber();
            // A key whose sub number is 0 can only have lines inserted after it. Inserting before
            // it is refused.
            if (subLineIndex == 0 && !afterCurrent)
            {
                return false;
            }

            if (insertMirrored)
            {
                ITableItemRefShapeLine mainLine;
                ITableItemRefShapeLine subLine;
                // The mirrored path uses the overload that returns the new main and sub items
                // through out parameters. Those items are not used here.
                InsertSubLine(singleShape, shapeElement, shapeLineTable, currentLine, afterCurrent, out mainLine,
                    out subLine);
            }
            else
            {
                InsertVisibleLine(singleShape, shapeElement, shapeLineTable, currentLine, afterCurrent);
            }

            // True means the request passed the checks and was dispatched. It does not report what
            // the insert overloads achieved.
            return true;
        }

        /// <summary>
        /// Removes the specified line.
        /// </summary>
        public bool RemoveLine(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable,
            Key16 line, bool updateMainLineCoordinates = true)
        {
            // A single key is wrapped in a one-item list so that all removal goes through the
            // five-argument RemoveLines overload.
            return RemoveLines(singleShape, shapeElement, shapeLineTable, new List<Key16>() { line }, updateMainLineCoordinates);
        }

        /// <summary>
        /// Removes the specified lines.
        /// </summary>
        public bool RemoveLines(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable,
            IList<Key16> lines)
        {
            // lines must really be a List<Key16>. Any other IList implementation, such as an
            // array, fails this cast with InvalidCastException. Main line coordinates are always
            // updated on this path.
            return RemoveLines(singleShape, shapeElement, shapeLineTable, (List<Key16>)lines, true) == true;
        }

        /// <summary>
        /// Removes the sub lines.
        /// </summary>
        public bool RemoveSubLines(ISingleShape singleShape, IShapeElement shapeElement,
            ITableRefShapeLine shapeLineTable, Key16 mainLine, bool updateMainCoordinates = true)
        {
            // A main line key equal to Key16.Empty is refused, because an empty key cannot own sub
            // lines.
            if (singleShape == null || shapeElement == null || mainLine.Key == Key16.Empty.Key)
            {
                return false;
            }

            var subLines = GetSubLines(shapeLineTable, shapeElement, mainLine);
            // The sequence is materialized once so that Any and the following removal do not
            // enumerate GetSubLines twice.
            var subLinesList = subLines as IList<Key16> ?? subLines.ToList();
            if (subLinesList.Any())
            {
                RemoveLines(singleShape, shapeElement, shapeLineTable, subLinesList.ToList(), updateMainCoordinates);
            }

            // Returns true even when the main line had no sub lines and nothing was removed.
            return true;
        }

        /// <summary>
        /// Calculates the line coordinates.
        /// </summary>
        public bool CalculateCoordinates(ISingleShape singleShape, IShapeElement shapeElement,
            ITableRefShapeLine shapeLineTable, Key16 line, CoordinateType coordinateType,
            IShapeLineParameter parameter = null)
        {
            if (singleShape == null || shapeElement == null)
            {
                return false;
            }

            // When the caller passes no parameter, it is derived from the line's own item. The
            // same parameter object is then passed on to the recursive call further down.
            if (parameter == null)
            {
                parameter = GetShapeLineParameter(singleShape, shapeElement, shapeLineTable[line]);
            }

            // Graded shape data is rejected with NotSupportedException. This happens after the
            // parameter lookup but before any item is changed.
            if (singleShape.ShapeData?.Grading != null)
            {
                throw new NotSupportedException();
            }

            var item = shapeLineTable[line];
            var lineObject = item.GetLineObject(parameter);

            var parentLineKey = GetParentMainLine(shapeLineTable, shapeElement, line, true);
            // The parent main line object is built with the child's parameter so that both use the
            // same settings. It is null when the line has no parent main line.
            var parentMainLineObject = parentLineKey.Key != Key16.Empty.Key ? shapeLineTable[parentLineKey].GetLineObject(lineObject.Parameter) : null;

            // The lock type is queried before LockChanged runs. If LockChanged returns false, the
            // method exits without writing anything, including the main line type.
            var setMainLineType = lineObject.LockTypeChanged(coordinateType);

            if (lineObject.LockChanged(coordinateType, parentMainLineObject, null, null) == false)
            {
                return false;
            }

            if (setMainLineType)
            {
                item.ShapeMainLineType = ShapeMainLineType.RecreatableObject;
            }

            item.SetLineObject(lineObject, coordinateType);

            SetDataItemChanged(shapeElement, shapeLineTable, item);

            // For a main line, its sub lines are recomputed with the same coordinate type right
            // after the main line's own values are stored.
            if (IsMainLine(shapeLineTable[line]))
            {
                SetSubLinesCoordinate(singleShape, shapeElement, shapeLineTable, line, coordinateType);
            }

            // A linked partner line receives exactly the twelve values just computed: both inner
            // points, both centers and both widths, as X and Y each. The partner also becomes
            // RecreatableObject when this line did.
            Key16 parentMain = shapeLineTable[line].ShapeLineMirroredKey;
            if (parentMain.Key != Key16.Empty.Key)
            {
                Key16 parentLine = shapeLineTable[line].ShapeLineMirroredKey;
                ITableItemRefShapeLine parentLineItem = shapeLineTable[parentLine];
                parentLineItem.SetP1X(lineObject.InnerPoint1.X);
                parentLineItem.SetP1Y(lineObject.InnerPoint1.Y);
                parentLineItem.SetP2X(lineObject.InnerPoint2.X);
                parentLineItem.SetP2Y(lineObject.InnerPoint2.Y);
                parentLineItem.SetC1X(lineObject.Center1.X);
                parentLineItem.SetC1Y(lineObject.Center1.Y);
                parentLineItem.SetC2X(lineObject.Center2.X);
                parentLineItem.SetC2Y(lineObject.Center2.Y);
                parentLineItem.SetW1X(lineObject.Width1.X);
                parentLineItem.SetW1Y(lineObject.Width1.Y);
                parentLineItem.SetW2X(lineObject.Width2.X);
                parentLineItem.SetW2Y(lineObject.Width2.Y);
                if (setMainLineType)
                {
                    parentLineItem.ShapeMainLineType = ShapeMainLineType.RecreatableObject;
                }

                SetDataItemChanged(shapeElement, shapeLineTable, parentLineItem);

                if (IsMainLine(shapeLineTable[parentLine]))
                {
                    // The partner's sub lines are recomputed without passing the coordinate type,
                    // unlike the call for the edited line above.
                    SetSubLinesCoordinate(singleShape, shapeElement, shapeLineTable, parentLine);
                }
            }

            // The result defaults to true. Only a sub line whose main line type is not
            // RecreatableObject can turn it false, through CalculateMirroredLines.
            var applyToMirroredLines = true;
            if (IsMainLine(shapeLineTable[line]) == false)
            {
                if (shapeLineTable[line].ShapeMainLineType != ShapeMainLineType.RecreatableObject)
                {
                    applyToMirroredLines = CalculateMirroredLines(singleShape, shapeElement, shapeLineTable, line,
                        shapeLineTable[line].ShapeMainLineType, parameter, coordinateType);
                }
            }

            // Only reset if not mirrored single shape.
            if (singleShape.SingleShapeType == SingleShapeType.Single)
            {
                // The flag limits recursion to one step. For keys [A, B, C] on the same main line,
                // editing A recalculates B; B's call sees the flag set and stops, so C is not
                // touched.
                if (!RecreateSubLines)
                {
                    // Recalculate the following line too if it belongs to the same main line.
                    var lines = shapeElement.ShapeLineKeys.ToList();
                    // The following line is the next key in the element's ShapeLineKeys order. It
                    // is recalculated only when its item shares the edited line's main line.
                    var subLineIndex = lines.IndexOf(line) + 1;
                    if (subLineIndex < lines.Count)
                    {
                        if (shapeLineTable[lines[subLineIndex]].GetMainLine() == shapeLineTable[line].GetMainLine())
                        {
                            RecreateSubLines = true;
                            CalculateCoordinates(singleShape, shapeElement, shapeLineTable, lines[subLineIndex], coordinateType, parameter);
                            RecreateSubLines = false;
                        }
                    }
                }
            }

            // The top-level result is returned. The result of the recursive call on the following
            // line is discarded.
            return applyToMirroredLines;
        }

        /// <summary>
        /// Mirrors the lines.
        /// </summary>
        public bool MirrorLines(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, bool preserveLeft)
        {
            if (shapeLineTable == null || shapeElement == null)
            {
                return false;
            }

            // Mirrored copies are built only for RepeatMirrored. SetMirroredLineData runs first,
            // before any line is cloned.
            if (shapeElement.MirrorType == ShapeMirrorType.RepeatMirrored)
            {
                SetMirroredLineData(shapeLineTable, shapeElement, preserveLeft);

                Key16 lastCreatedMainLine = Key16.Empty;

                var lines = shapeElement.ShapeLineKeys.ToList();
                var mirroredLines = new List<Key16>();

                // 999 serves as a sentinel so that the first cloned item always fixes a line
                // group.
                ushort previousMainLineIndex = 999;
                ushort lineGroup = 1;
                foreach (var line in lines)
                {
                    ITableItemRefShapeLine item = shapeLineTable[line].LanvemexClone();   // Create mirrored lines
                    // A clone that is not RecreatableObject gets a freshly allocated main key. A
                    // recreatable clone is attached to whatever GetLastMainLine returns.
                    if (item.ShapeMainLineType != ShapeMainLineType.RecreatableObject)
                    {
                        lastCreatedMainLine = shapeLineTable.GetFreeMainKey();
                        item.SetMainLine(lastCreatedMainLine);
                    }
                    else
                    {
                        item.SetMainLine(shapeLineTable.GetLastMainLine());
                    }

                    item.LineLocationForMainLine = preserveLeft ? LineLocation.LeftHalf : LineLocation.RightHalf;

                    // Keep the sub lines group.
                    if (previousMainLineIndex != item.GetMainLineIndex())
                    {
                        // The group is recomputed only when the main line index changes, and index
                        // 0 always gives group 1. For indexes 0, 3, 3, 5, the first clone gets
                        // group 1, the second takes its own group, the third reuses that group,
                        // and the fourth reads its own.
                        previousMainLineIndex = item.GetMainLineIndex();
                        lineGroup = item.GetMainLineIndex() != 0 ? item.GetLineGroup() : (ushort)1;
                    }

                    item.SetLineGroup(lineGroup);
                    // The clone points back to its source. The source is then pointed at the
                    // clone, so each pair is linked both ways.
                    item.ShapeLineMirroredKey = line;

                    shapeLineTable.Add(item);
                    mirroredLines.Add(item.Key);

                    // For later use.
                    shapeLineTable[line].ShapeLineMirroredKey = item.Key;
                }

                if (preserveLeft)
                {
                    shapeElement.SetLeftLines(mirroredLines);
                }
                else
                {
                    // The right side gets the last original key as an extra argument, which the
                    // left side does not get.
                    shapeElement.SetRightLines(mirroredLines, lines.Last(), false);
                }
            }
            else
            {
                // Clean up old mirror positions.
                var lines = shapeElement.ShapeLineKeys.ToList();
                foreach (var relationKey in lines)
                {
                    shapeLineTable[relationKey].ShapeLineMirroredKey = Key16.Empty;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies the attributes of other interlining line to mirrored line.
        /// </summary>
        public bool CopyAttributesToMirroredLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable,
            Key16 srcKey)
        {
            if (shapeLineTable == null || shapeElement == null)
            {
                return false;
            }

            // Both methods refuse keys missing from the table. Here the source must also have a
            // linked partner, which then becomes the destination.
            if (!shapeLineTable.ContainsKey(srcKey))
            {
                return false;
            }

            var srcItem = shapeLineTable[srcKey];
            if (srcItem.ShapeLineMirroredKey.Key == Key16.Empty.Key)
            {
                return false;
            }

            var destKey = srcItem.ShapeLineMirroredKey;

            return CopyAttributesOfToLine(shapeElement, shapeLineTable, srcKey, destKey);
        }

        /// <summary>
        /// Copies the attributes of the key. Used for copy / paste operations.
        /// </summary>
        public bool CopyAttributesOfToLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 srcKey,
            Key16 destKey)
        {
            // shapeElement is only checked for null. The copy itself works on the two table items
            // alone.
            if (shapeLineTable == null || shapeElement == null)
            {
                return false;
            }

            if (!shapeLineTable.ContainsKey(srcKey))
            {
                return false;
            }

            var srcItem = shapeLineTable[srcKey];

            if (!shapeLineTable.ContainsKey(destKey))
            {
                return false;
            }

            var destItem = shapeLineTable[destKey];

            CopyLineAttributes(srcItem, destItem);
            return true;
        }

        /// <summary>
        /// Groups the specified lines.
        /// </summary>
        public bool Group(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable,
            IList<Key16> lines)
        {
            // At least two keys are needed to form a group.
            if (singleShape == null || shapeElement == null || lines == null || lines.Count() < 2)
            {
                return false;
            }

            // The requested lines are widened to include their mirrored counterparts. One side is
            // then chosen: equal sides with more than one line each keep the left lines, and a
            // larger right side keeps the right lines. In every other case, for example 3 left and
            // 2 right, the whole widened set is kept.
            var linesToBeGrouped = GetMirroredLines(shapeElement, lines);

            var leftMostLines = GetLeftMostLines(shapeElement, linesToBeGrouped).ToList();
            var rightMostLines = GetRightMostLines(shapeElement, linesToBeGrouped).ToList();
            if (leftMostLines.Count() == rightMostLines.Count())
            {
                if (leftMostLines.Count() > 1)
                {
                    linesToBeGrouped = leftMostLines;
                }
            }
            else if (rightMostLines.Count() > leftMostLines.Count())
            {
                linesToBeGrouped = rightMostLines;
            }

            ushort lineGroup = 1;
            ushort firstIndex, secondIndex;
            firstIndex = linesToBeGrouped.First().GetTableMainNumber(); secondIndex = linesToBeGrouped.First().GetTableSubNumber();
            ushort firstIndex2, secondIndex2;
            firstIndex2 = linesToBeGrouped.Last().GetTableMainNumber(); secondIndex2 = linesToBeGrouped.Last().GetTableSubNumber();
            // Because && binds tighter than ||, the group is refused when the first key's main
            // number is nonzero and differs from the last key's main number, or when acta returns
            // false. A first main number of 0 passes the first test.
            if (firstIndex != 0 && firstIndex != firstIndex2 || !acta(shapeLineTable, shapeElement, linesToBeGrouped))
            {
                return false;
            }

            // Existing groups of the chosen lines are broken up before the new group is written.
            DecomposeGroups(singleShape, shapeElement, shapeLineTable, linesToBeGrouped);

            var mainLine = linesToBeGrouped.First();
            // Every grouped line gets group 1 and the key of the first chosen line as its main
            // line.
            var mainLineIndex = mainLine.Key;
            foreach (var line in linesToBeGrouped)
            {
                var item = shapeLineTable[line];
                item.SetLineGroup(lineGroup);
                item.SetMainLine(mainLineIndex);
            }

            foreach (var line in GetRightMostLines(linesToBeGrouped))
            {
                SetSubLinesCoordinate(singleShape, shapeElement, shapeLineTable, line);
            }

            // Group the main lines of the grouped lines as well.
            if (shapeElement.MirrorType != ShapeMirrorType.RepeatMirrored)
            {
                var mainLines = GetMainLines(shapeLineTable, linesToBeGrouped).ToList();
                if (mainLines.Any())
                {
                    var firstMainLine = mainLines.First();
                    mainLineIndex = firstMainLine.Key;

                    foreach (var line in mainLines)
                    {
                        var item = shapeLineTable[line];
                        item.SetLineGroup(lineGroup);
                        item.SetMainLine(mainLineIndex);
                    }
                }

                foreach (var line in GetRightMostLines(mainLines))
                {
                    SetSubLinesCoordinate(singleShape, shapeElement, shapeLineTable, line);
                }
            }

            return true;
        }

        /// <summary>
        /// Ungroups the specified lines.
        /// </summary>
        public bool Ungroup(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable,
            IList<Key16> lines)
        {
            if (singleShape == null || shapeElement == null || lines == null)
            {
                return false;
            }

            // Mirrored counterparts are appended to the caller's list, so the argument is changed.
            // A fixed-size list such as an array throws NotSupportedException on Add.
            var mirroredLines = GetMirroredLines(shapeLineTable, lines).ToArray();
            for (int i = 0; i < mirroredLines.Length; i++)
            {
                var line = mirroredLines[i];
                lines.Add(line);
            }

            var lineGroupsToBeUngrouped = new List<ushort>();
            foreach (var line in lines)
            {
                // Group 0 is skipped, and each group index is collected only once.
                var groupIndex = shapeLineTable[line].GetLineGroup();
                if (groupIndex != 0)
                {
                    if (lineGroupsToBeUngrouped.Contains(groupIndex) == false)
                    {
                        lineGroupsToBeUngrouped.Add(shapeLineTable[line].GetLineGroup());
                    }
                }
            }

            // The array is reused to hold all of the element's keys. Every line in a collected
            // group is reset, not only the lines passed in.
            mirroredLines = shapeElement.ShapeLineKeys;
            for (int i = 0; i < mirroredLines.Length; i++)
            {
                var line = mirroredLines[i];
                if (lineGroupsToBeUngrouped.Contains(shapeLineTable[line].GetLineGroup()))
                {
                    var item = shapeLineTable[line];
                    item.SetMainLine(0);
                    item.SetLineGroup(1);
                }
            }

            foreach (var line in GetRightMostLines(lines))
            {
                SetSubLinesCoordinate(singleShape, shapeElement, shapeLineTable, line);
            }

            return true;
        }

        /// <summary>
        /// Decomposes all groups of the given lines.
        /// </summary>
        /// <param name="singleShape">The singleshape to work with.</param>
        /// <param name="shapeElement">The shape element to work with.</param>
        /// <param name="shapeLineTable">The shape line table.</param>
        /// <param name="lines">The lines which group should be decomposed.</param>
        /// <returns>True, if the lines were decomposed.</returns>
        public bool DecomposeGroups(ISingleShape singleShape, IShapeElement shapeElement,
            ITableRefShapeLine shapeLineTable, IList<Key16> lines)
        {
            if (singleShape == null || shapeElement == null || lines == null)
            {
                return false;
            }

            List<ushort> mainLineGroupIndexes;
            List<ushort> subLineGroupIndexes;
            // GetNonGroupedLines receives lines by ref and may replace it. Every step after this
            // uses the possibly replaced list.
            var nonGroupedLines = GetNonGroupedLines(shapeLineTable, ref lines, out mainLineGroupIndexes,
                out subLineGroupIndexes);

            var mainAndSubLineGroupIndexes = new List<ushort>();
            mainAndSubLineGroupIndexes.AddRange(mainLineGroupIndexes);
            mainAndSubLineGroupIndexes.AddRange(subLineGroupIndexes);

            // Returns false when none of the lines belongs to a main line group or a sub line
            // group.
            if (!mainAndSubLineGroupIndexes.Any())
            {
                return false;
            }

            lines.ToList().ForEach(x => RemoveFromGroups(shapeLineTable[x]));

            // Each collected group index is unlocked in the table after the lines have been taken
            // out of their groups.
            mainAndSubLineGroupIndexes.ForEach(x => shapeLineTable.Unlock(x));

            var ungroupedLines = new List<ITableItemRefShapeLine>();

            foreach (var groupIndex in mainAndSubLineGroupIndexes)
            {
                var ungroupedLinesInGroup = GetUngroupedLinesFromGroup(shapeElement, shapeLineTable, groupIndex, lines);
                ungroupedLines.AddRange(ungroupedLinesInGroup);
            }

            // Link the original and the restored main lines to each other.
            if (nonGroupedLines.Any())
            {
                // Originals are the lines with an empty main line, and restored lines are those
                // with one. They are paired by position only when the counts match: [O1, O2] and
                // [R1, R2] give links O1↔R1 and O2↔R2.
                var originalMainLines = shapeElement.ShapeLinesRef.Where(x => x.GetMainLine() == Key16.Empty)
                    .ToList();
                var restoredMainLines = shapeElement.ShapeLinesRef.Where(x => x.GetMainLine() != Key16.Empty)
                    .ToList();

                if (originalMainLines.Count() == restoredMainLines.Count())
                {
                    for (int i = 0; i < originalMainLines.Count(); i++)
                    {
                        if (originalMainLines[i].ShapeLineMirroredKey.Key != restoredMainLines[i].Key.Key)
                        {
                            originalMainLines[i].ShapeLineMirroredKey = restoredMainLines[i].Key;
                        }

                        if (restoredMainLines[i].ShapeLineMirroredKey.Key != originalMainLines[i].Key.Key)
                        {
                            restoredMainLines[i].ShapeLineMirroredKey = originalMainLines[i].Key;
                        }
                    }
                }
            }
            else
            {
                // When there are no non-grouped lines, the lines recovered from the groups are
                // added back to the table instead.
                foreach (var line in ungroupedLines)
                {
                    shapeLineTable.Add(line);
                }
            }

            // The lines and their mirrored counterparts are merged with Union, so a line that
            // appears in both is recalculated only once.
            var linesToBeRecalculated = lines.Union(GetMirroredLines(shapeLineTable, lines)).ToList();
            foreach (var line in linesToBeRecalculated)
            {
                SetSubLinesCoordinate(singleShape, shapeElement, shapeLineTable, line);
            }

            return true;
        }
    }
}
