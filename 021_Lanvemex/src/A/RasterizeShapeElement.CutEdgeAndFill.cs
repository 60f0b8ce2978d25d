/*
 * Computes a stitch offset for the cut edge of a non-base shape element, and fills the row arrays
 * of ams.RasterData with stitch, key and symbol data for each element type. GetCutEdgeOffset
 * resolves a begin point on the parent's base element and an end point on this element from the
 * anchor reference. It combines their difference with the element's stitch position and side-line
 * corrections, and ApplyCutEdgeOffset passes the result to Move. Line lookups go through the
 * FindLine overloads, which search the left line collection amu before the right one amv. Fill
 * dispatches on the element type to a routine that walks the cell grid amy row by row, then calls
 * WH or HH.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
    internal sealed partial class RasterizeShapeElement : IRasterizeShapeElement
    {
        #region Methods

        /// <summary>
        ///		Gibt den gerasterten Wert für die Schnittkante zurück.
        /// </summary>
        public Dimension<int> GetCutEdgeOffset()
        {
            // Base elements are what the other elements' begin points are read from, so they get
            // no offset themselves; Empty is also returned whenever a begin or end point cannot be
            // resolved.
            if (amt.ShapeElementType == ShapeElementType.Base)
            {
                return Dimension<int>.Empty;
            }

            var anchorRef = amt.ElementAnchorRef;
            // Both anchor sides need a defined docking type; one Undefined side returns Empty
            // before any lookup or evidence message happens.
            if (anchorRef.DockingTypeBase == ShapeDocking.Undefined || anchorRef.DockingTypeElement == ShapeDocking.Undefined)
            {
                return Dimension<int>.Empty;
            }

            // The begin point comes from the first element of the parent whose type is Base; LINQ
            // First throws InvalidOperationException if the parent has none, so this method needs
            // a base element in the same parent.
            var shapeElementOpposite = ams.Parent.GetElements().First((RasterizeShapeElement e) => { return e.amt.ShapeElementType == ShapeElementType.Base; });

            Nullable<Position<int>> vecPtBegin;
            // vecPtBegin stays null when no line matches or an anchor id is unknown, and a null
            // begin or end point makes the method return Empty at the end.
            vecPtBegin = new Nullable<Position<int>>();

            Nullable<Position<int>> vecPtEnd;

            if (anchorRef.LineKeyBase.IsKey)
            {
                // A keyed anchor is looked up on the base element, matching a line start when
                // docking at the start of line and a line end otherwise; a null result leaves the
                // begin point unset.
                var ptFixPoint = shapeElementOpposite.FindLine(anchorRef.LineKeyBase.Key.ConvertToKey16(), anchorRef.DockingTypeBase == ShapeDocking.StartOfLine);
                if (ptFixPoint != null)
                {
                    if (anchorRef.DockingTypeBase == ShapeDocking.StartOfLine)
                    {
                        vecPtBegin = ptFixPoint.StartPoint;
                    }
                    else if (anchorRef.DockingTypeBase == ShapeDocking.EndOfLine)
                    {
                        var vb = anchorRef.LineKeyBase.Key.ConvertToKey16();
                        FVV ptLast = null;
                        while (true)
                        {
                            vb.Key += 1;
                            var checkItem = shapeElementOpposite.FindLine(vb, false);
                            if (checkItem == null)
                            {
                                break;
                            }

                            ptLast = checkItem;
                        }

                        if (ptLast != null)
                        {
                            vecPtBegin = ptLast.EndPoint;
                        }
                        else
                        {
                            vecPtBegin = ptFixPoint.EndPoint;
                        }
                    }
                }
            }
            else
            {
                // Without a key, the anchor id selects the automatic end line of the left (amu) or
                // right (amv) collection; a missing collection or any other id adds an SMJ
                // evidence message built from Raster and leaves the begin point null.
                if (anchorRef.LineKeyBase.Id.Equals(AnchorIds.AutomaticEndLineLeft))
                {
                    if (amu == null)
                    {
                        ams.EvidenceMessages.Add(new SMJ(Raster));
                    }
                    else
                    {
                        var lineItem1 = amu.StartItem();
                        // A start item whose link key is 0 has no follow-up lines, so the docking
                        // type alone picks its start or end point; any other docking type leaves
                        // the point null.
                        if (lineItem1.LinkKey.Key == 0)
                        {
                            if (anchorRef.DockingTypeBase == ShapeDocking.StartOfLine)
                            {
                                vecPtBegin = lineItem1.StartPoint;
                            }
                            else if (anchorRef.DockingTypeBase == ShapeDocking.EndOfLine)
                            {
                                vecPtBegin = lineItem1.EndPoint;
                            }
                        }
                        else
                        {
                            // With a nonzero link key the chain is walked from that key on this
                            // element's lines, and the end point of the last line found, or of the
                            // start item if none is found, is used whatever the docking type.
                            var lineItem2 = lineItem1.LinkKey;
                            FVV endLine = null;
                            while (true)
                            {
                                lineItem2.Key += 1;
                                var checkItem2 = FindLine(lineItem2, false);
                                if (checkItem2 == null)
                                {
                                    break;
                                }

                                endLine = checkItem2;
                            }

                            if (endLine != null)
                            {
                                vecPtBegin = endLine.EndPoint;
                            }
                            else
                            {
                                vecPtBegin = lineItem1.EndPoint;
                            }
                        }
                    }
                }
                else if (anchorRef.LineKeyBase.Id.Equals(AnchorIds.AutomaticEndLineRight))
                {
                    // Same resolution as the left branch, on the right collection amv.
                    if (amv == null)
                    {
                        ams.EvidenceMessages.Add(new SMJ(Raster));
                    }
                    else
                    {
                        var lineItem1 = amv.StartItem();
                        if (lineItem1.LinkKey.Key == 0)
                        {
                            if (anchorRef.DockingTypeBase == ShapeDocking.StartOfLine)
                            {
                                vecPtBegin = lineItem1.StartPoint;
                            }
                            else if (anchorRef.DockingTypeBase == ShapeDocking.EndOfLine)
                            {
                                vecPtBegin = lineItem1.EndPoint;
                            }
                        }
                        else
                        {
                            var lineItem2 = lineItem1.LinkKey;
                            FVV add2 = null;
                            while (true)
                            {
                                lineItem2.Key += 1;
                                var checkItem3 = FindLine(lineItem2, false);
                                if (checkItem3 == null)
                                {
                                    break;
                                }

                                add2 = checkItem3;
                            }

                            if (add2 != null)
                            {
                                vecPtBegin = add2.EndPoint;
                            }
                            else
                            {
                                vecPtBegin = lineItem1.EndPoint;
                            }
                        }
                    }
                }
                else
                {
                    // Unknown anchor ids are only reported; no begin point is set, so the result
                    // will be Empty.
                    ams.EvidenceMessages.Add(new SMJ(Raster));
                }
            }

            vecPtEnd = null;

            // Für das Endteil
            if (anchorRef.LineKeyElement.IsKey)
            {
                // The end point uses LineKeyElement and DockingTypeElement and always searches
                // this element's own lines; the chain walk, the automatic end lines and the
                // evidence messages otherwise match the begin-point resolution.
                var ptFixPoint = FindLine(anchorRef.LineKeyElement.Key.ConvertToKey16(), anchorRef.DockingTypeElement == ShapeDocking.StartOfLine);
                if (ptFixPoint != null)
                {
                    if (anchorRef.DockingTypeElement == ShapeDocking.StartOfLine)
                    {
                        vecPtEnd = ptFixPoint.StartPoint;
                    }
                    else if (anchorRef.DockingTypeElement == ShapeDocking.EndOfLine)
                    {
                        var keyOfEnd = anchorRef.LineKeyElement.Key.ConvertToKey16();
                        FVV ptLast2 = null;
                        while (true)
                        {
                            keyOfEnd.Key += 1;
                            var checkItem4 = FindLine(keyOfEnd, false);
                            if (checkItem4 == null)
                            {
                                break;
                            }

                            ptLast2 = checkItem4;
                        }

                        if (ptLast2 != null)
                        {
                            vecPtEnd = ptLast2.EndPoint;
                        }
                        else
                        {
                            vecPtEnd = ptFixPoint.EndPoint;
                        }
                    }
                }
            }
            else
            {
                // As for the begin point, the left automatic end line needs amu, and a link key of
                // 0 lets DockingTypeElement choose between start and end point.
                if (anchorRef.LineKeyElement.Id.Equals(AnchorIds.AutomaticEndLineLeft))
                {
                    if (amu == null)
                    {
                        ams.EvidenceMessages.Add(new SMJ(Raster));
                    }
                    else
                    {
                        var lineItem1 = amu.StartItem();
                        if (lineItem1.LinkKey.Key == 0)
                        {
                            if (anchorRef.DockingTypeElement == ShapeDocking.StartOfLine)
                            {
                                vecPtEnd = lineItem1.StartPoint;
                            }
                            else if (anchorRef.DockingTypeElement == ShapeDocking.EndOfLine)
                            {
                                vecPtEnd = lineItem1.EndPoint;
                            }
                        }
                        else
                        {
                            var lineItem2 = lineItem1.LinkKey;
                            FVV tag = null;
                            while (true)
                            {
                                lineItem2.Key += 1;
                                var checkItem5 = FindLine(lineItem2, false);
                                if (checkItem5 == null)
                                {
                                    break;
                                }

                                tag = checkItem5;
                            }

                            if (tag != null)
                            {
                                vecPtEnd = tag.EndPoint;
                            }
                            else
                            {
                                vecPtEnd = lineItem1.EndPoint;
                            }
                        }
                    }
                }
                else if (anchorRef.LineKeyElement.Id.Equals(AnchorIds.AutomaticEndLineRight))
                {
                    // The right automatic end line resolves the end point from amv with the same
                    // fallbacks.
                    if (amv == null)
                    {
                        ams.EvidenceMessages.Add(new SMJ(Raster));
                    }
                    else
                    {
                        var lineItem1 = amv.StartItem();
                        if (lineItem1.LinkKey.Key == 0)
                        {
                            if (anchorRef.DockingTypeElement == ShapeDocking.StartOfLine)
                            {
                                vecPtEnd = lineItem1.StartPoint;
                            }
                            else if (anchorRef.DockingTypeElement == ShapeDocking.EndOfLine)
                            {
                                vecPtEnd = lineItem1.EndPoint;
                            }
                        }
                        else
                        {
                            var lineItem2 = lineItem1.LinkKey;
                            FVV adfg = null;
                            while (true)
                            {
                                lineItem2.Key += 1;
                                var checkItem6 = FindLine(lineItem2, false);
                                if (checkItem6 == null)
                                {
                                    break;
                                }

                                adfg = checkItem6;
                            }

                            if (adfg != null)
                            {
                                vecPtEnd = adfg.EndPoint;
                            }
                            else
                            {
                                vecPtEnd = lineItem1.EndPoint;
                            }
                        }
                    }
                }
                else
                {
                    // An unknown end anchor id is reported and leaves vecPtEnd null.
                    ams.EvidenceMessages.Add(new SMJ(Raster));
                }
            }

            if (vecPtBegin.HasValue && vecPtEnd.HasValue)
            {
                // A begin X above HalfCenterLine is folded back by HalfCenterLine before the
                // difference is taken, and an end X above it adds HalfCenterLine back afterwards.
                // With begin X = HalfCenterLine + 30 and end X = 40 (not above it), xd is 30 and x
                // is 30 - 40 = -10.
                var xd = vecPtBegin.Value.X;
                if (xd > Constant.HalfCenterLine)
                {
                    xd -= Constant.HalfCenterLine;
                }

                var x = xd - vecPtEnd.Value.X;
                if (vecPtEnd.Value.X > Constant.HalfCenterLine)
                {
                    x += Constant.HalfCenterLine;
                }

                // The vertical difference is taken directly, with no center-line folding.
                var y = vecPtBegin.Value.Y - vecPtEnd.Value.Y;
                int yy, yJ;
                // yy receives the vertical and yJ the horizontal stitch position of the element.
                // When both absolute stitch coordinates are zero, PositionElement is converted
                // through the single shape's value-to-stitch conversions instead.
                if (anchorRef.PositionElementAbsolutStitches.X == 0 && anchorRef.PositionElementAbsolutStitches.Y == 0)
                {
                    yy = ams.SingleShape.YValueToStitches(anchorRef.PositionElement.Y);
                    yJ = ams.SingleShape.XValueToStitches(anchorRef.PositionElement.X);
                    // Symmetric shapes double the horizontal stitch count, for example 7 stitches
                    // become 14.
                    if (ams.IsSymmetric)
                    {
                        yJ = yJ * 2;
                    }
                }
                else
                {
                    // Absolute stitches are used as given horizontally; vertically the
                    // grading-view start offset is subtracted and the parent's OffsetY added, so Y
                    // 50 with offset 8 and OffsetY 3 gives yy = 45.
                    yJ = anchorRef.PositionElementAbsolutStitches.X;
                    yy = anchorRef.PositionElementAbsolutStitches.Y - ams.SingleShape.OffsetStitchesForStartInGradingView + ams.Parent.OffsetY;
                }

                // Only one side is corrected: the left collection amu when the element has left
                // lines, otherwise the right collection amv.
                if (HasLeftLines)
                {
                    // The first LeftBottom line lowers yy by LineCorrection when its Distance is
                    // below LineDistanceLimit.
                    var lineItemR = this.amu.Items.FirstOrDefault((FVV itemlineItemR) =>
                    {
                        return itemlineItemR.AddLinePosition == ShapeElementAddLinePosition.LeftBottom;
                    });
                    if (lineItemR != null)
                    {
                        if (lineItemR.Distance < Constant.LineDistanceLimit)
                        {
                            yy -= Constant.LineCorrection;
                        }
                    }

                    var xR = this.amu.Items.FirstOrDefault((FVV itemlineItemR) =>
                    {
                        return itemlineItemR.AddLinePosition == ShapeElementAddLinePosition.LeftSide;
                    });
                    // The LeftSide correction applies only to Area rasters (Base, Hole, Inside).
                    // When amn is VDV.Mirrored, a distance below the limit subtracts
                    // LineCorrection from yJ and a larger one adds it; unmirrored elements get the
                    // opposite signs.
                    if (this.Raster == ShapeElementRaster.Area && xR != null)
                    {
                        if (this.amn == VDV.Mirrored)
                        {
                            if (xR.Distance < Constant.LineDistanceLimit)
                            {
                                yJ -= Constant.LineCorrection;
                            }
                            else
                            {
                                yJ += Constant.LineCorrection;
                            }
                        }
                        else
                        {
                            if (xR.Distance < Constant.LineDistanceLimit)
                            {
                                yJ += Constant.LineCorrection;
                            }
                            else
                            {
                                yJ -= Constant.LineCorrection;
                            }
                        }
                    }
                }
                else
                {
                    // The first RightBottom line lowers yy by LineCorrection under the same
                    // distance rule as on the left.
                    var lineItemL = this.amv.Items.FirstOrDefault((FVV itemlineItemL) =>
                    {
                        return itemlineItemL.AddLinePosition == ShapeElementAddLinePosition.RightBottom;
                    });
                    if (lineItemL != null)
                    {
                        if (lineItemL.Distance < Constant.LineDistanceLimit)
                        {
                            yy -= Constant.LineCorrection;
                        }
                    }

                    var xL = this.amv.Items.FirstOrDefault((FVV itemLinexl) =>
                    {
                        return itemLinexl.AddLinePosition == ShapeElementAddLinePosition.RightSide;
                    });
                    // A RightSide line wider than SideWidthLimit adds SideCorrection only while
                    // vecPtEnd X plus x stays at or below SidePositionLimit. That sum equals the
                    // folded begin X xd, plus HalfCenterLine when the end X was above it.
                    if (xL != null)
                    {
                        if (xL.Width > Constant.SideWidthLimit)
                        {
                            if (vecPtEnd.Value.X + x <= Constant.SidePositionLimit)
                            {
                                yJ += Constant.SideCorrection;
                            }
                        }
                    }
                }

                // Width is the point difference plus the horizontal position, height the vertical
                // difference plus the vertical position; x = -10, yJ = 14, y = 5 and yy = 45 give
                // (4, 50).
                return new Dimension<int>(x + yJ, y + yy);
            }

            return Dimension<int>.Empty;
        }

        public void ApplyCutEdgeOffset()
        {
            // The offset's width and height are used as the position delta for Move; an Empty
            // result leaves the element in place.
            var dimension = GetCutEdgeOffset();
            if (dimension != Dimension<int>.Empty)
            {
                Move(new Position<int>(dimension.Width, dimension.Height));
            }
        }

        /// <summary>
        /// The interface property and ShapeLines expose the same Lines sequence, one as
        /// IRasterizeShapeLine and one as FVV.
        /// </summary>
        IEnumerable<IRasterizeShapeLine> IRasterizeShapeElement.RasterizeShapeLines
        {
            get { return Lines; }
        }

        internal IEnumerable<FVV> ShapeLines
        {
            get { return Lines; }
        }

        /// <summary>
        ///		Gibt die zugehörige Linieninformation zum KeyOfPoint zurück.
        /// </summary>
        public FVV FindLine(Key16 keyOfPoint)
        {
            // A match in the left collection amu wins. The right collection amv is asked only when
            // amu is null or has no match, and its result is returned as is, null included.
            if (amu != null)
            {
                var checkItem = amu.Find(keyOfPoint);
                if (checkItem != null)
                {
                    return checkItem;
                }
            }

            if (amv != null)
            {
                var lineItem = amv.Find(keyOfPoint);
                return lineItem;
            }

            return null;
        }

        /// <summary>
        /// Same left-before-right order as the Key16 overload, using the raw key value.
        /// </summary>
        public FVV FindLine(ushort keyOfPoint)
        {
            if (amu != null)
            {
                var checkItem = amu.Find(keyOfPoint);
                if (checkItem != null)
                {
                    return checkItem;
                }
            }

            if (amv != null)
            {
                var lineItem = amv.Find(keyOfPoint);
                return lineItem;
            }

            return null;
        }

        /// <summary>
        /// isStart goes to both collections' Find. GetCutEdgeOffset passes false while walking key
        /// chains, and passes whether the docking is at the start of line when resolving the anchor
        /// line.
        /// </summary>
        public FVV FindLine(Key16 keyOfPoint, bool isStart)
        {
            if (amu != null)
            {
                var checkItem = amu.Find(keyOfPoint, isStart);
                if (checkItem != null)
                {
                    return checkItem;
                }
            }

            if (amv != null)
            {
                var lineItem = amv.Find(keyOfPoint, isStart);
                if (lineItem != null)
                {
                    return lineItem;
                }
            }

            return null;
        }

        public ShapeElementRaster Raster
        {
            get
            {
                // Base, Hole and Inside elements rasterize as areas and every other type as lines;
                // GetCutEdgeOffset and CloseLines branch on this value, and it is passed into SMJ
                // evidence messages.
                var type = amt.ShapeElementType;
                if (type == ShapeElementType.Base || type == ShapeElementType.Hole || type == ShapeElementType.Inside)
                {
                    return ShapeElementRaster.Area;
                }

                return ShapeElementRaster.Line;
            }
        }

        public bool ContainsPoint(Key16 keyOfPoint)
        {
            // Only the numeric Key is compared, so any shape point with that key value matches.
            return amt.ShapePoints.Any(point => point.Key == keyOfPoint.Key);
        }

        public void UpdateLines()
        {
            // Each line collection is updated only when the element reports lines on that side.
            if (HasLeftLines)
            {
                amu.Update();
            }

            if (HasRightLines)
            {
                amv.Update();
            }
        }

        public void CheckNonEditableLines(HashSet<ushort> knownLineKeys)
        {
            var shapeLineNonEditable = amt.DefaultShapeLineValues;
            var keyLeft = shapeLineNonEditable.Left;
            if (keyLeft.Key != 0)
            {
                var value1 = knownLineKeys.Contains(shapeLineNonEditable.Left.Key);
            }
        }

        public void TraceRaster()
        {
            var value1 = new StringBuilder();

            // Rows are written from Height - 1 down to 0, each prefixed by its index in the format
            // "000# |", so row 7 reads "0007 |".
            for (var y = ams.Height - 1; y >= 0; y -= 1)
            {
                value1.Append(y.ToString("000# |"));

                value1.Append(" ");

                for (var x = 0; x < ams.Width; x += 1)
                {
                    // Any exception while reading or appending a cell writes " NULL " in its
                    // place, so the dump continues across cells the grid cannot supply.
                    try
                    {
                        value1.Append(amy[y, x]);
                        value1.Append(" ");
                    }
                    catch (Exception)
                    {
                        value1.Append(" NULL ");
                    }
                }

                value1.AppendLine();
            }

            // The header names the element type and key; header and raster text are both passed to
            // Trace.WriteLine.
            Trace.WriteLine(
                "----------------------------------------------------------------------------------------" + "Id: " +
                amt.ShapeElementType + " | KeyUp: " + amt.Key + " | " +
                "----------------------------------------------------------------------------------------",
                value1.ToString());
        }

        private void AdjustRightLine(bool flag)
        {
            // Acts only when the single shape's DistanceLeftRight is nonzero and right lines
            // exist. With flag set, only the first right line is changed before returning;
            // otherwise only the last right line is changed, and only when its end X lies exactly
            // EndLineOffset past amv's Origin X.
            if (this.ams.SingleShape.DistanceLeftRight != 0)
            {
                if (this.amv != null)
                {
                    if (flag)
                    {
                        var obj = this.amv.Items.First();
                        if (obj.Width < 5)
                        {
                            // wmm refers to the same FVV object as obj, so the width change lands
                            // on the line held in amv.
                            FVV wmm = obj;
                            wmm.Width = wmm.Width - 5;
                        }
                        else
                        {
                            FVV wmm2 = obj;
                            wmm2.Width = wmm2.Width + 5;
                        }

                        return;
                    }

                    var lastLineElement = this.amv.Items.Last();
                    if (lastLineElement.EndPoint.X == this.amv.Origin.X + ShapeElementDefault.EndLineOffset)
                    {
                        if (lastLineElement.Width <= ShapeElementDefault.EndLineWidth)
                        {
                            FVV wmm3 = lastLineElement;
                            wmm3.Width = wmm3.Width - 5;
                        }
                        else
                        {
                            FVV wmm4 = lastLineElement;
                            wmm4.Width = wmm4.Width + 5;
                        }
                    }
                }
            }
        }

        private void CloseLines()
        {
            // Only area rasters are closed. Each side with at least two lines gets one more line
            // from the last line's end to the first line's start X at the same Y, unless the two X
            // values already match.
            if (this.Raster == ShapeElementRaster.Area)
            {
                if (this.amu != null && this.amu.Items.Count() > 1)
                {
                    var lineItemL = this.amu.Items.First();
                    var lineItemLast = this.amu.Items.Last();
                    if (lineItemL.StartPoint.X != lineItemLast.EndPoint.X)
                    {
                        // A new ShapeLine table row backs the closing line, which is created with
                        // an empty key and given an empty grading point key.
                        var pointPtLast = ams.SingleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine).AddItem();
                        var point = new Position<int>(lineItemL.StartPoint.X, lineItemLast.EndPoint.Y);
                        var lineItemAddLast = new FVV(ams, this, pointPtLast, Key16.Empty);
                        lineItemAddLast.StartPoint = lineItemLast.EndPoint;
                        pointPtLast.GradingPointKey = Key16.Empty;
                        // Sizes use mirrored signs: with first start X 10 and last end (40, 25)
                        // the target is (10, 25), size X is 10 - 40 = -30 when not mirrored and
                        // +30 when mirrored. Size Y is 0 in both cases because the target keeps
                        // the last end Y.
                        if (amt.MirrorType == ShapeMirrorType.NotMirrored)
                        {
                            pointPtLast.LineSizeXInStitches = point.X - lineItemAddLast.StartPoint.X;
                            pointPtLast.LineSizeYInStitches = lineItemAddLast.StartPoint.Y - point.Y;
                        }
                        else
                        {
                            pointPtLast.LineSizeXInStitches = lineItemAddLast.StartPoint.X - point.X;
                            pointPtLast.LineSizeYInStitches = point.Y - lineItemAddLast.StartPoint.Y;
                        }

                        this.amu.Add(lineItemAddLast);
                    }
                }

                if (amv != null && amv.Items.Count() > 1)
                {
                    var lineItemR = amv.Items.First();
                    var lineItemLast = amv.Items.Last();

                    // The right collection is closed the same way, from its own first and last
                    // lines.
                    if (lineItemR.StartPoint.X != lineItemLast.EndPoint.X)
                    {
                        var pointPtLast = ams.SingleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine).AddItem();
                        var point = new Position<int>(lineItemR.StartPoint.X, lineItemLast.EndPoint.Y);
                        var lineItemAddLast = new FVV(ams, this, pointPtLast, Key16.Empty);
                        lineItemAddLast.StartPoint = lineItemLast.EndPoint;

                        pointPtLast.GradingPointKey = Key16.Empty;

                        if (amt.MirrorType == ShapeMirrorType.NotMirrored)
                        {
                            pointPtLast.LineSizeXInStitches = point.X - lineItemAddLast.StartPoint.X;
                            pointPtLast.LineSizeYInStitches = lineItemAddLast.StartPoint.Y - point.Y;
                        }
                        else
                        {
                            pointPtLast.LineSizeXInStitches = lineItemAddLast.StartPoint.X - point.X;
                            pointPtLast.LineSizeYInStitches = point.Y - lineItemAddLast.StartPoint.Y;
                        }

                        amv.Add(lineItemAddLast);
                    }
                }
            }
        }

        /// <summary>
        ///		Füllt die Rasterinformation mit den Berechneten Werten.
        /// </summary>
        internal void Fill()
        {
            // An amw of -1 skips filling entirely; FillGore treats amw through amx as its
            // inclusive row range.
            if (amw == -1)
            {
                return;
            }

            var fillOptionRef = amt.FillOptionsRef;
            // Each type fills its cells first and then calls WH (Base) or HH (Gore, Neck, Hole,
            // Dart); Inside calls WH only when SymbolChangeFlag is None. Any other type throws
            // ArgumentOutOfRangeException.
            switch (amt.ShapeElementType)
            {
                case ShapeElementType.Base:
                    FillBase();
                    WH(fillOptionRef);
                    break;
                case ShapeElementType.Gore:
                    FillGore();
                    HH(fillOptionRef);

                    break;
                case ShapeElementType.Neck:
                    FillNeck();
                    HH(fillOptionRef);

                    break;
                case ShapeElementType.Hole:
                    FillHole();
                    HH(fillOptionRef);

                    break;
                case ShapeElementType.Dart:
                    FillDart();
                    HH(fillOptionRef);

                    break;
                case ShapeElementType.Inside:
                    FillInside();
                    if (fillOptionRef.SymbolChangeFlag == SymbolChangeFlagType.None)
                    {
                        WH(fillOptionRef);
                    }
                    else
                    {
                        HH(fillOptionRef);
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void FillBase()
        {
            var centralLine = this.ams.RasterData;
            // Every row of ams is filled, not only amw to amx, using the row arrays that
            // ams.RasterData returns for that row.
            for (var posY = 0; posY < this.ams.Height; posY++)
            {
                var linesOfLeft = centralLine.LeftLineKeys(posY);
                var linesOfRight = centralLine.RightLineKeys(posY);
                var linesOfTop = centralLine.TopLineKeys(posY);
                var linesOfBottom = centralLine.BottomLineKeys(posY);

                var needActionLeft = centralLine.LeftNeedleActions(posY);
                var needActionRight = centralLine.RightNeedleActions(posY);

                var intAdd = centralLine.CenterPositions(posY);
                var intOffset = centralLine.OffsetPositions(posY);
                // isInside is a scan-line parity reset at each row. A left key toggles it before
                // the cell is classified and a right key after, so both boundary cells count as
                // inside: left key at x 3 and right key at x 8 mark cells 3 to 8. A cell holding
                // both keys is inside itself while its neighbours keep the previous state.
                var isInside = false;
                for (var posX = 0; posX < this.ams.Width; posX += 1)
                {
                    var item = this.amy[posY, posX];
                    if (!item.IsEmpty)
                    {
                        if (item.leftKey != 0)
                        {
                            isInside = !isInside;
                            linesOfLeft[posX] = new Key16(item.leftKey);
                        }

                        if (isInside)
                        {
                            // Inside cells get front and rear stitches, while non-empty cells
                            // outside receive the Outside markers in the center and offset
                            // position arrays.
                            needActionLeft[posX] = NeedleActionId.FrontStitch;
                            needActionRight[posX] = NeedleActionId.RearStitch;
                        }
                        else
                        {
                            intAdd[posX] = ShapeElementConstant.OutsideLeft;
                            intOffset[posX] = ShapeElementConstant.OutsideRight;
                        }

                        // The parity is written through amy itself, not through the local item.
                        this.amy[posY, posX].isInside = isInside;

                        if (item.rightKey != 0)
                        {
                            isInside = !isInside;
                            linesOfRight[posX] = new Key16(item.rightKey);
                        }

                        // Top and bottom keys are recorded without changing the parity.
                        if (item.topKey != 0)
                        {
                            linesOfTop[posX] = new Key16(item.topKey);
                        }

                        if (item.bottomKey != 0)
                        {
                            linesOfBottom[posX] = new Key16(item.bottomKey);
                        }
                    }
                    else
                    {
                        if (isInside)
                        {
                            needActionLeft[posX] = NeedleActionId.FrontStitch;
                            needActionRight[posX] = NeedleActionId.RearStitch;
                        }
                        else
                        {
                            // Empty cells outside get the Empty markers instead of the Outside
                            // ones, so later steps can tell blank raster from outlined but outside
                            // cells.
                            intAdd[posX] = ShapeElementConstant.EmptyLeft;
                            intOffset[posX] = ShapeElementConstant.EmptyRight;
                        }

                        this.amy[posY, posX].isInside = isInside;
                    }
                }
            }
        }

        private void FillGore()
        {
            var centralLine = this.ams.RasterData;

            // Only rows amw through amx are touched, unlike FillBase.
            for (var posY = amw; posY <= amx; posY += 1)
            {
                var linesOfLeft = centralLine.LeftLineKeys(posY);
                var linesOfRight = centralLine.RightLineKeys(posY);
                var linesOfTop = centralLine.TopLineKeys(posY);
                var linesOfBottom = centralLine.BottomLineKeys(posY);

                var needActionLeft = centralLine.LeftNeedleActions(posY);
                var needActionRight = centralLine.RightNeedleActions(posY);
                var needSymbols = centralLine.Symbols(posY);

                var intAdd = centralLine.CenterPositions(posY);
                var shapeFlags = centralLine.ShapeFlags(posY);

                var keyPtOffset2 = centralLine.TemplateKeys(posY);
                var keyPtAdd = centralLine.AddColorKeys(posY);
                var keyPtOffset = centralLine.OffsetColorKeys(posY);

                var intOffset = centralLine.OffsetPositions(posY);
                // Parity toggles only when the row has more than one center position; with zero or
                // one, no cell in the row is marked.
                var centCnt = GetCenterPositions(posY).Count();
                // A CenterLineDistance of 0 becomes 1. A cell qualifies while its center position
                // is at or below this value: with 1, positions 0 and 1 qualify and 2 does not.
                // Marked cells get both positions set to the value, so filling again still
                // qualifies them.
                var snappedCenterLinePos = amt.CenterLineDistance == 0 ? 1 : amt.CenterLineDistance;
                var isInside = false;
                for (var positionX = 0; positionX < this.ams.Width; positionX += 1)
                {
                    var item = this.amy[posY, positionX];
                    if (!item.IsEmpty)
                    {
                        if (item.leftKey != 0 && centCnt > 1)
                        {
                            isInside = !isInside;
                            linesOfLeft[positionX] = new Key16(item.leftKey);
                        }

                        // A qualifying non-empty cell gets stitches, the CenterLine symbol and
                        // colors, a cleared template key, the center-line mark set and isInside
                        // true. Cells outside or above the value are left as they are.
                        if (isInside && snappedCenterLinePos >= intAdd[positionX])
                        {
                            needActionLeft[positionX] = NeedleActionId.FrontStitch;
                            needActionRight[positionX] = NeedleActionId.RearStitch;
                            needSymbols[positionX] = SymbolId.CenterLine;
                            keyPtAdd[positionX] = ColorKeyDefinitions.CenterLine.ToKey16();
                            keyPtOffset[positionX] = ColorKeyDefinitions.CenterLineOffset.ToKey16();
                            shapeFlags[positionX] = shapeFlags[positionX].SetCenterLineMark(true);
                            keyPtOffset2[positionX] = Key16.Empty;
                            intAdd[positionX] = snappedCenterLinePos;
                            intOffset[positionX] = snappedCenterLinePos;
                            this.amy[posY, positionX].isInside = true;
                        }

                        if (item.rightKey != 0 && centCnt > 1)
                        {
                            isInside = !isInside;
                            linesOfRight[positionX] = new Key16(item.rightKey);
                        }

                        if (item.topKey != 0)
                        {
                            linesOfTop[positionX] = new Key16(item.topKey);
                        }

                        if (item.bottomKey != 0)
                        {
                            linesOfBottom[positionX] = new Key16(item.bottomKey);
                        }
                    }
                    else if (isInside && snappedCenterLinePos >= intAdd[positionX])
                    {
                        // Empty cells inside get the same stitch, symbol, color and position data,
                        // but their center-line mark is cleared and isInside is set false.
                        needActionLeft[positionX] = NeedleActionId.FrontStitch;
                        needActionRight[positionX] = NeedleActionId.RearStitch;
                        needSymbols[positionX] = SymbolId.CenterLine;
                        keyPtAdd[positionX] = ColorKeyDefinitions.CenterLine.ToKey16();
                        keyPtOffset[positionX] = ColorKeyDefinitions.CenterLineOffset.ToKey16();
                        shapeFlags[positionX] = shapeFlags[positionX].SetCenterLineMark(false);
                        keyPtOffset2[positionX] = Key16.Empty;
                        intAdd[positionX] = snappedCenterLinePos;
                        intOffset[positionX] = snappedCenterLinePos;

                        this.amy[posY, positionX].isInside = false;
                    }
                }
            }
        }
        #endregion
    }
}
