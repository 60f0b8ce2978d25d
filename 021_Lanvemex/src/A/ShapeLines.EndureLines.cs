/*
 * Adds endure lines to a shape element and to the line table, then computes their visualization
 * sizes. The two InsertMainLine overloads add either a cross-linked closing/opening pair or a
 * single line, handing each new key and a neighbour key to ZTZ.J. The out-parameter J and
 * WH(Boolean) build keys from existing lines, link mirror partners, and then pass keys to the J
 * overload taking a Key16 and a CoordinateType?. That overload works on the key one table sub
 * number higher and calls WH(CoordinateType?) to fill sizes. The list-based J and
 * SetMirroredLineData rebuild or trim an element's key list and strip references from the lines
 * they keep. The last two J overloads run the size pass over every element's lines, chosen by the
 * shape's input type.
 */
namespace Lanvemex.Vision.Business
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using A;
    using CoordinateType = Lanvemex.Components.Business.CoordinateType;

    internal sealed partial class ShapeLines : ShapeLineBase, IShapeLines
    {
        #region private

        #region Add endure a single line to specified line.

        /// <summary>
        /// Adds a closing and an opening endure line to the shape element.
        /// </summary>
        /// <param name="lineKey">The lines are added next to this line.</param>
        private Key16 InsertMainLine(ITableRefShapeLine lineTable, IShapeElement shapeElement,
            Key16 lineKey, bool insertAfter)
        {
            Key16 r1, r2;

            // Both items are created up front. They get keys, half-locations and mirror links
            // before any branch adds them to lineTable.
            ITableItemRefShapeLine closeLine = lineTable.CreateItem();
            ITableItemRefShapeLine openLine = lineTable.CreateItem();

            // Snapshot of the element's keys taken before any insertion. The branches index into
            // it, so it is re-read after each insertion that changes the element.
            var lines = shapeElement.ShapeLineKeys.ToList();

            // r1 keys the closing LeftHalf line and r2 keys the opening RightHalf line.
            Boolean extVal0 = lineTable.GetFreeMainKeys(out r1, out r2);

            closeLine.Key = r1;
            closeLine.RemoveVisualizationData();
            closeLine.LineLocationForMainLine = LineLocation.LeftHalf;

            openLine.Key = r2;
            openLine.RemoveVisualizationData();
            openLine.LineLocationForMainLine = LineLocation.RightHalf;

            // The pair is cross-linked: each line's mirrored key names the other, so later code
            // reaching either line can find its partner.
            closeLine.ShapeLineMirroredKey = r2;
            openLine.ShapeLineMirroredKey = r1;

            // Empty element: both lines are added and the key list becomes exactly [r1, r2],
            // closing line first; lineKey is not consulted.
            if (!shapeElement.ShapeLineKeys.Any())
            {
                Boolean IT1 = lineTable.Add(closeLine);
                Boolean IT2 = lineTable.Add(openLine);

                shapeElement.ShapeLineKeys = new List<Key16> { r1, r2 }.ToArray();
            }
            else if (!shapeElement.ShapeLineKeys.Contains(lineKey))
            {
                // lineKey is not in the element: the opening line r2 is placed first, then the
                // closing line r1, each against a neighbour index recomputed after the previous
                // insertion. The flag passed to ZTZ.J is true then false when inserting after, and
                // false then true when inserting before.
                if (insertAfter)
                {
                    Boolean IT1 = lineTable.Add(openLine);
                    Int32 ix1 = this.J(lineTable, shapeElement, lineKey, insertAfter, true);
                    ZTZ.J(shapeElement, r2, lines[ix1], true);

                    // Re-read so that ix2 indexes a list that already contains r2.
                    lines = shapeElement.ShapeLineKeys.ToList();

                    Boolean IT2 = lineTable.Add(closeLine);
                    Int32 ix2 = this.J(lineTable, shapeElement, lineKey, insertAfter, true);
                    ZTZ.J(shapeElement, r1, lines[ix2], false);
                }
                else
                {
                    Boolean IT1 = lineTable.Add(openLine);
                    Int32 ix1 = this.J(lineTable, shapeElement, lineKey, insertAfter, false);
                    ZTZ.J(shapeElement, r2, lines[ix1], false);

                    lines = shapeElement.ShapeLineKeys.ToList();

                    Boolean IT2 = lineTable.Add(closeLine);
                    Int32 ix2 = this.J(lineTable, shapeElement, lineKey, insertAfter, false);
                    ZTZ.J(shapeElement, r1, lines[ix2], true);
                }
            }
            else
            {
                // lineKey is in the element: x1 is the neighbour index for the closing line and x2
                // for the opening line. Which helper supplies which index depends on whether
                // lineKey lies on the left half.
                Int32 x1, x2;
                if (lineTable[lineKey].LineLocationForMainLine == LineLocation.LeftHalf)
                {
                    x1 = this.J(lines, lineKey, insertAfter);
                    x2 = this.J(lineTable, shapeElement, lineKey, insertAfter, false);
                }
                else
                {
                    x1 = this.J(lineTable, shapeElement, lineKey, insertAfter, false);
                    x2 = this.J(lines, lineKey, insertAfter);
                }

                // The opening line takes its length and angle from the line at x2 before it is
                // added.
                openLine.VisualizationLength = lineTable[lines[x2]].VisualizationLength;
                openLine.VisualizationAngel = lineTable[lines[x2]].VisualizationAngel;
                Boolean IT1 = lineTable.Add(openLine);
                ZTZ.J(shapeElement, r2, lines[x2], insertAfter);

                // Re-read after placing r2; x1, computed on the earlier snapshot, is applied to
                // this updated list.
                lines = shapeElement.ShapeLineKeys.ToList();
                closeLine.VisualizationLength = lineTable[lines[x1]].VisualizationLength;
                closeLine.VisualizationAngel = lineTable[lines[x1]].VisualizationAngel;
                Boolean IT2 = lineTable.Add(closeLine);
                ZTZ.J(shapeElement, r1, lines[x1], insertAfter);

            }

            // With a non-empty lineKey, the result is the new line on lineKey's half: r1 when
            // lineKey is LeftHalf, r2 otherwise. With an empty lineKey, r1 is returned.
            if (lineKey.Key != Key16.Empty.Key)
            {
                if (lineTable[lineKey].LineLocationForMainLine != LineLocation.LeftHalf)
                {
                    return r2;
                }
                return r1;
            }
            return r1;
        }

        #endregion

        #region Add endure a single line.

        /// <summary>
        /// Add a endure line, no end points specified.
        /// </summary>
        private Key16 InsertMainLine(ITableRefShapeLine lineTable, IShapeElement shapeElement, Key16 lineKey, bool insertAfter, LineLocation location)
        {
            // Unlike the paired overload, this creates one line from a single free main key, and
            // that line is given no mirror partner.
            ITableItemRefShapeLine iL1 = lineTable.CreateItem();

            iL1.Key = lineTable.GetFreeMainKey();
            iL1.RemoveVisualizationData();

            #region Delete association before calculating aux coords

            // Clearing both directions keeps mirror links symmetric: afterwards neither lineKey
            // nor its former partner names the other.
            if (lineTable.ContainsKey(lineKey))
            {
                Key16 associatedKey = lineTable[lineKey].ShapeLineMirroredKey;

                if (associatedKey.Key != Key16.Empty.Key)
                {
                    lineTable[lineTable[lineKey].ShapeLineMirroredKey].ShapeLineMirroredKey = Key16.Empty;
                    lineTable[lineKey].ShapeLineMirroredKey = Key16.Empty;
                }
            }

            #endregion

            // Empty element: the new key becomes the whole list and the line keeps the requested
            // location.
            if (!shapeElement.ShapeLineKeys.Any())
            {
                iL1.LineLocationForMainLine = location;

                shapeElement.ShapeLineKeys = new[] { iL1.Key };
                Boolean extVal1 = lineTable.Add(iL1);

                return iL1.Key;
            }
            else if (!shapeElement.ShapeLineKeys.Contains(lineKey))
            {
                // lineTable receives the new line before it is placed, and placement depends on
                // location and insertAfter. For example, with keys [a, b, c], RightHalf and
                // insertAfter true, the new key goes to ZTZ.J with c and true.
                List<Key16> elementLines = shapeElement.ShapeLineKeys.ToList();

                iL1.LineLocationForMainLine = location;

                Boolean extVal2 = lineTable.Add(iL1);

                // Only LeftHalf takes this branch; RightHalf and any other location take the else
                // branch.
                if (location == LineLocation.LeftHalf)
                {
                    if (insertAfter == true)
                    {
                        this.J(lineTable, shapeElement, iL1.Key);
                    }
                    else
                    {
                        ZTZ.J(shapeElement, iL1.Key, elementLines[0], false);
                    }
                }
                else
                {
                    if (insertAfter == true)
                    {
                        ZTZ.J(shapeElement, iL1.Key, elementLines[elementLines.Count - 1], true);
                    }
                    else
                    {
                        this.J(lineTable, shapeElement, iL1.Key);
                    }
                }

                return iL1.Key;
            }

            // lineKey is in the element: the new line is placed against the key at the index
            // computed from lineKey. It then inherits lineKey's half, length and angle.
            List<Key16> lines = shapeElement.ShapeLineKeys.ToList();
            Int32 x = this.J(lines, lineKey, insertAfter);
            ZTZ.J(shapeElement, iL1.Key, lines[x], insertAfter);

            iL1.LineLocationForMainLine = lineTable[lineKey].LineLocationForMainLine;
            iL1.VisualizationLength = lineTable[lineKey].VisualizationLength;
            iL1.VisualizationAngel = lineTable[lineKey].VisualizationAngel;
            // Here the item is added to the table only after its location, length and angle are
            // copied from lineKey.
            Boolean extVal3 = lineTable.Add(iL1);

            return iL1.Key;
        }

        #endregion

        #region public AddEndureLines

        /// <summary>
        /// Add Aux coords. Ignore, if existing they continue to exist.
        /// </summary>
        private void J(ISingleShape shape, IShapeElement shapeElement, ITableRefShapeLine lineTable, Key16 lineKey, bool insertAfter, out ITableItemRefShapeLine leftLine,
            out ITableItemRefShapeLine rightLine)
        {
            // Builds a left and a right endure line from the two neighbours of lineKey,
            // cross-links them as mirrors, adds and places both, and returns them through the out
            // parameters.
            ITableItemRefShapeLine newLineLeft = lineTable.CreateItem();
            ITableItemRefShapeLine newLineRight = lineTable.CreateItem();

            List<Key16> lines = shapeElement.ShapeLineKeys.ToList();

            // Both indices come from the same snapshot before either new line is inserted, so they
            // refer to the original positions.
            var indexOfNeighborLeft = this.J(lineTable, shapeElement, lineKey, insertAfter, false); // left
            var indexOfNeighborRight = this.J(lineTable, shapeElement, lineKey, insertAfter, true); // right

            // The key is computed from the neighbour's key. An empty result counts as a missing
            // neighbour and throws before anything is added to the table or element.
            newLineLeft.Key = lineTable.NewKey(lines[indexOfNeighborLeft]);

            if (newLineLeft.Key.Key == Key16.Empty.Key) throw new ArgumentOutOfRangeException("Neighbor line not found");

            newLineLeft.RemoveVisualizationData();
            // If no line yet names the new key as its mirror, the first table item with an empty
            // mirror key is given the new key and lends the new line its visualization group. If
            // no such item exists, nothing is linked.
            if (!lineTable.Any(x => x.ShapeLineMirroredKey.Key == newLineLeft.Key.Key))
            {
                ITableItemRefShapeLine associatedItem = lineTable.FirstOrDefault(x => x.ShapeLineMirroredKey.Key == Key16.Empty.Key);

                if (associatedItem != null)
                {
                    associatedItem.ShapeLineMirroredKey = newLineLeft.Key;
                    newLineLeft.VisualizationGroup = associatedItem.VisualizationGroup;
                }
            }
            newLineLeft.LineLocationForMainLine = LineLocation.LeftHalf;

            newLineRight.Key = lineTable.NewKey(lines[indexOfNeighborRight]);

            if (newLineRight.Key.Key == Key16.Empty.Key) throw new ArgumentOutOfRangeException("Neighbor line not found");

            newLineRight.RemoveVisualizationData();
            // Same linking step for the right line. The item picked for the left line no longer
            // has an empty mirror key, so any item chosen here is a different one.
            if (!lineTable.Any(x => x.ShapeLineMirroredKey.Key == newLineRight.Key.Key))
            {
                ITableItemRefShapeLine associatedItem = lineTable.FirstOrDefault(x => x.ShapeLineMirroredKey.Key == Key16.Empty.Key);

                if (associatedItem != null)
                {
                    associatedItem.ShapeLineMirroredKey = newLineRight.Key;
                    newLineRight.VisualizationGroup = associatedItem.VisualizationGroup;
                }
            }
            newLineRight.LineLocationForMainLine = LineLocation.RightHalf;

            // reassociate neighbouring line
            newLineRight.VisualizationLength = lineTable[lines[indexOfNeighborRight]].VisualizationLength;
            newLineRight.VisualizationAngel = lineTable[lines[indexOfNeighborRight]].VisualizationAngel;

            // The new pair's own mirror keys point at each other, regardless of the items linked
            // above.
            newLineRight.ShapeLineMirroredKey = newLineLeft.Key;
            Boolean extVal1 = lineTable.Add(newLineRight);
            // The right line is added and placed against its neighbour before the left line; both
            // placements use insertAfter.
            ZTZ.J(shapeElement, newLineRight.Key, lines[indexOfNeighborRight], insertAfter);

            newLineLeft.VisualizationLength = lineTable[lines[indexOfNeighborLeft]].VisualizationLength;
            newLineLeft.VisualizationAngel = lineTable[lines[indexOfNeighborLeft]].VisualizationAngel;

            newLineLeft.ShapeLineMirroredKey = newLineRight.Key;
            Boolean extVal2 = lineTable.Add(newLineLeft);
            ZTZ.J(shapeElement, newLineLeft.Key, lines[indexOfNeighborLeft], insertAfter);

            // Each new key goes to the Key16 overload of J. That overload works on the key one sub
            // number above and computes sizes only if that line lacks visualization data.
            this.J(shape, shapeElement, lineTable, newLineRight.Key);
            this.J(shape, shapeElement, lineTable, newLineLeft.Key);

            leftLine = newLineLeft;
            rightLine = newLineRight;
        }

        /// <summary>
        /// Adds one endure line keyed from lineKey itself, after first dissolving any mirror
        /// pairing lineKey has. The new line copies lineKey's half, length and angle and is placed
        /// against lineKey. The size pass then runs for lineKey, that is for the key one sub number
        /// above it, not for the new line.
        /// </summary>
        private void WH(ISingleShape shape, IShapeElement shapeElement, ITableRefShapeLine lineTable, Key16 lineKey, Boolean insertAfter)
        {
            if (lineTable[lineKey].ShapeLineMirroredKey.Key != Key16.Empty.Key)
            {
                lineTable[lineTable[lineKey].ShapeLineMirroredKey].ShapeLineMirroredKey = Key16.Empty;
                lineTable[lineKey].ShapeLineMirroredKey = Key16.Empty;
            }

            ITableItemRefShapeLine newLine = lineTable.CreateItem();

            newLine.Key = lineTable.NewKey(lineKey);

            if (newLine.Key.Key == Key16.Empty.Key) throw new ArgumentOutOfRangeException("Neighbor line not found");

            newLine.RemoveVisualizationData();
            // Same mirror-linking step as in the paired J: only when no line already names the new
            // key.
            if (!lineTable.Any(x => x.ShapeLineMirroredKey.Key == newLine.Key.Key))
            {
                ITableItemRefShapeLine associatedItem = lineTable.FirstOrDefault(x => x.ShapeLineMirroredKey.Key == Key16.Empty.Key);

                if (associatedItem != null)
                {
                    associatedItem.ShapeLineMirroredKey = newLine.Key;
                    newLine.VisualizationGroup = associatedItem.VisualizationGroup;
                }
            }

            newLine.LineLocationForMainLine = lineTable[lineKey].LineLocationForMainLine;
            newLine.VisualizationLength = lineTable[lineKey].VisualizationLength;
            newLine.VisualizationAngel = lineTable[lineKey].VisualizationAngel;
            Boolean extVal1 = lineTable.Add(newLine);
            ZTZ.J(shapeElement, newLine.Key, lineKey, insertAfter);

            this.J(shape, shapeElement, lineTable, lineKey);
        }

        #endregion

        #region AddEndureLinesToAllShapeElements

        /// <summary>
        /// Returns false if the shape, the shape element or the lines are missing.
        /// </summary>
        private Boolean J(ISingleShape shape, IShapeElement shapeElement, ITableRefShapeLine lineTable, List<Key16> lineKeys, bool addEndureLines = true)
        {
            // A null shape, element or key list, or an empty list, returns false and changes
            // nothing.
            if (shape == null || shapeElement == null || lineKeys == null || lineKeys.Count == 0) return false;

            // The caller's list is extended in place: first with lines found for the element, then
            // with lines related to the enlarged list. The caller sees these additions, and keys
            // may repeat.
            var foundLines = this.J(lineTable, shapeElement, lineKeys).ToList();
            lineKeys.AddRange(foundLines);

            var relatedLines = this.J(lineTable, lineKeys).ToList();
            lineKeys.AddRange(relatedLines);

            // Anchors are re-pointed before the element's list is replaced, so for this element
            // the first key used comes from its previous list.
            this.J(shape, lineKeys);

            shapeElement.ShapeLineKeys = lineKeys.ToArray();

            // Computed after the anchor rewrite, so the excluded key is the element's current
            // anchor line. Distinct gives each remaining key a single endure pass.
            var endureLineKeys = lineKeys.Where(x => x != shapeElement.ElementAnchorRef.LineKeyElement.Key.ConvertToKey16()).Select(x => x).ToList();
            endureLineKeys = endureLineKeys.Distinct().ToList();

            // Every key, duplicates included, loses its child-line references and associated shape
            // lines. ToList iterates a copy of the child keys while they are removed.
            foreach (Key16 key in lineKeys)
            {
                var line = lineTable[key];
                foreach (var childKey in line.Id_ShapeLineRefChildLines.ToList())
                {
                    Boolean extVal2 = line.RemoveChildLineRef_ShapeLine(childKey);
                }
                Boolean extVal1 = lineTable.RemoveAssociatedShapeLines(key);
            }

            // With addEndureLines false, the list is still rebuilt and its references cleared, but
            // no size pass runs.
            if (addEndureLines)
            {
                foreach (Key16 key in endureLineKeys.ToList())
                {
                    this.J(shape, shapeElement, lineTable, key);
                }
            }

            return true;
        }

        /// <summary>
        /// For every element, an anchor whose element line key is in lineKeys is reset to that
        /// element's first line key. An anchor whose base line key is in lineKeys is reset to the
        /// base element's first line key. An element with no lines yields the default Key16.
        /// </summary>
        private void J(ISingleShape shape, List<Key16> lineKeys)
        {
            foreach (IShapeElement element in shape.AllShapeElements)
            {
                // Inserted EndKey value to ShapeElementRef.
                IShapeElementAnchorRef shapeElementAnchorRef = element.ElementAnchorRef;

                UnionKeyOrId endKey = element.ElementAnchorRef.LineKeyElement;
                if (lineKeys.Contains(endKey.Key.ConvertToKey16()))
                {
                    Key16 firstLine = element.ShapeLineKeys.FirstOrDefault();
                    shapeElementAnchorRef.LineKeyElement = new UnionKeyOrId(firstLine.ConvertToFKey16());
                }

                UnionKeyOrId topKey = element.ElementAnchorRef.LineKeyBase;
                if (lineKeys.Contains(topKey.Key.ConvertToKey16()))
                {
                    Key16 firstLine = shape.BaseShapeElement.ShapeLineKeys.FirstOrDefault();
                    shapeElementAnchorRef.LineKeyBase = new UnionKeyOrId(firstLine.ConvertToFKey16());
                }
            }
        }

        /// <summary>
        /// Keeps one half: with preserveLeft true every line not marked RightHalf stays, otherwise
        /// every line not marked LeftHalf. Lines with any other location stay either way. Dropped
        /// keys leave only the element's list, not lineTable; each kept line then loses its child
        /// references and associated shape lines.
        /// </summary>
        private void SetMirroredLineData(ITableRefShapeLine lineTable, IShapeElement shapeElement, bool preserveLeft)
        {
            List<Key16> keptLines = shapeElement.ShapeLineKeys.ToList().Where(x => preserveLeft == true ? lineTable[x].LineLocationForMainLine != LineLocation.RightHalf : lineTable[x].LineLocationForMainLine != LineLocation.LeftHalf).ToList();
            shapeElement.ShapeLineKeys = keptLines.ToArray();

            foreach (Key16 key in keptLines)
            {
                var line = lineTable[key];
                foreach (var childKey in line.Id_ShapeLineRefChildLines.ToList())
                {
                    Boolean extVal2 = line.RemoveChildLineRef_ShapeLine(childKey);
                }
                Boolean extVal1 = lineTable.RemoveAssociatedShapeLines(key);
            }
        }

        #endregion

        #region public AddEndureLineToSpecificShapeElement

        private void J(ISingleShape shape, IShapeElement shapeElement, ITableRefShapeLine lineTable, Key16 lineKey, CoordinateType? coordinateType = null)
        {
            // Nothing happens unless lineKey itself is in the element.
            if (!shapeElement.ShapeLineKeys.Contains(lineKey)) return;

            // The line worked on has lineKey's table sub number plus one; for example, sub number
            // 2 gives 3.
            Key16 newLine = lineKey.CreateKey(lineKey, (ushort)(lineKey.GetTableSubNumber() + 1));

            if (shape.ShapeInputType == ShapeInputType.HandKnitting)
            {
                // For hand knitting the curve type is set before sizing: open when the line has
                // sub lines, close otherwise.
                lineTable[newLine].ShapeCurveTypeForMainLine = GetSubLines(lineTable, shapeElement, newLine).Any() ? Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.open : Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.close;
            }

            this.WH(shape, shapeElement, lineTable, newLine, coordinateType);
        }

        private void WH(ISingleShape shape, IShapeElement shapeElement, ITableRefShapeLine lineTable, Key16 lineKey, CoordinateType? coordinateType = null)
        {
            ITableItemRefShapeLine newLine = lineTable[lineKey];

            // Existing visualization data is never recalculated here.
            if (newLine.HasVisualizationData) return;

            LineObject lineObject;
            if (!lineTable.HasSubItems(lineKey))
            {
                lineObject = newLine.GetLineObject();

                if (coordinateType.HasValue)
                {
                    LineObject x1 = null;
                    // In polar mode the line object is given the line returned by
                    // GetBeginRefShapeLine, or null when that lookup yields the empty key. In
                    // cartesian mode null is passed.
                    if (coordinateType.Value == CoordinateType.PolarCoordinates)
                    {
                        var neighbourIL = GetBeginRefShapeLine(lineTable, shapeElement, lineKey, true);
                        x1 = neighbourIL.Key != Key16.Empty.Key ? lineTable[neighbourIL].GetLineObject() : null;
                    }
                    lineObject.VisMode(coordinateType.Value, x1);
                    lineObject.AutomatedSizeCalculation(newLine, coordinateType.Value);
                }
                else
                {
                    // Calculate AutomatedSizeCalculation use current settings.
                    lineObject.VisMode(CoordinateType.CartesianCoordinates);
                    lineObject.AutomatedSizeCalculation(newLine);
                }
                return;
            }

            // All nine fields are zeroed so the sums below start from nothing. Step count, step
            // size, group, start and end are not summed and stay zero when base.J is called.
            newLine.VisualizationWidth = 0;
            newLine.VisualizationHeight = 0;
            newLine.VisualizationStitches = 0;
            newLine.VisualizationRows = 0;
            newLine.VisualizationStepCount = 0;
            newLine.VisualizationStepSize = 0;
            newLine.VisualizationGroup = 0;
            newLine.VisualizationStart = 0;
            newLine.VisualizationEnd = 0;

            foreach (Key16 childKey in GetSubLines(lineTable, shapeElement, lineKey))
            {
                int factor;
                // A child counts once when the parent has an angle or the child has none. Only an
                // angled child under a parent with angle 0 is weighted by its length. Example:
                // parent angle 0, child angle 30, length 3, width 4 adds 12 to the width.
                if (lineTable[lineKey].VisualizationAngel != 0 || lineTable[childKey].VisualizationAngel == 0)
                {
                    factor = 1;
                }
                else
                {
                    factor = lineTable[childKey].VisualizationLength;
                }

                newLine.VisualizationWidth = newLine.VisualizationWidth + lineTable[childKey].VisualizationWidth * factor;
                newLine.VisualizationHeight = newLine.VisualizationHeight + lineTable[childKey].VisualizationHeight * factor;
                newLine.VisualizationStitches = newLine.VisualizationStitches + lineTable[childKey].VisualizationStitches * factor;
                newLine.VisualizationRows = newLine.VisualizationRows + lineTable[childKey].VisualizationRows * factor;
            }

            // base.J receives 0 for this line and 1 for its mirror partner after the copy below.
            base.J(shapeElement, lineTable, newLine, 0);

            // The partner is given copied values rather than a recomputation, so both halves
            // report identical sizes.
            if (newLine.ShapeLineMirroredKey.Key != Key16.Empty.Key)
            {
                ITableItemRefShapeLine associatedLine = lineTable[newLine.ShapeLineMirroredKey];
                associatedLine.VisualizationWidth = newLine.VisualizationWidth;
                associatedLine.VisualizationHeight = newLine.VisualizationHeight;
                associatedLine.VisualizationStitches = newLine.VisualizationStitches;
                associatedLine.VisualizationRows = newLine.VisualizationRows;
                associatedLine.VisualizationStepCount = newLine.VisualizationStepCount;
                associatedLine.VisualizationStepSize = newLine.VisualizationStepSize;
                associatedLine.VisualizationGroup = newLine.VisualizationGroup;
                associatedLine.VisualizationStart = newLine.VisualizationStart;
                associatedLine.VisualizationEnd = newLine.VisualizationEnd;
                base.J(shapeElement, lineTable, associatedLine, 1);
            }
        }

        private void J(ISingleShape shape, ITableRefShapeLine lineTable)
        {
            // Runs the per-element size pass over every element of the shape.
            foreach (IShapeElement shapeElement in shape.AllShapeElements)
            {
                this.J(shape, shapeElement, lineTable);
            }
        }

        /// <summary>
        /// Add auxiliary in for ultimate non closed and non open curve segments
        /// </summary>
        private void J(ISingleShape shape, IShapeElement shapeElement, ITableRefShapeLine lineTable)
        {
            foreach (Key16 key in shapeElement.ShapeLineKeys)
            {
                // Hand knitting uses polar coordinates, and Lines, Steps and Stitches use
                // cartesian. Any other input type gets no size pass.
                if (shape.ShapeInputType == ShapeInputType.HandKnitting)
                {
                    this.J(shape, shapeElement, lineTable, key, CoordinateType.PolarCoordinates);
                }
                else
                {
                    if (shape.ShapeInputType == ShapeInputType.Lines ||
                        shape.ShapeInputType == ShapeInputType.Steps ||
                        shape.ShapeInputType == ShapeInputType.Stitches)
                    {
                        this.J(shape, shapeElement, lineTable, key, CoordinateType.CartesianCoordinates);
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
