/*
 * Works out an offset for placing a catch fixer between two internal grading points of a shape,
 * and links each shape mark to a grading point. CheckInternalGradingArea fills the caller's
 * old-key to new-key map, creating and cross-linking a grading point for each shape mark not yet
 * mapped, then points every placement entry of the mark at the mapped key. SetCatchFixerPosition
 * takes a starting offset and a direction from SetMargeAutoStitch. It then rebuilds a rectangle
 * with PositionValueInternalGradingPoint and asks SetAlignment whether the margin changed,
 * stepping the offset by one of the tolerance fields until it reports no change.
 * SetMargeAutoStitch uses the shared aua field to find neighbouring lines.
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
using Lanvemex.Vision.Simulation.BigPictureView;

namespace A
{
    /// <summary>
    /// The Class CatchFixerViewModel.
    /// </summary>
    internal sealed partial class SingleShapeBusiness // ViewModel
    {
        #region methods ************************************************************* methods

        /// <summary>
        /// Initialize the internal grading points of a current shape
        /// </summary>
        /// <param name="iSingleShapeViewModel">The I single shape view model.</param>
        /// <param name="dictionaryOldKeyNewKeyShapeMark">The dictionary old key new key shape mark.</param>
        private void CheckInternalGradingArea(ISingleShapeViewModel iSingleShapeViewModel, Dictionary<Key16, Key16> dictionaryOldKeyNewKeyShapeMark)
        {
            // Grading points are created in the shape's own grading data, so every new point lands
            // in the same table that the shape marks are linked to below.
            ITableGradingPointViewModel tableGradingPointViewModel = iSingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel;

            // For each mark, a grading point is created only the first time its key is seen in the
            // map. The mark's KnittingRangePlacementCollection entries are then always rewritten
            // to the mapped key, so already-mapped marks get their placements remapped too. The
            // map belongs to the caller and keeps growing across calls. A mark whose key repeats,
            // or is already in the map from an earlier call, creates no second grading point.
            foreach (var shapeMarkViewModel in iSingleShapeViewModel.TableShapeMarkViewModel.Items)
            {
                /** Create internal grading point **/
                if (!dictionaryOldKeyNewKeyShapeMark.Keys.Contains(shapeMarkViewModel.Key))
                {
                    // Records the mark's key against a key from a freshly created grading-point
                    // item. From here on the inner loop reads this entry, so the entry must exist
                    // before that loop runs.
                    dictionaryOldKeyNewKeyShapeMark.Add(shapeMarkViewModel.Key, tableGradingPointViewModel.CreateItem().Key);

                    // This item is the one that gets linked to the mark and the fabric piece and
                    // is then added to the table.
                    var gradingPoint = tableGradingPointViewModel.CreateItem();

                    // The link runs both ways: the mark stores the grading point's key, and the
                    // grading point stores the mark's key and the shape's fabric piece key.
                    shapeMarkViewModel.DataItem.GradingPointKey = gradingPoint.Key;
                    gradingPoint.ShapeMarkKey = shapeMarkViewModel.Key;
                    gradingPoint.FabricPieceKey = iSingleShapeViewModel.FabricPieceKey;

                    // The item is only added after all three keys are set, so it enters the table
                    // fully linked.
                    var iTableItemGradingPointViewModel = tableGradingPointViewModel.AddItem(gradingPoint);
                }
                /** Create Methodes **/
                foreach (var tableMethodViewModel in shapeMarkViewModel.KnittingRangePlacementCollection)
                {
                    /** Replace in methode selection watch point **/
                    tableMethodViewModel.ShapeMarkKey = dictionaryOldKeyNewKeyShapeMark[shapeMarkViewModel.Key];
                }

            }
        }

        /// <summary>
        /// Sets the catch fixer position.
        /// </summary>
        /// <param name="iSingleShapeViewModel">The I single shape view model.</param>
        /// <param name="iOldInternalGradingPointViewModel">The i old internal grading point view model.</param>
        /// <param name="iNewInternalGradingPointViewModel">The i new internal grading point view model.</param>
        /// <param name="coordinatesSystemOutMm">if set to <c>true</c> [coordinates system out mm].</param>
        /// <param name="returnOutBackgroundRect">if set to <c>true</c> [return out background rect].</param>
        public double SetCatchFixerPosition(ISingleShapeViewModel iSingleShapeViewModel, ITableItemGradingPointViewModel iOldInternalGradingPointViewModel, ITableItemGradingPointViewModel iNewInternalGradingPointViewModel, bool coordinatesSystemOutMm, bool returnOutBackgroundRect)
        {
            // Zero is returned unchanged when neither grading point has a reference position for
            // the shape's current size.
            double y = 0;

            // Both lookups use the shape's current ShapeSizeItemViewModel, so the result depends
            // on which size is selected. The same lookups are repeated inside the helper methods.
            var tableItemRefPositionInfoOld = iOldInternalGradingPointViewModel.GetRefPositionInfoBaseVm(iSingleShapeViewModel.ShapeSizeItemViewModel);
            var tableItemRefPositionInfoNew = iNewInternalGradingPointViewModel.GetRefPositionInfoBaseVm(iSingleShapeViewModel.ShapeSizeItemViewModel);

            // The early return happens only when both references are missing. With just one
            // missing, the code goes on into SetMargeAutoStitch.
            if ((tableItemRefPositionInfoOld == null) && (tableItemRefPositionInfoNew == null))
            {
                return y;
            }

            // Gives the starting offset, plus the direction that decides which tolerance is added
            // on each later pass. The direction is fixed here and does not change inside the loop.
            y = SetMargeAutoStitch(iSingleShapeViewModel, iOldInternalGradingPointViewModel, iNewInternalGradingPointViewModel, coordinatesSystemOutMm, out AlignmentMarginAutoStitch firstAlignment, returnOutBackgroundRect);

            Rect innerRect;
            bool isTheMarginAutoStitchChange;

            // Each pass rebuilds the rectangle at the current offset and hands it to SetAlignment.
            // The loop ends only when SetAlignment returns false. Example: starting from offset s
            // with direction ToLeft, two true results and then a false one give s + 2 ×
            // iLeftCatchFixerTolerance.
            do
            {
                innerRect = PositionValueInternalGradingPoint(iSingleShapeViewModel, iOldInternalGradingPointViewModel, iNewInternalGradingPointViewModel, coordinatesSystemOutMm, y);

                isTheMarginAutoStitchChange = SetAlignment(iSingleShapeViewModel, innerRect, coordinatesSystemOutMm, returnOutBackgroundRect);

                if (isTheMarginAutoStitchChange)
                {
                    // The step is picked from the direction fixed before the loop, not from
                    // anything SetAlignment reports.
                    switch (firstAlignment)
                    {
                        case AlignmentMarginAutoStitch.ToBottom: y += this.iLowerCatchFixerTolerance; break;
                        case AlignmentMarginAutoStitch.ToTop:    y += this.iUpperCatchFixerTolerance; break;
                        case AlignmentMarginAutoStitch.ToLeft:   y += this.iLeftCatchFixerTolerance; break;
                        // The default arm handles ToRight and any other enum value.
                        default:                                 y += this.iRightCatchFixerTolerance; break;
                    }
                }
            }
            while (isTheMarginAutoStitchChange);

            // The offset is returned after the last pass, the one where SetAlignment reported no
            // change.
            return y;
        }

        /// <summary>
        /// Sets the margin automatic stitch.
        /// </summary>
        /// <param name="iSingleShapeViewModel">The I single shape view model.</param>
        /// <param name="iOldInternalGradingPointViewModel">The i old internal grading point view model.</param>
        /// <param name="iNewInternalGradingPointViewModel">The i new internal grading point view model.</param>
        /// <param name="coordinatesSystemOutMm">if set to <c>true</c> [coordinates system out mm].</param>
        /// <param name="firstAlignment">The first alignment.</param>
        /// <param name="returnOutBackgroundRect">if set to <c>true</c> [return out background rect].</param>
        private double SetMargeAutoStitch(ISingleShapeViewModel iSingleShapeViewModel, ITableItemGradingPointViewModel iOldInternalGradingPointViewModel, ITableItemGradingPointViewModel iNewInternalGradingPointViewModel, bool coordinatesSystemOutMm, out AlignmentMarginAutoStitch firstAlignment, bool returnOutBackgroundRect)
        {
            // These references are looked up again for the current size. Each is then sorted below
            // into either a shape line or a shape mark.
            var tableItemRefPositionInfoOld = iOldInternalGradingPointViewModel.GetRefPositionInfoBaseVm(iSingleShapeViewModel.ShapeSizeItemViewModel);
            var tableItemRefPositionInfoNew = iNewInternalGradingPointViewModel.GetRefPositionInfoBaseVm(iSingleShapeViewModel.ShapeSizeItemViewModel);

            ITableItemShapeLineViewModel tableItemShapeLineViewModelOld = null;
            ITableItemShapeMarkViewModel tableItemShapeMarkViewModelOld = null;
            ITableItemShapeLineViewModel tableItemShapeLineViewModelNew = null;
            ITableItemShapeMarkViewModel tableItemShapeMarkViewModelNew = null;

            // A reference that is not a shape line is cast to a shape mark. A null reference fails
            // the type test, so both of its typed variables stay null.
            if (tableItemRefPositionInfoOld is ITableItemShapeLineViewModel)
            {
                tableItemShapeLineViewModelOld = (ITableItemShapeLineViewModel)tableItemRefPositionInfoOld;
            }
            else
            {
                tableItemShapeMarkViewModelOld = (ITableItemShapeMarkViewModel)tableItemRefPositionInfoOld;
            }

            if (tableItemRefPositionInfoNew is ITableItemShapeLineViewModel)
            {
                tableItemShapeLineViewModelNew = (ITableItemShapeLineViewModel)tableItemRefPositionInfoNew;
            }
            else
            {
                tableItemShapeMarkViewModelNew = (ITableItemShapeMarkViewModel)tableItemRefPositionInfoNew;
            }
            
            
            // This value survives only in the alignment branches when none of the neighbour checks
            // fires. In every distance branch it is overwritten.
            double returnOut = 0.1; /** Middle value **/

            // When true, the code picks left or right from the old point's X and measures the gap
            // along X. When false, it picks top or bottom from the old point's Y and measures
            // along Y.
            if (coordinatesSystemOutMm)
            {
                ITableItemShapeLineViewModel tableItemShapeLineLeftViewModel, tableItemShapeLineRightViewModel;
                ITableItemShapeMarkViewModel tableItemShapeMarkLeftViewModel, tableItemShapeMarkRightViewModel;
                ITableItemShapeLineViewModel tableItemShapeLineViewModelMinLeft = null;
                ITableItemShapeLineViewModel tableItemShapeLineViewModelMinRight = null;
                ITableItemShapeLineViewModel tableItemShapeLineViewModelMaxLeft = null;
                ITableItemShapeLineViewModel tableItemShapeLineViewModelMaxRight = null;
                double returnOutAlignment;

                /** choice of reference points for both directions **/
                if (tableItemRefPositionInfoOld.DataItem.AbsolutePositionInCm.Y < tableItemRefPositionInfoNew.DataItem.AbsolutePositionInCm.Y)
                {
                    tableItemShapeLineLeftViewModel = tableItemShapeLineViewModelOld;
                    tableItemShapeLineRightViewModel = tableItemShapeLineViewModelNew;
                    tableItemShapeMarkLeftViewModel = tableItemShapeMarkViewModelOld;
                    tableItemShapeMarkRightViewModel = tableItemShapeMarkViewModelNew;
                }
                else
                {
                    tableItemShapeLineLeftViewModel = tableItemShapeLineViewModelNew;
                    tableItemShapeLineRightViewModel = tableItemShapeLineViewModelOld;
                    tableItemShapeMarkLeftViewModel = tableItemShapeMarkViewModelNew;
                    tableItemShapeMarkRightViewModel = tableItemShapeMarkViewModelOld;
                }

                // Only main lines of type Line contribute their effective lengths. The appended
                // 0.0 keeps the sequence non-empty even when the shape has no straight lines.
                var averageLine = NEI.Average(
                                        iSingleShapeViewModel.TableShapeLineViewModel.Items
                                        .Where(tableItemShapeLineViewModel => tableItemShapeLineViewModel.ShapeCurveTypeForMainLine == ShapeCurveType.Line)
                                        .Select(tableItemShapeLineViewModel => tableItemShapeLineViewModel.EffectiveCurveLengthInCm).Concat(new []{.0})); // to get a min value

                // Only the old point's X is compared with the threshold; the new point plays no
                // part in choosing the side. The left side gets a positive alignment offset and
                // the right side a negative one. returnOutBackgroundRect swaps GTE.mm2point54 for
                // GTE.point54 in both cases. firstAlignment is assigned in every branch, as the
                // out parameter requires.
                if (tableItemRefPositionInfoOld.DataItem.AbsolutePositionInCm.X < averageLine / GTE.number2Or1)
                {
                    /** left **/
                    if (!returnOutBackgroundRect)
                    {
                        returnOutAlignment = GTE.mm2point54;
                        firstAlignment = AlignmentMarginAutoStitch.ToLeft;
                    }
                    else
                    {
                        returnOutAlignment = GTE.point54;
                        firstAlignment = AlignmentMarginAutoStitch.ToLeft;
                    }
                }
                else
                {
                    /** right **/
                    if (!returnOutBackgroundRect)
                    {
                        returnOutAlignment = -GTE.mm2point54;
                        firstAlignment = AlignmentMarginAutoStitch.ToRight;
                    }
                    else
                    {
                        returnOutAlignment = -GTE.point54;
                        firstAlignment = AlignmentMarginAutoStitch.ToRight;
                    }
                }

                // Neighbours are looked up only for a line reference; a mark reference gets none,
                // and its min and max stay null. GetNextLine fills the "min" neighbour and
                // GetPreviousLine fills the "max" one.
                if (tableItemShapeLineLeftViewModel != null)
                {
                    // Key16.Empty means there is no next line. Any other key must be present in
                    // the shape's line Items, because First throws InvalidOperationException when
                    // nothing matches.
                    var minLeft = this.aua.GetNextLine(iSingleShapeViewModel.TableShapeLineViewModel.DataTable, tableItemShapeLineLeftViewModel.ShapeElementViewModel.ShapeElement, tableItemShapeLineLeftViewModel.Key);

                    /** we reconstruct the linear **/
                    tableItemShapeLineViewModelMinLeft = minLeft == Key16.Empty ? null : iSingleShapeViewModel.TableShapeLineViewModel.Items.First(tableItemShapeLineDbStruct => tableItemShapeLineDbStruct.Key == minLeft);

                    var maxLeft = this.aua.GetPreviousLine(iSingleShapeViewModel.TableShapeLineViewModel.DataTable, tableItemShapeLineLeftViewModel.ShapeElementViewModel.ShapeElement, tableItemShapeLineLeftViewModel.Key);

                    /** we reconstruct the linear **/
                    tableItemShapeLineViewModelMaxLeft = maxLeft == Key16.Empty ? null : iSingleShapeViewModel.TableShapeLineViewModel.Items.First(tableItemShapeLineDbStruct => tableItemShapeLineDbStruct.Key == maxLeft);
                }

                // Same lookup for the right-hand reference, with the same Key16.Empty and First
                // rules.
                if (tableItemShapeLineRightViewModel != null)
                {
                    var minRight = this.aua.GetNextLine(iSingleShapeViewModel.TableShapeLineViewModel.DataTable, tableItemShapeLineRightViewModel.ShapeElementViewModel.ShapeElement, tableItemShapeLineRightViewModel.Key);

                    /** we reconstruct the linear **/
                    tableItemShapeLineViewModelMinRight = minRight == Key16.Empty ? null : iSingleShapeViewModel.TableShapeLineViewModel.Items.First(tableItemShapeLineDbStruct => tableItemShapeLineDbStruct.Key == minRight);

                    var maxRight = this.aua.GetPreviousLine(iSingleShapeViewModel.TableShapeLineViewModel.DataTable, tableItemShapeLineRightViewModel.ShapeElementViewModel.ShapeElement, tableItemShapeLineRightViewModel.Key);

                    /** we reconstruct the linear **/
                    tableItemShapeLineViewModelMaxRight = maxRight == Key16.Empty ? null : iSingleShapeViewModel.TableShapeLineViewModel.Items.First(tableItemShapeLineDbStruct => tableItemShapeLineDbStruct.Key == maxRight);
                }

                // Each side uses its line view model when there is one, and otherwise its mark, so
                // later position reads work for either kind.
                ITableItemRefPositionInfoBaseViewModel workRectLeft = null;

                ITableItemRefPositionInfoBaseViewModel workRectRight = null;

                /** we retrieve the view model for both directions **/
                workRectLeft = tableItemShapeLineLeftViewModel != null ? tableItemShapeLineLeftViewModel : tableItemShapeMarkLeftViewModel;
                workRectRight = tableItemShapeLineRightViewModel != null ? tableItemShapeLineRightViewModel : tableItemShapeMarkRightViewModel;

                // These base-typed copies let the neighbour positions be read through the common
                // interface. A missing neighbour stays null.
                ITableItemRefPositionInfoBaseViewModel workRectMinLeftBaseViewModel = null;
                ITableItemRefPositionInfoBaseViewModel workRectMaxLeftBaseViewModel = null;
                ITableItemRefPositionInfoBaseViewModel workRectMinRightBaseViewModel = null;
                ITableItemRefPositionInfoBaseViewModel workRectMaxRightBaseViewModel = null;

                /** verification of minimum values **/
                if (tableItemShapeLineViewModelMinLeft != null)
                {
                    workRectMinLeftBaseViewModel = tableItemShapeLineViewModelMinLeft;
                }
                if (tableItemShapeLineViewModelMinRight != null)
                {
                    workRectMinRightBaseViewModel = tableItemShapeLineViewModelMinRight;
                }
                if (tableItemShapeLineViewModelMaxLeft != null)
                {
                    workRectMaxLeftBaseViewModel = tableItemShapeLineViewModelMaxLeft;
                }
                if (tableItemShapeLineViewModelMaxRight != null)
                {
                    workRectMaxRightBaseViewModel = tableItemShapeLineViewModelMaxRight;
                }


                // Alignment is assumed when the scaled left X is not smaller than the scaled right
                // X by more than GTE.mm2point54 × GTE.factorPoint508, and only when both
                // references are lines. Otherwise the X gap between the two points is used
                // instead.
                if ((workRectLeft.DataItem.AbsolutePositionInCm.X / GTE.factorPoint508) > ((workRectRight.DataItem.AbsolutePositionInCm.X) / GTE.factorPoint508) - (GTE.mm2point54 * GTE.factorPoint508) && tableItemShapeLineLeftViewModel != null && tableItemShapeLineRightViewModel != null)
                {
                    /** then the markers align horizontally **/
                    if (tableItemShapeLineLeftViewModel.ApparitionUpDownCounter == 0)
                    {
                        // A missing previous line satisfies the check on its own. The
                        // short-circuit || also keeps the null neighbour from being dereferenced.
                        if (tableItemShapeLineViewModelMaxLeft == null || workRectMaxLeftBaseViewModel.DataItem.AbsolutePositionInCm.Y > workRectLeft.DataItem.AbsolutePositionInCm.Y)
                        {
                            returnOut = returnOutAlignment;
                        }
                    }
                    // The right side mirrors the left but compares with <, so its neighbour must
                    // lie at a smaller Y.
                    if (tableItemShapeLineRightViewModel.ApparitionUpDownCounter == 0)
                    {
                        if (tableItemShapeLineViewModelMaxRight == null || workRectMaxRightBaseViewModel.DataItem.AbsolutePositionInCm.Y < workRectRight.DataItem.AbsolutePositionInCm.Y)
                        {
                            returnOut = returnOutAlignment;
                        }
                    }
                    // A next-line neighbour counts only when it exists and its own counter is
                    // zero. The left side again tests for a larger Y.
                    if (tableItemShapeLineViewModelMinLeft != null)
                    {
                        if (tableItemShapeLineViewModelMinLeft.ApparitionUpDownCounter == 0)
                        {
                            if (workRectMinLeftBaseViewModel.DataItem.AbsolutePositionInCm.Y > workRectLeft.DataItem.AbsolutePositionInCm.Y)
                            {
                                returnOut = returnOutAlignment;
                            }
                        }
                    }
                    // The right-hand next-line neighbour mirrors the left check with <.
                    if (tableItemShapeLineViewModelMinRight != null)
                    {
                        if (tableItemShapeLineViewModelMinRight.ApparitionUpDownCounter == 0)
                        {
                            if (workRectMinRightBaseViewModel.DataItem.AbsolutePositionInCm.Y < workRectRight.DataItem.AbsolutePositionInCm.Y)
                            {
                                returnOut = returnOutAlignment;
                            }
                        }
                    }
                }
                else
                {
                    /** verify the 2 points (left and right) for the top or the bottom **/
                    var distanceAutoStitch = FC.Abs(tableItemRefPositionInfoNew.DataItem.AbsolutePositionInCm.X - tableItemRefPositionInfoOld.DataItem.AbsolutePositionInCm.X);

                    // The sign follows which point has the smaller X. Example: old X 3 and new X 7
                    // give a distance of 4, so returnOut is 4 / GTE.factorPoint508. Swapping the
                    // two points gives the negative of that value.
                    if (tableItemRefPositionInfoOld.DataItem.AbsolutePositionInCm.X < tableItemRefPositionInfoNew.DataItem.AbsolutePositionInCm.X)
                    {
                        returnOut = distanceAutoStitch / GTE.factorPoint508;
                    }
                    else
                    {
                        returnOut = -distanceAutoStitch / GTE.factorPoint508;
                    }
                }
            }
            else
            {
                // This mode mirrors the branch above with the axes swapped: the side is chosen
                // from Y, the roles are assigned by X, and the neighbour tests compare X.
                ITableItemShapeLineViewModel tableItemShapeLineBottomViewModel, tableItemShapeLineTopViewModel;
                ITableItemShapeMarkViewModel tableItemShapeMarkBottomViewModel, tableItemShapeMarkTopViewModel;
                ITableItemShapeLineViewModel tableItemShapeLineViewModelMinBottom = null;
                ITableItemShapeLineViewModel tableItemShapeLineViewModelMinTop = null;
                ITableItemShapeLineViewModel tableItemShapeLineViewModelMaxBottom = null;
                ITableItemShapeLineViewModel tableItemShapeLineViewModelMaxTop = null;
                double returnOutAlignment;

                // Both values are taken from the same filtered line lengths, with 0.0 appended so
                // the sequence is never empty.
                double averageUpAndDown = TE.average(iSingleShapeViewModel.TableShapeLineViewModel.Items
                                                        .Where(tableItemShapeLineViewModel => tableItemShapeLineViewModel.ShapeCurveTypeForMainLine == ShapeCurveType.Line)
                                                        .Select(tableItemShapeLineViewModel => tableItemShapeLineViewModel.EffectiveCurveLengthInCm).Concat(new []{.0}));

                double averageLine = NEI.Average(iSingleShapeViewModel.TableShapeLineViewModel.Items
                                                        .Where(tableItemShapeLineViewModel => tableItemShapeLineViewModel.ShapeCurveTypeForMainLine == ShapeCurveType.Line)
                                                        .Select(tableItemShapeLineViewModel => tableItemShapeLineViewModel.EffectiveCurveLengthInCm).Concat(new []{.0}));
                
                // The threshold is averageUpAndDown moved toward averageLine by their difference
                // divided by GTE.number2Or1. Example: 10 and 30 give 10 + 20 / GTE.number2Or1. An
                // old Y below it chooses top, with a positive offset; otherwise bottom, with a
                // negative one.
                if (tableItemRefPositionInfoOld.DataItem.AbsolutePositionInCm.Y < (averageUpAndDown + (averageLine - averageUpAndDown) / GTE.number2Or1))
                {
                    /** top **/
                    if (!returnOutBackgroundRect)
                    {
                        returnOutAlignment = GTE.mm2point54;
                        firstAlignment = AlignmentMarginAutoStitch.ToTop;
                    }
                    else
                    {
                        returnOutAlignment = GTE.point54;
                        firstAlignment = AlignmentMarginAutoStitch.ToTop;
                    }
                }
                else
                {
                    /** bottom **/
                    if (!returnOutBackgroundRect)
                    {
                        returnOutAlignment = -GTE.mm2point54;
                        firstAlignment = AlignmentMarginAutoStitch.ToBottom;
                    }
                    else
                    {
                        returnOutAlignment = -GTE.point54;
                        firstAlignment = AlignmentMarginAutoStitch.ToBottom;
                    }
                }

                /** choice of reference points for both directions **/
                if (tableItemRefPositionInfoOld.DataItem.AbsolutePositionInCm.X < tableItemRefPositionInfoNew.DataItem.AbsolutePositionInCm.X)
                {
                    tableItemShapeLineBottomViewModel = tableItemShapeLineViewModelOld;
                    tableItemShapeLineTopViewModel = tableItemShapeLineViewModelNew;
                    tableItemShapeMarkBottomViewModel = tableItemShapeMarkViewModelOld;
                    tableItemShapeMarkTopViewModel = tableItemShapeMarkViewModelNew;
                }
                else
                {
                    tableItemShapeLineBottomViewModel = tableItemShapeLineViewModelNew;
                    tableItemShapeLineTopViewModel = tableItemShapeLineViewModelOld;
                    tableItemShapeMarkBottomViewModel = tableItemShapeMarkViewModelNew;
                    tableItemShapeMarkTopViewModel = tableItemShapeMarkViewModelOld;
                }


                // As in the other branch, only line references get neighbours. Key16.Empty leaves
                // a neighbour null, and any other key must exist in Items for First to succeed.
                if (tableItemShapeLineBottomViewModel != null)
                {
                    var minBottom = this.aua.GetNextLine(iSingleShapeViewModel.TableShapeLineViewModel.DataTable, tableItemShapeLineBottomViewModel.ShapeElementViewModel.ShapeElement, tableItemShapeLineBottomViewModel.Key);

                    /** we reconstruct the linear **/
                    tableItemShapeLineViewModelMinBottom = minBottom == Key16.Empty ? null : iSingleShapeViewModel.TableShapeLineViewModel.Items.First(tableItemShapeLineDbStruct => tableItemShapeLineDbStruct.Key == minBottom);

                    var maxBottom = this.aua.GetPreviousLine(iSingleShapeViewModel.TableShapeLineViewModel.DataTable, tableItemShapeLineBottomViewModel.ShapeElementViewModel.ShapeElement, tableItemShapeLineBottomViewModel.Key);

                    /** we reconstruct the linear **/
                    tableItemShapeLineViewModelMaxBottom = maxBottom == Key16.Empty ? null : iSingleShapeViewModel.TableShapeLineViewModel.Items.First(tableItemShapeLineDbStruct => tableItemShapeLineDbStruct.Key == maxBottom);
                }

                // Same lookup for the top reference.
                if (tableItemShapeLineTopViewModel != null)
                {
                    var minTop = this.aua.GetNextLine(iSingleShapeViewModel.TableShapeLineViewModel.DataTable, tableItemShapeLineTopViewModel.ShapeElementViewModel.ShapeElement, tableItemShapeLineTopViewModel.Key);

                    /** we reconstruct the linear **/
                    tableItemShapeLineViewModelMinTop = minTop == Key16.Empty ? null : iSingleShapeViewModel.TableShapeLineViewModel.Items.First(tableItemShapeLineDbStruct => tableItemShapeLineDbStruct.Key == minTop);

                    var maxTop = this.aua.GetPreviousLine(iSingleShapeViewModel.TableShapeLineViewModel.DataTable, tableItemShapeLineTopViewModel.ShapeElementViewModel.ShapeElement, tableItemShapeLineTopViewModel.Key);

                    /** we reconstruct the linear **/
                    tableItemShapeLineViewModelMaxTop = maxTop == Key16.Empty ? null : iSingleShapeViewModel.TableShapeLineViewModel.Items.First(tableItemShapeLineDbStruct => tableItemShapeLineDbStruct.Key == maxTop);
                }

                // Each role falls back to its mark when there is no line, so positions can be read
                // either way.
                ITableItemRefPositionInfoBaseViewModel workRectBottom = null;

                ITableItemRefPositionInfoBaseViewModel workRectTop = null;

                /** we retrieve the view model for both directions **/
                workRectBottom = tableItemShapeLineBottomViewModel != null ? tableItemShapeLineBottomViewModel : tableItemShapeMarkBottomViewModel;
                workRectTop = tableItemShapeLineTopViewModel != null ? tableItemShapeLineTopViewModel : tableItemShapeMarkTopViewModel;

                // A missing neighbour stays null; later checks guard on the typed variable before
                // reading these.
                ITableItemRefPositionInfoBaseViewModel workRectMinBottomBaseViewModel = null;
                ITableItemRefPositionInfoBaseViewModel workRectMinTopBaseViewModel = null;
                ITableItemRefPositionInfoBaseViewModel workRectMaxBottomBaseViewModel = null;
                ITableItemRefPositionInfoBaseViewModel workRectMaxTopBaseViewModel = null;

                /** verification of minimum values **/
                if (tableItemShapeLineViewModelMinBottom != null)
                {
                    workRectMinBottomBaseViewModel = tableItemShapeLineViewModelMinBottom;
                }
                if (tableItemShapeLineViewModelMinTop != null)
                {
                    workRectMinTopBaseViewModel = tableItemShapeLineViewModelMinTop;
                }
                if (tableItemShapeLineViewModelMaxBottom != null)
                {
                    workRectMaxBottomBaseViewModel = tableItemShapeLineViewModelMaxBottom;
                }
                if (tableItemShapeLineViewModelMaxTop != null)
                {
                    workRectMaxTopBaseViewModel = tableItemShapeLineViewModelMaxTop;
                }

                
                // Unlike the left/right branch, this condition does not require both references to
                // be lines. Each check below guards its own line for null.
                if ((workRectBottom.DataItem.AbsolutePositionInCm.Y / GTE.factorPoint508) < (workRectTop.DataItem.AbsolutePositionInCm.Y / GTE.factorPoint508) - (GTE.mm2point54 * GTE.factorPoint508))
                {
                    /** then the markers align vertically **/
                    if (tableItemShapeLineBottomViewModel != null)
                    {
                        if (tableItemShapeLineBottomViewModel.ApparitionUpDownCounter == 0)
                        {
                            // Bottom-side checks want a neighbour with a larger X, and top-side
                            // checks want a smaller X. A missing previous line is enough on its
                            // own.
                            if (tableItemShapeLineViewModelMaxBottom == null || workRectMaxBottomBaseViewModel.DataItem.AbsolutePositionInCm.X > workRectBottom.DataItem.AbsolutePositionInCm.X)
                            {
                                returnOut = returnOutAlignment;
                            }
                        }
                    }
                    if (tableItemShapeLineTopViewModel != null)
                    {
                        if (tableItemShapeLineTopViewModel.ApparitionUpDownCounter == 0)
                        {
                            // The top side uses < on X, mirroring the bottom side's >.
                            if (tableItemShapeLineViewModelMaxTop == null || workRectMaxTopBaseViewModel.DataItem.AbsolutePositionInCm.X < workRectTop.DataItem.AbsolutePositionInCm.X)
                            {
                                returnOut = returnOutAlignment;
                            }
                        }
                    }
                    // Next-line neighbours count only when they exist and their counter is zero.
                    if (tableItemShapeLineViewModelMinBottom != null)
                    {
                        if (tableItemShapeLineViewModelMinBottom.ApparitionUpDownCounter == 0)
                        {
                            if (workRectMinBottomBaseViewModel.DataItem.AbsolutePositionInCm.X > workRectBottom.DataItem.AbsolutePositionInCm.X)
                            {
                                returnOut = returnOutAlignment;
                            }
                        }
                    }
                    // All four checks assign the same value, so at least one passing is enough.
                    if (tableItemShapeLineViewModelMinTop != null)
                    {
                        if (tableItemShapeLineViewModelMinTop.ApparitionUpDownCounter == 0)
                        {
                            if (workRectMinTopBaseViewModel.DataItem.AbsolutePositionInCm.X < workRectTop.DataItem.AbsolutePositionInCm.X)
                            {
                                returnOut = returnOutAlignment;
                            }
                        }
                    }
                }
                else
                {
                    /** verify the 2 points (top and bottom) for the left or the right **/
                    var distanceAutoStitch = FC.Abs(tableItemRefPositionInfoNew.DataItem.AbsolutePositionInCm.Y - tableItemRefPositionInfoOld.DataItem.AbsolutePositionInCm.Y);

                    // Example: old Y 12 and new Y 4 give a distance of 8, and since old is not
                    // smaller the result is −8 / GTE.factorPoint508.
                    if (tableItemRefPositionInfoOld.DataItem.AbsolutePositionInCm.Y < tableItemRefPositionInfoNew.DataItem.AbsolutePositionInCm.Y)
                    {
                        returnOut = distanceAutoStitch / GTE.factorPoint508;
                    }
                    else
                    {
                        returnOut = -distanceAutoStitch / GTE.factorPoint508;
                    }
                }
            }
            // The result is the 0.1 default, ±returnOutAlignment, or a signed scaled distance,
            // depending on the branch taken.
            return returnOut;
        }

        /// <summary>
        /// Position values internal grading point.
        /// </summary>
        /// <param name="iSingleShapeViewModel">The I single shape view model.</param>
        /// <param name="iOldInternalGradingPointViewModel">The i old internal grading point view model.</param>
        /// <param name="iNewInternalGradingPointViewModel">The i new internal grading point view model.</param>
        /// <param name="coordinatesSystemOutMm">if set to <c>true</c> [coordinates system out mm].</param>
        /// <param name="returnOut">The return out.</param>
        private Rect PositionValueInternalGradingPoint(ISingleShapeViewModel iSingleShapeViewModel, ITableItemGradingPointViewModel iOldInternalGradingPointViewModel, ITableItemGradingPointViewModel iNewInternalGradingPointViewModel, bool coordinatesSystemOutMm, double returnOut)
        {
            // The rectangle is built from the two reference positions for the current size,
            // shifted along one axis by the offset being tested.
            var tableItemRefPositionInfoOld = iOldInternalGradingPointViewModel.GetRefPositionInfoBaseVm(iSingleShapeViewModel.ShapeSizeItemViewModel);
            var tableItemRefPositionInfoNew = iNewInternalGradingPointViewModel.GetRefPositionInfoBaseVm(iSingleShapeViewModel.ShapeSizeItemViewModel);

            // In mm mode the offset moves Y; otherwise it moves X.
            if (coordinatesSystemOutMm)
            {
                Position<double> oldPos = tableItemRefPositionInfoOld.DataItem.AbsolutePositionInCm;
                Position<double> newPos = tableItemRefPositionInfoNew.DataItem.AbsolutePositionInCm;

                // The old Y is moved by the offset and back by GTE.mm2point54. The new Y is then
                // set from that adjusted old Y, so the new point's own Y is not used. Example: old
                // (2, 5) and new (6, 9) with offset r give a rectangle from X 2 to 6 and Y 5 + r −
                // GTE.mm2point54 to 5 + r + 0.1.
                oldPos.Y = oldPos.Y + returnOut - GTE.mm2point54;
                newPos.Y = oldPos.Y + GTE.mm2point54 + 0.1;
                
                // Rect(Point, Point) builds the smallest rectangle containing both corners, so a
                // swapped order still gives positive sizes.
                return new Rect(new Point(oldPos.X, oldPos.Y), new Point(newPos.X, newPos.Y));
            } else
            {
                Position<double> oldPos = tableItemRefPositionInfoOld.DataItem.AbsolutePositionInCm;
                Position<double> newPos = tableItemRefPositionInfoNew.DataItem.AbsolutePositionInCm;

                // Same construction along X: the width is fixed at GTE.mm2point54 + 0.1, and the
                // height spans the two original Y values.
                oldPos.X = oldPos.X + returnOut - GTE.mm2point54;
                newPos.X = oldPos.X + GTE.mm2point54 + 0.1;
                
                return new Rect(new Point(oldPos.X, oldPos.Y), new Point(newPos.X, newPos.Y));
            }
        }
        #endregion methods
    } // end class CatchFixerViewModel
}
