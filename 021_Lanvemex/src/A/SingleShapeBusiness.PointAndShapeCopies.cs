/*
 * Copies grading points and their marks across the shapes of a fabric piece, builds the line sets
 * for marks, stoppers and stepping on a shape element, and clones a single shape with remapped
 * grading point keys. CreateCopy makes the new point through CreateFirstGradingPoint, then adds
 * one shifted mark per shape that had a mark on the source point. Every line builder follows one
 * pattern: aua.InsertMainLine returns a key, the line is fetched from the shape's line table by
 * that key, and its offset, length and grading point are set. CreateCopyShape passes its key
 * dictionary to RemapKeys, which changes it in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex;
using Lanvemex.Vision;

namespace A
{
   internal sealed partial class SingleShapeBusiness
   {
      /// <summary>
      /// Returns null for a deleted or no-grading source point. Otherwise it returns the new
      /// grading point, even when no shape had a mark to copy. fabricPieceItemsDiff is looked up by
      /// shape size id and gives the shift applied to each copied mark.
      /// </summary>
      public ITableItemGradingPointViewModel CreateCopy(ISingleShapeViewModel singleShape, ITableItemGradingPointViewModel sourcePoint, Dictionary<Guid, Point> fabricPieceItemsDiff)
      {
         if (sourcePoint.IsDeleted || sourcePoint.IsNoGradingPoint)
         {
            return null;
         }

         var fabricPiece = singleShape.FabricPieceViewModel;
         // The next free main key of the fabric piece's grading point table becomes the copy's
         // key. CreateFirstGradingPoint keeps the key the table assigned only when this value
         // equals Key16.Empty.
         Key16 newGradingPointKey = fabricPiece.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint.GetNextFreeMainKey();
         // The insert point number is computed once and written to every copied mark as its
         // OrientationPointName.
         int noInsertPoint = GetInsertPointNumber(fabricPiece);

         // Guid.Empty is stored as the new point's DefinitionShape.
         var newfirstGradingPoint = CreateFirstGradingPoint(singleShape.FabricPieceViewModel, newGradingPointKey, Guid.Empty);

         // copy marks
         foreach (ISingleShapeViewModel tableShape in fabricPiece.GetSingleShapeViewModels())
         {
            // find the mark for the source grading point
            ITableItemShapeMarkViewModel mark = tableShape.TableShapeMarkViewModel.Items
                                                           .FirstOrDefault(x => x.GradingPointKey == sourcePoint.Key);
            // A shape with no mark on the source point gets no mark for the copy. Only the first
            // matching mark of each shape is copied.
            if (mark != null)
            {
               var newMark = tableShape.TableShapeMarkViewModel.CreateItem();
               newMark.Key = tableShape.TableShapeMarkViewModel.CreateItem().Key;
               // Linking the mark to the new point's key ties the copied mark to the copy instead
               // of to the source point.
               newMark.GradingPointKey = newfirstGradingPoint.Key;

               newMark.ShapeMarkKind = mark.ShapeMarkKind;

               // Both lookups use the same size id, so dx and dy come from one diff vector.
               // Example: a source mark at (10, 5) cm with a diff of (2, -1) ends at (12, 4) cm.
               Point tmpPt = SharedSingleShapeBusiness.FindValue(fabricPieceItemsDiff, tableShape.ShapeSizeItemViewModel.ShapeSize.Id);

               var dx = tmpPt.X;

               tmpPt = SharedSingleShapeBusiness.FindValue(fabricPieceItemsDiff, tableShape.ShapeSizeItemViewModel.ShapeSize.Id);

               var dy = tmpPt.Y;

               newMark.SetValue(
                                new Position<double>(mark.DataItem.AbsolutePositionInCm.X + dx, mark.DataItem.AbsolutePositionInCm.Y + dy),
                                CUJ.J(76028) != 0,
                                CUJ.J(76032) != 0);

               // Runs only after SetValue has placed the shifted absolute position on the mark.
               // The third argument is null.
               SetOffsetForMarkValue(newMark, tableShape, null);

               // Default value type, extension kind and size usage are taken from the source
               // mark's data item, so the copy matches the source in everything except position,
               // key and grading point.
               newMark.DefaultValueType = mark.DataItem.DefaultValueType;

               newMark.ExtensionKind = mark.DataItem.ExtensionKind;

               newMark.OrientationPointName = noInsertPoint;

               newMark.TSizesKindUsage = mark.DataItem.TSizesKindUsage;

               // move result to principal shape
               bool ok = tableShape.TableShapeMarkViewModel.DataTable.Add(newMark);
            }
         }

         return(newfirstGradingPoint);
      }
      #region create mark

      /// <summary>
      /// Adds one background mark and a fixed series of lines to the last element of the shape.
      /// Each line takes its grading point from allGradingPoints at a running index, which starts
      /// at CUJ.J(76096) and advances after each line, so the list must be long enough for every
      /// line built. When withArrow is false, the two arrow lines are skipped and the index does
      /// not advance for them. The later lines then take the entries the arrow lines would have
      /// used.
      /// </summary>
      private void CreateMarkLines(
                                   ISingleShapeViewModel singleShape,
                                   bool withArrow,
                                   IList<ITableItemRefGradingPoint> allGradingPoints)
      {
         // mirrorOnly must be captured before the null list is replaced, because it selects the
         // offset pair below. A null list means every grading point in the shape's table is used,
         // in table order.
         bool mirrorOnly = (allGradingPoints == null);
         if (allGradingPoints == null)
         {
            allGradingPoints = singleShape.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items
                                          .Select(x => x.DataItem).ToList();
         }

         double foregroundOffset = mirrorOnly ? CUJ.acqt(76044) : CUJ.acqt(76036);
         double backgroundOffset = mirrorOnly ? CUJ.acqt(76060) : CUJ.acqt(76052);

         // Last() throws when the shape has no elements, so an element must exist before this
         // method runs.
         IShapeElement element = singleShape.SingleShape.AllShapeElements.Last();
         ITableRefShapeMark marks = singleShape.TableShapeMarkViewModel.DataTable;

         // The background mark is added before any line is inserted. Its grading point comes from
         // a fixed index, not from the running index used by the lines.
         var newBackgroundMark = marks.CreateItem();
         newBackgroundMark.Key = singleShape.TableShapeMarkViewModel.CreateItem().Key;
         newBackgroundMark.IsAttachedToShapeLine = CUJ.J(76068) != 0;
         newBackgroundMark.GradingPointKey = allGradingPoints[CUJ.J(76072)].Key;
         newBackgroundMark.ExtensionKind = (ShapeMarkKind)CUJ.J(76076);
         newBackgroundMark.SetValue(new Position<double>(
                                                         CUJ.acqt(76080),
                                                         CUJ.acqt(76088)));
         bool added = marks.Add(newBackgroundMark);

         // index is the cursor into allGradingPoints shared by every line below.
         int index = CUJ.J(76096);

         Key16 lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76100) != 0, (LineLocation)CUJ.J(76104), CUJ.J(76108) != 0);
         ITableItemRefShapeLine widthLine = singleShape.TableShapeLineViewModel.DataTable[lineKey];
         // The width and height lines use the foreground offset divided by a factor. The two
         // reverse lines further down use the same expression negated.
         widthLine.Offset = foregroundOffset / CUJ.acqt(76112);
         widthLine.Length = CUJ.acqt(76120);
         int widthIndex = index;
         index = widthIndex + CUJ.J(76128);
         widthLine.GradingPointKey = allGradingPoints[widthIndex].Key;

         lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76132) != 0, (LineLocation)CUJ.J(76136), CUJ.J(76140) != 0);
         ITableItemRefShapeLine heightLine = singleShape.TableShapeLineViewModel.DataTable[lineKey];
         heightLine.Offset = foregroundOffset / CUJ.acqt(76144);
         heightLine.Length = CUJ.acqt(76152);
         int heightIndex = index;
         index = heightIndex + CUJ.J(76160);
         heightLine.GradingPointKey = allGradingPoints[heightIndex].Key;

         if (withArrow)
         {
            lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76164) != 0, (LineLocation)CUJ.J(76168), CUJ.J(76172) != 0);
            ITableItemRefShapeLine upperArrowLine = singleShape.TableShapeLineViewModel.DataTable[lineKey];
            upperArrowLine.Offset = CUJ.acqt(76176);
            upperArrowLine.Length = CUJ.acqt(76184);
            upperArrowLine.IsAuxiliary = CUJ.J(76192) != 0;
            int upperArrowIndex = index;
            index = upperArrowIndex + CUJ.J(76196);
            upperArrowLine.GradingPointKey = allGradingPoints[upperArrowIndex].Key;

            lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76200) != 0, (LineLocation)CUJ.J(76204), CUJ.J(76208) != 0);
            ITableItemRefShapeLine lowerArrowLine = singleShape.TableShapeLineViewModel.DataTable[lineKey];
            lowerArrowLine.Offset = CUJ.acqt(76212);
            lowerArrowLine.Length = CUJ.acqt(76220);
            lowerArrowLine.IsAuxiliary = CUJ.J(76228) != 0;
            int lowerArrowIndex = index;
            index = lowerArrowIndex + CUJ.J(76232);
            lowerArrowLine.GradingPointKey = allGradingPoints[lowerArrowIndex].Key;
         }

         lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76236) != 0, (LineLocation)CUJ.J(76240), CUJ.J(76244) != 0);
         ITableItemRefShapeLine firstBackgroundLine = singleShape.TableShapeLineViewModel.DataTable[lineKey];
         firstBackgroundLine.Offset = CUJ.acqt(76248);
         // Both background lines take the background offset as their length, not as their offset.
         firstBackgroundLine.Length = backgroundOffset;
         int firstBackgroundIndex = index;
         index = firstBackgroundIndex + CUJ.J(76256);
         firstBackgroundLine.GradingPointKey = allGradingPoints[firstBackgroundIndex].Key;

         lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76260) != 0, (LineLocation)CUJ.J(76264), CUJ.J(76268) != 0);
         ITableItemRefShapeLine secondBackgroundLine = singleShape.TableShapeLineViewModel.DataTable[lineKey];
         secondBackgroundLine.Offset = CUJ.acqt(76272);
         secondBackgroundLine.Length = backgroundOffset;
         int secondBackgroundIndex = index;
         index = secondBackgroundIndex + CUJ.J(76280);
         secondBackgroundLine.GradingPointKey = allGradingPoints[secondBackgroundIndex].Key;

         lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76284) != 0, (LineLocation)CUJ.J(76288), CUJ.J(76292) != 0);
         ITableItemRefShapeLine firstReverseLine = singleShape.TableShapeLineViewModel.DataTable[lineKey];
         firstReverseLine.Offset = -foregroundOffset / CUJ.acqt(76296);
         firstReverseLine.Length = CUJ.acqt(76304);
         int firstReverseIndex = index;
         index = firstReverseIndex + CUJ.J(76312);
         firstReverseLine.GradingPointKey = allGradingPoints[firstReverseIndex].Key;

         lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76316) != 0, (LineLocation)CUJ.J(76320), CUJ.J(76324) != 0);
         ITableItemRefShapeLine secondReverseLine = singleShape.TableShapeLineViewModel.DataTable[lineKey];
         secondReverseLine.Offset = -foregroundOffset / CUJ.acqt(76328);
         secondReverseLine.Length = CUJ.acqt(76336);
         // The last line uses the current index without advancing it.
         secondReverseLine.GradingPointKey = allGradingPoints[index].Key;
      }
      #endregion create mark

      #region create linestoppers
      /// <summary>
      /// Builds a chain of three lines on the element. Each line is placed by MovePosition starting
      /// from the end of the previous line, and the first starts at position. Grading points are
      /// read from fixed indexes of gradingPoints. The withDependency branch also reads entries 0,
      /// 1 and 2 directly, so it needs at least three. A stitch height is set only for knitted
      /// elements.
      /// </summary>
      private void CreateStopperLines(
                                      ISingleShapeViewModel singleShape,
                                      IList<ITableItemRefGradingPoint> gradingPoints,
                                      IShapeElement element,
                                      bool withDependency,
                                      Position<double> position)
      {
         // The element type is compared as a byte against a looked-up value to decide whether the
         // lines get a stitch size.
         bool isKnitted = (byte)element.ShapeElementType == CUJ.J(76344);
         if (withDependency)
         {
            Key16 lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76348) != 0, (LineLocation)CUJ.J(76352), CUJ.J(76356) != 0);
            ITableItemRefShapeLine line = singleShape.TableShapeLineViewModel.DataTable[lineKey];
            line.Offset = CUJ.acqt(76360);
            line.Length = CUJ.acqt(76368);
            line.GradingPointKey = gradingPoints[CUJ.J(76376)].Key;
            if (isKnitted)
            {
               line.LineSizeYInStitches = (ushort)CUJ.J(76380);
            }
            Position<double> nextPosition = MovePosition(position, element, line);

            lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76384) != 0, (LineLocation)CUJ.J(76388), CUJ.J(76392) != 0);
            line = singleShape.TableShapeLineViewModel.DataTable[lineKey];
            line.Offset = CUJ.acqt(76396);
            line.Length = CUJ.acqt(76404);
            line.GradingPointKey = gradingPoints[CUJ.J(76412)].Key;
            if (isKnitted)
            {
               line.LineSizeYInStitches = (ushort)CUJ.J(76416);
            }
            nextPosition = MovePosition(nextPosition, element, line);

            lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76420) != 0, (LineLocation)CUJ.J(76424), CUJ.J(76428) != 0);
            line = singleShape.TableShapeLineViewModel.DataTable[lineKey];
            line.Offset = CUJ.acqt(76432);
            line.Length = CUJ.acqt(76440);
            line.GradingPointKey = gradingPoints[CUJ.J(76448)].Key;
            if (isKnitted)
            {
               line.LineSizeYInStitches = (ushort)CUJ.J(76452);
            }
            Position<double> endPosition = MovePosition(nextPosition, element, line);

            // The three points are found by reference equality between each view model's DataItem
            // and the list entry. FirstOrDefault yields null when a point is not in the table.
            ITableItemGradingPointViewModel dependentPoint = singleShape.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items
                                                                        .FirstOrDefault(x => x.DataItem == gradingPoints[0]);
            ITableItemGradingPointViewModel sourcePoint = singleShape.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items
                                                                     .FirstOrDefault(x => x.DataItem == gradingPoints[1]);
            ITableItemGradingPointViewModel referencePoint = singleShape.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items
                                                                        .FirstOrDefault(x => x.DataItem == gradingPoints[2]);
            if (dependentPoint != null)
            {
               // A dependency is added only when the dependent point has none yet, so a repeated
               // call does not stack dependencies.
               if (!dependentPoint.GradingPointDependenciesCollection.Any())
               {
                  AddDependency(
                                                          dependentPoint,
                                                          sourcePoint,
                                                          CUJ.J(76456) != 0,
                                                          (GradingPointDependencyOrientation)CUJ.J(76460),
                                                          referencePoint);
               }
            }
         }
         else
         {
            // Without a dependency, the same three-line chain is built with its own offsets,
            // lengths and grading point indexes.
            Key16 lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76464) != 0, (LineLocation)CUJ.J(76468), CUJ.J(76472) != 0);
            ITableItemRefShapeLine line = singleShape.TableShapeLineViewModel.DataTable[lineKey];
            line.Offset = CUJ.acqt(76476);
            line.Length = CUJ.acqt(76484);
            line.GradingPointKey = gradingPoints[CUJ.J(76492)].Key;
            if (isKnitted)
            {
               line.LineSizeYInStitches = (ushort)CUJ.J(76496);
            }
            Position<double> nextPosition = MovePosition(position, element, line);

            lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76500) != 0, (LineLocation)CUJ.J(76504), CUJ.J(76508) != 0);
            line = singleShape.TableShapeLineViewModel.DataTable[lineKey];
            line.Offset = CUJ.acqt(76512);
            line.Length = CUJ.acqt(76520);
            line.GradingPointKey = gradingPoints[CUJ.J(76528)].Key;
            if (isKnitted)
            {
               line.LineSizeYInStitches = (ushort)CUJ.J(76532);
            }
            nextPosition = MovePosition(nextPosition, element, line);

            lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76536) != 0, (LineLocation)CUJ.J(76540), CUJ.J(76544) != 0);
            line = singleShape.TableShapeLineViewModel.DataTable[lineKey];
            line.Offset = CUJ.acqt(76548);
            line.Length = CUJ.acqt(76556);
            line.GradingPointKey = gradingPoints[CUJ.J(76564)].Key;
            if (isKnitted)
            {
               line.LineSizeYInStitches = (ushort)CUJ.J(76568);
            }
            Position<double> endPosition = MovePosition(nextPosition, element, line);
         }
      }

      /// <summary>
      /// Creates one line per step at the given location. It sets the line's stepping curve
      /// parameters from how the step sits relative to the previous line and the next step. The
      /// previous* flags and previousLine carry state from one iteration to the next. Positions are
      /// compared with exact double equality, so steps meant to share a height or column must have
      /// identical coordinates.
      /// </summary>
      private void CreateSteppingLines(
                                       ISingleShapeViewModel singleShape,
                                       List<Tuple<ITableItemRefGradingPoint, Position<double>, SteppingHeight>> steps,
                                       IShapeElement element,
                                       LineLocation location)
      {
         bool isKnitted = (byte)element.ShapeElementType == CUJ.J(76572);
         bool previousSameColumn = CUJ.J(76576) != 0;
         bool previousSameHeight = CUJ.J(76580) != 0;
         bool previousLower = CUJ.J(76584) != 0;
         ITableItemRefShapeLine previousLine = null;

         for (int k = CUJ.J(76588); k < steps.Count; k += CUJ.J(76740))
         {
            Key16 lineKey = aua.InsertMainLine(element, singleShape.TableShapeLineViewModel.DataTable, Key16.Empty, CUJ.J(76592) != 0, location, CUJ.J(76596) != 0);
            ITableItemRefShapeLine line = singleShape.TableShapeLineViewModel.DataTable[lineKey];
            // Each line takes its grading point, absolute position and stepping height option from
            // the matching tuple in steps.
            line.GradingPointKey = steps[k].Item1.Key;
            if (isKnitted)
            {
               line.LineSizeYInStitches = (ushort)CUJ.J(76600);
            }
            line.ShapeCurveTypeForMainLine = ShapeCurveType.Undefined;
            line.Offset = 0;
            line.ShapeCurveTypeForMainLine = (ShapeCurveType)CUJ.J(76604);
            line.CurveParameterForMainLine.HeightCalculationKind = (HeightCalculationKind)CUJ.J(76608);
            line.CurveParameterForMainLine.StartRow = CUJ.J(76612);
            line.CurveParameterForMainLine.EndRow = CUJ.J(76616);
            line.CurveParameterForMainLine.SteppingHeightOption = steps[k].Item3;
            line.AbsolutePositionInCm = steps[k].Item2;

            bool sameHeight = CUJ.J(76620) != 0;
            bool sameColumn = CUJ.J(76624) != 0;
            bool lower = CUJ.J(76628) != 0;
            bool nextSameHeight = CUJ.J(76632) != 0;
            bool nextSameColumn = CUJ.J(76636) != 0;

            // The next-step comparisons run only when a following step exists. For the last step
            // the defaults stay.
            if (k < steps.Count - CUJ.J(76640))
            {
               nextSameHeight = steps[k].Item2.Y.Equals(steps[k + CUJ.J(76644)].Item2.Y);
               nextSameColumn = steps[k].Item2.X.Equals(steps[k + CUJ.J(76648)].Item2.X);
            }

            // On the first line there is no previous line, so sameHeight, sameColumn and lower
            // keep their defaults.
            if (previousLine != null)
            {
               sameHeight = steps[k].Item2.Y.Equals(previousLine.AbsolutePositionInCm.Y);
               sameColumn = steps[k].Item2.X.Equals(previousLine.AbsolutePositionInCm.X);
               lower = steps[k].Item2.Y < previousLine.AbsolutePositionInCm.Y;
            }

            // The step count is chosen by the curve's Direction. This happens for a step that
            // shares neither height nor column with the previous line and is not lower, while the
            // next step is at its own height.
            if (nextSameHeight && !sameHeight && !sameColumn && !lower)
            {
               line.CurveParameterForMainLine.StepCount = line.CurveParameterForMainLine.Direction == 0 ? CUJ.J(76656) : CUJ.J(76652);
            }

            // afterSameHeight is the looked-up value unless the previous line shared a height and
            // this one does not. In that case it is 1 only when sameColumn matches the looked-up
            // value. It is then combined with lower by bitwise AND.
            int afterSameHeight = (!previousSameHeight || sameHeight)
                                     ? CUJ.J(76664)
                                     : ((sameColumn ? 1 : 0) == CUJ.J(76660) ? 1 : 0);
            if ((afterSameHeight & (lower ? 1 : 0)) != 0)
            {
               line.CurveParameterForMainLine.StepCount = line.CurveParameterForMainLine.Direction == 0 ? CUJ.J(76672) : CUJ.J(76668);
            }

            if (previousSameColumn && !previousLower && !sameHeight && !sameColumn && !lower)
            {
               // Width is the horizontal distance to the previous line. Height is the rise above
               // that line less the curve's BaseHeight. The divisor depends on whether the
               // stepping height option is zero.
               double width = Math.Abs(steps[k].Item2.X - previousLine.AbsolutePositionInCm.X);
               double height = steps[k].Item2.Y - previousLine.AbsolutePositionInCm.Y - line.CurveParameterForMainLine.BaseHeight;
               int divisor = steps[k].Item3 == 0 ? CUJ.J(76680) : CUJ.J(76676);
               double stepSize = Math.Floor(height / divisor) + CUJ.acqt(76684);
               int stepCount = (int)Math.Round(width / stepSize);
               // When rounding gives zero steps, the count falls back to width over height.
               // Convert.ToInt32 rounds half to even, so 6 / 5 gives 1 and 2.5 gives 2.
               if (stepCount == 0)
               {
                  stepCount = Convert.ToInt32(width / height);
               }
               line.CurveParameterForMainLine.IsFixed = CUJ.J(76692) != 0;
               line.CurveParameterForMainLine.StepWidth = CUJ.acqt(76696) / width * stepCount;
            }

            int beforeSameColumn = (!nextSameColumn || sameHeight)
                                      ? CUJ.J(76708)
                                      : ((sameColumn ? 1 : 0) == CUJ.J(76704) ? 1 : 0);
            if ((beforeSameColumn & (lower ? 1 : 0)) != 0)
            {
               // This is the mirrored case for a step lower than the previous line. Height is
               // measured downward, and the divisor depends on Direction instead of the stepping
               // height option.
               double width = Math.Abs(previousLine.AbsolutePositionInCm.X - steps[k].Item2.X);
               double height = previousLine.AbsolutePositionInCm.Y - steps[k].Item2.Y - line.CurveParameterForMainLine.BaseHeight;
               int divisor = line.CurveParameterForMainLine.Direction == 0 ? CUJ.J(76716) : CUJ.J(76712);
               double stepSize = Math.Floor(height / divisor) + CUJ.acqt(76720);
               int stepCount = (int)Math.Round(width / stepSize);
               if (stepCount == 0)
               {
                  stepCount = Convert.ToInt32(width / height);
               }
               line.CurveParameterForMainLine.IsFixed = CUJ.J(76728) != 0;
               line.CurveParameterForMainLine.StepWidth = CUJ.acqt(76732) / width * stepCount;
            }

            // The current line's flags become the previous ones for the next step.
            previousSameHeight = sameHeight;
            previousSameColumn = sameColumn;
            previousLower = lower;
            previousLine = line;
         }
      }

      #endregion create linestoppers

      #region create copyshape

      /// <summary>
      /// Clones the single shape and points the clone at the target fabric piece and its shape
      /// kind. The clone is added to the original shape's size, and its view model is returned
      /// after its keys are remapped through lookupGradingPoint. The dictionary is changed in
      /// place, so entries made here are reused by later calls that share it.
      /// </summary>
      internal ISingleShapeViewModel CreateCopyShape(ITableItemRefFabricPiece targetFabricPiece, ISingleShapeViewModel originalShape, Dictionary<Key16, Key16> lookupGradingPoint)
      {
         var shape = originalShape.ShapeData;

         var newSingleShape = originalShape.SingleShape.LanvemexClone();
         // ShapeMarkKind is assigned again from the original after cloning.
         newSingleShape.ShapeMarkKind = originalShape.SingleShape.ShapeMarkKind;
         newSingleShape.FabricPieceKey = targetFabricPiece.Key;
         newSingleShape.Type = targetFabricPiece.ShapeKind;

         // add shape to the fabric piece item
         originalShape.ShapeSizeItemViewModel.ShapeSize.AddSingleShape(newSingleShape);

         // find the view model of the new shape
         var newSingleShapeViewModel = originalShape.ShapeDataViewModel
                                                    .GetSingleShapeViewModel(newSingleShape);

         // map the grading point keys of the copy
         RemapKeys(newSingleShapeViewModel, lookupGradingPoint);

         return newSingleShapeViewModel;
      }
      #endregion create copyshape

      #region references

      /// <summary>
      /// Adds a new grading point to the pattern. When gradingPointKey equals Key16.Empty
      /// the key the table assigned is kept; otherwise it is replaced by gradingPointKey.
      /// </summary>
      private ITableItemGradingPointViewModel CreateFirstGradingPoint(ITableItemFabricPieceViewModel fabricPiece, Key16 gradingPointKey, Guid fabricPieceItemKey)
      {
         // The item is created through the grading point table view model and joins the table only
         // through AddItem at the end, whose view model is returned.
         ITableItemRefGradingPoint refGradingPoint = fabricPiece.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.CreateItem();

         if (!gradingPointKey.Equals(Key16.Empty))
         {
            refGradingPoint.Key = gradingPointKey;
         }
         // CreateCopy passes Guid.Empty here, so points it creates carry no definition shape.
         refGradingPoint.DefinitionShape = fabricPieceItemKey;
         refGradingPoint.FabricPieceKey = fabricPiece.Key;

         return fabricPiece.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.AddItem(refGradingPoint);
      }

      /// <summary>
      /// Works on the reference line and on each shape line with a non-zero key. If
      /// lookupGradingPoint has no entry for the line's old grading point key, a copy of the old
      /// point is added under a new key, with DefinitionShape cleared and this shape's fabric piece
      /// key. The line is then switched to the mapped key. An old key already in the dictionary is
      /// reused without adding another point.
      /// </summary>
      private void VerifyGradingPoints(ISingleShapeViewModel singleShape, Dictionary<Key16, Key16> lookupGradingPoint)
      {
         Key16 fabricPieceItemKeydelta;

         var allGradingPoints = singleShape.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel;

         if (singleShape.ReferenceLine != null)
         {
            if (singleShape.ReferenceLine != null)
            {
               if (!lookupGradingPoint.Keys.Contains(singleShape.ReferenceLine.GradingPointKey))
               {
                  Key16 itemKey = singleShape.FabricPieceKey;
                  // The reference line's new key is a looked-up value minus the fabric piece key.
                  // The ushort cast wraps the difference modulo 65536 when the fabric piece key is
                  // larger.
                  fabricPieceItemKeydelta = new Key16((ushort)(CUJ.J(76744) - itemKey.Key));
                  lookupGradingPoint[singleShape.ReferenceLine.GradingPointKey] = fabricPieceItemKeydelta;

                  var newGp = allGradingPoints.CreateItem();

                  singleShape.ReferenceLine.TableItemGradingPointViewModel.DataItem.CopyTo(newGp, CUJ.J(76748) != 0);
                  newGp.DefinitionShape = Guid.Empty;

                  newGp.Key = lookupGradingPoint[singleShape.ReferenceLine.GradingPointKey];
                  newGp.FabricPieceKey = singleShape.FabricPieceKey;
                  allGradingPoints.AddItem(newGp);
               }
            }
            // The reference line is switched to the mapped key whether or not a point was just
            // added.
            singleShape.ReferenceLine.GradingPointKey = lookupGradingPoint[singleShape.ReferenceLine.GradingPointKey];
         }
         foreach (ITableItemShapeLineViewModel shapeLine in singleShape.TableShapeLineViewModel.Items)
         {
            var curKey = shapeLine.GradingPointKey;
            // Lines with key 0 are left untouched: they are not remapped and their knitting range
            // placements are kept.
            if (curKey.Key != 0)
            {
               if (!lookupGradingPoint.Keys.Contains(shapeLine.GradingPointKey))
               {
                  // The new key comes from a separate CreateItem call. newGp below receives it
                  // explicitly before it is added.
                  lookupGradingPoint[shapeLine.GradingPointKey] = allGradingPoints.CreateItem().Key;

                  var newGp = allGradingPoints.CreateItem();

                  shapeLine.TableItemGradingPointViewModel.DataItem.CopyTo(newGp, CUJ.J(76752) != 0);
                  newGp.DefinitionShape = Guid.Empty;

                  newGp.Key = lookupGradingPoint[shapeLine.GradingPointKey];

                  newGp.FabricPieceKey = singleShape.FabricPieceKey;

                  allGradingPoints.AddItem(newGp);
               }
               shapeLine.GradingPointKey = lookupGradingPoint[shapeLine.GradingPointKey];
               // Every knitting range placement of a remapped line is reset to Key16.Invalid.
               foreach (IKnittingRangePlacementDataViewModel placementRange in shapeLine.KnittingRangePlacementCollection)
               {
                  placementRange.KnittingRangeTableItemKey = Key16.Invalid;
               }
            }
         }
      }
      /// <summary>
      /// Grading points are remapped before marks, so MarkVerification sees the entries
      /// VerifyGradingPoints added to the shared dictionary.
      /// </summary>
      private void RemapKeys(ISingleShapeViewModel singleShape, Dictionary<Key16, Key16> lookupGradingPoint)
      {
         VerifyGradingPoints(singleShape, lookupGradingPoint);
         MarkVerification(singleShape, lookupGradingPoint);
      }
      #endregion references
   }
}
