using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

using CoordinateType = Lanvemex.Components.Business.CoordinateType;
namespace Lanvemex.Vision.Business
{
    /// <summary>
    /// The line helpers that the four pieces of the shape line business call and no piece holds:
    /// inserting, removing and moving lines, creating the sub lines of a line's parts, the
    /// mirrored, grouped and hand knitting lines of an element, and the interface members no
    /// piece holds. A line's sub lines share its main number (<see cref="Key16.Parent"/>); its
    /// group link is <see cref="ITableItemRefShapeLine.GetMainLine"/>.
    /// </summary>
    internal sealed partial class ShapeLines
    {
        private bool amh;

        private ITableRefShapeLine subLineTable;

        private static TraceSwitch amg
        {
            get { return traceSwitch; }
        }

        internal bool RecreateSubLines
        {
            get { return recreateSubLines; }
            set { recreateSubLines = value; }
        }

        #region Interface members no piece holds

        /// <inheritdoc />
        public Key16 GetTerminalKey(ITableRefShapeLine shapeLineTable, Key16 shapeElementKey, Key16 key, bool isStart)
        {
            if (shapeLineTable == null || !shapeLineTable.ContainsKey(key))
            {
                return Key16.Empty;
            }

            // Nodes are point elements between the lines, in key order: a line's node is the
            // point before (start) or after (end) it, a node's line the next line after it.
            List<Key16> keys = shapeLineTable.Keys.OrderBy(k => k.Key).ToList();
            int index = keys.FindIndex(k => k.Key == key.Key);
            bool isNode = shapeLineTable[key].ShapeElementType == ShapeElementType.PointElement;
            int step = isStart && !isNode ? -1 : 1;
            for (int i = index + step; i >= 0 && i < keys.Count; i += step)
            {
                bool isPoint = shapeLineTable[keys[i]].ShapeElementType == ShapeElementType.PointElement;
                if (isPoint != isNode)
                {
                    return keys[i];
                }
            }

            return Key16.Empty;
        }

        /// <inheritdoc />
        public Key16 GetBeginRefShapeLine(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 lineKey, bool isStart)
        {
            if (shapeLineTable == null || shapeElement == null)
            {
                return Key16.Empty;
            }

            return isStart ? GetPreviousLine(shapeLineTable, shapeElement, lineKey) : GetNextLine(shapeLineTable, shapeElement, lineKey);
        }

        /// <inheritdoc />
        public ITableItemRefShapeLine CuttingLineOfShapeLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable)
        {
            return GetCuttingLine(shapeElement, shapeLineTable, LineLocation.LeftHalf);
        }

        /// <inheritdoc />
        public ITableItemRefShapeLine RightCuttingLineOfShapeLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable)
        {
            return GetCuttingLine(shapeElement, shapeLineTable, LineLocation.RightHalf);
        }

        /// <inheritdoc />
        public Key16 FindMirroredShapeLine(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line, bool onlyMain)
        {
            if (shapeLineTable == null || shapeElement == null || !shapeLineTable.ContainsKey(line))
            {
                return Key16.Empty;
            }

            Key16 mirrored = shapeLineTable[line].ShapeLineMirroredKey;
            if (mirrored.Key != Key16.Empty.Key && shapeLineTable.ContainsKey(mirrored))
            {
                return mirrored;
            }

            // Without a link, the line at the same place counted from the other end of the other
            // half.
            LineLocation location = shapeLineTable[line].LineLocationForMainLine;
            LineLocation otherLocation = location == LineLocation.LeftHalf ? LineLocation.RightHalf : location == LineLocation.RightHalf ? LineLocation.LeftHalf : location;
            if (otherLocation == location)
            {
                return Key16.Empty;
            }

            List<Key16> half = shapeElement.ShapeLinesRef.Where(l => l.LineLocationForMainLine == location && (!onlyMain || !l.IsSubItem)).Select(l => l.Key).ToList();
            List<Key16> otherHalf = shapeElement.ShapeLinesRef.Where(l => l.LineLocationForMainLine == otherLocation && (!onlyMain || !l.IsSubItem)).Select(l => l.Key).Reverse().ToList();
            int index = half.FindIndex(k => k.Key == line.Key);
            return index >= 0 && index < otherHalf.Count ? otherHalf[index] : Key16.Empty;
        }

        /// <inheritdoc />
        public Key16 FindMirroredBasePoint(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line, bool onlyMain)
        {
            if (shapeLineTable == null || !shapeLineTable.ContainsKey(line))
            {
                return Key16.Empty;
            }

            // A step line is mirrored through its main line.
            Key16 basePoint = shapeLineTable[line].IsSubItem ? line.Parent() : line;
            return FindMirroredShapeLine(shapeLineTable, shapeElement, basePoint, onlyMain);
        }

        /// <summary>
        /// The element's cutting line (line type <see cref="ShapeMainLineType.CutMarkL"/>) of the half.
        /// </summary>
        private static ITableItemRefShapeLine GetCuttingLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, LineLocation location)
        {
            if (shapeElement == null || shapeLineTable == null)
            {
                return null;
            }

            return shapeElement.ShapeLinesRef.FirstOrDefault(l => l.ShapeMainLineType == ShapeMainLineType.CutMarkL && l.LineLocationForMainLine == location);
        }

        #endregion

        #region Inserting, removing and moving lines

        /// <summary>
        /// Inserts a sub line beside the current line and one beside its mirrored line.
        /// </summary>
        private bool InsertSubLine(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 currentLine, bool afterCurrent, out ITableItemRefShapeLine mainLine, out ITableItemRefShapeLine subLine)
        {
            mainLine = shapeLineTable.ContainsKey(currentLine.Parent()) ? shapeLineTable[currentLine.Parent()] : null;
            subLine = InsertSubLineItem(shapeElement, shapeLineTable, currentLine, afterCurrent);
            if (subLine == null)
            {
                return false;
            }

            Key16 mirroredLine = shapeLineTable[currentLine].ShapeLineMirroredKey;
            if (mirroredLine.Key != Key16.Empty.Key && shapeLineTable.ContainsKey(mirroredLine))
            {
                ITableItemRefShapeLine mirroredSubLine = InsertSubLineItem(shapeElement, shapeLineTable, mirroredLine, afterCurrent);
                if (mirroredSubLine != null)
                {
                    subLine.ShapeLineMirroredKey = mirroredSubLine.Key;
                    mirroredSubLine.ShapeLineMirroredKey = subLine.Key;
                }
            }

            return true;
        }

        /// <summary>
        /// Inserts a sub line beside the current line only (the side shown).
        /// </summary>
        private bool InsertVisibleLine(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 currentLine, bool afterCurrent)
        {
            return InsertSubLineItem(shapeElement, shapeLineTable, currentLine, afterCurrent) != null;
        }

        private ITableItemRefShapeLine InsertSubLineItem(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 currentLine, bool afterCurrent)
        {
            ITableItemRefShapeLine item = CreateSubLine(shapeLineTable, currentLine);
            if (item != null)
            {
                shapeElement.AddShapeLines(new List<Key16> { item.Key }, currentLine, !afterCurrent);
            }

            return item;
        }

        /// <summary>
        /// A new sub line under the line's main line, in its location, added to the table (not yet
        /// to the element); null where the main line has no free sub key.
        /// </summary>
        private static ITableItemRefShapeLine CreateSubLine(ITableRefShapeLine shapeLineTable, Key16 line)
        {
            Key16 mainKey = line.Parent();
            Key16 key = shapeLineTable.GetFreeSubKey(mainKey);
            if (key.Key == Key16.Empty.Key)
            {
                return null;
            }

            ITableItemRefShapeLine item = shapeLineTable.CreateItem(key);
            if (shapeLineTable.ContainsKey(mainKey))
            {
                item.LineLocationForMainLine = shapeLineTable[mainKey].LineLocationForMainLine;
            }

            shapeLineTable.Add(item);
            return item;
        }

        /// <summary>
        /// Removes the lines from the element and the table, clears the links of their mirrored
        /// lines and, if asked, sets the coordinates of the sub lines of the main lines left.
        /// </summary>
        private bool RemoveLines(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, List<Key16> lines, bool updateMainCoordinates)
        {
            if (singleShape == null || shapeElement == null || shapeLineTable == null || lines == null)
            {
                return false;
            }

            var removed = new HashSet<ushort>(lines.Select(l => l.Key));
            shapeElement.ShapeLineKeys = shapeElement.ShapeLineKeys.Where(k => !removed.Contains(k.Key)).ToArray();
            foreach (Key16 line in lines.Where(l => shapeLineTable.ContainsKey(l)))
            {
                Key16 mirroredLine = shapeLineTable[line].ShapeLineMirroredKey;
                if (mirroredLine.Key != Key16.Empty.Key && shapeLineTable.ContainsKey(mirroredLine))
                {
                    shapeLineTable[mirroredLine].ShapeLineMirroredKey = Key16.Empty;
                }

                shapeLineTable.Remove(line);
            }

            if (updateMainCoordinates)
            {
                foreach (Key16 mainLine in lines.Select(l => l.Parent()).Where(m => !removed.Contains(m.Key) && shapeLineTable.ContainsKey(m)).Distinct().ToList())
                {
                    SetSubLinesCoordinate(singleShape, shapeElement, shapeLineTable, mainLine);
                }
            }

            return true;
        }

        /// <summary>
        /// Removes the sub lines of a row (before its parts are built again).
        /// </summary>
        private void ClearLinesFromRow(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, List<Key16> lines)
        {
            if (lines.Any())
            {
                RemoveLines(singleShape, shapeElement, shapeLineTable, lines, false);
            }
        }

        /// <summary>
        /// Moves the line before or after the insert position in the element's lines.
        /// </summary>
        private static void Move(IShapeElement shapeElement, Key16 line, Key16 insertPosition, bool insertAfter)
        {
            if (line.Key == insertPosition.Key)
            {
                return;
            }

            shapeElement.ShapeLineKeys = shapeElement.ShapeLineKeys.Where(k => k.Key != line.Key).ToArray();
            shapeElement.AddShapeLines(new List<Key16> { line }, insertPosition, !insertAfter);
        }

        /// <summary>
        /// Marks the element changed after a line of it changed.
        /// </summary>
        internal static void SetDataItemChanged(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, ITableItemRefShapeLine item)
        {
            shapeElement.SetModified();
        }

        #endregion

        #region Coordinates

        /// <summary>
        /// The main line of a sub line; empty for a main line or one the table doesn't hold.
        /// </summary>
        internal static Key16 GetParentMainLine(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line, bool onlyExisting)
        {
            if (!shapeLineTable.ContainsKey(line) || !shapeLineTable[line].IsSubItem)
            {
                return Key16.Empty;
            }

            Key16 parent = line.Parent();
            return !onlyExisting || shapeLineTable.ContainsKey(parent) ? parent : Key16.Empty;
        }

        private void SetSubLinesCoordinate(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line)
        {
            SetSubLinesCoordinate(singleShape, shapeElement, shapeLineTable, line, CoordinateType.Line);
        }

        /// <summary>
        /// Calculates the coordinates of the line's sub lines from those of the kind, each after
        /// the one before, and writes them to the lines.
        /// </summary>
        private void SetSubLinesCoordinate(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line, CoordinateType coordinateType)
        {
            ILineObject previous = null;
            foreach (Key16 subLine in shapeElement.ShapeLineKeys.Where(k => k.Parent().Key == line.Parent().Key && shapeLineTable.ContainsKey(k) && shapeLineTable[k].IsSubItem).ToList())
            {
                ITableItemRefShapeLine item = shapeLineTable[subLine];
                LineObject lineObject = item.GetLineObject(GetShapeLineParameter(singleShape, shapeElement, item));
                lineObject.CalculateCoordinates(coordinateType, previous);
                item.SetLineObject(lineObject, coordinateType);
                previous = lineObject;
            }
        }

        /// <summary>
        /// Gives the line's mirrored line the line's coordinates, mirrored, and its type.
        /// </summary>
        private bool CalculateMirroredLines(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line, ShapeMainLineType mainLineType, IShapeLineParameter parameter, CoordinateType coordinateType)
        {
            Key16 mirroredLine = shapeLineTable[line].ShapeLineMirroredKey;
            if (mirroredLine.Key == Key16.Empty.Key || !shapeLineTable.ContainsKey(mirroredLine))
            {
                return true;
            }

            ITableItemRefShapeLine mirrored = shapeLineTable[mirroredLine];
            mirrored.SetLineObject(shapeLineTable[line].GetLineObject(parameter).Mirror(), coordinateType);
            mirrored.ShapeMainLineType = mainLineType;
            return true;
        }

        /// <summary>
        /// The line's coordinates from a line object (<see cref="SetMainlineFromLineObject"/>).
        /// </summary>
        private void SetCoordinates(ITableRefShapeLine shapeLineTable, ITableItemRefShapeLine shapeLine, ILineObject lineObject, bool withoutChangingLineFunction, bool directToShapeLineTable, CoordinateType? baseCoordinates)
        {
            SetMainlineFromLineObject(shapeLineTable, shapeLine, lineObject, withoutChangingLineFunction, directToShapeLineTable, baseCoordinates);
        }

        /// <summary>
        /// Points the line's notches at its first and last sub line, now its parts stand.
        /// </summary>
        private void CorrectNotches(ITableRefShapeLine shapeLineTable, ITableItemRefShapeLine shapeLine, ShapeCurveType curveType, bool directToShapeLineTable)
        {
            List<Key16> subLines = shapeLineTable.Where(l => l.IsSubItem && l.Key.Parent().Key == shapeLine.Key.Parent().Key).Select(l => l.Key).OrderBy(k => k.GetTableSubNumber()).ToList();
            if (curveType == ShapeCurveType.None || !subLines.Any())
            {
                return;
            }

            shapeLine.NotchInFromKey = subLines.First();
            shapeLine.NotchOutFromKey = subLines.Last();
        }

        /// <summary>
        /// Calculates again the curves of the lines whose curve form, point form or notch refers to
        /// the line (once: a curve reached again on the way is left).
        /// </summary>
        private void CalculateAssociatedCurves(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 mainLine, CoordinateType? baseCoordinates)
        {
            if (IsCalculateCoordinatesRecursively)
            {
                return;
            }

            IsCalculateCoordinatesRecursively = true;
            try
            {
                foreach (ITableItemRefShapeLine line in shapeElement.ShapeLinesRef.Where(l => l.Key.Key != mainLine.Key && !l.IsSubItem && l.ShapeCurveTypeForMainLine != ShapeCurveType.None).ToList())
                {
                    if (new[] { line.CurveFormKeyIn, line.CurveFormKeyOut, line.PointFormKeyIn, line.PointFormKeyOut, line.NotchInKey, line.NotchOutKey }.Any(k => k.Key == mainLine.Key))
                    {
                        CalculateCurve(singleShape, shapeElement, shapeLineTable, line.Key, line.ShapeCurveTypeForMainLine, null, baseCoordinates);
                    }
                }
            }
            finally
            {
                IsCalculateCoordinatesRecursively = false;
            }
        }

        #endregion

        #region Line builder

        /// <summary>
        /// The sub line after the line in the table (the walk of <see cref="GetSubLines"/>).
        /// </summary>
        private Key16 FindNextSubLine(Key16 line)
        {
            return GetNextSubLine(line, ShapeObjectEnds.Plus);
        }

        /// <summary>
        /// The line before (minus) or after (plus) the line under the same main line in the table
        /// the sub lines are walked in; empty at the end.
        /// </summary>
        private Key16 GetNextSubLine(Key16 line, ShapeObjectEnds end)
        {
            int subNumber = line.GetTableSubNumber() + (end == ShapeObjectEnds.Plus ? 1 : -1);
            if (subNumber < 0 || subNumber > 0xFF)
            {
                return Key16.Empty;
            }

            Key16 key = line.CreateKey(line.Parent(), (ushort)subNumber);
            return subLineTable != null && subLineTable.ContainsKey(key) ? key : Key16.Empty;
        }

        /// <summary>
        /// The sub number of the line.
        /// </summary>
        private static int GetPredecessorLineIndex(Key16 line)
        {
            return line.GetTableSubNumber();
        }

        /// <summary>
        /// The line the given number of lines before the line under its main line; the main line
        /// where there are fewer.
        /// </summary>
        private static Key16 GetPredecessorLineKey(Key16 line, int subLineIndex, int count)
        {
            return subLineIndex >= count ? line.CreateKey(line.Parent(), (ushort)(subLineIndex - count)) : line.Parent();
        }

        /// <summary>
        /// The left start line of a start line element: the first left line that starts, else the
        /// first left line, else the first right line.
        /// </summary>
        private Key16 GetLeftLineOfLeftIsStartThenLeftThenRight(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement)
        {
            ITableItemRefShapeLine line = shapeElement.ShapeLinesRef.FirstOrDefault(l => !l.IsSubItem && l.LineLocationForMainLine == LineLocation.LeftHalf && l.IsStartForMainLine)
                ?? GetFirstLine(shapeElement, shapeLineTable, LineLocation.LeftHalf)
                ?? GetFirstLine(shapeElement, shapeLineTable, LineLocation.RightHalf);
            return line != null ? line.Key : Key16.Empty;
        }

        /// <summary>
        /// The last left main line of a three-dimensional repeater's working shape.
        /// </summary>
        private Key16 TriDimensLeftLineAW(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement)
        {
            ITableItemRefShapeLine line = GetLastLine(shapeElement, shapeLineTable, LineLocation.LeftHalf);
            return line != null ? line.Key : Key16.Empty;
        }

        /// <summary>
        /// The first left main line of a three-dimensional repeater's working shape.
        /// </summary>
        private Key16 TriDimensLeftLine(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement)
        {
            ITableItemRefShapeLine line = GetFirstLine(shapeElement, shapeLineTable, LineLocation.LeftHalf);
            return line != null ? line.Key : Key16.Empty;
        }

        /// <summary>
        /// The base line of the left half: its first main line.
        /// </summary>
        private Key16 GetLeftBaseLineKey(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement)
        {
            ITableItemRefShapeLine line = GetFirstLine(shapeElement, shapeLineTable, LineLocation.LeftHalf);
            return line != null ? line.Key : Key16.Empty;
        }

        /// <summary>
        /// The base line of the right half: its last main line.
        /// </summary>
        private Key16 GetRightBaseLineKey(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement)
        {
            ITableItemRefShapeLine line = GetLastLine(shapeElement, shapeLineTable, LineLocation.RightHalf);
            return line != null ? line.Key : Key16.Empty;
        }

        #endregion

        #region Mirrored and grouped lines

        private static void CopyLineAttributes(ITableItemRefShapeLine source, ITableItemRefShapeLine target)
        {
            source.CopyAttributesTo(target);
        }

        /// <summary>
        /// The lines with their mirrored lines (the element's line table).
        /// </summary>
        private static IList<Key16> GetMirroredLines(IShapeElement shapeElement, IList<Key16> lines)
        {
            ITableRefShapeLine shapeLineTable = shapeElement.SingleShape.TableShapeLine;
            return lines.Union(GetMirroredLines(shapeLineTable, lines)).ToList();
        }

        /// <summary>
        /// The mirrored lines of the lines.
        /// </summary>
        private static IEnumerable<Key16> GetMirroredLines(ITableRefShapeLine shapeLineTable, IEnumerable<Key16> lines)
        {
            return lines.Where(l => shapeLineTable.ContainsKey(l))
                .Select(l => shapeLineTable[l].ShapeLineMirroredKey)
                .Where(m => m.Key != Key16.Empty.Key)
                .ToList();
        }

        private static IEnumerable<Key16> GetLeftMostLines(IShapeElement shapeElement, IList<Key16> lines)
        {
            return GetLinesOfLocation(shapeElement, lines, LineLocation.LeftHalf);
        }

        private static IEnumerable<Key16> GetRightMostLines(IShapeElement shapeElement, IList<Key16> lines)
        {
            return GetLinesOfLocation(shapeElement, lines, LineLocation.RightHalf);
        }

        private static IEnumerable<Key16> GetLinesOfLocation(IShapeElement shapeElement, IList<Key16> lines, LineLocation location)
        {
            ITableRefShapeLine shapeLineTable = shapeElement.SingleShape.TableShapeLine;
            return lines.Where(l => shapeLineTable.ContainsKey(l) && shapeLineTable[l].LineLocationForMainLine == location);
        }

        /// <summary>
        /// The right-most line of each main line among the lines: its highest sub number.
        /// </summary>
        private static IEnumerable<Key16> GetRightMostLines(IEnumerable<Key16> lines)
        {
            return lines.GroupBy(l => l.MainKey).Select(g => g.OrderBy(l => l.GetTableSubNumber()).Last()).ToList();
        }

        /// <summary>
        /// The main lines of the lines.
        /// </summary>
        private static IEnumerable<Key16> GetMainLines(ITableRefShapeLine shapeLineTable, IEnumerable<Key16> lines)
        {
            return lines.Where(l => shapeLineTable.ContainsKey(l))
                .Select(l => shapeLineTable[l].IsSubItem ? l.Parent() : l)
                .Where(l => shapeLineTable.ContainsKey(l))
                .Distinct();
        }

        /// <summary>
        /// The lines that stand in no group; the lines given become those in a group, and the group
        /// numbers of their main and sub lines are given out.
        /// </summary>
        private static IEnumerable<Key16> GetNonGroupedLines(ITableRefShapeLine shapeLineTable, ref IList<Key16> lines, out List<ushort> mainLineGroupIndexes, out List<ushort> subLineGroupIndexes)
        {
            List<ITableItemRefShapeLine> items = lines.Where(l => shapeLineTable.ContainsKey(l)).Select(l => shapeLineTable[l]).ToList();
            List<ITableItemRefShapeLine> grouped = items.Where(i => i.GetMainLine().Key != Key16.Empty.Key).ToList();
            mainLineGroupIndexes = grouped.Where(i => !i.IsSubItem).Select(i => i.GetLineGroup()).Distinct().ToList();
            subLineGroupIndexes = grouped.Where(i => i.IsSubItem).Select(i => i.GetLineGroup()).Distinct().ToList();
            lines = grouped.Select(i => i.Key).ToList();
            return items.Except(grouped).Select(i => i.Key).ToList();
        }

        /// <summary>
        /// Takes the line out of its group (as ungrouping does).
        /// </summary>
        private static void RemoveFromGroups(ITableItemRefShapeLine line)
        {
            line.SetMainLine(0);
            line.SetLineGroup(1);
        }

        /// <summary>
        /// The element's other lines of the group, taken out of it.
        /// </summary>
        private static IEnumerable<ITableItemRefShapeLine> GetUngroupedLinesFromGroup(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, ushort groupIndex, IList<Key16> lines)
        {
            List<ITableItemRefShapeLine> groupLines = shapeElement.ShapeLinesRef
                .Where(l => l.GetLineGroup() == groupIndex && l.GetMainLine().Key != Key16.Empty.Key && !lines.Any(k => k.Key == l.Key.Key))
                .ToList();
            groupLines.ForEach(RemoveFromGroups);
            return groupLines;
        }

        #endregion

        #region Shape editor groups and hand knitting

        /// <summary>
        /// The group masters among the lines; their keys as sub groups (masters that are sub
        /// lines) and main groups.
        /// </summary>
        private static List<Key16> GetSingleShapeForMasterList(ITableRefShapeLine shapeLineTable, ref IList<Key16> lines, out List<ushort> subGroups, out List<ushort> mainGroups)
        {
            List<Key16> masters = lines.Where(l => shapeLineTable.ContainsKey(l) && shapeLineTable[l].IsGroupMaster()).ToList();
            subGroups = masters.Where(l => shapeLineTable[l].IsSubItem).Select(l => l.Key).ToList();
            mainGroups = masters.Where(l => !shapeLineTable[l].IsSubItem).Select(l => l.Key).ToList();
            return masters;
        }

        /// <summary>
        /// Gives the group line the count as its group factor.
        /// </summary>
        private static void UpdateGroupFactorFormForGroupItem(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, ITableItemRefShapeLine groupItem, int actualCount)
        {
            groupItem.GroupFactor = (ushort)actualCount;
            SetDataItemChanged(shapeElement, shapeLineTable, groupItem);
        }

        /// <summary>
        /// Gives the master's stitch pattern (micro space) to the lines of its group, from the
        /// given line on.
        /// </summary>
        private static void UpdateStitchPatternInGroup(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 firstLine, IShapeLineParameter parameter)
        {
            Key16 master = firstLine.Parent();
            if (!shapeLineTable.ContainsKey(master))
            {
                return;
            }

            int microSpace = shapeLineTable[master].MicroSpaceSquare();
            foreach (Key16 line in shapeElement.ShapeLineKeys.Where(k => k.Parent().Key == master.Key && k.GetTableSubNumber() >= firstLine.GetTableSubNumber() && shapeLineTable.ContainsKey(k)))
            {
                shapeLineTable[line].MicroSpaceSquare(microSpace);
            }
        }

        private void UpdateLengthAllShapeLines(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, ITableItemRefShapeLine shapeLine, int targetPosition)
        {
            UpdateLengthAllShapeLines(shapeElement.IsClockwiseTurningForLeftLines, shapeElement, shapeLineTable, shapeLine, targetPosition);
        }

        /// <summary>
        /// Sets the line's offset to the target position and the functions of all the element's
        /// lines again.
        /// </summary>
        private void UpdateLengthAllShapeLines(bool isClockwiseTurning, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, ITableItemRefShapeLine shapeLine, int targetPosition)
        {
            shapeLine.Offset = targetPosition;
            foreach (ITableItemRefShapeLine line in shapeElement.ShapeLinesRef.ToList())
            {
                SetLineFunction(isClockwiseTurning, shapeElement, shapeLineTable, line);
            }
        }

        /// <summary>
        /// The master of the line's group; empty for none.
        /// </summary>
        private static Key16 GetKeyOfLineForMaster(ITableItemRefShapeLine shapeLine)
        {
            return shapeLine.GetMainLine();
        }

        /// <summary>
        /// Whether the line is a function line (a main line with a line function).
        /// </summary>
        private static bool IsKeyOfLineForBeforeProceeding(ITableRefShapeLine shapeLineTable, Key16 line)
        {
            return shapeLineTable.ContainsKey(line) && !shapeLineTable[line].IsSubItem && HasLineFunction(shapeLineTable[line]);
        }

        private static bool HasLineFunction(ITableItemRefShapeLine line)
        {
            return line.ShapeMainLineType != ShapeMainLineType.WithoutFunction && line.ShapeMainLineType != ShapeMainLineType.Undefined;
        }

        /// <summary>
        /// The function line before the line in the element's lines; empty for none.
        /// </summary>
        private Key16 GetKeyOfLineForBeforeProceeding(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line, bool onlyMain)
        {
            Key16 previous = GetPreviousLine(shapeLineTable, shapeElement, line, onlyMain);
            while (previous.Key != Key16.Empty.Key && !IsKeyOfLineForBeforeProceeding(shapeLineTable, previous))
            {
                previous = GetPreviousLine(shapeLineTable, shapeElement, previous, onlyMain);
            }

            return previous;
        }

        /// <summary>
        /// The function line before the line's main line in the table; empty for none.
        /// </summary>
        private static Key16 GetKeyOfLineForBeforeProceeding(ITableRefShapeLine shapeLineTable, Key16 line)
        {
            return shapeLineTable.Where(l => !l.IsSubItem && l.Key.MainKey < line.MainKey && HasLineFunction(l))
                .Select(l => l.Key)
                .OrderBy(k => k.MainKey)
                .LastOrDefault();
        }

        /// <summary>
        /// Sets the line to its default property before it is judged for hand knitting.
        /// </summary>
        private static void PrepareLineForHandKnitting(ITableRefShapeLine shapeLineTable, Key16 line)
        {
            shapeLineTable[line].HasDefaultPropertyFlag(true);
        }

        /// <summary>
        /// The top line of the part the line stands in: the last line after the start that has the
        /// same main line.
        /// </summary>
        private static Key16 CorrectPartOfLineToTop(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line, bool directToShapeLineTable, Key16 start)
        {
            List<Key16> keys = shapeElement.ShapeLineKeys.ToList();
            int index = keys.FindIndex(k => k.Key == start.Key);
            if (index < 0)
            {
                return line;
            }

            while (index + 1 < keys.Count && keys[index + 1].Parent().Key == line.Parent().Key)
            {
                index++;
            }

            return keys[index];
        }

        /// <summary>
        /// The line below the top line in the same part; the top line itself where none is.
        /// </summary>
        private static Key16 CorrectPartOfLineToUpperLower(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line, bool directToShapeLineTable, Key16 topLine)
        {
            List<Key16> keys = shapeElement.ShapeLineKeys.ToList();
            int index = keys.FindIndex(k => k.Key == topLine.Key);
            return index > 0 && keys[index - 1].Parent().Key == line.Parent().Key ? keys[index - 1] : topLine;
        }

        /// <summary>
        /// The element's lines of the master's group (those under its main line), in order.
        /// </summary>
        private static IEnumerable<Key16> GetKeysOfLinesForUpperLowerOfMaster(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 master)
        {
            return shapeElement.ShapeLineKeys.Where(k => k.Parent().Key == master.Parent().Key && shapeLineTable.ContainsKey(k)).ToList();
        }

        /// <summary>
        /// Turns the main line's stepping into a hand knitting sub line where a function line stands
        /// before it (<see cref="ConvertMainLineSteppingToSubLine"/>).
        /// </summary>
        private bool ReferTmpCheckForHand_ConvertMainLineToHandKnittingSubLine(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line, bool insertAfter)
        {
            if (GetKeyOfLineForBeforeProceeding(shapeLineTable, line).Key == Key16.Empty.Key)
            {
                return false;
            }

            ConvertMainLineSteppingToSubLine(shapeElement, shapeLineTable, line, insertAfter, line);
            return true;
        }

        /// <summary>
        /// The line's steps as a line object with the parameter (<see cref="ITableItemRefShapeLine.GetLineObject(IShapeLineParameter)"/>).
        /// </summary>
        private static LineObject GetLineObjectFromShapeLineItemAndShapeLineParameter(ITableItemRefShapeLine shapeLine, IShapeLineParameter parameter)
        {
            return shapeLine.GetLineObject(parameter);
        }

        /// <summary>
        /// Whether the line is checked by the stitch test (hand knitted).
        /// </summary>
        private static bool FStitchtestNelem(ITableItemRefShapeLine line)
        {
            return line.FlagStitchtestKcheckForStruct23();
        }

        private static int ActualCount(ITableItemRefShapeLine line)
        {
            return line.ActualCount();
        }

        /// <summary>
        /// The entries of the stitch array up to the dimension (an array of n dimensions holds
        /// n + 1 entries).
        /// </summary>
        private static int LengthOfArray(int dimension)
        {
            return dimension + 1;
        }

        /// <summary>
        /// Sets the line's stitch value (its micro space).
        /// </summary>
        private static void StitchP(ITableItemRefShapeLine line, int value)
        {
            line.MicroSpaceSquare(value);
        }

        /// <summary>
        /// The general cell's target position: the target offset, turned over where the alignment
        /// differs from the target alignment.
        /// </summary>
        private static int GetTargetPositionForGeneralCell(int targetAlignment, int targetOffsetX, int alignment)
        {
            return alignment == targetAlignment ? targetOffsetX : -targetOffsetX;
        }

        #endregion
    }
}
