/*
 * Finds rectangular blocks of equal needle range marks in a grid of rows, where each row holds one
 * mark per column and a row's index serves as its Y coordinate. RectangleFor locates one mark's
 * block between the first and last rows that contain it. It returns CartesianRectangle.Empty
 * unless that block is solid and gap-free. RectanglesForAll scans every row's runs from top to
 * bottom and grows a rectangle list per mark, so a run lying under an existing rectangle extends
 * it downward. Both methods are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Vision
{
    internal sealed class AreaMeasurements
    {
        /// <summary>
        /// The result has X as the first column and Y as the first row index, with width and height
        /// counted inclusively. For example, a mark filling columns 3..5 in rows 2..4 gives (3, 2,
        /// 3, 3).
        /// </summary>
        internal static CartesianRectangle RectangleFor(IStateDataBase stateDataWithDisplayRegions, NeedleRangeMark needleRangeMark)
        {
            IRowData firstRow = stateDataWithDisplayRegions.Rows.FirstOrDefault(row => row.GetOrDefault<INeedleDataRangeMarks>(NeedleDataKind.NeedleRangeMarks).Contains(needleRangeMark));
            IRowData lastRow = stateDataWithDisplayRegions.Rows.LastOrDefault(row => row.GetOrDefault<INeedleDataRangeMarks>(NeedleDataKind.NeedleRangeMarks).Contains(needleRangeMark));

            if (firstRow == null || lastRow == null)
            {
                //firstRow & lastRow are null, if not a single row with range mark is found
                return CartesianRectangle.Empty;
            }

            // The column span comes from the first row only, and every later row up to the last
            // one must match it exactly.
            var needleBackStartNrs = firstRow.GetOrDefault<INeedleDataRangeMarks>(NeedleDataKind.NeedleRangeMarks)
                .IndexOf(r => r == needleRangeMark);
            var needleFrontEndNrs = firstRow.GetOrDefault<INeedleDataRangeMarks>(NeedleDataKind.NeedleRangeMarks)
                .LastIndexOf(r => r == needleRangeMark);
            int lastYCoord = stateDataWithDisplayRegions.FindIndexOfRow(lastRow);
            int rowIdx = stateDataWithDisplayRegions.FindIndexOfRow(firstRow);
            while (rowIdx <= lastYCoord)
            {
                List<NeedleRangeMark> subsequentRanges = stateDataWithDisplayRegions.GetRowByIndex(rowIdx).GetOrDefault<INeedleDataRangeMarks>(NeedleDataKind.NeedleRangeMarks).ToList();
                // List.IndexOf gives -1 for a row without the mark, and -1 never equals a found
                // index, so any gap row inside the range yields Empty.
                int currentNrs = subsequentRanges.IndexOf(needleRangeMark);
                int currentNre = subsequentRanges.LastIndexOf(needleRangeMark);
                if (needleBackStartNrs != currentNrs || needleFrontEndNrs != currentNre)
                {
                    return CartesianRectangle.Empty;
                }
                // Rows with matching first and last positions can still hold other marks between
                // them, so each column of the span is checked.
                for (var colIdx = needleBackStartNrs; colIdx <= needleFrontEndNrs; colIdx += 1)
                {
                    if (subsequentRanges[colIdx] != needleRangeMark)
                    {
                        return CartesianRectangle.Empty;
                    }
                }

                rowIdx += 1;
            }

            return new CartesianRectangle(needleBackStartNrs, stateDataWithDisplayRegions.FindIndexOfRow(firstRow), (needleFrontEndNrs - needleBackStartNrs + Constants.One), (stateDataWithDisplayRegions.FindIndexOfRow(lastRow) - stateDataWithDisplayRegions.FindIndexOfRow(firstRow) + Constants.One));
        }


        internal static Dictionary<NeedleRangeMark, List<CartesianRectangle>> RectanglesForAll(IStateDataBase stateDataWithDisplayRegions, NeedleRangeMark needleRangeMark)
        {
            var areas = new Dictionary<NeedleRangeMark, List<CartesianRectangle>>();
            // Rows are handled in index order, which the containment test below relies on because
            // it looks one row up.
            for (var rowIdx = 0; rowIdx < stateDataWithDisplayRegions.NrOfRows; rowIdx++)
            {
                RowRange<NeedleRangeMark>[] rowRangesForRow =
                        stateDataWithDisplayRegions.GetRowByIndex(rowIdx).GetOrDefault<INeedleDataRangeMarks>(NeedleDataKind.NeedleRangeMarks).GetRanges().ToArray();
                for (var rowRangeIdx = 0; rowRangeIdx < rowRangesForRow.Length; rowRangeIdx++)
                {
                    RowRange<NeedleRangeMark> rangeMark = rowRangesForRow[rowRangeIdx];

                    NeedleRangeMark keyForNeedleRangeMark = rangeMark.Value;
                    if (!areas.ContainsKey(keyForNeedleRangeMark))
                    {
                        areas.Add(keyForNeedleRangeMark, new List<CartesianRectangle>());
                    }

                    //Check if this point is already within an existing rectangle
                    CartesianRectangle rowRectangle = new CartesianRectangle(rangeMark.Span.Start, rowIdx, rangeMark.Span.Count, Constants.One);
                    // Each run becomes a one-row rectangle. For example, a run at columns 3..4 in
                    // row 1 gives (3, 1, 2, 1), and its test copy is (3, 0, 2, 1).
                    CartesianRectangle testRectangle = rowRectangle;
                    // The copy is moved to the previous row, same columns, for the containment test.
                    testRectangle.Y -= Constants.One;

                    // Only existing rectangles that fully contain the copy are extended.
                    // Otherwise the row starts a new rectangle.
                    var testRects = areas[keyForNeedleRangeMark].Where(r => r.Contains(testRectangle)).ToArray();
                    // A run that is wider than, or shifted past, every rectangle of its mark in
                    // the row above fails the test and starts a new rectangle in the else branch.
                    if (testRects.Any())
                    {
                        //if this testrectangle is contained by existing rects, their union has only to be expanded a bit
                        foreach (CartesianRectangle testRect in testRects)
                        {
                            // An earlier pass of this loop may already have replaced testRect in
                            // the list. In that case IndexOf finds nothing and the index check
                            // skips it.
                            int index = areas[keyForNeedleRangeMark].IndexOf(testRect);
                            if (index >= Constants.Zero)
                            {
                                areas[keyForNeedleRangeMark][index] = testRect.Union(rowRectangle);

                                //union can overlap with other rects -> union then has to be corrected
                                CartesianRectangle[] overlappingRects = areas[keyForNeedleRangeMark]
                                    .Where(r => r.Contains(areas[keyForNeedleRangeMark][index])).ToArray();
                                foreach (CartesianRectangle overlappingRectangle in overlappingRects)
                                {
                                    int overlappingIndex = areas[keyForNeedleRangeMark].IndexOf(overlappingRectangle);
                                    areas[keyForNeedleRangeMark][overlappingIndex] =
                                        overlappingRectangle.Union(areas[keyForNeedleRangeMark][index]);
                                }
                            }
                        }

                        //avoid multiple rectangles
                        HashSet<CartesianRectangle> rectsToRemove = Enumerable.ToHashSet(areas[keyForNeedleRangeMark]);
                        // The list is rebuilt only when merging has produced equal rectangles,
                        // which drops the duplicates.
                        if (rectsToRemove.Count != areas[keyForNeedleRangeMark].Count)
                        {
                            areas[keyForNeedleRangeMark].Clear();
                            areas[keyForNeedleRangeMark].AddRange(rectsToRemove);
                        }
                    }
                    else
                    {
                        areas[keyForNeedleRangeMark].Add(rowRectangle);
                    }
                }
            }

            // Each key maps to at least one rectangle, because the first run of a mark always
            // finds an empty list and is added as a new rectangle.
            return areas;
        }
    }
}
