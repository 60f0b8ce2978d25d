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
    internal sealed partial class CFV
    {
        private void UpdateShapeStartLine(ITableItemShapeLineViewModel mainShapeline)
        {
            var shape = mainShapeline.Shape.Shape;
            var startRef = aua.GetShapeStartLine(info, shape, mainShapeline.LineKey, false);
            // Nothing is updated when the shape has no start line or that line is not valid.
            if (startRef.Key == Key16.NULL.Key || !info.GetLine(startRef).IsValid())
            {
                return;
            }
            var lineRef = mainShapeline.GetLeftMost().Any()
                ? info.GetLine(aua.GetShapeFirstLine(info, shape, mainShapeline.LineKey, false))
                : mainShapeline.LineInfoRef;
            if (lineRef == null)
            {
                throw new Exception();
            }
            // Lines whose start or end sits at or below one standard unit are left unchanged.
            if (lineRef.StartPosRef <= StandardLength.One
                || lineRef.EndPosRef <= StandardLength.One)
            {
                return;
            }
            if (!mainShapeline.GetLeftMost().Any())
            {
                var secondKey = aua.GetShapeEndLine(shape, info, mainShapeline.LineKey, false,
                    mainShapeline.LineKey);
                lineRef = info.GetLine(secondKey);
            }
            // Last throws if the main line key is not in the shape's key list.
            var startLine = shape.LineKeys.Last(l => l.Key == mainShapeline.LineKey.Key);
            var startStitchLine = aua.GetShapeStartStitchLine(shape, info, lineRef.Key, false, startLine);
            lineRef.IsNice = false;
        }

        private List<TRV> ConvertToAll(IList<TRV> colWidths)
        {
            var allArea = new List<TRV>();
            foreach (var width in colWidths)
            {
                // Areas come out in reverse order, with Right passed as the first constructor
                // argument and Left as the second.
                allArea.Insert(0, new TRV(width.Right, width.Left, width.Density, width.IsStart,
                    width.IsEnd));
            }

            return allArea;
        }

        private void ArrangeOtherShapeLines(ref double lineY, ref ITableItemShapeLineViewModel refMainShapeLine,
            ITableItemShapeLineViewModel item, int standardWidth, ITableItemShapeLineViewModel leftMost,
            double zoomScaleX, double zoomScaleY, bool forceSpecialLineFunc)
        {
            Key16 refShapeMarkKey = info.GetShapeMarkKey(item.LineKey);
            ITableItemRefShapeLine refOtherShapeMark = info.Create();
            refOtherShapeMark.BelongSeg = refShapeMarkKey;
            refOtherShapeMark.MinStitchNum = standardWidth;
            refOtherShapeMark.MaxStitchNum = standardWidth;
            refOtherShapeMark.StartStitch = 0;
            refOtherShapeMark.EndStitch = 0;
            refOtherShapeMark.Width = leftMost.Width;
            refOtherShapeMark.IsMustOutside = false;
            refOtherShapeMark.NextMark = Key16.NULL;

            // With the 500 threshold, the STANDARD type is forced only when the side and the width
            // disagree: a negative LeftSide with a narrow width, or a non-negative LeftSide with a
            // wide width.
            bool isUncorrectSelect = leftMost.LeftSide < 0;
            if (isUncorrectSelect && standardWidth < 500 || (!isUncorrectSelect && standardWidth > 500))
            {
                refOtherShapeMark.LineMainType = ShapeMainLineType.STANDARD;
                refOtherShapeMark.Special.MultiStepSpikeType = ShapeMultiStepSpikeType.NONE;
            }

            bool convert = true;
            if (refMainShapeLine.IsBeginStitchFunction() || forceSpecialLineFunc)
            {
                convert = false;
            }
            else if (refMainShapeLine.HasParent)
            {
                var parentRefOtherShapeMark = refMainShapeLine.Parent;
                if (parentRefOtherShapeMark == null)
                {
                    throw new Exception();
                }
                if (parentRefOtherShapeMark.IsBeginStitchFunction())
                {
                    convert = true;
                }
            }

            if (convert)
            {
                refOtherShapeMark.Flag = true;
            }

            bool insertMarkResult = info.InsertShapeMark(refOtherShapeMark);

            var shape = item.Shape.Shape;
            // For a line beyond the sow edge mark, a second mark filled from the line's own data
            // is inserted. Its status line is chained after the first mark instead of after the
            // item.
            if (item.IsBeyondSowEdgeMarkLine())
            {
                shape.InsertShapeStatusLine(refShapeMarkKey, item.LineKey, false);

                ITableItemRefShapeLine refShapeLine = info.Create();
                Key16 refAddShapeLine = info.GetShapeMarkKey(item.LineKey);
                refShapeLine.BelongSeg = refAddShapeLine;
                FillShapeLineData(item.LineInfoRef, refShapeLine);
                bool addLineResult = info.InsertShapeMark(refShapeLine);
                shape.InsertShapeStatusLine(refAddShapeLine, refShapeMarkKey, forceSpecialLineFunc);
            }
            else
            {
                shape.InsertShapeStatusLine(refShapeMarkKey, item.LineKey, forceSpecialLineFunc);
            }

            double refY = lineY;
            lineY = ArrangeShapeMark(lineY, standardWidth, zoomScaleX, zoomScaleY);
            // The mark height is the vertical space ArrangeShapeMark used, taken as the change in
            // lineY.
            refOtherShapeMark.Height = lineY - refY;

            // The caller's reference moves to this item, so the next call is judged against it as
            // the previous main line.
            refMainShapeLine = item;
        }

        private void RotateShapeLineKeys(IShapeElementViewModel shapeElement)
        {
            var notInHatchAreaShapeLines = shapeElement.ShapeLines.Where(i => !i.IsBeyondSowEdgeMarkLine());
            // The appended 0 keeps Min from throwing when every line is beyond the sow edge mark.
            // It also caps lineHeight at 0.
            double lineHeight = notInHatchAreaShapeLines.Select(i => i.ShapeLine.Height).Concat(new double[] {0}).Min();
            var beyondSowEdgeMarkShapeLines = shapeElement.ShapeLines.Where(l => l.IsBeyondSowEdgeMarkLine());
            // Last throws when no key meets the height limit.
            Key16 startLine = shapeElement.Shape.LineKeys.Last(l => info.GetLine(l).Height <= lineHeight);
            foreach (var line in beyondSowEdgeMarkShapeLines)
            {
                if (line.LineKey.Key == startLine.Key)
                {
                    return;
                }
            }
            Key16 newRef;
            ITableItemShapeLineViewModel leftMost = shapeElement.ShapeLines.First(l => l.ShapeLine.Height <= lineHeight);
            int index = 0;
            // Rotates the key order by taking the first key out and inserting it again until
            // leftMost's key is last. The loop is bounded by the key count, so at most one full
            // cycle is made.
            for (; index < shapeElement.Shape.LineKeys.Length; index++)
            {
                newRef = shapeElement.Shape.LineKeys[0];
                if (shapeElement.Shape.LineKeys[shapeElement.Shape.LineKeys.Length - 1].Key == leftMost.LineKey.Key)
                {
                    break;
                }
                shapeElement.Shape.RemoveLineKey(newRef);
                shapeElement.Shape.InsertLineKey(newRef);
            }
            // Then leading keys whose lines are beyond the sow edge are moved the same way, so the
            // order starts on a line within the edge.
            for (index = 0; index < shapeElement.Shape.LineKeys.Length; index++)
            {
                Key16 key = shapeElement.Shape.LineKeys[0];
                if (!info.GetLine(key).IsBeyondSowEdge())
                {
                    break;
                }
                shapeElement.Shape.RemoveLineKey(key);
                shapeElement.Shape.InsertLineKey(key);
            }
            return;
        }

        /// <summary>
        /// 计算画布上的准确位置
        /// </summary>
        public void GetCorrectPosition(ITableItemShapeMarkViewModel shapeMarkViewModel, List<TRV> allArea=null)
        {
            aud = shapeMarkViewModel.ParentViewModel();
            var mainShapeLine = shapeMarkViewModel.ParentRef;
            var shapeElement = mainShapeLine.Shape;
            if (allArea == null)
            {
                allArea = GetAllAreas(null);
            }
            double unitLength = aud.SizeScaleTable.GetStitchRows().Unit.SparseX;

            double positionX = shapeMarkViewModel.AutoInsertMark != AutoCreateMarkType.NONE
                ? CommonAlgorithm.Sum(mainShapeLine.Position.X, -mainShapeLine.MorePart,
                    shapeElement.WaveLeftSideOffset, mainShapeLine.Width)
                : mainShapeLine.Position.X;
            var refPosY = shapeMarkViewModel.AutoInsertMark != AutoCreateMarkType.NONE
                ? mainShapeLine.Position.Y - mainShapeLine.Height
                : mainShapeLine.Position.Y;

            // Stitch column of the mark origin, rounded to the nearest stitch with ties going to
            // the even value (2.5 becomes 2). For example, density X 4, positionX 27 and
            // unitLength 10 give 10.8, which becomes 11.
            int stitchExtend = (int)Math.Round(ConvertStitchDensity(refPosY, allArea).X * positionX / unitLength,
                MidpointRounding.ToEven);
            double topX = stitchExtend + shapeMarkViewModel.Offset.X;
            double topY = shapeMarkViewModel.Offset.Y;
            double refCurPosY = refPosY;
            double actualPosY = refPosY;
            double actualPosX = positionX;
            var stitchDensity = aud.SingleShape.OrgStitchDensity;
            if (shapeMarkViewModel.Offset.Y >= 0)
            {
                double refWidth = shapeElement.ShapeLines.Max(s => s.Width);   // 该花样中行最大值
                allArea = GetWaveAreas(refPosY, refWidth, allArea, stitchDensity);
                foreach (var area in allArea.Where(a => a.Left <= refPosY))
                {
                    // topY is counted in stitch rows, while areas are bounded in canvas units.
                    // Each area turns rows into distance as unitLength * rows / Density.Y.
                    if (unitLength * topY / area.Density.Y + refCurPosY <= area.Right)  // 移动的那行还未超出该疏密的右边，则算出偏移了多少，不用继续操作了
                    {
                        actualPosY = refCurPosY + unitLength * topY / area.Density.Y;
                        actualPosX = unitLength * topX / area.Density.X;
                        break;
                    }
                    // 超出，则该行应该改变高度，修正高度，将topY加到相应的高度上，继续处理下一行
                    var unResidueStitchs = area.Right - refCurPosY;
                    refCurPosY = area.Right;
                    topY -= (int)Math.Round(area.Density.Y * unResidueStitchs / unitLength);
                }
                // Rows still left after the last area are laid out with the last area's density.
                // The offset then reaches past the pattern's final row.
                if (topY > 0)  // 超过图案最后一行，处理超出的一行
                {
                    var lastArea = allArea.Last();
                    actualPosY = refCurPosY + unitLength * topY / lastArea.Density.Y;
                    actualPosX = unitLength * topX / lastArea.Density.X;
                }
            }
            else
            {
                double refWidth = shapeElement.ShapeLines.Min(s => s.Width);   // 该花样中行最小值
                allArea = GetWaveAreas(refWidth, refPosY, allArea, stitchDensity);
                // Moving upward walks the areas from the far end back toward the start, mirroring
                // the downward branch. Rows are added back to topY as each area is crossed.
                foreach (var area in allArea.Where(a => a.Right >= refPosY).Reverse())  // 从右边方向去遍历areas
                {
                    if (refCurPosY + unitLength * topY / area.Density.Y >= area.Left)
                    {
                        actualPosY = refCurPosY + unitLength * topY / area.Density.Y;
                        actualPosX = unitLength * topX / area.Density.X;
                        break;
                    }
                    var unResidueStitchs = refCurPosY - area.Left;
                    refCurPosY = area.Left;
                    topY += (int)Math.Round(area.Density.Y * unResidueStitchs / unitLength);
                }
                // Rows still left before the first area use the first area's density.
                if (topY < 0)  // 超过图案的第一行，处理超出的一行
                {
                    var firstArea = allArea.First();
                    actualPosY = refCurPosY + unitLength * topY / firstArea.Density.Y;
                    actualPosX = unitLength * topX / firstArea.Density.X;
                }
            }

            shapeMarkViewModel.ShapeMark.TopLeft = new Position<double>(actualPosX, actualPosY);
            // Location is stored relative to the parent line origin, and TopLeft is absolute. The
            // stitch numbers below are derived from Location.
            shapeMarkViewModel.ShapeMark.Location = new Position<double>(actualPosX - positionX, actualPosY - refPosY);
            double densityX, densityY;
            var tuple = ConvertStitchNum(allArea, shapeMarkViewModel.ShapeMark.Location.Y, out densityX, out densityY);
            var stitchX = ConvertStitchNum(shapeMarkViewModel.ShapeMark.Location.X, densityX);
            shapeMarkViewModel.ShapeMark.Stitch = new Position<int>(stitchX.Item1, tuple.Item1);

            // A density of 0 means none was set, so the settings default is applied.
            if (shapeMarkViewModel.ShapeMark.StitchDensity == 0)
            {
                shapeMarkViewModel.ShapeMark.StitchDensity = aub.Settings.DefaultStitchDensity;
            }
        }

        /// <summary>
        /// 自动改变shapeMark的密度数据
        /// </summary>
        internal void ArrangeShapeMarksDensity(List<TRV> areas)
        {
            double zoomScaleX, zoomScaleY;
            // Without an original density, the scale falls back to one unit per meter.
            if (aud.SingleShape.OrgStitchDensity != null)
            {
                double unitLength = aud.SizeScaleTable.GetStitchRows().Unit.SparseX;
                zoomScaleX = unitLength / aud.SingleShape.OrgStitchDensity.X;
                zoomScaleY = unitLength / aud.SingleShape.OrgStitchDensity.Y;
            }
            else
            {
                zoomScaleX = 1 / StandardLength.OneMeter;
                zoomScaleY = 1 / StandardLength.OneMeter;
            }
            foreach (var shapeMark in aud.ShapeMarkCollection)
            {
                // The canvas TopLeft is snapped first, then the stored mark data is recomputed.
                // Marks on lines beyond the sow edge mark are not repositioned here.
                var position = shapeMark.TopLeft;
                double x = position.X;
                double y = position.Y;
                var stitchDensity = GetStitchDensity(x, false, LineLocation.Horizontal, zoomScaleX, false);
                if (stitchDensity.Item1)
                {
                    x = stitchDensity.Item2;
                }
                stitchDensity = GetStitchDensity(y, false, LineLocation.Vertical, zoomScaleY, false);
                if (stitchDensity.Item1)
                {
                    y = stitchDensity.Item2;
                }
                shapeMark.TopLeft = new Point(x, y);
                ArrangeShapeMarksDensity(shapeMark.ShapeMark, aud, areas);
            }
            foreach (var shapeElement in aud.ShapeVisualCollection)
            {
                foreach (var item in shapeElement.ShapeLines.Where(i => !i.IsBeyondSowEdgeMarkLine()))  // 不在绣花区域内的图案
                {
                    foreach (var shapeMark in item.OtherShapeMarks)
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
            if (aud == null)
            {
                aud = singleShapeViewModel;
            }
            if (areas == null)
            {
                areas = GetAllAreas(null);
            }
            // Each coordinate is pulled back by unitLength / density / 500, a five-hundredth of
            // one stitch pitch, from the snapped stitch boundary.
            var position = shapeMark.LeftTop;
            double densityX, densityY;
            var tuple = ConvertStitchNum(areas, position.Y, out densityX, out densityY);
            var stitchX = ConvertStitchNum(shapeMark.LeftTop.X, densityX);
            double unitLength = aud.SizeScaleTable.GetStitchRows().Unit.SparseX;
            int actualStitchX;
            double actualScaleX;
            // A mark that snaps to zero whole stitches still gets a nonzero stitch: -1 when X is
            // positive and 1 otherwise, with a position one five-hundredth of a pitch off zero.
            if (stitchX.Item1 == 0)
            {
                if (shapeMark.LeftTop.X > 0)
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
                if (shapeMark.LeftTop.X > 0)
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
            double actualPosY = tuple.Item2 - unitLength / densityY / 500;
            int actualStitchY = tuple.Item1;
            shapeMark.TopLeft = new Position<double>(actualScaleX, actualPosY);
            shapeMark.Stitch = new Position<int>(actualStitchX, actualStitchY);
            shapeMark.Location = new Position<double>(actualScaleX, actualPosY);
            // LeftTopStitch is counted from the repeat frame, so the frame height is taken off the
            // row.
            shapeMark.LeftTopStitch = new Position<int>(actualStitchX, actualStitchY - singleShapeViewModel.RepeatFrameHeight);
        }

        /// <summary>
        /// Converts a vertical canvas position into a whole stitch row count by walking areas in
        /// list order. The areas are expected to be sorted and non-overlapping. The densities found
        /// are returned through the out parameters, and the base density is used outside every
        /// area. An empty list is fatal.
        /// </summary>
        private Tuple<int, double> ConvertStitchNum(IList<TRV> areas, double position, out double actualScaleX, out double actualScaleY)
        {
            Lanvemex.Components.ViewModelFactory.ITableItemStitchDensityViewModel startTableItemStitchDensityViewModel =
                aud.SingleShape.OrgStitchDensity;
            double actualX = startTableItemStitchDensityViewModel.X;
            actualScaleX = actualX;
            double actualY = startTableItemStitchDensityViewModel.Y;
            actualScaleY = actualY;
            if (!areas.Any())
                throw ErrorCenter.Fatal();
            int stitchNum = 0;
            double distY = 0;

            // Positions above the first area give a negative count measured from that area's Left,
            // using the base density. The returned distance is then relative, not absolute.
            if (position < areas.First().Left)
            {
                var stitch = ConvertStitchNum(position - areas.First().Left, actualY);
                return Tuple.Create(stitch.Item1, stitch.Item2);
            }

            foreach (var density in areas)
            {
                if (position > density.Right)
                {
                    // An area that is fully passed adds its precomputed Stitch count. distY snaps
                    // to that area's Right edge.
                    stitchNum += density.Stitch;
                    distY = density.Right;
                }
                else if (position < density.Left)
                {
                    continue;
                }
                else if (position >= density.Left && position <= density.Right)
                {
                    actualScaleY = density.Density.Y;
                    actualScaleX = density.Density.X;
                    var stitch = ConvertStitchNum(position - density.Left, actualScaleY);
                    stitchNum += stitch.Item1;
                    distY += stitch.Item2;
                    return Tuple.Create(stitchNum, distY);
                }
            }

            if (position > areas.Last().Right)
            {
                // Past the last area, the remainder is counted with the base density and the
                // densities reset to the base.
                var stitch = ConvertStitchNum(position - areas.Last().Right, actualY);
                stitchNum += stitch.Item1;
                distY += stitch.Item2;
                actualScaleY = actualY;
                actualScaleX = actualX;
            }

            return Tuple.Create(stitchNum, distY);
        }

        /// <summary>
        /// Converts a distance into whole stitches, truncating toward zero, and returns the
        /// distance those stitches actually cover. With unitLength 10 and perStitchDis 4, 27 gives
        /// floor(10.8) = 10 stitches covering 25. Likewise, -27 gives -10 stitches covering -25.
        /// </summary>
        private Tuple<int, double> ConvertStitchNum(double cellRowPos, double perStitchDis)
        {
            int stitchNum;
            double unitLength = aud.SizeScaleTable.GetStitchRows().Unit.SparseX;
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
        /// Returns the density of the first area that contains refPos, with both edges inclusive,
        /// so a shared edge belongs to the earlier area. It falls back to the original density.
        /// </summary>
        private ITableItemStitchDensityViewModel ConvertStitchDensity(double refPos, IList<TRV> colWidths)
        {
            foreach (var width in colWidths)
            {
                if (width.Left <= refPos && refPos <= width.Right)
                {
                    return width.Density;
                }
            }

            return aud.SingleShape.OrgStitchDensity;
        }

        /// <summary>
        /// 获得一个简化后的格式
        /// </summary>
        private ushort GetUShiftNum(int width)
        {
            bool reduce = true;

            var startDataRef = aud.SingleShape.StartRefInfo;
            if (startDataRef.StartRefs != null)
            {
                if (startDataRef.StartRefs.Any())
                {
                    var refItemInfos = startDataRef.StartRefs.ToList();
                    if (refItemInfos.Any())
                    {
                        Key16 val = refItemInfos.GetOrNext(0);
                        if (val.Key == Key16.FromKey(1).Key)
                        {
                            reduce = true;
                        }
                    }
                }
            }

            var reduceTo = reduce ? 256 : 340;
            // Results above 7 are reduced by 8, so 8 to 15 map to 0 to 7.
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
            var outlineElement = aud.OutlineElement;
            Key16 refKey;
            if (extremeLeft)
            {
                // When a beyond-sow-edge line exists, the first sow edge key is used only if the
                // line after it is at least 3 wide. Otherwise, the last hatch key is used only if
                // its next line is at most 3 wide.
                if (outlineElement.LineKeys.Any(IsLeftBeyondSowEdgeKey))
                {
                    refKey = outlineElement.LineKeys.FirstOrDefault(IsLeftSowEdgeKey);
                    if (refKey.Key != Key16.NULL.Key)
                    {
                        if (info.GetLine(refKey.Offset(refKey.Index, 1)).CalculateWidth() < 3)
                        {
                            refKey = Key16.NULL;
                        }
                    }
                }
                else
                {
                    refKey = outlineElement.LineKeys.LastOrDefault(IsLeftHatchKey);
                    if (refKey.Key != Key16.NULL.Key)
                    {
                        if (info.GetLine(refKey.Offset(refKey.Index, 1)).CalculateWidth() > 3)
                        {
                            refKey = Key16.NULL;
                        }
                    }
                }
            }
            else
            {
                if (outlineElement.LineKeys.Any(IsRightBeyondSowEdgeKey))
                {
                    refKey = outlineElement.LineKeys.FirstOrDefault(IsRightSowEdgeKey);
                    if (refKey.Key != Key16.NULL.Key)
                    {
                        if (info.GetLine(refKey.Offset(refKey.Index, 1)).CalculateWidth() < 3)
                        {
                            refKey = Key16.NULL;
                        }
                    }
                }
                else
                {
                    refKey = outlineElement.LineKeys.LastOrDefault(IsRightHatchKey);
                    if (refKey.Key != Key16.NULL.Key)
                    {
                        if (info.GetLine(refKey.Offset(refKey.Index, 1)).CalculateWidth() > 3)
                        {
                            refKey = Key16.NULL;
                        }
                    }
                }
            }

            // 0 means there is no reference line on that side.
            if (refKey.Key == Key16.NULL.Key)
            {
                return 0;
            }

            var line = info.GetLine(refKey);
            var nextLine = info.GetLine(line.Key.Offset(line.Key.Index, 1));
            int distance = line.StitchRef;
            // When the line after the reference line is narrower than 4, the stitch distance is
            // doubled.
            if (nextLine.CalculateWidth() < 4)
            {
                distance *= 2;
            }

            return distance;
        }
    }
}
