/*
 * Imports a single shape, whose lines are measured in stitches, into a fabric piece. It creates a
 * reference grading point and gives every imported line and free mark its own grading point and a
 * position in centimetres. It then copies the outline, the further elements and the marks into
 * every single-shape view model of the piece, linking each imported item to its copy through
 * Counterpart. Where the shape is open for mirroring, it pairs grading points and mirrors them.
 * The order matters: positions are written before lines are copied, and grading points are
 * recalculated before lines are redrawn.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;

using Lanvemex.Components.Business;
using Lanvemex.Infrastructure;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;
using Lanvemex;
using Lanvemex.Vision;
using Lanvemex.Vision.Business;

namespace Lanvemex.Components.Business
{
    #region CLASS
    internal sealed partial class FabricPieceBusiness : IFabricPieceBusiness
    {
        /// <summary>
        /// Works directly on tempShapeData and fills in grading point keys, positions and
        /// Counterpart links on it. The target piece's grading point table is shared by every step,
        /// and each imported line or mark adds one entry to it.
        /// </summary>
        public void CreateShpImportFabricPiece(IShapeData tempShapeData, ITableItemFabricPieceViewModel targetFabricPieceViewModel)
        {
            // Sets the manager to skip calculation and rasterizing while the tables are changed in
            // bulk. The mode is set back to Ignore.None just before the final line updates, so
            // those updates run with the normal mode.
            this.businessManager.IgnoreMode = Ignore.CalculationAndRasterize;
            ITableRefGradingPoint objATableRefGradingPoint = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint;
            ITableItemRefGradingPoint objATableItemRefGradingPoint = objATableRefGradingPoint.CreateItem();
            // Builds the reference point's key by counting down from the top of the 16-bit range.
            // For example, a piece key of 3 gives the key 65532.
            objATableItemRefGradingPoint.Key = new Key16(Convert.ToUInt16(65535 - targetFabricPieceViewModel.Key.Key));

            objATableItemRefGradingPoint.FabricPieceKey = targetFabricPieceViewModel.Key;
            objATableItemRefGradingPoint.UseCurve = Convert.ToBoolean(0);
            //点ではドッキング相手を持たない
            objATableItemRefGradingPoint.DockingGuid = Guid.Empty;
            objATableRefGradingPoint.Add(objATableItemRefGradingPoint);

            // Runs before the single-shape view models of the piece are enumerated below, which
            // fill these shape parts with copies.
            this.CreateShapeParts(targetFabricPieceViewModel, false, new Position<double>(), true);

            //Import時に図形は1つであることが確定しているので、First check is not performed
            ISingleShape tempSingleShape = tempShapeData.GetSingleShapesOfAllGroups().First();

            // Every stitch size is converted with size * 10 / table dimension. For example, a line
            // of 4 stitches in X on a table of 20 needles becomes 4 * 10 / 20 = 2.
            double doubleImportRatio = 10d;
            double doublePiecePointTableWidth = targetFabricPieceViewModel.StitchDensityPatternViewModel.Needles;
            double doublePiecePointTableHeight = targetFabricPieceViewModel.StitchDensityPatternViewModel.Rows;

            Position<double> posStartedLine = new Position<double>() { X = 0, Y = 0 };
            Position<int> posComparison = new Position<int>() { X = 0, Y = 0 };
            // Keeps the end point of the ClipStart pass. If there are no ClipStart lines, it stays
            // at the origin, and it then serves as the position of any added gap line.
            Position<double> posDiffRendering = posStartedLine;

            //先に、読みこんだ図形の始点を動かす。（図形の移動というよりかは、始点の移動）

            //始点エレメント（後に移動する）
            ITableRefShapeLine tableClipStartedLine = tempSingleShape.TableShapeLine;

            //始点をずらす図形エレメント（この中に始点エレメントもある）
            foreach (ITableItemRefShapeLine smallShapeElements in tempSingleShape.BaseShapeElement.ShapeLinesRef.Where(e => e.LineLocationForMainLine == LineLocation.ClipStart))
            {
                // Each line gets a new grading point owned by the target piece, and the line
                // stores that grading point's key.
                ITableItemRefGradingPoint objATableItemRefGradingPoint2 = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.CreateItem();
                objATableItemRefGradingPoint2.Key = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.GetNextFreeMainKey();
                objATableItemRefGradingPoint2.FabricPieceKey = targetFabricPieceViewModel.Key;
                targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.Add(objATableItemRefGradingPoint2);

                smallShapeElements.GradingPointKey = objATableItemRefGradingPoint2.Key;

                // For example, X 4 and Y 6 stitches on a 20 by 30 table give an X step of -2 and a
                // Y step of +2.
                double doubleTransRatioX = -smallShapeElements.LineSizeXInStitches * doubleImportRatio / doublePiecePointTableWidth;
                double doubleTransRationY = smallShapeElements.LineSizeYInStitches * doubleImportRatio / doublePiecePointTableHeight;

                //点の座標を「マイナス」する。「マイナス」する理由は左下を原点とできるようにするため。
                posComparison.X = posComparison.X - smallShapeElements.LineSizeXInStitches;
                posComparison.Y = posComparison.Y + smallShapeElements.LineSizeYInStitches;

                posStartedLine.X = posStartedLine.X + doubleTransRatioX;
                posStartedLine.Y = posStartedLine.Y + doubleTransRationY;

                posDiffRendering = posStartedLine;

                // The stored position is the end point of this line after its step has been added.
                smallShapeElements.AbsolutePositionInCm = posStartedLine;
            }

            // The second pass starts again from the origin, so the other lines are laid out
            // independently of the shifted start point.
            posStartedLine = new Position<double>() { X = 0, Y = 0 };
            Position<int> posComparisonRest = new Position<int>() { X = 0, Y = 0 };

            //始点を動かしたことによって出た「すき間」を埋める処理
            foreach (ITableItemRefShapeLine smallShapeElements in tempSingleShape.BaseShapeElement.ShapeLinesRef.Where(e => e.LineLocationForMainLine != LineLocation.ClipStart))
            {
                ITableItemRefGradingPoint objATableItemRefGradingPoint2 = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.CreateItem();
                objATableItemRefGradingPoint2.Key = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.GetNextFreeMainKey();
                objATableItemRefGradingPoint2.FabricPieceKey = targetFabricPieceViewModel.Key;
                targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.Add(objATableItemRefGradingPoint2);

                smallShapeElements.GradingPointKey = objATableItemRefGradingPoint2.Key;

                // The X step is not negated here. For example, 5 stitches on a 20-needle table
                // gives +2.5.
                double doubleTransRatioX = smallShapeElements.LineSizeXInStitches * doubleImportRatio / doublePiecePointTableWidth;
                double doubleTransRationY = smallShapeElements.LineSizeYInStitches * doubleImportRatio / doublePiecePointTableHeight;

                posComparisonRest.X = posComparisonRest.X + smallShapeElements.LineSizeXInStitches;
                posComparisonRest.Y = posComparisonRest.Y + smallShapeElements.LineSizeYInStitches;

                posStartedLine.X = posStartedLine.X + doubleTransRatioX;
                posStartedLine.Y = posStartedLine.Y + doubleTransRationY;

                // As in the first pass, each line is stored at its own end point.
                smallShapeElements.AbsolutePositionInCm = posStartedLine;
            }

            // If the stitch totals of the two passes differ on either axis, one extra ClipStart
            // line is added to the base element. That line receives its own grading point.
            if ((posComparison.X != posComparisonRest.X) || (posComparison.Y != posComparisonRest.Y))
            {
                ITableItemRefShapeLine newLine = tableClipStartedLine.CreateItem();
                newLine.Key = tableClipStartedLine.GetFreeMainKey();
                newLine.LineLocationForMainLine = LineLocation.ClipStart;
                tableClipStartedLine.Add(newLine);
                // The element lists its lines by key, so the new key is appended to a new array,
                // and the line is placed last in the element's order.
                tempSingleShape.BaseShapeElement.ShapeLineKeys = tempSingleShape.BaseShapeElement.ShapeLineKeys.Concat(new[] { newLine.Key }).ToArray();
                // Placed at the end point of the ClipStart pass, or at the origin if that pass had
                // no lines.
                newLine.AbsolutePositionInCm = posDiffRendering;

                ITableItemRefGradingPoint objTableItemGradingPoint = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.CreateItem();
                objTableItemGradingPoint.Key = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.GetNextFreeMainKey();
                objTableItemGradingPoint.FabricPieceKey = targetFabricPieceViewModel.Key;
                targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.Add(objTableItemGradingPoint);

                newLine.GradingPointKey = objTableItemGradingPoint.Key;
            }

            // Each single-shape view model gets its own copy of the base outline. Because the
            // copies are made in turn, each temp line's Counterpart ends up pointing to its copy
            // in the last view model enumerated.
            foreach (ISingleShapeViewModel sinShapeVM in targetFabricPieceViewModel.GetSingleShapeViewModels())
            {
                IShapeElement shapeElement = sinShapeVM.SingleShape.BaseShapeElement;
                shapeElement.MirrorType = ShapeMirrorType.LinesAndElementMirrored;
                sinShapeVM.SingleShape.MetaData.ShapeElementKeys.Add(shapeElement.Key);
                shapeElement.ZIndex = 0;
                shapeElement.ZIndex = 0;

                foreach (ITableItemRefShapeLine tmpShapeLine in tempSingleShape.BaseShapeElement.ShapeLinesRef)
                {
                    // Every temp line is inserted as a straight main line. The copy keeps the temp
                    // line's location and shares its grading point key, so all the copies refer to
                    // the same grading point.
                    Key16 newLineKey = this.shapeLines.InsertMainLine(shapeElement, sinShapeVM.SingleShape.TableShapeLine, Key16.Empty, false, tmpShapeLine.LineLocationForMainLine, true);
                    ITableItemRefShapeLine newLine = sinShapeVM.SingleShape.TableShapeLine[newLineKey];
                    newLine.GradingPointKey = tmpShapeLine.GradingPointKey;
                    newLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    newLine.Counterpart = null;
                    newLine.AbsolutePositionInCm = tmpShapeLine.AbsolutePositionInCm;
                    newLine.LineType = tmpShapeLine.LineType;
                    tmpShapeLine.Counterpart = newLine;

                    // Marks attached to the source line are cloned into this view model's mark
                    // table with fresh keys. Each clone is then attached to the new line.
                    Key16[] shapeMarkKeys = tmpShapeLine.ShapeMarkKeys;
                    for (int index = 0; index < shapeMarkKeys.Length; index++)
                    {
                        ITableItemRefShapeMark sourceShapeMark = tempSingleShape.TableShapeMark[shapeMarkKeys[index]];
                        ITableItemRefShapeMark newShapeMark = sinShapeVM.SingleShape.TableShapeMark.CreateItem();
                        newShapeMark.Key = sinShapeVM.SingleShape.TableShapeMark.GetNextFreeKey();
                        newShapeMark.ShapeMarkKind = ShapeMarkKind.AdditionalPoint;
                        sinShapeVM.SingleShape.TableShapeMark.Add(newShapeMark);
                        sourceShapeMark.CopyTo(newShapeMark, true);
                        newLine.AddShapeMarkKey(newShapeMark.Key);
                    }
                }
            }

            // Mirroring only applies when the imported base element is marked
            // IllustratorMirror.Open.
            if (tempSingleShape.BaseShapeElement.IllustratorMirror == IllustratorMirror.Open)
            {
                // Uses only the view model of the selected size. The lines that are not ClipStart
                // are paired by index with the ClipStart lines.
                List<ITableItemShapeLineViewModel> first = targetFabricPieceViewModel.GetSingleShapeViewModel(targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel).TableShapeLineViewModel.Items.Where(element => element.LineLocationForMainLine != LineLocation.ClipStart).ToList();
                List<ITableItemShapeLineViewModel> second = targetFabricPieceViewModel.GetSingleShapeViewModel(targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel).TableShapeLineViewModel.Items.Where(element => element.LineLocationForMainLine == LineLocation.ClipStart).ToList();

                // Pairs are mirrored only when the two lists are the same length. For example, 4
                // and 4 lines give four MirrorTo calls, while 4 and 3 lines give none.
                if (first.Count == second.Count)
                {
                    int i = 0;
                    while (i < first.Count)
                    {
                        this.businessManager.GradingPointBusiness.MirrorTo(first[i].TableItemGradingPointViewModel, second[i].TableItemGradingPointViewModel);
                        i += 1;
                    }
                }
            }

            Position<double> posElementStart = new Position<double>();

            // Handles the further elements of the imported shape. An element is used only if it
            // has at least one line and not all of its lines are ClipStart.
            foreach (IShapeElement shapeElement in tempSingleShape.ShapeElements)
            {
                if (shapeElement.ShapeLinesRef.Select(line => line.GradingPointKey).ToArray().Length >= 1)
                {
                    if (!shapeElement.ShapeLinesRef.All(line => line.LineLocationForMainLine == LineLocation.ClipStart))
                    {
                        // An element with exactly one line gets a closing line that reverses the
                        // summed stitch size. For example, a line of X 5, Y -3 gets a closing line
                        // of X -5, Y 3, using the first location that is not ClipStart.
                        if (shapeElement.ShapeLinesRef.Select(line => line.GradingPointKey).ToArray().Length == 1)
                        {
                            LineLocation closingLocation = shapeElement.ShapeLinesRef.First(line => line.LineLocationForMainLine != LineLocation.ClipStart).LineLocationForMainLine;
                            Key16 lastGradingPointKey = shapeElement.ShapeLinesRef.Select(line => line.GradingPointKey).Last();
                            int sumDeltaX = shapeElement.ShapeLinesRef.Sum(line => line.LineSizeXInStitches);
                            int sumDeltaY = shapeElement.ShapeLinesRef.Sum(line => line.LineSizeYInStitches);

                            ITableItemRefShapeLine closingLine = tableClipStartedLine.CreateItem();
                            closingLine.Key = tableClipStartedLine.GetFreeMainKey();
                            closingLine.LineLocationForMainLine = closingLocation;
                            closingLine.LineSizeXInStitches = -sumDeltaX;
                            closingLine.LineSizeYInStitches = -sumDeltaY;
                            closingLine.LastAbsolutePositionInCm = closingLine.AbsolutePositionInCm;
                            tableClipStartedLine.Add(closingLine);
                            shapeElement.ShapeLineKeys = shapeElement.ShapeLineKeys.Concat(new[] { closingLine.Key }).ToArray();
                        }

                        // The element's anchor is scaled like the lines. For example, an anchor X
                        // of 40 stitches on a 200-needle table gives 40 * 10 / 200 = 2.
                        double doubleStartX = shapeElement.ElementAnchorRef.PositionElement.X * doubleImportRatio / doublePiecePointTableWidth;
                        posElementStart = new Position<double>(doubleStartX, shapeElement.ElementAnchorRef.PositionElement.Y * doubleImportRatio / doublePiecePointTableHeight);
                        posStartedLine = posElementStart;

                        // ClipStart lines of the element are walked from the scaled anchor with X
                        // negated. Each line is stored at its end point, as in the outline pass.
                        foreach (ITableItemRefShapeLine smallShapeElements in shapeElement.ShapeLinesRef.Where(e => e.LineLocationForMainLine == LineLocation.ClipStart))
                        {
                            ITableItemRefGradingPoint objATableItemRefGradingPoint2 = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.CreateItem();
                            objATableItemRefGradingPoint2.Key = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.GetNextFreeMainKey();
                            objATableItemRefGradingPoint2.FabricPieceKey = targetFabricPieceViewModel.Key;
                            targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.Add(objATableItemRefGradingPoint2);

                            smallShapeElements.GradingPointKey = objATableItemRefGradingPoint2.Key;

                            double doubleTransRatioX = -smallShapeElements.LineSizeXInStitches * doubleImportRatio / doublePiecePointTableWidth;
                            double doubleTransRatioY = smallShapeElements.LineSizeYInStitches * doubleImportRatio / doublePiecePointTableHeight;

                            posStartedLine = new Position<double>(posStartedLine.X + doubleTransRatioX, posStartedLine.Y + doubleTransRatioY);
                            smallShapeElements.AbsolutePositionInCm = posStartedLine;
                        }

                        // Resets to the anchor, so the remaining lines start from the element's
                        // origin and not from the end of the ClipStart walk.
                        posStartedLine = posElementStart;

                        foreach (ITableItemRefShapeLine smallShapeElements in shapeElement.ShapeLinesRef.Where(e => e.LineLocationForMainLine != LineLocation.ClipStart))
                        {
                            ITableItemRefGradingPoint objATableItemRefGradingPoint2 = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.CreateItem();
                            objATableItemRefGradingPoint2.Key = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.GetNextFreeMainKey();
                            objATableItemRefGradingPoint2.FabricPieceKey = targetFabricPieceViewModel.Key;
                            targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.Add(objATableItemRefGradingPoint2);

                            smallShapeElements.GradingPointKey = objATableItemRefGradingPoint2.Key;

                            double doubleTransRatioX = smallShapeElements.LineSizeXInStitches * doubleImportRatio / doublePiecePointTableWidth;
                            double doubleTransRatioY = smallShapeElements.LineSizeYInStitches * doubleImportRatio / doublePiecePointTableHeight;

                            // Unlike the outline pass, each line here is stored at its start point
                            // before the step is added. For example, steps of +2 and +1 from an
                            // anchor X of 2 store 2 and then 4.
                            smallShapeElements.AbsolutePositionInCm = posStartedLine;
                            posStartedLine = new Position<double>(posStartedLine.X + doubleTransRatioX, posStartedLine.Y + doubleTransRatioY);
                        }

                        foreach (ISingleShapeViewModel sinShapeVM in targetFabricPieceViewModel.GetSingleShapeViewModels())
                        {
                            // Each view model gets a new additional element of the same type. The
                            // element gets a generated name and a layer number taken from the
                            // positioner for that type.
                            IShapeElement newShapeElement = sinShapeVM.SingleShape.CreateAdditionalShapeElement(shapeElement.ShapeElementType);

                            newShapeElement.Name = this.businessManager.ShapesBusiness.GetShapeElementName(sinShapeVM.SingleShape, shapeElement.ShapeElementType);
                            sinShapeVM.SingleShape.MetaData.ShapeElementKeys.Add(newShapeElement.Key);
                            int layerNumber = this.businessManager.ShapeElementPositioner.GetNextNumberInTypeForShapeElement(targetFabricPieceViewModel, newShapeElement.ShapeElementType);
                            newShapeElement.ZIndex = layerNumber;
                            newShapeElement.ZIndex = layerNumber;
                            newShapeElement.MirrorType = ShapeMirrorType.LinesAndElementMirrored;
                            sinShapeVM.SingleShape.MetaData.ShapeElementKeys.Add(newShapeElement.Key);

                            // Lines that are not ClipStart are copied first, keeping their
                            // location and sharing their grading point keys.
                            foreach (ITableItemRefShapeLine tmpShapeLine in shapeElement.ShapeLinesRef.Where(element => element.LineLocationForMainLine != LineLocation.ClipStart))
                            {
                                Key16 newLineKey = this.shapeLines.InsertMainLine(newShapeElement, sinShapeVM.SingleShape.TableShapeLine, Key16.Empty, false, tmpShapeLine.LineLocationForMainLine, true);
                                ITableItemRefShapeLine newLine = sinShapeVM.SingleShape.TableShapeLine[newLineKey];
                                newLine.GradingPointKey = tmpShapeLine.GradingPointKey;
                                newLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                                newLine.Counterpart = null;
                                newLine.AbsolutePositionInCm = tmpShapeLine.AbsolutePositionInCm;
                                newLine.LineType = tmpShapeLine.LineType;
                                tmpShapeLine.Counterpart = newLine;

                                Key16[] shapeMarkKeys = tmpShapeLine.ShapeMarkKeys;
                                for (int index = 0; index < shapeMarkKeys.Length; index++)
                                {
                                    ITableItemRefShapeMark sourceShapeMark = tempSingleShape.TableShapeMark[shapeMarkKeys[index]];
                                    ITableItemRefShapeMark newShapeMark = sinShapeVM.SingleShape.TableShapeMark.CreateItem();
                                    newShapeMark.Key = sinShapeVM.SingleShape.TableShapeMark.GetNextFreeKey();
                                    newShapeMark.ShapeMarkKind = ShapeMarkKind.AdditionalPoint;
                                    sinShapeVM.SingleShape.TableShapeMark.Add(newShapeMark);
                                    sourceShapeMark.CopyTo(newShapeMark, true);
                                    // As in the outline copy above, this adds the new mark's key.
                                    newLine.AddShapeMarkKey(newShapeMark.Key);
                                }
                            }

                            // ClipStart lines are copied after them in reverse order, all with
                            // LineLocation.Self, so the element's path continues from the last
                            // forward line back towards its start.
                            foreach (ITableItemRefShapeLine tmpShapeLine in shapeElement.ShapeLinesRef.Where(element => element.LineLocationForMainLine == LineLocation.ClipStart).Reverse())
                            {
                                Key16 newLineKey = this.shapeLines.InsertMainLine(newShapeElement, sinShapeVM.SingleShape.TableShapeLine, Key16.Empty, false, LineLocation.Self, true);
                                ITableItemRefShapeLine newLine = sinShapeVM.SingleShape.TableShapeLine[newLineKey];
                                newLine.GradingPointKey = tmpShapeLine.GradingPointKey;
                                newLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                                newLine.Counterpart = null;
                                newLine.AbsolutePositionInCm = tmpShapeLine.AbsolutePositionInCm;
                                newLine.LineType = tmpShapeLine.LineType;
                                tmpShapeLine.Counterpart = newLine;
                            }

                            IShapeElementAnchorRef tmpIShapeElementAnchorRef = newShapeElement.ElementAnchorRef;

                            if (this.shapeLines.GetFirstLine(newShapeElement, sinShapeVM.SingleShape.TableShapeLine, LineLocation.ClipStart, true) == null)
                            {
                                this.shapeLines.GetFirstLine(newShapeElement, sinShapeVM.SingleShape.TableShapeLine, LineLocation.ClipEnd, true);
                            }

                            // The base docking key is the grading point key of the first line in
                            // the view model's line table, converted to the integer form that
                            // UnionKeyOrId takes.
                            Key16 dockKey = sinShapeVM.SingleShape.TableShapeLine.Select(line => line.GradingPointKey).First();
                            tmpIShapeElementAnchorRef.LineKeyBase = new Lanvemex.Components.Data.PatternData.UnionKeyOrId(Convert.ToInt32(dockKey.Key));
                            // The element side docks on the first line of the new element, and
                            // both sides are marked as docked.
                            dockKey = newShapeElement.ShapeLinesRef.First().Key;
                            tmpIShapeElementAnchorRef.LineKeyElement = new Lanvemex.Components.Data.PatternData.UnionKeyOrId(Convert.ToInt32(dockKey.Key));
                            tmpIShapeElementAnchorRef.DockingTypeBase = ShapeDocking.Docked;
                            tmpIShapeElementAnchorRef.DockingTypeElement = ShapeDocking.Docked;
                            // The anchor is set to the scaled start of the element. The mirror
                            // type replaces the one set when the element was created.
                            tmpIShapeElementAnchorRef.PositionElement = posElementStart;
                            newShapeElement.MirrorType = ShapeMirrorType.MirrorOnVerticalAxis;
                        }
                    }
                }
            }

            // Free marks of kind AdditionalPoint each get their own grading point. Their imported
            // stitch position is scaled with the same formula as the lines.
            foreach (ITableItemRefShapeMark shapeMark in tempSingleShape.TableShapeMark.Where(mark => mark.ShapeMarkKind == ShapeMarkKind.AdditionalPoint))
            {
                ITableItemRefGradingPoint markGradingPoint = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.CreateItem();
                markGradingPoint.Key = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.GetNextFreeMainKey();
                markGradingPoint.FabricPieceKey = targetFabricPieceViewModel.Key;
                targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.Add(markGradingPoint);
                shapeMark.GradingPointKey = markGradingPoint.Key;

                double doubleMarkX = shapeMark.ImportedPosition.X * doubleImportRatio / doublePiecePointTableWidth;
                shapeMark.AbsolutePositionInCm = new Position<double>(doubleMarkX, shapeMark.ImportedPosition.Y * doubleImportRatio / doublePiecePointTableHeight);
            }

            // Each view model gets a free mark that shares the source mark's grading point and
            // position. As with the lines, Counterpart ends up pointing to the copy in the last
            // view model enumerated.
            foreach (ISingleShapeViewModel sinShapeVM in targetFabricPieceViewModel.GetSingleShapeViewModels())
            {
                foreach (ITableItemRefShapeMark sourceShapeMark in tempSingleShape.TableShapeMark.Where(mark => mark.ShapeMarkKind == ShapeMarkKind.AdditionalPoint))
                {
                    ITableItemRefShapeMark newShapeMark = sinShapeVM.SingleShape.TableShapeMark.CreateItem();
                    newShapeMark.Key = sinShapeVM.SingleShape.TableShapeMark.GetNextFreeKey();
                    sinShapeVM.AddFreeTableItemShapeMark(newShapeMark);
                    newShapeMark.ShapeMarkKind = ShapeMarkKind.AdditionalPoint;
                    newShapeMark.GradingPointKey = sourceShapeMark.GradingPointKey;
                    sourceShapeMark.Counterpart = newShapeMark;
                    newShapeMark.AbsolutePositionInCm = sourceShapeMark.AbsolutePositionInCm;
                }
            }

            if (tempSingleShape.BaseShapeElement.IllustratorMirror == IllustratorMirror.Open)
            {
                // Reads the grading point keys that were assigned to the free marks above, in
                // table order.
                List<Key16> gpKeysToMirror = tempSingleShape.TableShapeMark.Where(mark => mark.ShapeMarkKind == ShapeMarkKind.AdditionalPoint).Select(mark => mark.GradingPointKey).ToList();

                if (gpKeysToMirror.Count > 0)
                {
                    // Only an even count is paired: the first half is mirrored onto the second
                    // half by index. For example, 6 keys give the pairs (0,3), (1,4) and (2,5). An
                    // odd count mirrors nothing.
                    if (gpKeysToMirror.Count % 2 == 0)
                    {
                        int halfCount = gpKeysToMirror.Count / 2;
                        int i = 0;
                        while (i < halfCount)
                        {
                            ITableItemGradingPointViewModel firstPoint = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.FirstOrDefault(point => point.Key == gpKeysToMirror[i]);
                            ITableItemGradingPointViewModel secondPoint = targetFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.FirstOrDefault(point => point.Key == gpKeysToMirror[i + halfCount]);

                            // A pair whose grading point view model is not found by key is
                            // skipped.
                            if (firstPoint != null && secondPoint != null)
                            {
                                this.businessManager.GradingPointBusiness.MirrorTo(firstPoint, secondPoint);
                            }
                            i = i + 1;
                        }
                    }
                }
            }

            // Runs after every grading point has been created and while the ignore mode is still
            // set.
            this.UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(targetFabricPieceViewModel, FabricPieceRelationDataChangeKind.All);
            this.businessManager.IgnoreMode = Ignore.None;

            // With the normal mode restored, each view model's grading view position is reset to
            // the origin and its shape lines are updated.
            foreach (ISingleShapeViewModel sinShapeVM in targetFabricPieceViewModel.GetSingleShapeViewModels())
            {
                sinShapeVM.SingleShapeMetaDataViewModel.GradingViewPosition = new Position<double>();
                this.businessManager.ShapesBusiness.UpdateShapeLine(sinShapeVM, true, true, true, null);
            }
        }
    }
    #endregion
}
