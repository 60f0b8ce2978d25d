/*
 * Holds the ordered lines that draw one shape element and lays them out end to end from a start
 * position. Resolve chains the lines, so each one starts where the previous line's width and
 * height end; UpdatePosition and UpdateSize move the start point and chain again. Normalize
 * expands negative-width runs and per-line element counts into explicit copied lines. Each line's
 * TopLeft and BottomRight then feed the winding direction, the point-in-shape test and the
 * bounding box. LoadShape and the range-data methods pass data to and from a PatternMarkAccessor
 * through the lines themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Native;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Vision
{
    /// <summary>
    /// Grafische Repräsentaiton eines Shapes (ShapeElement) mit mehreren SubShapes (Linien).
    /// </summary>
    internal sealed class ShapeView
    {
        /// <summary>
        /// Order matters: it is the drawing order used by Resolve, the first-line and last-line
        /// accessors and the corner walk in IsInside.
        /// </summary>
        private readonly List<LineView> _lineViews = new List<LineView>();
        private EDirection _direction;
        /// <summary>
        /// Start point of the first line; Resolve derives every other line's position from it.
        /// </summary>
        private Position<int> _position = Position<int>.Zero;

        internal ShapeView(IShapeElement shapeElement)
        {
            this.ShapeElement = shapeElement;
        }

        internal int ElementCount => _lineViews.Count;

        internal Position<int> Position
        {
            get => _position;
            set => _position = value;
        }

        internal IShapeElement ShapeElement { get; }

        internal IEnumerable<LineView> LineViews => _lineViews.AsEnumerable();

        /// <summary>
        /// The first line added is flagged as the first sub shape. A slicing line that ends the
        /// line gets zero height, so it does not shift later lines vertically when Resolve chains
        /// positions.
        /// </summary>
        internal void Add(LineView lineView)
        {
            if (_lineViews.Count == 0)
            {
                lineView.IsFirstSubShape = true;
            }

            if (lineView.ElementType == ShapeElementType.SlicingLine)
            {
                if (lineView.IsLineEnd)
                {
                    lineView.Height = 0;
                }
            }

            _lineViews.Add(lineView);
        }

        internal EDirection Direction
        {
            get => _direction;
            set => _direction = value;
        }

        /// <summary>
        /// Reads the mark position of the second line, not the first; with fewer than two lines it
        /// returns None.
        /// </summary>
        internal LineLocation GetLineLocation()
        {
            var result = LineLocation.None;

            if (_lineViews.Count > 1)
            {
                result = _lineViews.ElementAt(1).ShapeMarkLinePos;
            }

            return result;
        }

        /// <summary>
        /// Example: start (0,0), then lines with width and height (10,0) and (0,5). The first line
        /// is placed at (0,0), the second at (10,0), and the running point ends at (10,5).
        /// </summary>
        internal void Resolve()
        {
            var globalPosition = _position;

            foreach (var lineView in _lineViews)
            {
                lineView.ShapePosition = globalPosition;

                // Jetzt die globale Position für das nächste SubShape neu bestimmen ...
                globalPosition.X += lineView.Width;
                globalPosition.Y += lineView.Height;

                // terrible backwards-compatibility hack to support old-fashion upward-pointing camber-markings
                if (globalPosition.Y < 0)
                {
                    // Only camber lines are adjusted: their height grows by the amount the running
                    // Y has gone above zero, converted with ToPPUInt. The running position itself
                    // is left as it was, so later lines are not moved by this change.
                    if (lineView.ElementType == ShapeElementType.Camber)
                    {
                        lineView.Height += (-globalPosition.Y).ToPPUInt();
                    }
                }
            }
        }

        /// <summary>
        /// Each line contributes its two corners; with no lines the box comes back just as
        /// ShapeBoundingBox.Create made it.
        /// </summary>
        internal ShapeBoundingBox GetBoundingBox()
        {
            var result = ShapeBoundingBox.Create();

            if (_lineViews.Count > 0)
            {
                foreach (var lineView in _lineViews)
                {
                    result.Add(lineView.TopLeft);
                    result.Add(lineView.BottomRight);
                }
            }

            return result;
        }

        /// <summary>
        /// A zero offset skips the re-layout; otherwise the start point moves and all lines are
        /// placed again.
        /// </summary>
        internal void UpdatePosition(Position<int> offset)
        {
            if (offset.X != 0 || offset.Y != 0)
            {
                _position.X += offset.X;
                _position.Y += offset.Y;

                Resolve();
            }
        }

        /// <summary>
        /// The size change is applied as a shift of the start point, width on X and height on Y,
        /// followed by a full re-layout; a zero change does nothing.
        /// </summary>
        internal void UpdateSize(Dimension<int> offset)
        {
            if (offset.Width != 0 || offset.Height != 0)
            {
                _position.X += offset.Width;
                _position.Y += offset.Height;

                Resolve();
            }
        }

        /// <summary>
        /// Shapes with zero or one line are left as they are. Steps are condensed before element
        /// counts are expanded, so the copies made by CondenseSteps are already in place when
        /// CheckElements inserts its own.
        /// </summary>
        internal void Normalize()
        {
            if (_lineViews.Count <= 1)
            {
                return;
            }

            CondenseSteps();
            CheckElements();
        }

        /// <summary>
        /// Sums (end.X - start.X) * (end.Y + start.Y) over each line from TopLeft to BottomRight,
        /// the trapezoid form of a signed area. Example: one line from (0,2) to (4,6) adds 4 * 8 =
        /// 32, which gives Negative; a sum of zero also gives Negative.
        /// </summary>
        internal EDirection CalculateDirection()
        {
            var directionType = 0.0;

            foreach (var lineView in _lineViews)
            {
                var start = lineView.TopLeft;
                var end = lineView.BottomRight;
                directionType += (end.X - start.X) * (end.Y + start.Y);
            }

            // also, wenn jetzt ein negativer Wert herauskommt, gehts im Uhrzeigersinn
            // im anderen Fall gehts gegen den Uhrzeigersinn!!
            _direction = directionType >= 0 ? EDirection.Negative : EDirection.Positive;

            return _direction;
        }

        /// <summary>
        /// Even-odd ray test that uses each line's TopLeft as a polygon corner and pairs corner i
        /// with the previous corner j, starting with the last. An empty list returns false.
        /// </summary>
        internal bool IsInside(Position<int> pt)
        {
            var inside = false;

            var i = 0;
            var j = _lineViews.Count - 1;

            while (i < _lineViews.Count)
            {
                var v1 = _lineViews.ElementAt(i).TopLeft;
                var xi = v1.X;
                var v2 = _lineViews.ElementAt(i).TopLeft;
                var yj = v2.Y;

                var v3 = _lineViews.ElementAt(j).TopLeft;
                var xk = v3.X;
                var v4 = _lineViews.ElementAt(j).TopLeft;
                var yl = v4.Y;

                // An edge counts only if its two corners lie on opposite sides of pt.Y, which also
                // keeps the divisor yl - yj from being zero.
                if (yj > pt.Y != yl > pt.Y)
                {
                    // Computes the X where the edge meets the horizontal line through pt,
                    // truncated by integer division; each crossing to the right of pt flips the
                    // result.
                    if (pt.X < (xk - xi) * (pt.Y - yj) / (yl - yj) + xi)
                    {
                        inside = !inside;
                    }
                }

                // j takes the old i, so the next edge runs from this corner to the next one.
                j = i++;
            }

            return inside;
        }

        /// <summary>
        /// Needs at least one line, since ElementAt(0) throws on an empty list. The direction is
        /// computed and set on the accessor before any line loads from it.
        /// </summary>
        internal void LoadShape(PatternMarkAccessor accessor)
        {
            var shapeElement = _lineViews.ElementAt(0);
            accessor.LoadShapeRangeData(shapeElement.TopLeft);

            accessor.Direction = Direction = CalculateDirection();

            foreach (var lineView in _lineViews)
            {
                lineView.LoadShape(accessor);
            }
        }

        /// <summary>
        /// Lines are grouped by their range data, so each distinct value reports its keys once,
        /// through the first line of its group. What counts as the same value follows the
        /// range-data type's equality.
        /// </summary>
        internal void AddUsedRangeDataKeys(HashSet<ushort> usedRangeDataKeys)
        {
            var groupedLines = _lineViews.GroupBy(lineView => lineView.ShapeRangeData);
            groupedLines.ForEach(grouping => grouping.First().AddUsedRangeDataKeys(usedRangeDataKeys));
        }

        /// <summary>
        /// Returns the first line whose range-data key matches, or null when none does.
        /// </summary>
        internal LineView GetSubLine(Key16 key)
        {
            return _lineViews.FirstOrDefault(lineView => lineView.ShapeRangeData.Key == key.Key);
        }

        internal LineView GetSubLine(UInt16 key)
        {
            return _lineViews.FirstOrDefault(lineView => lineView.ShapeRangeData.Key == key);
        }

        /// <summary>
        /// Throws on an empty shape, as does GetLastSubLine through Last.
        /// </summary>
        internal LineView GetFirstSubLine()
        {
            return _lineViews[0];
        }

        internal LineView GetLastSubLine()
        {
            return _lineViews.Last();
        }

        /// <summary>
        /// Checks each line's own range-data key first and then its associated key. Without
        /// ignoreWhiteSpace the search runs from the last line backwards, so the last match is
        /// returned instead of the first. Reversing the copy leaves _lineViews untouched. Returns
        /// null when nothing matches.
        /// </summary>
        internal LineView GetSubLine(Key16 rangeDataKey, bool ignoreWhiteSpace)
        {
            var lineViews = _lineViews.ToList();
            if (!ignoreWhiteSpace)
            {
                lineViews.Reverse();
            }

            foreach (var lineView in lineViews)
            {
                var referenceKey = lineView.ShapeRangeData;
                if (referenceKey.Key == rangeDataKey.Key)
                {
                    return lineView;
                }

                var associatedKey = lineView.AssociatedRangeDataKey;
                if (associatedKey.Key == rangeDataKey.Key)
                {
                    return lineView;
                }
            }

            return null;
        }

        internal void ResizeRangeData()
        {
            foreach (var lineView in _lineViews)
            {
                lineView.ResizeRangeData();
            }
        }

        /// <summary>
        /// The per-line updates are bracketed by the static BeginUpdate and EndUpdate calls on
        /// LineView.
        /// </summary>
        internal void UpdateRangeData()
        {
            LineView.BeginUpdate();

            foreach (var lineView in _lineViews)
            {
                lineView.UpdateRangeData();
            }

            LineView.EndUpdate();
        }

        /// <summary>
        /// First expands negative-width runs among sub lines only. It then gives each sub line with
        /// a nonzero step width its step size as shape width and height. Finally it expands
        /// negative-width runs among all lines, including any sub line whose new width is negative.
        /// </summary>
        protected void CondenseSteps()
        {
            CheckLines(true);

            foreach (var subLine in _lineViews.Where(lineView => lineView.IsSubLine))
            {
                if (subLine.StepSize.Width != 0)
                {
                    subLine.ShapeWidth = subLine.StepSize.Width;
                    subLine.ShapeHeight = subLine.StepSize.Height;
                }
            }

            CheckLines(false);
        }

        /// <summary>
        /// Looks for a line with negative ShapeWidth, which must also be a sub line when
        /// onlySubLines is set. It marks the run that line starts as referencing a step element and
        /// inserts ShapeHeight minus one copies of the whole run right after it.
        /// </summary>
        protected void CheckLines(bool onlySubLines)
        {
            var searchIndex = _lineViews.FindIndex(lineView => lineView.ShapeWidth < 0 && (!onlySubLines || lineView.IsSubLine));
            if (searchIndex >= 0)
            {
                var currentWidth = _lineViews.ElementAt(searchIndex).ShapeWidth;

                while (searchIndex >= 0)
                {
                    var shapeHeight = _lineViews.ElementAt(searchIndex).ShapeHeight;

                    int toIndex;
                    var stepFound = false;
                    // Following lines join the run by equal ShapeWidth alone, whatever
                    // onlySubLines says; toIndex ends on the last line of the run.
                    for (toIndex = searchIndex + 1; toIndex < _lineViews.Count; toIndex++)
                    {
                        if (_lineViews.ElementAt(toIndex).ShapeWidth != currentWidth)
                        {
                            toIndex = toIndex - 1;
                            stepFound = true;
                            break;
                        }
                    }

                    // When the run reaches the end of the list, toIndex equals Count and is pulled
                    // back to the last index.
                    if (!stepFound)
                    {
                        toIndex = toIndex - 1;
                    }

                    for (var index = searchIndex; index <= toIndex; index += 1)
                    {
                        _lineViews.ElementAt(index).IsReferenceToStepElement = true;
                    }

                    var insertIndex = toIndex + 1;

                    // Example: a run at indices 3 and 4 with ShapeHeight 3 gets copies at 5, 6, 7
                    // and 8, in run order, and insertIndex ends at 9. A ShapeHeight of 1 or less
                    // inserts nothing.
                    for (var index = 1; index < shapeHeight; index += 1)
                    {
                        for (var subIndex = searchIndex; subIndex <= toIndex; subIndex += 1)
                        {
                            _lineViews.Insert(insertIndex++, new LineView(_lineViews.ElementAt(subIndex), true));
                        }
                    }

                    // Resumes past the inserted copies so they are never expanded again; later
                    // runs are looked for by negative width.
                    searchIndex = _lineViews.FindIndex(insertIndex, lineView => lineView.ShapeWidth < 0 && (!onlySubLines || lineView.IsSubLine));
                    if (searchIndex >= 0)
                    {
                        currentWidth = _lineViews.ElementAt(searchIndex).ShapeWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Expands every line whose ElementCount is above zero into that many copies placed in
        /// front of it. Lines without elements first lose the after-step flag, so only the flags
        /// set below remain.
        /// </summary>
        protected void CheckElements()
        {
            _lineViews.Where(lineView => lineView.ElementCount == 0)
                .ForEach(lineView => lineView.IsAfterStepElement = false);

            var searchIndex = _lineViews.FindIndex(lineView => lineView.ElementCount > 0);
            // Each pass searches again from the start, so the loop ends only once no line reports
            // an ElementCount above zero.
            while (searchIndex >= 0)
            {
                var stepLine = _lineViews[searchIndex];
                var shapeHeight = stepLine.ElementCount;

                stepLine.HasSubElements = false;
                stepLine.IsStepElement = false;

                for (ushort index = 0; index < shapeHeight; index += 1)
                {
                    var subLine = new LineView(stepLine, true);
                    // Inserting at searchIndex + index pushes stepLine forward each time. With
                    // ElementCount 3 at index 2, the copies land at 2, 3 and 4, and stepLine moves
                    // to 5.
                    _lineViews.Insert(searchIndex + index, subLine);
                }

                var lastIndex = searchIndex + shapeHeight - 1;

                // Area and shape markers get one more copy after the others, and the after-step
                // flag goes to that extra copy instead.
                if (stepLine.ElementType == ShapeElementType.AreaMarker ||
                    stepLine.ElementType == ShapeElementType.ShapeMarker)
                {
                    var lineView = new LineView(stepLine, true);
                    _lineViews.Insert(lastIndex + 1, lineView);
                    lastIndex += 1;
                }

                _lineViews[lastIndex].IsAfterStepElement = true;

                // Remarks positioned one step above move from stepLine to the last of the
                // ElementCount copies, not to the extra marker copy. The remarks are iterated from
                // a snapshot, so removing them from stepLine does not disturb the loop.
                if (stepLine.HasReferenceToStepElement)
                {
                    foreach (var shapeMark in stepLine.AttachedRemarks.ToList())
                    {
                        var shapeMarkLinePos = LineHelper.GetRelativeLinePosition(shapeMark.ShapeMarkLinePos);
                        if (shapeMarkLinePos == ShapeMarkLinePos.StepAbove)
                        {
                            var remark = shapeMark;
                            stepLine.RemoveRemark(remark);
                            remark.LineView = _lineViews[searchIndex + shapeHeight - 1];
                            _lineViews[searchIndex + shapeHeight - 1].AddRemark(remark);
                        }
                    }
                }

                // A line-end step line gets zero height, as Add does for slicing line ends.
                if (stepLine.IsLineEnd)
                {
                    stepLine.Height = 0;
                }

                searchIndex = _lineViews.FindIndex(lineView => lineView.ElementCount > 0);
            }
        }
    }
}
