/*
 * Corrects the graded geometry of one shape: it shifts a shape's main lines and free marks by a
 * size offset, and it keeps mirrored and dependent grading points consistent after a line or mark
 * has moved. Each Process* wrapper opens a fresh auc list, runs the position step (flag true)
 * and/or the size step (flag false), then clears auc again. Each Correct* step pairs the item with
 * the line or mark bound to its mirrored grading point through CorrectBackSideAuto. It then
 * applies position, mirroring and axis dependencies, and finally hands the grading points it
 * touched to this.J. Results are combined with non-short-circuit `|`, so every step runs even
 * after an earlier one reports a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex;
using Lanvemex.Vision;
using Lanvemex.Vision.Business;

namespace A
{
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// Every main line and every free mark is relocated by the same amount, num, which is the
        /// shape's size index minus updateDepthLevel. For example, index 3 at depth 1 gives num =
        /// 2, and index 0 at depth 0 gives num = 0. Each item's current location goes through Add
        /// together with num and is written back.
        /// </summary>
        internal void MoveAllPoints(ISingleShapeViewModel shape, int updateDepthLevel)
        {
            int num = shape.ShapeSizeItemViewModel.Index - updateDepthLevel;
            // The flag is true when updateDepthLevel is 0 or when the shape is the base size. Only
            // then are clone lines re-derived from their source line in the loop below.
            bool flag = updateDepthLevel == 0 || shape.ShapeSizeItemViewModel.IsBase;
            // Only main lines are visited. Auxiliary lines of the table are left where they are.
            foreach (ITableItemShapeLineViewModel shapeLineViewModel in JFE.J(shape.TableShapeLineViewModel).Where(t => t.IsMainLine))
            {
                // Lines bent MinMid or MinMax are switched to the Curve type for the main line
                // before their position is rewritten.
                if (shapeLineViewModel.BendType == Lanvemex.Components.Data.PatternData.Translation.BendType.MinMid || shapeLineViewModel.BendType == Lanvemex.Components.Data.PatternData.Translation.BendType.MinMax)
                    shapeLineViewModel.ShapeCurveTypeForMainLine = ShapeCurveType.Curve;
                Position<double> location = Add(NCF.J(shapeLineViewModel.DataItem), num);
                // The location is written back before the clone handling below, so a clone's
                // autolocations are reassigned after its own shifted position is already stored.
                MLE.J(shapeLineViewModel.DataItem, location, false, false);
                // On any size other than index 0, dart lines stop drawing their location worker
                // line. On index 0 the setting is left as it was and is not switched back on.
                if (shape.ShapeSizeItemViewModel.Index != 0)
                {
                    if (shapeLineViewModel.ShapeElementViewModel.ShapeElementType == ShapeElementType.Dart)
                        shapeLineViewModel.DrawLocationWorkerLine = false;
                }
                // Clone handling applies only to left-half clones, and only when flag is set.
                // Right-half clones keep the shifted location from above.
                if (flag && this.IsClone(shapeLineViewModel))
                {
                    if (shapeLineViewModel.LineLocationForMainLine == LineLocation.LeftHalf)
                    {
                        ITableItemShapeLineViewModel sourceLine = this.GetSourceLine(shapeLineViewModel);
                        // FromSource mode takes the autolocations from the clone's source line.
                        this.AssignAutolocationsOnShapeLineView(shapeLineViewModel, sourceLine, AutolocationMode.FromSource);
                    }
                }
            }
            // Free marks get the same num shift as the lines, without the bend, dart or clone
            // handling.
            foreach (ITableItemShapeMarkViewModel current in shape.FreeTableItemShapeMarkCollection)
            {
                Position<double> position = Add(NCF.J(current.DataItem), num);
                MLE.J(current.DataItem, position, false, false);
            }
        }

        /// <summary>
        /// Both offsets are reset first. X is then computed from point.X with the segment offset,
        /// the base element's thickness and the deviation transfer setting, and Y from point.Y with
        /// the generation transfer setting. The two results are stored as OffsetBegin (X) and
        /// OffsetEnd (Y), and the same pair is returned.
        /// </summary>
        private Position<double> CorrectPointOnOffsetCurve(Position<double> point, IShapeElement baseElement, ITableItemRefShapeLine refshapeline)
        {
            refshapeline.ResetOffsetBegin();
            refshapeline.ResetOffsetEnd();
            Position<double> position = new Position<double>()
            {
                X = MathUtility.GetOffsetCurvePointPosition(point.X, refshapeline.SegOffset, baseElement.Thickness, refshapeline.GroessenuebertragungByPatternDeviation),
                Y = MathUtility.GetOffsetCurvePointPosition(point.Y, refshapeline.GroessenuebertragungOnPatternGeneration)
            };
            refshapeline.OffsetBegin = position.X;
            refshapeline.OffsetEnd = position.Y;
            return position;
        }

        /// <summary>
        /// Position runs first and size second, on the same auc list. Entries from the two passes
        /// differ by their bool (true for position, false for size), so a point recorded in one
        /// pass does not block the other pass.
        /// </summary>
        private bool ProcessLine(ITableItemShapeLineViewModel pointView)
        {
            // auc (the moved grading points) is live only for one Process* call. The Correct* methods add to
            // it without a null check, so they must only run inside a Process* wrapper.
            this.auc = new List<Tuple<ITableItemGradingPointViewModel, bool>>();
            bool flag = this.CorrectLinePosition(pointView);
            // `|` rather than `||` makes CorrectLineSize run even when CorrectLinePosition already
            // reported a change.
            bool result = flag | this.CorrectLineSize(pointView);
            this.auc = null;
            return result;
        }

        /// <summary>
        /// This is the mark counterpart of ProcessLine, with the same position-then-size order and
        /// the same shared auc list.
        /// </summary>
        private bool ProcessMark(ITableItemShapeMarkViewModel markView)
        {
            this.auc = new List<Tuple<ITableItemGradingPointViewModel, bool>>();
            bool flag = this.CorrectMarkPosition(markView);
            bool result = flag | this.CorrectMarkSize(markView);
            this.auc = null;
            return result;
        }

        /// <summary>
        /// This runs only the size pass for a mark. Like the other private wrappers it does not set
        /// aud, so a ProcessShape* call or other caller must have set it for this shape beforehand.
        /// </summary>
        private bool ProcessMarkSize(ITableItemShapeMarkViewModel markView)
        {
            this.auc = new List<Tuple<ITableItemGradingPointViewModel, bool>>();
            bool result = this.CorrectMarkSize(markView);
            this.auc = null;
            return result;
        }

        /// <summary>
        /// This runs only the size pass for a line and relies on aud already pointing at the line's
        /// shape.
        /// </summary>
        private bool ProcessLineSize(ITableItemShapeLineViewModel pointView)
        {
            this.auc = new List<Tuple<ITableItemGradingPointViewModel, bool>>();
            bool result = this.CorrectLineSize(pointView);
            this.auc = null;
            return result;
        }

        /// <summary>
        /// This runs only the position pass for a mark and relies on aud already pointing at the
        /// mark's shape.
        /// </summary>
        private bool ProcessMarkPosition(ITableItemShapeMarkViewModel markView)
        {
            this.auc = new List<Tuple<ITableItemGradingPointViewModel, bool>>();
            bool result = this.CorrectMarkPosition(markView);
            this.auc = null;
            return result;
        }

        /// <summary>
        /// This runs only the position pass for a line and relies on aud already pointing at the
        /// line's shape.
        /// </summary>
        private bool ProcessLinePosition(ITableItemShapeLineViewModel pointView)
        {
            this.auc = new List<Tuple<ITableItemGradingPointViewModel, bool>>();
            bool result = this.CorrectLinePosition(pointView);
            this.auc = null;
            return result;
        }

        /// <summary>
        /// Works in four stages. It pairs the line with the item bound to its mirrored grading
        /// point, chains to the first line of each half on non-mirrored elements, applies the three
        /// dependency kinds in a fixed order, and then passes every opposite grading point it
        /// collected to this.J. It returns true if any stage reported a change.
        /// </summary>
        private bool CorrectLinePosition(ITableItemShapeLineViewModel pointView)
        {
            bool result = false;
            // Any location other than LeftHalf maps to LeftHalf, and LeftHalf maps to RightHalf.
            LineLocation oppositeLineLocation = pointView.LineLocationForMainLine != LineLocation.LeftHalf ? LineLocation.LeftHalf : LineLocation.RightHalf;
            IShapeElement baseEdge = pointView.ShapeElementViewModel.ShapeElement;
            ITableRefShapeLine tableRefShapeLine = pointView.SingleShapeViewModel.TableShapeLineViewModel.DataTable;
            // Despite its name, this variable holds the first line at pointView's own location.
            // Comparing its key with pointView's key below tells whether pointView is itself that
            // first line.
            ITableItemRefShapeLine oppositeTableItemRefShapeLine = this.aua.GetFirstLine(baseEdge, tableRefShapeLine, pointView.LineLocationForMainLine, false);
            // Without a grading point, samesideMove stays true and the mirror lookup below still
            // runs.
            bool samesideMove = true;
            ITableItemGradingPointViewModel gradingPointView = pointView.TableItemGradingPointViewModel;
            if (gradingPointView != null)
                samesideMove = gradingPointView.IsMirroredOnVerticalOriginAxis;
            // The line's own grading point is recorded for the position pass. Later
            // CorrectBackSideAuto and axis steps that meet it as their opposite side skip it
            // instead of moving it back. A null grading point is recorded as well.
            this.auc.Add(new Tuple<ITableItemGradingPointViewModel, bool>(gradingPointView, true));
            // This collects the grading points of the opposite items that CorrectBackSideAuto
            // touches. The collected list goes to this.J at the end of the method.
            List<ITableItemGradingPointViewModel> gradingPoints = new List<ITableItemGradingPointViewModel>();
            if (samesideMove)
            {
                // The grading point mirrored to this line's point is resolved first, and then the
                // line or mark in shape aud that carries it.
                ITableItemGradingPointViewModel oppositeGradingPoint = SYE.J(aub).GetMirroredGradingPoint(gradingPointView);
                ITableItemRefPositionInfoBaseViewModel refNeighbor = SYE.J(aub).GetRefPositionInfoBaseVm(oppositeGradingPoint, UBT.J(this.aud));
                if (refNeighbor is ITableItemShapeLineViewModel)
                {
                    ITableItemShapeLineViewModel mirror = (ITableItemShapeLineViewModel) refNeighbor;
                    // In the position pass, the base line's grading point is passed as the
                    // reference, so CorrectBackSideAuto can supply a third position info.
                    bool flag1 = this.CorrectBackSideAuto(pointView, mirror, null, null, true, gradingPoints, this.GetBaseLineGradingPoint());
                    result |= flag1;
                    // On a non-mirrored element where pointView is not the first line of its half,
                    // but its mirror is the first line of the opposite half, the first line of
                    // pointView's own half is also corrected against the mirror. The correction
                    // then reaches both ends of the pair.
                    if (pointView.ShapeElementViewModel.MirrorType == ShapeMirrorType.NotMirrored)
                    {
                        ITableItemRefShapeLine tableItemRefShapeLine2 = this.aua.GetFirstLine(baseEdge, tableRefShapeLine, oppositeLineLocation, false);
                        if (tableItemRefShapeLine2 != null)
                        {
                            if (oppositeTableItemRefShapeLine.Id.Key != pointView.Key.Key)
                            {
                                if (mirror.Key.Key == tableItemRefShapeLine2.Id.Key)
                                {
                                    ITableItemShapeLineViewModel pointView1 = this.aud.GetShapeLineItemViewModel(oppositeTableItemRefShapeLine);
                                    if (pointView1 != null)
                                    {
                                        flag1 = this.CorrectBackSideAuto(mirror, pointView1, null, null, true, gradingPoints, null);
                                        result |= flag1;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any neighbour that is not a line is handled as a mark on the opposite side.
                    ITableItemShapeMarkViewModel mark = (ITableItemShapeMarkViewModel) refNeighbor;
                    bool flag2 = this.CorrectBackSideAuto(pointView, null, null, mark, true, gradingPoints, this.GetBaseLineGradingPoint());
                    result |= flag2;
                }
            }
            // This check runs whether or not samesideMove was true. When pointView is the first
            // line of its half on a non-mirrored element, it is paired directly with the first
            // line of the opposite half.
            if (oppositeTableItemRefShapeLine.Id.Key == pointView.Key.Key)
            {
                if (pointView.ShapeElementViewModel.MirrorType == ShapeMirrorType.NotMirrored)
                {
                    ITableItemRefShapeLine tableItemRefShapeLine1 = this.aua.GetFirstLine(baseEdge, tableRefShapeLine, oppositeLineLocation, false);
                    ITableItemShapeLineViewModel pointView1 = this.aud.GetShapeLineItemViewModel(tableItemRefShapeLine1);
                    if (pointView1 != null)
                    {
                        bool flag = this.CorrectBackSideAuto(pointView, pointView1, null, null, true, gradingPoints, null);
                        result |= flag;
                    }
                }
            }
            // Dependencies are applied in the order position, mirroring, axis, all with the
            // position flag true and the same gradingPoints list. A point moved by one step can
            // therefore be seen by the next.
            if (gradingPointView != null && gradingPointView.HasPositionDependency)
            {
                bool flag = this.CorrectDependency(gradingPointView, GradingPointDependencyOrientation.Forward, true, gradingPoints);
                result |= flag;
            }
            if (gradingPointView != null && gradingPointView.HasMirroringDependency)
            {
                bool flag = this.CorrectDependencyOffsetMid(gradingPointView, true, gradingPoints);
                result |= flag;
            }
            if (gradingPointView != null && gradingPointView.HasAxisDependency)
            {
                bool flag = this.CorrectDependencyOffsetOrtho(gradingPointView, true, gradingPoints);
                result |= flag;
            }
            // The opposite grading points collected above are processed last, with the position
            // flag.
            bool flag3 = this.J(gradingPoints, true);
            result |= flag3;
            return result;
        }

        /// <summary>
        /// Follows the same stages as CorrectLinePosition, without the half and first-line
        /// chaining, because marks have no line location.
        /// </summary>
        private bool CorrectMarkPosition(ITableItemShapeMarkViewModel markView)
        {
            bool result = false;
            bool samesideMove = true;
            ITableItemGradingPointViewModel gradingPointView = markView.TableItemGradingPointViewModel;
            if (gradingPointView != null)
                samesideMove = gradingPointView.IsMirroredOnVerticalOriginAxis;
            // The mark's own grading point is recorded for the position pass so that it is not
            // corrected back from the other side.
            this.auc.Add(new Tuple<ITableItemGradingPointViewModel, bool>(gradingPointView, true));
            List<ITableItemGradingPointViewModel> gradingPoints = new List<ITableItemGradingPointViewModel>();
            if (samesideMove)
            {
                ITableItemGradingPointViewModel oppositeGradingPoint = SYE.J(aub).GetMirroredGradingPoint(gradingPointView);
                ITableItemRefPositionInfoBaseViewModel refNeighbor = SYE.J(aub).GetRefPositionInfoBaseVm(oppositeGradingPoint, UBT.J(this.aud));
                // For a mark neighbour, the pair is mark against mark. Otherwise the neighbour is
                // cast to a line and passed as the opposite line, with this mark as the source.
                if (refNeighbor is ITableItemShapeMarkViewModel)
                {
                    bool flag = this.CorrectBackSideAuto(null, null, markView, (ITableItemShapeMarkViewModel) refNeighbor, true, gradingPoints, this.GetBaseLineGradingPoint());
                    result |= flag;
                }
                else
                {
                    bool flag = this.CorrectBackSideAuto(null, (ITableItemShapeLineViewModel) refNeighbor, markView, null, true, gradingPoints, this.GetBaseLineGradingPoint());
                    result |= flag;
                }
            }
            // The dependency order and the final this.J call match CorrectLinePosition.
            if (gradingPointView != null && gradingPointView.HasPositionDependency)
            {
                bool flag = this.CorrectDependency(gradingPointView, GradingPointDependencyOrientation.Forward, true, gradingPoints);
                result |= flag;
            }
            if (gradingPointView != null && gradingPointView.HasMirroringDependency)
            {
                bool flag = this.CorrectDependencyOffsetMid(gradingPointView, true, gradingPoints);
                result |= flag;
            }
            if (gradingPointView != null && gradingPointView.HasAxisDependency)
            {
                bool flag = this.CorrectDependencyOffsetOrtho(gradingPointView, true, gradingPoints);
                result |= flag;
            }
            bool flag2 = this.J(gradingPoints, true);
            result |= flag2;
            return result;
        }

        /// <summary>
        /// Mirrors CorrectLinePosition for the size pass. The flag is false throughout, and no
        /// base-line grading point is passed to CorrectBackSideAuto, so it builds no third position
        /// info here.
        /// </summary>
        private bool CorrectLineSize(ITableItemShapeLineViewModel pointView)
        {
            bool result = false;
            LineLocation oppositeLineLocation = pointView.LineLocationForMainLine != LineLocation.LeftHalf ? LineLocation.LeftHalf : LineLocation.RightHalf;
            IShapeElement baseEdge = pointView.ShapeElementViewModel.ShapeElement;
            ITableRefShapeLine tableRefShapeLine = pointView.SingleShapeViewModel.TableShapeLineViewModel.DataTable;
            ITableItemRefShapeLine oppositeTableItemRefShapeLine = this.aua.GetFirstLine(baseEdge, tableRefShapeLine, pointView.LineLocationForMainLine, false);
            bool samesideMove = true;
            ITableItemGradingPointViewModel gradingPointView = pointView.TableItemGradingPointViewModel;
            if (gradingPointView != null)
                samesideMove = gradingPointView.IsMirroredOnVerticalOriginAxis;
            // The grading point is recorded with false, which marks it as handled only for the
            // size pass.
            this.auc.Add(new Tuple<ITableItemGradingPointViewModel, bool>(gradingPointView, false));
            List<ITableItemGradingPointViewModel> gradingPoints = new List<ITableItemGradingPointViewModel>();
            if (samesideMove)
            {
                ITableItemGradingPointViewModel oppositeGradingPoint = SYE.J(aub).GetMirroredGradingPoint(gradingPointView);
                ITableItemRefPositionInfoBaseViewModel refNeighbor = SYE.J(aub).GetRefPositionInfoBaseVm(oppositeGradingPoint, UBT.J(this.aud));
                if (refNeighbor is ITableItemShapeLineViewModel)
                {
                    ITableItemShapeLineViewModel mirror = (ITableItemShapeLineViewModel) refNeighbor;
                    // Unlike the position pass, no reference grading point is passed here.
                    bool flag1 = this.CorrectBackSideAuto(pointView, mirror, null, null, false, gradingPoints, null);
                    result |= flag1;
                    if (pointView.ShapeElementViewModel.MirrorType == ShapeMirrorType.NotMirrored)
                    {
                        ITableItemRefShapeLine tableItemRefShapeLine2 = this.aua.GetFirstLine(baseEdge, tableRefShapeLine, oppositeLineLocation, false);
                        if (tableItemRefShapeLine2 != null)
                        {
                            // This is the same first-line chaining as in the position pass. When
                            // pointView is not first on its half and the mirror is first on the
                            // opposite half, the first line of pointView's half is corrected
                            // against the mirror.
                            if (oppositeTableItemRefShapeLine.Id.Key != pointView.Key.Key)
                            {
                                if (mirror.Key.Key == tableItemRefShapeLine2.Id.Key)
                                {
                                    ITableItemShapeLineViewModel pointView1 = this.aud.GetShapeLineItemViewModel(oppositeTableItemRefShapeLine);
                                    if (pointView1 != null)
                                    {
                                        flag1 = this.CorrectBackSideAuto(mirror, pointView1, null, null, false, gradingPoints, null);
                                        result |= flag1;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    ITableItemShapeMarkViewModel mark = (ITableItemShapeMarkViewModel) refNeighbor;
                    bool flag2 = this.CorrectBackSideAuto(pointView, null, null, mark, false, gradingPoints, null);
                    result |= flag2;
                }
            }
            // When pointView is the first line of its half on a non-mirrored element, it is paired
            // with the first line of the opposite half. That line's existence is checked before
            // its view model is looked up.
            if (oppositeTableItemRefShapeLine.Id.Key == pointView.Key.Key)
            {
                if (pointView.ShapeElementViewModel.MirrorType == ShapeMirrorType.NotMirrored)
                {
                    ITableItemRefShapeLine tableItemRefShapeLine1 = this.aua.GetFirstLine(baseEdge, tableRefShapeLine, oppositeLineLocation, false);
                    if (tableItemRefShapeLine1 != null)
                    {
                        ITableItemShapeLineViewModel pointView1 = this.aud.GetShapeLineItemViewModel(tableItemRefShapeLine1);
                        bool flag = this.CorrectBackSideAuto(pointView, pointView1, null, null, false, gradingPoints, null);
                        result |= flag;
                    }
                }
            }
            // The dependencies run in the same order as in the position pass, with the size flag
            // false.
            if (gradingPointView != null && gradingPointView.HasPositionDependency)
            {
                bool flag = this.CorrectDependency(gradingPointView, GradingPointDependencyOrientation.Forward, false, gradingPoints);
                result |= flag;
            }
            if (gradingPointView != null && gradingPointView.HasMirroringDependency)
            {
                bool flag = this.CorrectDependencyOffsetMid(gradingPointView, false, gradingPoints);
                result |= flag;
            }
            if (gradingPointView != null && gradingPointView.HasAxisDependency)
            {
                bool flag = this.CorrectDependencyOffsetOrtho(gradingPointView, false, gradingPoints);
                result |= flag;
            }
            // The collected opposite grading points are processed with the size flag.
            bool flag3 = this.J(gradingPoints, false);
            result |= flag3;
            return result;
        }

        /// <summary>
        /// This is the size-pass counterpart of CorrectMarkPosition, with false as the pass flag
        /// and no reference grading point.
        /// </summary>
        private bool CorrectMarkSize(ITableItemShapeMarkViewModel markView)
        {
            bool result = false;
            bool samesideMove = true;
            ITableItemGradingPointViewModel gradingPointView = markView.TableItemGradingPointViewModel;
            if (gradingPointView != null)
                samesideMove = gradingPointView.IsMirroredOnVerticalOriginAxis;
            this.auc.Add(new Tuple<ITableItemGradingPointViewModel, bool>(gradingPointView, false));
            List<ITableItemGradingPointViewModel> gradingPoints = new List<ITableItemGradingPointViewModel>();
            if (samesideMove)
            {
                ITableItemGradingPointViewModel oppositeGradingPoint = SYE.J(aub).GetMirroredGradingPoint(gradingPointView);
                ITableItemRefPositionInfoBaseViewModel refNeighbor = SYE.J(aub).GetRefPositionInfoBaseVm(oppositeGradingPoint, UBT.J(this.aud));
                if (refNeighbor is ITableItemShapeMarkViewModel)
                {
                    // A mark neighbour is corrected mark against mark. Any other neighbour is cast
                    // to a line on the opposite side.
                    bool flag = this.CorrectBackSideAuto(null, null, markView, (ITableItemShapeMarkViewModel) refNeighbor, false, gradingPoints, null);
                    result |= flag;
                }
                else
                {
                    bool flag = this.CorrectBackSideAuto(null, (ITableItemShapeLineViewModel) refNeighbor, markView, null, false, gradingPoints, null);
                    result |= flag;
                }
            }
            if (gradingPointView != null && gradingPointView.HasPositionDependency)
            {
                bool flag = this.CorrectDependency(gradingPointView, GradingPointDependencyOrientation.Forward, false, gradingPoints);
                result |= flag;
            }
            if (gradingPointView != null && gradingPointView.HasMirroringDependency)
            {
                bool flag = this.CorrectDependencyOffsetMid(gradingPointView, false, gradingPoints);
                result |= flag;
            }
            if (gradingPointView != null && gradingPointView.HasAxisDependency)
            {
                bool flag = this.CorrectDependencyOffsetOrtho(gradingPointView, false, gradingPoints);
                result |= flag;
            }
            // The collected opposite grading points are processed with the size flag.
            bool flag2 = this.J(gradingPoints, false);
            result |= flag2;
            return result;
        }

        /// <summary>
        /// aud (the shape) must be set before processing, because every Correct* step reads it to resolve
        /// neighbours and the base line.
        /// </summary>
        internal bool ProcessShapeLine(ITableItemShapeLineViewModel pointView)
        {
            // aud is overwritten on every call, so it always refers to the shape of the line
            // currently being processed.
            this.aud = pointView.SingleShapeViewModel;
            return this.ProcessLine(pointView);
        }

        /// <summary>
        /// This is the mark entry point. It sets aud to the mark's shape and then runs both the
        /// position and the size pass.
        /// </summary>
        internal bool ProcessShapeMark(ITableItemShapeMarkViewModel markView)
        {
            this.aud = markView.SingleShapeViewModel;
            return this.ProcessMark(markView);
        }

        /// <summary>
        /// Handles axis dependencies, in which two kind-axis grading points should sit at equal
        /// distances from this point. The position pass handles only OnVerticalAxis dependencies
        /// along X, and the size pass only OnHorizontalAxis dependencies along Y.
        /// </summary>
        private bool CorrectDependencyOffsetOrtho(ITableItemGradingPointViewModel gradingPointView, bool gradeDistanceReference, List<ITableItemGradingPointViewModel> gradingPoints)
        {
            bool moved = false;
            bool corrected = false;
            List<IGradingPointDependencyViewModel> dependencies = gradingPointView.GradingPointDependenciesCollection.Where(IsOffsetOrthoDependency).ToList();
            // With no axis dependencies, the method returns false without touching anything.
            if (!dependencies.Any())
                return moved;
            foreach (IGradingPointDependencyViewModel dependency in dependencies)
            {
                if (gradeDistanceReference && dependency.Orientation != GradingPointDependencyOrientation.OnVerticalAxis)
                    continue;
                if (!gradeDistanceReference && dependency.Orientation != GradingPointDependencyOrientation.OnHorizontalAxis)
                    continue;
                ITableItemGradingPointViewModel source = dependency.KindAxisGradingPoint1ViewModel;
                ITableItemGradingPointViewModel source2 = dependency.KindAxisGradingPoint2ViewModel;
                // A dependency is skipped when either of its source points was already recorded in
                // auc for the same pass. It is also skipped when either source is missing.
                if (source != null && this.auc.Contains(new Tuple<ITableItemGradingPointViewModel, bool>(source, gradeDistanceReference)))
                    continue;
                if (source2 != null && this.auc.Contains(new Tuple<ITableItemGradingPointViewModel, bool>(source2, gradeDistanceReference)))
                    continue;
                if (source == null || source2 == null)
                    continue;
                ITableItemRefPositionInfoBaseViewModel sourceNeighbor = SYE.J(aub).GetRefPositionInfoBaseVm(source, UBT.J(this.aud));
                ITableItemRefPositionInfoBaseViewModel source2Neighbor = SYE.J(aub).GetRefPositionInfoBaseVm(source2, UBT.J(this.aud));
                ITableItemRefPositionInfoBaseViewModel ownNeighbor = SYE.J(aub).GetRefPositionInfoBaseVm(gradingPointView, UBT.J(this.aud));
                int baseKey = this.aud.ShapeSizeItemViewModel.Index;
                // For example, with the own point at X = 10, source at X = 4 (distance1 = -6) and
                // source2 at X = 17 (distance2 = 7), the absolute distances 6 and 7 differ.
                // Because source lies left of source2 and source2 is not fixed for all sizes,
                // source2 moves to 6 + 10 = 16.
                if (gradeDistanceReference)
                {
                    double distance1 = sourceNeighbor.AbsolutePositionXInCm - ownNeighbor.AbsolutePositionXInCm;
                    double distance2 = source2Neighbor.AbsolutePositionXInCm - ownNeighbor.AbsolutePositionXInCm;
                    // Distances are compared by magnitude with MathUtility.AreRoundedEqual at
                    // 0.01. A move happens only if they are not equal under that test.
                    if (!MathUtility.AreRoundedEqual(Math.Abs(distance1), Math.Abs(distance2), 0.01))
                    {
                        double origin = ownNeighbor.AbsolutePositionXInCm;
                        // The source with the larger coordinate is moved first, to origin plus the
                        // other source's absolute distance. If it is fixed for all sizes, the
                        // other source is moved instead. If both are fixed, nothing moves.
                        if (sourceNeighbor.AbsolutePositionXInCm < source2Neighbor.AbsolutePositionXInCm)
                        {
                            if (!source2Neighbor.IsAbsolutePositionXFixedAllSizes)
                            {
                                MoveX(source2Neighbor.DataItem, Math.Abs(distance1) + origin, false, false);
                                moved = true;
                            }
                            else if (!sourceNeighbor.IsAbsolutePositionXFixedAllSizes)
                            {
                                MoveX(sourceNeighbor.DataItem, Math.Abs(distance2) + origin, false, false);
                                moved = true;
                            }
                        }
                        else if (!sourceNeighbor.IsAbsolutePositionXFixedAllSizes)
                        {
                            MoveX(sourceNeighbor.DataItem, Math.Abs(distance2) + origin, false, false);
                            moved = true;
                        }
                        else if (!source2Neighbor.IsAbsolutePositionXFixedAllSizes)
                        {
                            MoveX(source2Neighbor.DataItem, Math.Abs(distance1) + origin, false, false);
                            moved = true;
                        }
                    }
                }
                else
                {
                    // The size pass does the same on the Y axis, using the Y-fixed flags and
                    // MoveY.
                    double distance1 = sourceNeighbor.AbsolutePositionYInCm - ownNeighbor.AbsolutePositionYInCm;
                    double distance2 = source2Neighbor.AbsolutePositionYInCm - ownNeighbor.AbsolutePositionYInCm;
                    if (!MathUtility.AreRoundedEqual(Math.Abs(distance1), Math.Abs(distance2), 0.01))
                    {
                        double origin = ownNeighbor.AbsolutePositionYInCm;
                        if (sourceNeighbor.AbsolutePositionYInCm < source2Neighbor.AbsolutePositionYInCm)
                        {
                            if (!source2Neighbor.IsAbsolutePositionYFixedAllSizes)
                            {
                                MoveY(source2Neighbor.DataItem, Math.Abs(distance1) + origin, false, false);
                                moved = true;
                            }
                            else if (!sourceNeighbor.IsAbsolutePositionYFixedAllSizes)
                            {
                                MoveY(sourceNeighbor.DataItem, Math.Abs(distance2) + origin, false, false);
                                moved = true;
                            }
                        }
                        else if (!sourceNeighbor.IsAbsolutePositionYFixedAllSizes)
                        {
                            MoveY(sourceNeighbor.DataItem, Math.Abs(distance2) + origin, false, false);
                            moved = true;
                        }
                        else if (!source2Neighbor.IsAbsolutePositionYFixedAllSizes)
                        {
                            MoveY(source2Neighbor.DataItem, Math.Abs(distance1) + origin, false, false);
                            moved = true;
                        }
                    }
                }
                // Afterwards the two sources are corrected against each other, with this point as
                // the reference. Exactly one of the four mark and line combinations below matches.
                ITableItemShapeMarkViewModel sourceMark = sourceNeighbor as ITableItemShapeMarkViewModel;
                ITableItemShapeLineViewModel sourceLine = sourceNeighbor as ITableItemShapeLineViewModel;
                ITableItemShapeMarkViewModel source2Mark = source2Neighbor as ITableItemShapeMarkViewModel;
                ITableItemShapeLineViewModel source2Line = source2Neighbor as ITableItemShapeLineViewModel;
                if (sourceMark != null && source2Mark != null)
                    corrected = this.CorrectBackSideAuto(null, null, sourceMark, source2Mark, gradeDistanceReference, gradingPoints, gradingPointView);
                if (sourceMark == null && source2Mark == null)
                    corrected = this.CorrectBackSideAuto(sourceLine, source2Line, null, null, gradeDistanceReference, gradingPoints, gradingPointView);
                if (sourceMark == null && source2Mark != null)
                    corrected = this.CorrectBackSideAuto(sourceLine, null, null, source2Mark, gradeDistanceReference, gradingPoints, gradingPointView);
                if (sourceMark != null && source2Mark == null)
                    corrected = this.CorrectBackSideAuto(null, source2Line, sourceMark, null, gradeDistanceReference, gradingPoints, gradingPointView);
            }
            // moved stays true once any dependency moved a source. corrected holds the result of
            // the last dependency that reached the pairing step.
            return moved | corrected;
        }

        /// <summary>
        /// Resolves up to three position infos. The source is the line or the mark, the opposite is
        /// the opposite line or mark, and the optional reference is the item bound to
        /// gradingPointView. It then dispatches to the size or the position correction, depending
        /// on the pass flag.
        /// </summary>
        private bool CorrectBackSideAuto(ITableItemShapeLineViewModel pointView, ITableItemShapeLineViewModel oppositePointView, ITableItemShapeMarkViewModel markView, ITableItemShapeMarkViewModel oppositeMarkView, bool gradeDistanceReference, List<ITableItemGradingPointViewModel> gradingPoints, ITableItemGradingPointViewModel gradingPointView = null)
        {
            bool flag1 = false;
            ITableItemRefPositionInfoBaseViewModel refPositionInfo = null;
            ITableItemRefPositionInfoBaseViewModel refPositionInfo2 = null;
            ITableItemRefPositionInfoBaseViewModel refPositionInfo3 = null;
            // The reference info is used only when the item found for gradingPointView has a key
            // other than Key16.Empty.
            if (gradingPointView != null)
            {
                ITableItemRefPositionInfoBaseViewModel refNeighbor = SYE.J(aub).GetRefPositionInfoBaseVm(gradingPointView, UBT.J(this.aud));
                if (refNeighbor.Key.Key != Key16.Empty.Key)
                    refPositionInfo3 = refNeighbor;
            }
            if (pointView != null)
                refPositionInfo = pointView;
            // markView is assigned after pointView, so a mark wins if both are given. Every call
            // in this file passes at most one of the two.
            if (markView != null)
                refPositionInfo = markView;
            if (oppositePointView != null)
            {
                refPositionInfo2 = oppositePointView;
                ITableItemGradingPointViewModel gradingPointView1 = oppositePointView.TableItemGradingPointViewModel;
                // If the opposite side's grading point was already handled in this pass, it
                // returns false without correcting it. This stops a pair from being corrected back
                // and forth.
                if (this.auc.Contains(new Tuple<ITableItemGradingPointViewModel, bool>(gradingPointView1, gradeDistanceReference)))
                    return flag1;
                // The opposite grading point is added to gradingPoints but not to auc, so the
                // caller's final this.J call sees it.
                if (gradingPointView1 != null)
                    gradingPoints.Add(gradingPointView1);
            }
            if (oppositeMarkView != null)
            {
                refPositionInfo2 = oppositeMarkView;
                ITableItemGradingPointViewModel gradingPointView1 = oppositeMarkView.TableItemGradingPointViewModel;
                if (this.auc.Contains(new Tuple<ITableItemGradingPointViewModel, bool>(gradingPointView1, gradeDistanceReference)))
                    return flag1;
                if (gradingPointView1 != null)
                    gradingPoints.Add(gradingPointView1);
            }
            // Position passes go to CorrectBacksideForPointPosition and size passes to
            // CorrectBacksideForPointSize. Both receive the same three infos, and any of them may
            // be null.
            flag1 = !gradeDistanceReference ? this.CorrectBacksideForPointSize(refPositionInfo, refPositionInfo2, refPositionInfo3) : this.CorrectBacksideForPointPosition(refPositionInfo, refPositionInfo2, refPositionInfo3);
            return flag1;
        }
    }
}
