/*
 * Builds a DXF-style text file from a list of shape view models, writing one group code or value
 * per line. ExportDxfAama collects every line in a single List<string>: a fixed head, then one
 * block per shape from WriteDxf, then a fixed end, and writes the whole list to disk at once.
 * WriteDxf gets each shape's points from getLinesPath, which walks the sorted outline lines,
 * scales points by 0.05 and fills three ref lists that build up across the base element and each
 * other element of that shape. HasSide is worked out once per shape; it steers how paths are built
 * and whether the side line is drawn.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Utilities;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.ViewModels.ShapeViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Markup;

namespace Lanvemex.Vision.Business.Exports
{
    /// <summary>
    /// Holds no fields, so every call works only on the list passed down through its methods.
    /// </summary>
    sealed class YOA : IExportDxf
    {
        public void ExportDxfAama(List<ISingleShapeViewModel> singleShapeList,string fileName)
        {
            // FirstOrDefault returns null both for an empty list and when the first entry is null,
            // so either case returns before any file is written; a null list throws from LINQ
            // instead.
            if(singleShapeList.FirstOrDefault() == null)
            {
                return;
            }
            // Every writer appends to this one list in call order, so the head must be written
            // first and the end last.
            List<string> strBuilder = new List<string>();
            WriteDxfHead(strBuilder);
            foreach (var singleShapeViewModel in singleShapeList)
            {
                WriteDxf(strBuilder, singleShapeViewModel);
            }
            WriteDxfEnd(strBuilder);
            // WriteAllLines replaces any existing file of that name and puts each entry on its own
            // line.
            File.WriteAllLines(fileName, strBuilder);
        }

        /// <summary>
        /// Writes an ENTITIES section that is closed straight away, then opens a BLOCKS section
        /// that stays open across all shape records until WriteDxfEnd adds its ENDSEC.
        /// </summary>
        void WriteDxfHead(List<string> result)
        {
            result.Add("  0");
            result.Add("SECTION");
            result.Add("  2");
            result.Add("ENTITIES");
            result.Add("  0");
            result.Add("ENDSEC");
            result.Add("  0");
            result.Add("SECTION");
            result.Add("  2");
            result.Add("BLOCKS");
        }
        void WriteDxfEnd(List<string> result)
        {
            result.Add("  0");
            result.Add("ENDSEC");
            result.Add("  0");
            result.Add("EOF");
        }
        void WriteDxf(List<string> result, ISingleShapeViewModel singleShapeViewModel)
        {
            // Only the position is read from the object this call returns; outline, mark and tag
            // data still come from the view model passed in.
            var realSingleShape = SingleShapeLayoutService.getInstance().GetMarkedLinesPreviewSingleShape(singleShapeViewModel);

            var position = realSingleShape.FabricPieceViewModel.Position;
            // The piece position is scaled by 40 and Y is negated, so a position of (1.5, 2) gives
            // an offset of (60, -80), which is added to every point written for this piece.
            var x = position.X * 40;
            var y = -position.Y * 40;
            Position<double> offset = new Position<double>(x, y);

            var hasSide = this.HasSide(singleShapeViewModel);

            // The layer name joins the batch code and the piece count with a dash, so a batch code
            // B7 with a count of 3 gives B7-3.
            var tagBuilder = new System.Text.StringBuilder();
            tagBuilder.Append(singleShapeViewModel.FabricPieceViewModel.BatchCode);
            tagBuilder.Append("-");
            tagBuilder.Append(singleShapeViewModel.FabricPieceViewModel.CountOfPiecesToKnit);

            result.Add("  0");
            result.Add("SPLINE");
            result.Add("100");
            result.Add("AcDbEntity");
            result.Add("  8");
            result.Add(tagBuilder.ToString());
            result.Add("100");
            result.Add("AcDbSpline");
            result.Add(" 70");
            result.Add("     8");
            result.Add(" 71");
            result.Add("     3");

            // One builder is reused for the labelled records below, so each Clear is needed or the
            // next label would carry the previous text.
            var closeTagBuilder = new System.Text.StringBuilder();
            closeTagBuilder.Append("Color");
            closeTagBuilder.Append("-");
            closeTagBuilder.Append(singleShapeViewModel.FabricPieceViewModel.BatchCode);
            this.WriteDxfBasicCoords(result, closeTagBuilder.ToString());

            closeTagBuilder.Clear();
            closeTagBuilder.Append("Layout-");
            closeTagBuilder.Append(singleShapeViewModel.FabricPieceViewModel.CountOfPiecesToKnit);
            this.WriteDxfBasicCoords(result, closeTagBuilder.ToString());
            this.WriteDxfBasicCoords(result, "Piece");

            closeTagBuilder.Clear();
            closeTagBuilder.Append("Batch-");
            closeTagBuilder.Append(singleShapeViewModel.FabricPieceViewModel.BatchCode);
            this.WriteDxfBasicCoords(result, closeTagBuilder.ToString());

            // These three lists are passed by reference to every getLinesPath call below, so they
            // gather points from the base element and then from each other element; each call
            // appends and never clears.
            List<Position<double>> outL = new List<Position<double>>();
            List<Position<double>> innerL = new List<Position<double>>();
            List<Position<double>> internalL = new List<Position<double>>();
            // points is the base element's outline, already scaled by 0.05 but not yet offset.
            var points = this.getLinesPath(singleShapeViewModel.BaseShapeElementViewModel, hasSide, ref outL, ref innerL, ref internalL);

            List<List<Position<double>>> internalPLL = new List<List<Position<double>>>();
            foreach (var internalShape in singleShapeViewModel.ShapeElementViewModelCollection)
            {
                if (internalShape.ShapeElementType != ShapeElementType.Base)
                {
                    internalPLL.Add(this.getLinesPath(internalShape, hasSide, ref outL, ref innerL, ref internalL));
                }
            }

            // Bounds come from the scaled points in outL before the offset is added; Max and Min
            // throw on an empty sequence, and a Base element puts the origin into outL, so after
            // the base call the list is not empty.
            var outLMaxY = outL.Select(t => t.Y).Max();
            var outLMinY = outL.Select(t => t.Y).Min();
            var outLMaxX = outL.Select(t => t.X).Max();
            var outLMinX = outL.Select(t => t.X).Min();

            // The offset is added only at write time, so the point lists stay in the piece's own
            // coordinates.
            WriteDxfSplineCoords(result, offset, points, DxfConstant.LINE);
            result.Add("11");
            result.Add("21");

            foreach (var p in outL)
            {
                WriteDxfFitcoords(result, p.X + offset.X, p.Y + offset.Y, DxfConstant.SPECIAL_LINE);
            }
            foreach (var p in innerL)
            {
                WriteDxfFitcoords(result, p.X + offset.X, p.Y + offset.Y, DxfConstant.SPECIAL_SPACE_LINE);
            }
            foreach (var p in internalL)
            {
                WriteDxfFitcoords(result, p.X + offset.X, p.Y + offset.Y, DxfConstant.SPECIAL_SPACE_LINE);
            }

            // Each non-base element becomes its own spline record, in collection order.
            foreach (var pp in internalPLL)
            {
                WriteDxfSplineCoords(result, offset, pp, DxfConstant.INTERNAL_LINE);
            }

            // The side line sits at the piece's local x of 0 and spans exactly the outline's Y
            // range.
            if (hasSide)
            {
                this.AppendSideLine(result, offset.X, outLMaxY + offset.Y, offset.X, outLMinY + offset.Y, DxfConstant.SPECIAL_LINE);
            }
            // The result is positive or zero because the minimum X is subtracted from the maximum,
            // so the guide line below reaches past the outline's Y range by 4% of the piece width
            // at each end; a width of 50 gives 2 units.
            var proportion = (outLMaxX - outLMinX) * 0.04;
            this.AppendSideLine(result, offset.X, outLMaxY + proportion + offset.Y, offset.X, outLMinY - proportion + offset.Y, 1);
            this.AppendSideLine(result, offset.X, outLMaxY + proportion + offset.Y, offset.X, outLMinY - proportion + offset.Y, 1);

            result.Add("  0");
            result.Add("ENDSEL");
        }

        /// <summary>
        /// Writes a header carrying colorCode, then one LWPOLYLINE record per point with the offset
        /// applied, then a closing LWPOLYLINE marker; an empty pp yields only the header and the
        /// marker.
        /// </summary>
        private void WriteDxfSplineCoords(List<string> result, Position<double> offset, List<Position<double>> pp, int colorCode)
        {
            result.Add("  0");
            result.Add("SPLINE");
            result.Add("100");
            result.Add(colorCode.ToString("0"));
            result.Add("  8");
            result.Add("AcDbEntity");
            result.Add("100");
            result.Add("AcDbEntity");
            foreach (var p in pp)
            {
                this.WriteDxfBasicCoords(result, p.X + offset.X, p.Y + offset.Y, colorCode);
            }
            result.Add("  0");
            result.Add("LWPOLYLINE");
        }

        /// <summary>
        /// Writes a labelled record at fixed zero coordinates, with content as plain text; it
        /// carries no geometry from the piece.
        /// </summary>
        void WriteDxfBasicCoords(List<string> result, string content)
        {
            result.Add("  0");
            result.Add("LWPOLYLINE");
            result.Add("100");
            result.Add("AcDbEntity");
            result.Add(" 10");
            result.Add("0.0");
            result.Add(" 20");
            result.Add("0.0");
            result.Add("420");
            result.Add("0.0");
            result.Add(content);
            result.Add("430");
            result.Add("1");
        }

        /// <summary>
        /// ToString("0.00") follows the current culture, so the Replace turns a comma decimal
        /// separator into a dot; the format has no grouping, so the decimal separator is the only
        /// comma that can appear, and 3.14159 is always written as 3.14.
        /// </summary>
        void WriteDxfBasicCoords(List<string> result, double x, double y, int code)
        {
            result.Add("  0");
            result.Add("LWPOLYLINE");
            result.Add("100");
            result.Add(code.ToString("0"));
            result.Add($" 10");
            result.Add(Math.Round(x, 2).ToString("0.00").Replace(',', '.'));
            result.Add($" 20");
            result.Add(Math.Round(y, 2).ToString("0.00").Replace(',', '.'));
        }

        /// <summary>
        /// Each point is written twice: first as a LINE record tagged with code, then as an
        /// LWPOLYLINE record at the same rounded coordinates.
        /// </summary>
        void WriteDxfFitcoords(List<string> result, double x, double y, int code)
        {
            result.Add("  0");
            result.Add("LINE");
            result.Add("100");
            result.Add(code.ToString("0"));
            result.Add(" 10");
            result.Add(Math.Round(x, 2).ToString("0.00").Replace(',', '.'));
            result.Add(" 20");
            result.Add(Math.Round(y, 2).ToString("0.00").Replace(',', '.'));
            result.Add("  0");
            result.Add("LWPOLYLINE");
            result.Add("100");
            result.Add("  8");
            result.Add(" 10");
            result.Add(Math.Round(x, 2).ToString("0.00").Replace(',', '.'));
            result.Add(" 20");
            result.Add(Math.Round(y, 2).ToString("0.00").Replace(',', '.'));
            result.Add("420");
            result.Add("0.0");
            result.Add("430");
            result.Add("1");
        }

        /// <summary>
        /// Writes one LINE from (x, y1) to (x1, y2), with the start under groups 10 and 20 and the
        /// end under groups 11 and 21.
        /// </summary>
        void AppendSideLine(List<string> result, double x, double y1, double x1, double y2, int code)
        {
            result.Add("  0");
            result.Add("LINE");
            result.Add("100");
            result.Add(code.ToString("0"));
            result.Add(" 10");
            result.Add(Math.Round(x, 2).ToString("0.00").Replace(',', '.'));
            result.Add(" 20");
            result.Add(Math.Round(y1, 2).ToString("0.00").Replace(',', '.'));
            result.Add(" 11");
            result.Add(Math.Round(x1, 2).ToString("0.00").Replace(',', '.'));
            result.Add(" 21");
            result.Add(Math.Round(y2, 2).ToString("0.00").Replace(',', '.'));
        }

        /// <summary>
        /// A piece counts as sided only when it is plain, has a single shape element, its outer and
        /// inner dimensioned lines pair up one to one and all are outline lines (no free points), and no mark
        /// line sits beyond the first layout index. Any failed check returns false straight away.
        /// </summary>
        private bool HasSide(ISingleShapeViewModel singleShapeViewModel)
        {
            if(singleShapeViewModel.FabricPieceViewModel.DataType != TableItemFabricPieceDataType.Plain)
            {
                return false;

            }
            if(singleShapeViewModel.ShapeElementViewModelCollection.Count > 1)
            {
                return false;
            }
            // Both lists are sorted by SortIndex so that entry i of one pairs with entry i of the
            // other in the loop below; a line with both sizes above zero appears in both lists.
            var outLines = singleShapeViewModel.BaseShapeElementViewModel.TableItemShapeLineCollection.Where(t => t.LineSizeXInCm > 0.0).OrderBy(t => t.SortIndex).ToList();
            var innerLines = singleShapeViewModel.BaseShapeElementViewModel.TableItemShapeLineCollection.Where(t => t.LineSizeYInCm > 0.0).OrderBy(t => t.SortIndex).ToList();
            if (outLines.Count != innerLines.Count)
            {
                return false;
            }
            for(int item = 0; item < outLines.Count; item++)
            {
                if(outLines[item].ShapePointKind != TableOfShapePointsKind.ShapeLine ||
                    innerLines[item].ShapePointKind != TableOfShapePointsKind.ShapeLine)
                {
                    return false;
                }
            }
            if (singleShapeViewModel.FreeTableItemShapeMarkCollection.Any(t => t.LayoutIndex > 0))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Moves slY by result, with the sign chosen by the main line's half and the selvage side:
        /// LeftHalf adds unless the selvage is inner, RightHalf subtracts unless it is inner, and
        /// any other location returns 0 rather than slY. getLinesPath passes an X coordinate here
        /// and uses the result as the new X.
        /// </summary>
        private double NY(double slY, double result, bool isSelvageInner, Lanvemex.Components.Data.PatternData.Shape.LineLocation lineLocation)
        {
            double y = 0.0;
            if(lineLocation == Lanvemex.Components.Data.PatternData.Shape.LineLocation.LeftHalf)
            {
                if (isSelvageInner)
                {
                    y = slY - result;
                }
                else
                {
                    y = slY + result;
                }
            }
            else if (lineLocation == Lanvemex.Components.Data.PatternData.Shape.LineLocation.RightHalf)
            {
                if (isSelvageInner)
                {
                    y = slY + result;
                }
                else
                {
                    y = slY - result;
                }
            }
            return y;
        }
        /// <summary>
        /// getLinesPath passes a Y coordinate and LineSizeYInCm here and uses the sum as the new Y.
        /// </summary>
        private double NX(double slX, double result)
        {
            return slX + result;
        }
        private List<Position<double>> getLinesPath(IShapeElementViewModel shapeElement,bool hasSide, ref List<Position<double>> outLineB, ref List<Position<double>> innerLineB, ref List<Position<double>> internalLineB)
        {
            // k scales centimetre positions down by 20, so (200, 60) is stored as (10, 3); scaling
            // runs only after every list has been filled.
            var k = 0.05;
            var innerLines = new List<Position<double>>();
            var outLines = new List<Position<double>>();
            var internalLines = new List<Position<double>>();
            var internalExLines = new List<Position<double>>();
            // A Base element starts its outline and inner lists at the origin; any other element
            // starts the child-offset chain from its piece position instead.
            if (shapeElement.ShapeElementType == ShapeElementType.Base)
            {
                outLines.Add(new Position<double>(0, 0));
                innerLines.Add(new Position<double>(0, 0));
            }
            Position<double> tempPosition = new Position<double>();
            if (shapeElement.ShapeElementType != ShapeElementType.Base)
            {
                tempPosition = shapeElement.SingleShapeViewModel.FabricPieceViewModel.Position;
            }
            // Only outline lines take part, in SortIndex order, so free points and other kinds
            // never enter the path.
            var orderLines = shapeElement.TableItemShapeLineCollection.Where(t => t.ShapePointKind == TableOfShapePointsKind.ShapeLine).OrderBy(t =>t.SortIndex);
            foreach (var shapeLine in orderLines)
            {
                // Child segments are expanded only for lines that have children and are not Cline;
                // each child's offset chains from the previous point.
                if (shapeLine.SubTableItemShapeLineCollection.Count > 0 && shapeLine.ShapeLineType != ShapeLineType.Cline)
                {
                    var index = 0;
                    foreach (var childLine in shapeLine.SubTableItemShapeLineCollection.OrderBy(t => t.SortIndex))
                    {
                        // index is counted before the checks, so a Center child is skipped, and
                        // the last child in order breaks the loop without adding a point; the
                        // line's own absolute position is added right after.
                        index++;
                        if (childLine.LineLocationForMainLine == Lanvemex.Components.Data.PatternData.Shape.LineLocation.Center)
                        {
                            continue;
                        }
                        if (index == shapeLine.SubTableItemShapeLineCollection.Count)
                        {
                            break;
                        }
                        // Worked example: from (10, 4), a LeftHalf child with X size 2 and Y size
                        // 3 gives (12, 7) with outer selvage and (8, 7) with inner selvage.
                        tempPosition = new Position<double>(this.NY(tempPosition.X, childLine.LineSizeXInCm, shapeElement.SelvageInner, shapeLine.LineLocationForMainLine), this.NX(tempPosition.Y, childLine.LineSizeYInCm));
                        outLines.Add(tempPosition);
                        internalLines.Add(tempPosition);
                    }
                }
                // Setting tempPosition here makes the next line's children chain from this line's
                // end point.
                tempPosition = shapeLine.DataItem.AbsolutePositionInCm;
                innerLines.Add(tempPosition);
                outLines.Add(tempPosition);
                // Marks attached to an outline line go only to the mark list, never into the
                // outline.
                foreach (var mark in shapeLine.TableItemShapeMarkCollection)
                {
                    internalExLines.Add(mark.DataItem.AbsolutePositionInCm);
                }
            }
            if (hasSide)
            {
                // When the last point reached is not the origin, the outline is closed back to it,
                // so a sided outline ends where the Base path began.
                var staus = tempPosition.Equals(new Position<double>(0,0));
                if (!staus)
                {
                    outLines.Add(new Position<double>(0, 0));
                }
            }
            // Without a side, the same lines are walked again and each point is inserted at the
            // counts taken before this pass, so later points land ahead of earlier ones and the
            // pass comes out reversed. For example, [O, A, B] with m = 3 becomes [O, A, B, B, A]
            // after A and then B are inserted at index 3. The chain continues from the last point
            // of the first pass.
            if (!hasSide)
            {
                var m = outLines.Count;
                var n = innerLines.Count;
                var p = internalLines.Count;
                foreach (var shapeLine in shapeElement.TableItemShapeLineCollection.Where(t => t.ShapePointKind == TableOfShapePointsKind.ShapeLine).OrderBy(t => t.SortIndex))
                {
                    if (shapeLine.SubTableItemShapeLineCollection.Count > 0 && shapeLine.ShapeLineType != ShapeLineType.Cline)
                    {
                        var index = 0;
                        foreach (var childLine in shapeLine.SubTableItemShapeLineCollection.OrderBy(t => t.SortIndex))
                        {
                            index++;
                            if (childLine.LineLocationForMainLine == Lanvemex.Components.Data.PatternData.Shape.LineLocation.Center)
                            {
                                continue;
                            }
                            if (index == shapeLine.SubTableItemShapeLineCollection.Count)
                            {
                                break;
                            }
                            tempPosition = new Position<double>(this.NY(tempPosition.X, childLine.LineSizeXInCm, shapeElement.SelvageInner, shapeLine.LineLocationForMainLine), this.NX(tempPosition.Y, childLine.LineSizeYInCm));
                            outLines.Insert(m, tempPosition);
                            internalLines.Insert(p, tempPosition);
                        }
                    }
                    tempPosition = shapeLine.DataItem.AbsolutePositionInCm;
                    outLines.Insert(m, tempPosition);
                    innerLines.Insert(n, tempPosition);
                }
            }
            if (shapeElement.ShapeElementType == ShapeElementType.Base)
            {
                foreach (var shapeMark in shapeElement.SingleShapeViewModel.FreeTableItemShapeMarkCollection)
                {
                    if (shapeMark.IsInternalLine)
                    {
                        continue;
                    }
                    // Internal-line free marks are skipped first; with a side, marks whose X
                    // before scaling is above 0.0125 are also dropped, keeping only those at or
                    // left of that small X.
                    if (hasSide && shapeMark.DataItem.AbsolutePositionInCm.X > 0.0125)
                    {
                        continue;
                    }
                    internalExLines.Add(shapeMark.DataItem.AbsolutePositionInCm);
                }
            }
            for (var i = 0; i < outLines.Count; i++)
            {
                outLines[i] = new Position<double>(outLines[i].X * k, outLines[i].Y * k);
            }
            for (var i = 0; i < innerLines.Count; i++)
            {
                innerLines[i] = new Position<double>(innerLines[i].X * k, innerLines[i].Y * k);
            }
            for (var i = 0; i < internalLines.Count; i++)
            {
                internalLines[i] = new Position<double>(internalLines[i].X * k, internalLines[i].Y * k);
            }
            for (var i = 0; i < internalExLines.Count; i++)
            {
                internalExLines[i] = new Position<double>(internalExLines[i].X * k, internalExLines[i].Y * k);
            }
            // The returned list is the outline; the inner points go to outLineB, the child-offset
            // points to innerLineB and the mark points to internalLineB, each appended after what
            // earlier calls left there.
            outLineB.AddRange(innerLines);
            innerLineB.AddRange(internalLines);
            internalLineB.AddRange(internalExLines);
            return outLines;
        }
    }
}
