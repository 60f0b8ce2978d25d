/*
 * Positions a single shape's marks and lines on the canvas in stitch terms. GetCorrectPosition
 * starts a mark at the start or end point of its line and moves it by its stitch offsets. It walks
 * a list of TRV areas, each spanning Start to End with a Density of Rows and Needles, so each
 * stitch row turns into distance at the rate of the area it falls in. The result goes to the
 * mark's data item through YLE.J, and ConvertStitchNum turns positions back into whole stitches.
 * ArrangeShapeMarksDensity snaps each mark, rewrites its data, then reruns GetCorrectPosition for
 * marks on non-seam lines. Most helpers read the shape held in the aud field, so aud must be set
 * before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Business;

namespace A
{
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// Works on the start terminal of the main line's element. Nothing changes when that key is
        /// empty or not in the table, or when the chosen row has a StartPosRef or EndPosRef of at
        /// most StandardLength.One.
        /// </summary>
        private void UpdateShapeStartLine(ITableItemShapeLineViewModel mainShapeline)
        {
            var shape = mainShapeline.ShapeElementViewModel.ShapeElement;
            var startRef = aua.GetTerminalKey(TableRefShapeLine, shape.Key, mainShapeline.Key, true);
            if (startRef.Key == Key16.Empty.Key || !TableRefShapeLine.ContainsKey(startRef))
            {
                return;
            }
            // A line with sub lines uses the row at its start terminal key; a line without them
            // uses its own data item.
            var lineRef = mainShapeline.SubTableItemShapeLineCollection.Any()
                ? TableRefShapeLine[aua.GetTerminalKey(TableRefShapeLine, shape.Key, mainShapeline.Key, true)]
                : mainShapeline.DataItem;
            if (lineRef == null)
            {
                throw new Exception();
            }
            if (lineRef.StartPosRef <= StandardLength.One
                || lineRef.EndPosRef <= StandardLength.One)
            {
                return;
            }
            // A line without sub lines switches to the terminal row found with false, and that
            // row, not the main line's own item, is the one whose IsNice is cleared.
            if (!mainShapeline.SubTableItemShapeLineCollection.Any())
            {
                var secondKey = aua.GetTerminalKey(TableRefShapeLine, shape.Key, mainShapeline.Key, false);
                lineRef = TableRefShapeLine[secondKey];
            }
            var startLine = shape.ShapeLineKeys.Last(l => l.Key == mainShapeline.Key.Key);
            var startStitchLine = aua.GetNextLine(TableRefShapeLine, shape, lineRef.Key);
            lineRef.IsNice = false;
        }

        /// <summary>
        /// Builds a new list in reverse order, because each entry is inserted at index 0; for
        /// example, A, B, C become C', B', A'. Each new TRV gets the source's End and Start as its
        /// first two arguments, in that order, plus the same density, number and placement.
        /// </summary>
        private List<TRV> ConvertToAll(IList<TRV> colWidths)
        {
            var allArea = new List<TRV>();
            foreach (var width in colWidths)
            {
                allArea.Insert(0, new TRV(width.End, width.Start, width.Density, width.Number,
                    width.Placement));
            }

            return allArea;
        }

        /// <summary>
        /// Inserts a mark row after item under a free sub key of item. The row's minimum and
        /// maximum stitch counts equal standardWidth, its start and end stitches are zero, and its
        /// X size comes from leftMost. It then advances lineY by the height of that mark and makes
        /// item the reference for the next call. Callers chain calls through the ref parameters.
        /// </summary>
        private void ArrangeOtherShapeLines(ref double lineY, ref ITableItemShapeLineViewModel refMainShapeLine,
            ITableItemShapeLineViewModel item, int standardWidth, ITableItemShapeLineViewModel leftMost,
            double zoomScaleX, double zoomScaleY, bool forceSpecialLineFunc)
        {
            Key16 refShapeMarkKey = TableRefShapeLine.GetFreeSubKey(item.Key);
            ITableItemRefShapeLine refOtherShapeMark = TableRefShapeLine.CreateItem();
            refOtherShapeMark.BelongSeg = refShapeMarkKey;
            refOtherShapeMark.MinStitchNum = standardWidth;
            refOtherShapeMark.MaxStitchNum = standardWidth;
            refOtherShapeMark.StartStitch = 0;
            refOtherShapeMark.EndStitch = 0;
            refOtherShapeMark.LineSizeXInCm = leftMost.LineSizeXInCm;
            refOtherShapeMark.IsMustOutside = false;
            refOtherShapeMark.NextMark = Key16.Empty;

            // && binds tighter than ||, so the row's type resets to Normal without a spike in two
            // cases: leftMost lies left of zero and standardWidth is under 500, or leftMost is at
            // or right of zero and standardWidth is over 500. A width of exactly 500 never resets
            // it.
            bool isUncorrectSelect = leftMost.AbsolutePositionXInCm < 0;
            if (isUncorrectSelect && standardWidth < 500 || (!isUncorrectSelect && standardWidth > 500))
            {
                refOtherShapeMark.ShapeMainLineType = ShapeMainLineType.Normal;
                refOtherShapeMark.MultiStepNarrowing.SpikeType = ShapeMultiStepSpikeType.WithoutSpike;
            }

            // The net effect is that Flag is set whenever refMainShapeLine is not a main-line
            // start and forceSpecialLineFunc is false. For a sub line, the branch below still
            // looks up the parent main line and throws when there is none.
            bool convert = true;
            if (refMainShapeLine.IsStartForMainLine || forceSpecialLineFunc)
            {
                convert = false;
            }
            else if (refMainShapeLine.IsSubLine)
            {
                var parentRefOtherShapeMark = TableRefShapeLine.GetMainLine(refMainShapeLine.DataItem);
                if (parentRefOtherShapeMark == null)
                {
                    throw new Exception();
                }
                if (parentRefOtherShapeMark.IsStartForMainLine)
                {
                    convert = true;
                }
            }

            if (convert)
            {
                refOtherShapeMark.Flag = true;
            }

            bool insertMarkResult = TableRefShapeLine.Add(refOtherShapeMark);

            var shape = item.ShapeElementViewModel.ShapeElement;
            // For a seam item, the mark key is linked relative to item.Key. A second row then
            // copies item's coordinates and attributes under another free sub key and is linked
            // relative to the mark key.
            if (item.IsSeam)
            {
                shape.AddShapeLines(new List<Key16> { refShapeMarkKey }, item.Key, false);

                ITableItemRefShapeLine refShapeLine = TableRefShapeLine.CreateItem();
                Key16 refAddShapeLine = TableRefShapeLine.GetFreeSubKey(item.Key);
                refShapeLine.BelongSeg = refAddShapeLine;
                item.DataItem.CopyCoordinatesTo(refShapeLine); item.DataItem.CopyAttributesTo(refShapeLine);
                bool addLineResult = TableRefShapeLine.Add(refShapeLine);
                shape.AddShapeLines(new List<Key16> { refAddShapeLine }, refShapeMarkKey, false);
            }
            else
            {
                shape.AddShapeLines(new List<Key16> { refShapeMarkKey }, item.Key, false);
            }

            // The mark's height is the distance ArrangeShapeMark moved lineY; for example, lineY
            // 2.0 returning 2.5 gives a LineSizeYInCm of 0.5.
            double refY = lineY;
            lineY = ArrangeShapeMark(lineY, standardWidth, zoomScaleX, zoomScaleY);
            refOtherShapeMark.LineSizeYInCm = lineY - refY;

            refMainShapeLine = item;
        }

        /// <summary>
        /// Rotates the element's key order so that it ends at the lowest non-seam line and does not
        /// start with a seam line.
        /// </summary>
        private void RotateShapeLineKeys(IShapeElementViewModel shapeElement)
        {
            var notInHatchAreaShapeLines = shapeElement.TableItemShapeLineCollection.Where(i => !i.IsSeam);
            // Concatenating 0 keeps Min from running on an empty sequence and caps lineHeight at
            // zero; for example, heights 0.3, -0.2 and 0.1 give -0.2.
            double lineHeight = notInHatchAreaShapeLines.Select(i => i.LineSizeYInCm).Concat(new double[] {0}).Min();
            var beyondSowEdgeMarkShapeLines = shapeElement.TableItemShapeLineCollection.Where(l => l.IsSeam);
            Key16 startLine = shapeElement.ShapeElement.ShapeLineKeys.Last(l => TableRefShapeLine[l].LineSizeYInCm <= lineHeight);
            // When the last key at that height belongs to a seam line, the key order is left
            // unchanged.
            foreach (var line in beyondSowEdgeMarkShapeLines)
            {
                if (line.Key.Key == startLine.Key)
                {
                    return;
                }
            }
            Key16 newRef;
            ITableItemShapeLineViewModel leftMost = shapeElement.TableItemShapeLineCollection.First(l => l.LineSizeYInCm <= lineHeight);
            int index = 0;
            // Each pass removes the first key and inserts it again, until the last key is
            // leftMost's key. The loop is bounded by the key count.
            for (; index < shapeElement.ShapeElement.ShapeLineKeys.Length; index++)
            {
                newRef = shapeElement.ShapeElement.ShapeLineKeys[0];
                if (shapeElement.ShapeElement.ShapeLineKeys[shapeElement.ShapeElement.ShapeLineKeys.Length - 1].Key == leftMost.Key.Key)
                {
                    break;
                }
                RemoveLineKey(shapeElement.ShapeElement, newRef);
                InsertLineKey(shapeElement.ShapeElement, newRef);
            }
            // Then leading seam keys are moved the same way, one per pass, until a non-seam key
            // comes first.
            for (index = 0; index < shapeElement.ShapeElement.ShapeLineKeys.Length; index++)
            {
                Key16 key = shapeElement.ShapeElement.ShapeLineKeys[0];
                if (!TableRefShapeLine[key].IsSeam)
                {
                    break;
                }
                RemoveLineKey(shapeElement.ShapeElement, key);
                InsertLineKey(shapeElement.ShapeElement, key);
            }
            return;
        }

        /// <summary>
        /// 计算画布上的准确位置
        /// </summary>
        public void GetCorrectPosition(ITableItemShapeMarkViewModel shapeMarkViewModel, List<TRV> allArea=null)
        {
            // Every later helper in this call reads aud, so this call switches the shared shape to
            // the mark's shape.
            aud = shapeMarkViewModel.SingleShapeViewModel;
            var mainShapeLine = shapeMarkViewModel.TableItemShapeLineViewModel;
            var shapeElement = mainShapeLine.ShapeElementViewModel;
            if (allArea == null)
            {
                allArea = acvl(null);
            }
            double unitLength = VHS.J(aud);

            // The base point is the start of the mark's line (its end less its size) for
            // AtStartPosition, and the line's end point otherwise.
            double positionX = shapeMarkViewModel.PositionAtShapeLine == ShapeMarkLinePos.AtStartPosition
                ? mainShapeLine.AbsolutePositionXInCm - mainShapeLine.LineSizeXInCm
                : mainShapeLine.AbsolutePositionXInCm;
            var refPosY = shapeMarkViewModel.PositionAtShapeLine == ShapeMarkLinePos.AtStartPosition
                ? mainShapeLine.AbsolutePositionYInCm - mainShapeLine.LineSizeYInCm
                : mainShapeLine.AbsolutePositionYInCm;

            // Converts the base X into needles at the density of the area holding the base Y,
            // using RKE.J(OBT.J(aud)) when none holds it. With unitLength 10, Needles 10 and
            // positionX 3, this gives 3. Ties round to even, so 2.5 gives 2.
            int stitchExtend = (int)Math.Round(ConvertStitchDensity(refPosY, allArea).Needles * positionX / unitLength,
                MidpointRounding.ToEven);
            double topX = stitchExtend + shapeMarkViewModel.OffsetXInStitchesAtShapeLine;
            double topY = shapeMarkViewModel.OffsetYInStitchesAtShapeLine;
            double refCurPosY = refPosY;
            double actualPosY = refPosY;
            double actualPosX = positionX;
            var stitchDensity = RKE.J(OBT.J(aud));
            // A zero or positive row offset walks the areas forward from the base row; a negative
            // one walks them backward.
            if (shapeMarkViewModel.OffsetYInStitchesAtShapeLine >= 0)
            {
                double refWidth = shapeElement.TableItemShapeLineCollection.Max(s => s.LineSizeXInCm);   // 该花样中行最大值
                allArea = this.J(refPosY, refWidth, allArea, stitchDensity);
                // Areas whose Start is at or before the base row are taken in list order. Worked
                // example with unitLength 10: refCurPosY 0, first area Rows 20 and End 1, topY 5.
                // Here 10*5/20 = 2.5 passes End, so two rows are consumed and topY drops to 3. A
                // next area with Rows 10 and End 10 then places Y at 1 + 3 = 4.
                foreach (var area in allArea.Where(a => a.Start <= refPosY))
                {
                    // topY is counted in stitch rows, while areas are bounded in canvas units.
                    // Each area turns rows into distance as unitLength * rows / Density.Rows.
                    if (unitLength * topY / area.Density.Rows + refCurPosY <= area.End)  // 移动的那行还未超出该疏密的右边，则算出偏移了多少，不用继续操作了
                    {
                        actualPosY = refCurPosY + unitLength * topY / area.Density.Rows;
                        // X is recomputed from the total needles at the needle density of the area
                        // where the row lands, so it can differ from positionX when densities
                        // differ.
                        actualPosX = unitLength * topX / area.Density.Needles;
                        topY = 0;
                        break;
                    }
                    // 超出，则该行应该改变高度，修正高度，将topY加到相应的高度上，继续处理下一行
                    var unResidueStitchs = area.End - refCurPosY;
                    refCurPosY = area.End;
                    // Rows consumed in a crossed area are rounded to the nearest whole row, with
                    // ties to even, before the walk moves on.
                    topY -= (int)Math.Round(area.Density.Rows * unResidueStitchs / unitLength);
                }
                // Rows left over after the last area are spread at that area's row density, and X
                // uses its needle density.
                if (topY > 0)  // 超过图案最后一行，处理超出的一行
                {
                    var lastArea = allArea.Last();
                    actualPosY = refCurPosY + unitLength * topY / lastArea.Density.Rows;
                    actualPosX = unitLength * topX / lastArea.Density.Needles;
                }
            }
            else
            {
                double refWidth = shapeElement.TableItemShapeLineCollection.Min(s => s.LineSizeXInCm);   // 该花样中行最小值
                allArea = this.J(refWidth, refPosY, allArea, stitchDensity);
                // Walks backward over the areas ending at or after the base row. Each crossed area
                // adds back its rows to the negative topY until the remaining rows fit above that
                // area's Start.
                foreach (var area in allArea.Where(a => a.End >= refPosY).Reverse())  // 从右边方向去遍历areas
                {
                    if (refCurPosY + unitLength * topY / area.Density.Rows >= area.Start)
                    {
                        actualPosY = refCurPosY + unitLength * topY / area.Density.Rows;
                        actualPosX = unitLength * topX / area.Density.Needles;
                        topY = 0;
                        break;
                    }
                    var unResidueStitchs = refCurPosY - area.Start;
                    refCurPosY = area.Start;
                    topY += (int)Math.Round(area.Density.Rows * unResidueStitchs / unitLength);
                }
                // Rows left over before the first area use the first area's densities.
                if (topY < 0)  // 超过图案的第一行，处理超出的一行
                {
                    var firstArea = allArea.First();
                    actualPosY = refCurPosY + unitLength * topY / firstArea.Density.Rows;
                    actualPosX = unitLength * topX / firstArea.Density.Needles;
                }
            }

            // Stores the absolute position, then the offset from the base point. The offset's
            // stitch counts are then derived again from the distances, so the stored stitch
            // offsets are whole stitches at the densities where the mark lands.
            YLE.J(shapeMarkViewModel).AbsolutePositionInCm = new Position<double>(actualPosX, actualPosY);
            YLE.J(shapeMarkViewModel).OffsetInUnitAtShapeLine = new Position<double>(actualPosX - positionX, actualPosY - refPosY);
            double densityX, densityY;
            var tuple = ConvertStitchNum(allArea, YLE.J(shapeMarkViewModel).OffsetInUnitAtShapeLine.Y, out densityX, out densityY);
            var stitchX = ConvertStitchNum(YLE.J(shapeMarkViewModel).OffsetInUnitAtShapeLine.X, densityX);
            YLE.J(shapeMarkViewModel).OffsetInStitchesAtShapeLine = new Position<int>(stitchX.Item1, tuple.Item1);

            // A mark without a density key gets the key of RKE.J(OBT.J(aud)).
            if (YLE.J(shapeMarkViewModel).StitchDensity == 0)
            {
                YLE.J(shapeMarkViewModel).StitchDensity = NRE.J(RKE.J(OBT.J(aud))).Key;
            }
        }

        /// <summary>
        /// 自动改变shapeMark的密度数据
        /// </summary>
        internal void ArrangeShapeMarksDensity(List<TRV> areas)
        {
            // Zoom scales are the canvas length of one needle and one row at the shape's starting
            // density. Without that density, both are 1 / StandardLength.OneMeter. aud must
            // already be set here, as no argument supplies it.
            double zoomScaleX, zoomScaleY;
            if (RKE.J(OBT.J(aud)) != null)
            {
                double unitLength = VHS.J(aud);
                zoomScaleX = unitLength / RKE.J(OBT.J(aud)).Needles;
                zoomScaleY = unitLength / RKE.J(OBT.J(aud)).Rows;
            }
            else
            {
                zoomScaleX = 1 / StandardLength.OneMeter;
                zoomScaleY = 1 / StandardLength.OneMeter;
            }
            foreach (var shapeMark in FWX.J(aud))
            {
                var position = shapeMark.AbsolutePositionInCm;
                double x = position.X;
                double y = position.Y;
                // FindAlignedPosition is asked for X and Y separately. A coordinate changes only
                // when the first tuple item is true, and then it takes the second item.
                var stitchDensity = FindAlignedPosition(x, false, LineLocation.Horizontal, zoomScaleX, false);
                if (stitchDensity.Item1)
                {
                    x = stitchDensity.Item2;
                }
                stitchDensity = FindAlignedPosition(y, false, LineLocation.Vertical, zoomScaleY, false);
                if (stitchDensity.Item1)
                {
                    y = stitchDensity.Item2;
                }
                shapeMark.AbsolutePositionInCm = new Point(x, y);
                // After snapping, the mark's data item is rewritten with the same areas. Marks on
                // non-seam lines are then repositioned by GetCorrectPosition, which also resets
                // aud to each mark's shape.
                ArrangeShapeMarksDensity(YLE.J(shapeMark), aud, areas);
            }
            foreach (var shapeElement in SBT.J(aud))
            {
                foreach (var item in shapeElement.TableItemShapeLineCollection.Where(i => !i.IsSeam))  // 不在绣花区域内的图案
                {
                    foreach (var shapeMark in item.TableItemShapeMarkCollection)
                    {
                        GetCorrectPosition(shapeMark, areas);
                    }
                }
            }
        }

        /// <summary>
        /// 改变PatternData里面shapeMark的位置信息
        /// </summary>
        internal void ArrangeShapeMarksDensity(ITableItemRefShapeMark shapeMark,
            ISingleShapeViewModel singleShapeViewModel, IList<TRV> areas = null)
        {
            // aud is only filled when empty, so a shape set by an earlier call stays in use even
            // if a different singleShapeViewModel is passed. areas default to what acvl(null)
            // returns.
            if (aud == null)
            {
                aud = singleShapeViewModel;
            }
            if (areas == null)
            {
                areas = acvl(null);
            }
            var position = shapeMark.AbsolutePositionInCm;
            double densityX, densityY;
            // Y becomes whole rows plus their distance through the areas. The out values give the
            // needle and row densities at that row, and the X conversion uses that needle density.
            var tuple = ConvertStitchNum(areas, position.Y, out densityX, out densityY);
            var stitchX = ConvertStitchNum(shapeMark.AbsolutePositionInCm.X, densityX);
            double unitLength = VHS.J(aud);
            int actualStitchX;
            double actualScaleX;
            // When X truncates to zero stitches, the stitch count is set to -1 for a positive X
            // and to 1 otherwise. The stored distance becomes one five-hundredth of a stitch width
            // with the opposite sign.
            if (stitchX.Item1 == 0)
            {
                if (shapeMark.AbsolutePositionInCm.X > 0)
                {
                    actualScaleX = unitLength / densityX / 500;
                    actualStitchX = -1;
                }
                else
                {
                    actualScaleX = -unitLength / densityX / 500;
                    actualStitchX = 1;
                }
            }
            else
            {
                // Otherwise the snapped distance is pulled toward zero by one five-hundredth of a
                // stitch width. With unitLength 10 and densityX 20, a stitch is 0.5 wide and the
                // shift is 0.001.
                if (shapeMark.AbsolutePositionInCm.X > 0)
                {
                    actualScaleX = stitchX.Item2 - unitLength / densityX / 500;
                    actualStitchX = stitchX.Item1;
                }
                else
                {
                    actualScaleX = stitchX.Item2 + unitLength / densityX / 500;
                    actualStitchX = stitchX.Item1;
                }
            }
            // Y is the snapped row distance less one five-hundredth of a row height.
            double actualPosY = tuple.Item2 - unitLength / densityY / 500;
            int actualStitchY = tuple.Item1;
            shapeMark.AbsolutePositionInCm = new Position<double>(actualScaleX, actualPosY);
            shapeMark.OffsetInStitchesAtShapeLine = new Position<int>(actualStitchX, actualStitchY);
            shapeMark.OffsetInUnitAtShapeLine = new Position<double>(actualScaleX, actualPosY);
            // The absolute stitch row is counted from the view's start, so it subtracts the passed
            // shape's OffsetStitchesForStartInGradingView, not aud's.
            shapeMark.AbsolutePositionInStitches = new Position<int>(actualStitchX, actualStitchY - singleShapeViewModel.OffsetStitchesForStartInGradingView);
        }

        /// <summary>
        /// Turns a canvas Y into a whole row count and a snapped distance through the areas. It
        /// also reports, through the out values, the needle and row densities in force there. An
        /// empty list throws.
        /// </summary>
        private Tuple<int, double> ConvertStitchNum(IList<TRV> areas, double position, out double actualScaleX, out double actualScaleY)
        {
            Lanvemex.Components.ViewModelFactory.ITableItemStitchDensityViewModel startTableItemStitchDensityViewModel =
                RKE.J(OBT.J(aud));
            double actualX = startTableItemStitchDensityViewModel.Needles;
            actualScaleX = actualX;
            double actualY = startTableItemStitchDensityViewModel.Rows;
            actualScaleY = actualY;
            if (!areas.Any())
                throw new InvalidOperationException();
            int stitchNum = 0;
            double distY = 0;

            // A position before the first area is converted at the starting row density as a
            // negative distance from that area's Start, with no area rows added.
            if (position < areas.First().Start)
            {
                var stitch = ConvertStitchNum(position - areas.First().Start, actualY);
                return Tuple.Create(stitch.Item1, stitch.Item2);
            }

            // Each area that ends before the position adds its RowCount and sets distY to its End.
            // The area that holds the position adds its partial rows, and the method returns at
            // once with that area's densities.
            foreach (var density in areas)
            {
                if (position > density.End)
                {
                    stitchNum += density.RowCount;
                    distY = density.End;
                }
                else if (position < density.Start)
                {
                    continue;
                }
                else if (position >= density.Start && position <= density.End)
                {
                    actualScaleY = density.Density.Rows;
                    actualScaleX = density.Density.Needles;
                    var stitch = ConvertStitchNum(position - density.Start, actualScaleY);
                    stitchNum += stitch.Item1;
                    distY += stitch.Item2;
                    return Tuple.Create(stitchNum, distY);
                }
            }

            // Past the last area, the remainder is converted at the starting densities, and the
            // out values are restored to them.
            if (position > areas.Last().End)
            {
                var stitch = ConvertStitchNum(position - areas.Last().End, actualY);
                stitchNum += stitch.Item1;
                distY += stitch.Item2;
                actualScaleY = actualY;
                actualScaleX = actualX;
            }

            return Tuple.Create(stitchNum, distY);
        }

        /// <summary>
        /// Truncates toward zero: floor for a positive position, ceiling otherwise, so zero gives
        /// 0. With unitLength 10 and perStitchDis 20, 1.26 gives 2 stitches and distance 1.0, and
        /// -1.26 gives -2 and -1.0.
        /// </summary>
        private Tuple<int, double> ConvertStitchNum(double cellRowPos, double perStitchDis)
        {
            int stitchNum;
            double unitLength = VHS.J(aud);
            if (cellRowPos > 0)
            {
                stitchNum = Convert.ToInt32(Math.Floor(cellRowPos * perStitchDis / unitLength));
            }
            else
            {
                stitchNum = Convert.ToInt32(Math.Ceiling(cellRowPos * perStitchDis / unitLength));
            }
            var dis = stitchNum * unitLength / perStitchDis;

            return Tuple.Create(stitchNum, dis);
        }

        /// <summary>
        /// Both bounds are inclusive, so on a shared boundary the earlier area in the list wins. A
        /// position outside all areas gets RKE.J(OBT.J(aud)).
        /// </summary>
        private ITableItemStitchDensityViewModel ConvertStitchDensity(double refPos, IList<TRV> colWidths)
        {
            foreach (var width in colWidths)
            {
                if (width.Start <= refPos && refPos <= width.End)
                {
                    return width.Density;
                }
            }

            return RKE.J(OBT.J(aud));
        }

        /// <summary>
        /// 获得一个简化后的格式
        /// </summary>
        private ushort GetUShiftNum(int width)
        {
            // The divisor is 256 while reduce is true and 340 otherwise. After rounding, results
            // above 7 drop by 8, so 9 becomes 1, and 17 would still be 9.
            bool reduce = true;

            var startDataRef = aud.SingleShape.StartDataRef;
            if (startDataRef.StartRowRangeMarkKeys != null)
            {
                if (startDataRef.StartRowRangeMarkKeys.Any())
                {
                    var refItemInfos = startDataRef.StartRowRangeMarkKeys.ToList();
                    if (refItemInfos.Any())
                    {
                        Key16 val = refItemInfos[0];
                        if (val.Key == new Key16(1).Key)
                        {
                            reduce = true;
                        }
                    }
                }
            }

            var reduceTo = reduce ? 256 : 340;
            var gross = (ushort)Math.Round((width - StandardLength.Quarter) / reduceTo);
            if (gross > 7)
            {
                gross = (ushort)(gross - 8);
            }

            return gross;
        }

        /// <summary>
        /// 默认在防溢出线的左侧
        /// </summary>
        /// <param name="extremeLeft">在防溢出线的左侧，否则就在右边</param>
        private int GetWidth(bool extremeLeft)
        {
            // The side checked comes from extremeLeft. The result is measured on the outline
            // element of IBT.J(aud).
            var outlineElement = IBT.J(aud).ShapeElement;
            Key16 refKey;
            if (extremeLeft)
            {
                // When the side has a line beyond the sow edge, the first sow-edge key is used,
                // and it is dropped if the line after it is narrower than 3 stitches. Otherwise
                // the last hatch key is used, and it is dropped if the line after it is wider than
                // 3 stitches.
                if (outlineElement.ShapeLineKeys.Any(IsLeftBeyondSowEdgeKey))
                {
                    refKey = outlineElement.ShapeLineKeys.FirstOrDefault(IsLeftSowEdgeKey);
                    if (refKey.Key != Key16.Empty.Key)
                    {
                        if (TableRefShapeLine[aua.GetNextLine(TableRefShapeLine, outlineElement, refKey)].LineSizeXInStitches < 3)
                        {
                            refKey = Key16.Empty;
                        }
                    }
                }
                else
                {
                    refKey = outlineElement.ShapeLineKeys.LastOrDefault(IsLeftHatchKey);
                    if (refKey.Key != Key16.Empty.Key)
                    {
                        if (TableRefShapeLine[aua.GetNextLine(TableRefShapeLine, outlineElement, refKey)].LineSizeXInStitches > 3)
                        {
                            refKey = Key16.Empty;
                        }
                    }
                }
            }
            else
            {
                if (outlineElement.ShapeLineKeys.Any(IsRightBeyondSowEdgeKey))
                {
                    refKey = outlineElement.ShapeLineKeys.FirstOrDefault(IsRightSowEdgeKey);
                    if (refKey.Key != Key16.Empty.Key)
                    {
                        if (TableRefShapeLine[aua.GetNextLine(TableRefShapeLine, outlineElement, refKey)].LineSizeXInStitches < 3)
                        {
                            refKey = Key16.Empty;
                        }
                    }
                }
                else
                {
                    refKey = outlineElement.ShapeLineKeys.LastOrDefault(IsRightHatchKey);
                    if (refKey.Key != Key16.Empty.Key)
                    {
                        if (TableRefShapeLine[aua.GetNextLine(TableRefShapeLine, outlineElement, refKey)].LineSizeXInStitches > 3)
                        {
                            refKey = Key16.Empty;
                        }
                    }
                }
            }

            // Without a usable key, the width is zero.
            if (refKey.Key == Key16.Empty.Key)
            {
                return 0;
            }

            var line = TableRefShapeLine[refKey];
            var nextLine = TableRefShapeLine[aua.GetNextLine(TableRefShapeLine, outlineElement, line.Key)];
            // The width is the key line's stitch width, doubled when the line after it is under 4
            // stitches; for example, 5 with a next line of 2 gives 10.
            int distance = line.LineSizeXInStitches;
            if (nextLine.LineSizeXInStitches < 4)
            {
                distance *= 2;
            }

            return distance;
        }
    }
}
