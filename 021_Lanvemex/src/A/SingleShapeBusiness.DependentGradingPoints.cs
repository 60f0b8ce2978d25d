/*
 * Works out which grading points of a shape must move along with a chosen set when that set moves
 * in one direction, and offers geometry helpers for dimensionings, shape sizes and fabric-edge
 * lines. The list-based J looks at every point in b for points linked to it by concrete
 * dimensionings, mirror, axis and position dependencies or a shared grouping. It collects the new
 * ones, appends them to b and calls itself until a pass finds nothing. That J stores the shape in
 * the field aud, and the From/To aligning method at the end reads aud for its stage radius. The
 * field aub supplies the tables that every lookup goes through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The readable name under which MoveGradingPoints (SingleShapeBusiness.MirrorAndCopy.cs) collects the dependent points;
        /// hands on to J below.
        /// </summary>
        public void AddDependentGradingPoints(ISingleShapeViewModel a, IList<ITableItemGradingPointViewModel> b, bool c, IList<ITableItemGradingPointViewModel> d, bool e = false, ITableItemGradingPointGroupingViewModel f = null)
        {
            J(a, b, c, d, e, f);
        }

        /// <summary>
        /// Grows b in place with the points that must follow it in direction c. Points in d are
        /// never added. e is false on the outer call and true on the recursive passes. f names a
        /// grouping whose members are not pulled in.
        /// </summary>
        internal void J(ISingleShapeViewModel a, IList<ITableItemGradingPointViewModel> b, bool c, IList<ITableItemGradingPointViewModel> d, bool e = false, ITableItemGradingPointGroupingViewModel f = null)
        {
            bool isHorizontal = c;

            // aud is stored before any lookup, so the recursive passes and the aligning method at
            // the end use this shape.
            aud = a;
            // If no exclusion list is given, the list from QLE.J takes its place, and that same
            // list is passed to every recursive pass.
            if (d == null)
            {
                d = QLE.J();
            }
            // gradingPointsef0 collects the points found in this pass. gradingPointsef1 collects
            // the first ends of mirror dependencies lying on the other axis, and only the outer
            // call adds those to b.
            IList<ITableItemGradingPointViewModel> gradingPointsef0 = QLE.J();
            IList<ITableItemGradingPointViewModel> gradingPointsef1 = QLE.J();

            // Set whenever a point goes into gradingPointsef0. It decides whether another pass
            // runs.
            bool  listChanged = false;

            // Walks a copy of b. b itself only grows after this loop ends.
            foreach (ITableItemGradingPointViewModel gradingPointef0 in b.ToList())
            {
                IList<ITableItemDimensioningViewModel> dimensioningsef0 = NZE.J(SYE.J(aub), gradingPointef0);
                if (dimensioningsef0.Any())
                {
                    ITableItemRefPositionInfoBaseViewModel dimensioningControlsef0 = SYE.J(aub).GetRefPositionInfoBaseVm(gradingPointef0, UBT.J(aud));

                    // This continue belongs to the loop over b, so a flagged point with
                    // dimensionings is skipped whole: mirror, axis, position and grouping checks
                    // included. A point without dimensionings never reaches this DIE.J/VIE.J test.
                    if (isHorizontal && DIE.J(dimensioningControlsef0) ||
                        !isHorizontal && VIE.J(dimensioningControlsef0))
                    {
                        continue;
                    }

                    // Only concrete dimensionings count. Each can hold several
                    // IConcreteDimensioningViewModel entries from VZE.J.
                    foreach (ITableItemDimensioningViewModel dimensioningef0 in dimensioningsef0.Where(dimensioningef1 => dimensioningef1.IsConcreteDimensioning()))
                    {
                        foreach (IConcreteDimensioningViewModel concreteDimensioningef0 in VZE.J(dimensioningef0))
                        {
                            ITableItemGradingPointViewModel gradingPoint1ef1 = null;
                            // The partner is the far end of the dimensioning. If CZE.J matches the
                            // current point's key, EEE.J gives the partner; if HZE.J matches,
                            // SEE.J gives it. If neither key matches, the entry is ignored.
                            if (CZE.J(concreteDimensioningef0).Key == NRE.J(gradingPointef0).Key)
                            {
                                gradingPoint1ef1 = EEE.J(concreteDimensioningef0);
                            }
                            else if (HZE.J(concreteDimensioningef0).Key == NRE.J(gradingPointef0).Key)
                            {
                                gradingPoint1ef1 = SEE.J(concreteDimensioningef0);
                            }
                            if (gradingPoint1ef1 != null)
                            {
                                // A partner that is already moving or is excluded is passed over.
                                // This continue moves on to the next concrete dimensioning entry.
                                if (FXS.J(b, gradingPoint1ef1) || FXS.J(d, gradingPoint1ef1))
                                {
                                    continue;
                                }

                                // The point that FTE.J returns for the current one is not pulled
                                // in through a dimensioning.
                                if (FTE.J(SYE.J(aub), gradingPointef0) == gradingPoint1ef1)
                                {
                                    continue;
                                }

                                ITableItemRefPositionInfoBaseViewModel ps = SYE.J(aub).GetRefPositionInfoBaseVm(gradingPoint1ef1, UBT.J(aud));
                                // A partner flagged by DIE.J (horizontal) or VIE.J (vertical)
                                // stays where it is.
                                if (isHorizontal && DIE.J(ps) ||
                                    !isHorizontal && VIE.J(ps))
                                {
                                    continue;
                                }

                                // gradingPointsef0 is not checked here, so a partner reached from
                                // two points is added twice. The merge below drops the repeat
                                // because it checks b.
                                gradingPointsef0.Add(gradingPoint1ef1);
                                listChanged = true;
                            }
                        }
                    }
                }

                if (VAF.J(gradingPointef0))
                {
                    // Only Mirror-kind dependencies are read here. ToList takes a snapshot of the
                    // dependency list before the loop.
                    foreach (IGradingPointDependencyViewModel gradingPointDependencyef0 in QXE.J(gradingPointef0).Where(gradingPoint2ef0 => gradingPoint2ef0.Kind == GradingPointDependendyKind.Mirror).ToList())
                    {
                        // Dependencies of a group are passed over in this block.
                        if (gradingPointDependencyef0.IsDependencyOfGroup())
                        {
                            continue;
                        }

                        ITableItemGradingPointViewModel gp1ef1 = GXE.J(gradingPointDependencyef0);
                        ITableItemGradingPointViewModel gp2ef1 = MXE.J(gradingPointDependencyef0);
                        // A dependency missing either end is skipped.
                        if (gp1ef1 == null || gp2ef1 == null)
                        {
                            continue;
                        }
                        // Only the single-axis orientation opposite to the move qualifies;
                        // OnBothAxis never matches. The first end is kept aside without the cycle,
                        // DIE.J/VIE.J or exclusion checks.
                        if ((FXE.J(gradingPointDependencyef0) == GradingPointDependencyOrientation.OnHorizontalAxis && !isHorizontal) ||
                            (FXE.J(gradingPointDependencyef0) == GradingPointDependencyOrientation.OnVerticalAxis && isHorizontal))
                        {
                            if (!FXS.J(gradingPointsef1, gp1ef1))
                            {
                                gradingPointsef1.Add(gp1ef1);
                            }
                        }

                        // The four dependency checks test each pairing: current with gp1, current with
                        // gp2, and gp1 with gp2 twice. The last two add gp2 and then gp1, so both
                        // ends of a qualifying pair are reached whichever side was found first.
                        // Duplicates are prevented only by the checks against b and d, so
                        // gradingPointsef0 itself can hold a point twice; the merge at line 294
                        // filters these out.
                        if (OKE.J(aub).CheckNewDimensioningForCycleDependency(gradingPointef0, gp1ef1, isHorizontal))
                        {
                            if (!FXS.J(b, gp1ef1))
                            {
                                if (!FXS.J(d, gp1ef1))
                                {
                                    gradingPointsef0.Add(gp1ef1);
                                    listChanged = true;
                                }
                            }
                        }

                        if (OKE.J(aub).CheckNewDimensioningForCycleDependency(gradingPointef0, gp2ef1, isHorizontal))
                        {
                            if (!FXS.J(b, gp2ef1))
                            {
                                if (!FXS.J(d, gp2ef1))
                                {
                                    gradingPointsef0.Add(gp2ef1);
                                    listChanged = true;
                                }
                            }
                        }

                        if (OKE.J(aub).CheckNewDimensioningForCycleDependency(gp1ef1, gp2ef1, isHorizontal))
                        {
                            if (!FXS.J(b, gp2ef1))
                            {
                                if (!FXS.J(d, gp2ef1))
                                {
                                    gradingPointsef0.Add(gp2ef1);
                                    listChanged = true;
                                }
                            }
                        }

                        if (OKE.J(aub).CheckNewDimensioningForCycleDependency(gp1ef1, gp2ef1, isHorizontal))
                        {
                            if (!FXS.J(b, gp1ef1))
                            {
                                if (!FXS.J(d, gp1ef1))
                                {
                                    gradingPointsef0.Add(gp1ef1);
                                    listChanged = true;
                                }
                            }
                        }

                        // If gp1 already moves and gp2 does not, gp2 follows unless flagged for
                        // this direction or excluded. Example: b = {P}, mirror pair (P, Q) adds Q.
                        if (FXS.J(b, gp1ef1))
                        {
                            if (!FXS.J(b, gp2ef1))
                            {
                                ITableItemRefPositionInfoBaseViewModel ps = SYE.J(aub).GetRefPositionInfoBaseVm(gp2ef1, UBT.J(aud));
                                if (isHorizontal && !DIE.J(ps) ||
                                    !isHorizontal && !VIE.J(ps))
                                {
                                    if (!FXS.J(d, gp2ef1))
                                    {
                                        gradingPointsef0.Add(gp2ef1);
                                        listChanged = true;
                                    }
                                }
                            }
                        }

                        // The mirror case of the check above: gp2 already moves, so gp1 follows
                        // under the same conditions.
                        if (!FXS.J(b, gp1ef1))
                        {
                            if (FXS.J(b, gp2ef1))
                            {
                                ITableItemRefPositionInfoBaseViewModel ps = SYE.J(aub).GetRefPositionInfoBaseVm(gp1ef1, UBT.J(aud));
                                if (isHorizontal && !DIE.J(ps) ||
                                    !isHorizontal && !VIE.J(ps))
                                {
                                    if (!FXS.J(d, gp1ef1))
                                    {
                                        gradingPointsef0.Add(gp1ef1);
                                        listChanged = true;
                                    }
                                }
                            }
                        }
                    }
                }


                if (DAF.J(gradingPointef0))
                {
                    // Axis-kind dependencies count when they are OnBothAxis or lie on the move's
                    // own axis. Each end is checked on its own.
                    foreach (IGradingPointDependencyViewModel gradingPointDependencyef0 in QXE.J(gradingPointef0).Where(gradingPoint2ef0 => gradingPoint2ef0.Kind == GradingPointDependendyKind.Axis).ToList())
                    {
                        // IHF.J and LHF.J give the two ends. A dependency missing either one is
                        // skipped.
                        ITableItemGradingPointViewModel gp1 = IHF.J(gradingPointDependencyef0);
                        ITableItemGradingPointViewModel gp2 = LHF.J(gradingPointDependencyef0);
                        if (gp1 == null ||
                            gp2 == null)
                        {
                            continue;
                        }

                        if (FXE.J(gradingPointDependencyef0) == GradingPointDependencyOrientation.OnBothAxis ||
                            (isHorizontal && FXE.J(gradingPointDependencyef0) == GradingPointDependencyOrientation.OnHorizontalAxis) ||
                            (!isHorizontal && FXE.J(gradingPointDependencyef0) == GradingPointDependencyOrientation.OnVerticalAxis))
                        {
                            if (!FXS.J(b, gp1))
                            {
                                ITableItemRefPositionInfoBaseViewModel ps = SYE.J(aub).GetRefPositionInfoBaseVm(gp1, UBT.J(aud));
                                if (isHorizontal && !DIE.J(ps) ||
                                    !isHorizontal && !VIE.J(ps))
                                {
                                    if (!FXS.J(d, gp1))
                                    {
                                        gradingPointsef0.Add(gp1);
                                        listChanged = true;
                                    }
                                }
                            }

                            if (!FXS.J(b, gp2))
                            {
                                ITableItemRefPositionInfoBaseViewModel ps = SYE.J(aub).GetRefPositionInfoBaseVm(gp2, UBT.J(aud));
                                if (isHorizontal && !DIE.J(ps) ||
                                    !isHorizontal && !VIE.J(ps))
                                {
                                    if (!FXS.J(d, gp2))
                                    {
                                        gradingPointsef0.Add(gp2);
                                        listChanged = true;
                                    }
                                }
                            }
                        }
                    }
                }

                if (MXS.J(gradingPointef0))
                {
                    foreach (IGradingPointDependencyViewModel gradingPointDependencyef0 in QXE.J(gradingPointef0).Where(gradingPoint2ef0 => gradingPoint2ef0.Kind == GradingPointDependendyKind.Position).ToList())
                    {
                        // Position dependencies on the other single axis are skipped; OnBothAxis
                        // passes. Each dependency gives one point through PEE.J.
                        if (!isHorizontal && FXE.J(gradingPointDependencyef0) == GradingPointDependencyOrientation.OnHorizontalAxis ||
                            isHorizontal && FXE.J(gradingPointDependencyef0) == GradingPointDependencyOrientation.OnVerticalAxis)
                        {
                            continue;
                        }

                        ITableItemGradingPointViewModel gradingPoint1 = PEE.J(gradingPointDependencyef0);

                        if (gradingPoint1 == null)
                        {
                            continue;
                        }

                        if (!FXS.J(b, gradingPoint1))
                        {
                            if (!FXS.J(d, gradingPoint1))
                            {
                                ITableItemRefPositionInfoBaseViewModel ps = SYE.J(aub).GetRefPositionInfoBaseVm(gradingPoint1, UBT.J(aud));
                                if (isHorizontal && !DIE.J(ps) ||
                                    !isHorizontal && !VIE.J(ps))
                                {
                                    gradingPointsef0.Add(gradingPoint1);
                                    listChanged = true;
                                }
                            }
                        }
                    }
                }

                // Every member of the point's grouping follows, unless that grouping is f. Only
                // this block also checks gradingPointsef0, so it adds no repeats.
                if (RQE.J(gradingPointef0))
                {
                    if (!ReferenceEquals(PGE.J(gradingPointef0), f))
                    {
                        foreach (ITableItemGradingPointViewModel groupedPointef0 in OTE.J(PGE.J(gradingPointef0)))
                        {
                            if (!FXS.J(b, groupedPointef0) && !FXS.J(d, groupedPointef0) && !FXS.J(gradingPointsef0, groupedPointef0))
                            {
                                gradingPointsef0.Add(groupedPointef0);
                                listChanged = true;
                            }
                        }
                    }
                }
            }

            // Every point that sets listChanged failed the FXS.J check against b at the time it
            // was checked. The merge appends each one to b once.
            if (listChanged)
            {
                foreach (ITableItemGradingPointViewModel junkeef0 in gradingPointsef0)
                {
                    if (!FXS.J(b, junkeef0))
                    {
                        b.Add(junkeef0);
                    }
                }

                // Each recursive pass scans the whole of b again, the points already handled
                // included. The recursion ends with the first pass that sets no listChanged.
                J(aud, b, isHorizontal, d, true, f);
            }

            // Only the outer call appends the kept-aside mirror ends, after all passes. Their own
            // dependencies are therefore never scanned.
            if (!e)
            {
                foreach (ITableItemGradingPointViewModel gpef0 in gradingPointsef1)
                {
                    if (!FXS.J(b, gpef0))
                    {
                        b.Add(gpef0);
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether ZZS.J accepts, against b, the rectangle of any concrete dimensioning
        /// built for direction c. d chooses the source: concrete dimensionings of every grading
        /// point of the piece from OBT.J(a), or the control dimensionings from JYE.J.
        /// </summary>
        private bool J(ISingleShapeViewModel a, Rect b, bool c, bool d)
        {
            bool isHorizontal = c;
            if (!d)
            {
                foreach (ITableItemGradingPointViewModel gradingPointef0 in ATE.J(OBT.J(a)))
                {
                    foreach (ITableItemDimensioningViewModel dimensioningef0 in NZE.J(SYE.J(aub), gradingPointef0).Where(dimensioningef1 => dimensioningef1.IsConcreteDimensioning()))
                    {
                        foreach (IConcreteDimensioningViewModel concreteDimensioningef0 in VZE.J(dimensioningef0))
                        {
                            ITableItemGradingPointViewModel gradingPoint1ef1 = SEE.J(concreteDimensioningef0);
                            ITableItemGradingPointViewModel gradingPoint2ef1 = EEE.J(concreteDimensioningef0);
                            // On this path a dimensioning missing an end ends the whole search
                            // with false, even if later dimensionings would match.
                            if (gradingPoint1ef1 == null || gradingPoint2ef1 == null)
                            {
                                return false;
                            }

                            // The rectangle gets the SEE.J end first and the EEE.J end second,
                            // together with the direction and the QNE.J value.
                            Rect rectef0 = J(a, gradingPoint1ef1, gradingPoint2ef1, isHorizontal, QNE.J(concreteDimensioningef0));
                            if (ZZS.J(ref rectef0, b))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (ITableItemControlDimensioningViewModel dimensioningControlef0 in JYE.J(YYE.J(XBJ.J(AWX.J(a)))).Where(dimensioningControlef1 => dimensioningControlef1.IsConcreteDimensioning()))
                {
                    ITableItemGradingPointViewModel gradingPoint1ef1 = RRE.J(dimensioningControlef0);
                    ITableItemGradingPointViewModel gradingPoint2ef1 = YRE.J(dimensioningControlef0);
                    // On the control path, a dimensioning missing an end is only skipped and the
                    // search goes on.
                    if (gradingPoint1ef1 != null && gradingPoint2ef1 != null)
                    {
                        Rect rectef1 = J(a, gradingPoint1ef1, gradingPoint2ef1, isHorizontal, PNE.J(dimensioningControlef0));
                        if (ZZS.J(ref rectef1, b))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gives the distance between two grading points along one axis, passed through FCR.J. It
        /// is 0 when either point is null or their SCF.J keys differ. d true reads the position
        /// with XCF.J and false with IVF.J. Both take the point's NCF.J position and the piece's
        /// TRE.J value.
        /// </summary>
        private double J(ISingleShapeViewModel a, ITableItemGradingPointViewModel b, ITableItemGradingPointViewModel c, bool d)
        {
            if (b == null || c == null)
            {
                return 0;
            }
            if (SCF.J(b).Key != SCF.J(c).Key)
            {
                return 0;
            }

            double gradingPoint1ScreenPositionef0;
            double gradingPoint2ScreenPositionef0;

            ITableItemFabricPieceViewModel itemFabricPieceViewModelef0 = OBT.J(a);

            ITableItemRefPositionInfoBaseViewModel referencePosViewModel1ef0 = SYE.J(aub).GetRefPositionInfoBaseVm(b, UBT.J(a));
            ITableItemRefPositionInfoBaseViewModel referencePosViewModel2ef0 = SYE.J(aub).GetRefPositionInfoBaseVm(c, UBT.J(a));

            if (d)
            {
                gradingPoint1ScreenPositionef0 = XCF.J(NCF.J(HFE.J(referencePosViewModel1ef0)), TRE.J(itemFabricPieceViewModelef0));
                gradingPoint2ScreenPositionef0 = XCF.J(NCF.J(HFE.J(referencePosViewModel2ef0)), TRE.J(itemFabricPieceViewModelef0));
            }
            else
            {
                gradingPoint1ScreenPositionef0 = IVF.J(NCF.J(HFE.J(referencePosViewModel1ef0)), TRE.J(itemFabricPieceViewModelef0));
                gradingPoint2ScreenPositionef0 = IVF.J(NCF.J(HFE.J(referencePosViewModel2ef0)), TRE.J(itemFabricPieceViewModelef0));
            }

            // The second point's value minus the first goes to FCR.J. Example: values 5 and 12
            // give FCR.J(7); swapping b and c gives FCR.J(-7).
            double lengthef0 = FCR.J(gradingPoint2ScreenPositionef0 - gradingPoint1ScreenPositionef0);

            return lengthef0;
        }

        /// <summary>
        /// Returns the From and To fabric-edge lines of an element; either one is null if absent.
        /// Lines with a negative edge type value are ignored. The rest are visited in the order of
        /// their index in FabricEdgeType.GetList, so if several share a type, the last one visited
        /// wins.
        /// </summary>
        private Tuple<ITableItemShapeLineViewModel, ITableItemShapeLineViewModel> acvi(IShapeElementViewModel a)
        {
            ITableItemShapeLineViewModel tableItemShapeLineRef = null;
            ITableItemShapeLineViewModel tableItemShapeLine = null;

            foreach (ITableItemShapeLineViewModel shapeLineef0 in AHX.J(a).Where(tableItemShapeLinef0 => tableItemShapeLinef0.TableItemFabricEdgeTypeValue >= 0)
                .OrderBy(shapeLinef0 => FabricEdgeType.GetList(shapeLinef0.TableItemFabricEdgeTypeValue).IndexOf(shapeLinef0.TableItemFabricEdgeTypeValue)))
            {
                if (shapeLineef0.TableItemFabricEdgeTypeValue == FabricEdgeTypeValue.From)
                {
                    tableItemShapeLineRef = shapeLineef0;
                }

                if (shapeLineef0.TableItemFabricEdgeTypeValue == FabricEdgeTypeValue.To)
                {
                    tableItemShapeLine = shapeLineef0;
                }
            }

            return Tuple.Create(tableItemShapeLineRef, tableItemShapeLine);
        }

        /// <summary>
        /// Compares shape b with shape a using the AbsolutePositionYInCm of their lines. It returns
        /// the ratio of their vertical spans and the ratio of their highest values. Example: a
        /// spans 2..10 and b spans 3..15, giving (12/8, 15/10) = (1.5, 1.5). An empty line sequence
        /// makes Max throw.
        /// </summary>
        private Tuple<double, double> J(ISingleShapeViewModel a, ISingleShapeViewModel b)
        {
            double heightFactor =
                JFE.J(YFE.J(a)).Max(tableItemShapeLineef0 => tableItemShapeLineef0.AbsolutePositionYInCm) -
                JFE.J(YFE.J(a)).Min(tableItemShapeLineef0 => tableItemShapeLineef0.AbsolutePositionYInCm);

            double maxHeight =
                JFE.J(YFE.J(a)).Max(tableItemShapeLineef0 => tableItemShapeLineef0.AbsolutePositionYInCm);

            double heightFactor2 =
                JFE.J(YFE.J(b)).Max(tableItemShapeLineef0 => tableItemShapeLineef0.AbsolutePositionYInCm) -
                JFE.J(YFE.J(b)).Min(tableItemShapeLineef0 => tableItemShapeLineef0.AbsolutePositionYInCm);

            double maxHeight2 =
                JFE.J(YFE.J(b)).Max(tableItemShapeLineef0 => tableItemShapeLineef0.AbsolutePositionYInCm);

            return Tuple.Create(heightFactor2 / heightFactor, maxHeight2 / maxHeight);

        }

        /// <summary>
        /// Gives scale factors for X and Y: FCR.J of b over FCR.J of the line's X size, and FCR.J
        /// of c over FCR.J of its Y size. A size nearly 0 leaves that factor at 1. Each factor is
        /// capped at 1. Example: FCR.J values 2 over 4 give 0.5; 6 over 3 give 2, which is capped
        /// to 1.
        /// </summary>
        private Tuple<double, double> J(ITableItemShapeLineViewModel a, double b, double c)
        {
            double factor = 1;
            if (!a.LineSizeXInCm.IsNearlySame(0))
            {
                factor = FCR.J(b) / FCR.J(a.LineSizeXInCm);
            }

            double factor1 = 1;
            if (!a.LineSizeYInCm.IsNearlySame(0))
            {
                factor1 = FCR.J(c) / FCR.J(a.LineSizeYInCm);
            }
            if (factor > 1 || factor1 > 1)
            {
                if (factor > 1)
                {
                    factor = 1;
                }
                if (factor1 > 1)
                {
                    factor1 = 1;
                }
            }
            return Tuple.Create(factor, factor1);
        }

        /// <summary>
        /// Gives back a line and whether it is a move. With b false, the line comes back unchanged
        /// with false. With c true, the same happens if the line's grading point passes NHX.J,
        /// VAF.J or DAF.J. Otherwise a key is looked up in the element's ref shape line table and
        /// resolved to a line view model.
        /// </summary>
        private Tuple<ITableItemShapeLineViewModel, bool> J(ITableItemShapeLineViewModel a, bool b, bool c)
        {
            if (!b)
            {
                return Tuple.Create(a, false);
            }

            if (c)
            {
                ITableItemGradingPointViewModel gradingPointMoveef0 = ZHX.J(a);

                if (NHX.J(gradingPointMoveef0))
                {
                    return Tuple.Create(a, false);
                }

                if (VAF.J(gradingPointMoveef0) || DAF.J(gradingPointMoveef0))
                {
                    return Tuple.Create(a, false);
                }
            }

            IShapeElementViewModel shapeElementViewModelef0 = WRE.J(a);
            // IShapeLines is resolved from the dependency-injection container on every call.
            IShapeLines shapeLinesef0 = Lanvemex.DependencyInjectionFactory.GetInstance<IShapeLines>();

            // This result picks XHF.J or FRE.J for the key lookup and is returned with the line.
            bool isMove = J(a, false);

            Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine tableShapeLineef0 = TFE.J(YFE.J(SWX.J(shapeElementViewModelef0)));

            Key16 itemShapeLineKeyef0 = isMove ?
                XHF.J(shapeLinesef0, tableShapeLineef0, SRE.J(shapeElementViewModelef0), NRE.J(a), false)
                : FRE.J(shapeLinesef0, tableShapeLineef0, SRE.J(shapeElementViewModelef0), NRE.J(a), false);

            ITableItemRefShapeLine itemShapeLineRefef0 = CYZ.J(tableShapeLineef0, itemShapeLineKeyef0);

            ITableItemShapeLineViewModel resultItemRef = RHF.J(SWX.J(shapeElementViewModelef0), itemShapeLineRefef0);

            return Tuple.Create(resultItemRef, isMove);
        }


        /// <summary>
        /// True when SPS.J finds something for this business and the line.
        /// </summary>
        private bool acvp(ITableItemShapeLineViewModel a)
        {
            return SPS.J((ISingleShapeBusiness)(object)this, a) != null;
        }

        /// <summary>
        /// Aligns an element's From and To fabric-edge lines to each other. It reads aud, so the
        /// list-based J must have run first. Each line takes the other's Y whenever both exist. b
        /// names the line whose X is kept: the other line takes its X, and with b null both copy.
        /// If only one line exists and the shape mirrors on the vertical axis, that line goes
        /// through ANS.J and VNS.J.
        /// </summary>
        private void J(IShapeElementViewModel a, ITableItemShapeLineViewModel b)
        {
            Tuple<ITableItemShapeLineViewModel, ITableItemShapeLineViewModel> tuplef0 = acvi(a);

            ITableItemShapeLineViewModel refereceShapeLineViewModelef0 = FPS.J(tuplef0);
            ITableItemShapeLineViewModel itemShapelineViewModelef0 = EPS.J(tuplef0);

            bool onTheSameLine = false;

            if (refereceShapeLineViewModelef0 != null && itemShapelineViewModelef0 != null)
            {
                ITableItemGradingPointViewModel refGp = ZHX.J(refereceShapeLineViewModelef0);
                ITableItemGradingPointViewModel itemGp = ZHX.J(itemShapelineViewModelef0);
                ITableItemGradingPointViewModel refGpOpposite = FTE.J(SYE.J(aub), refGp);

                // The lines count as on the same line when both grading points pass NHX.J and
                // FTE.J of the From point is the To point.
                if (NHX.J(refGp) && NHX.J(itemGp) && refGpOpposite == itemGp)
                {
                    onTheSameLine = true;
                }
            }

            // The stage radius comes from the piece of the shape stored in aud, not from a.
            int stageRadius = TRE.J(OBT.J(aud));

            if (refereceShapeLineViewModelef0 != null)
            {
                // On the same line and mirrored on the vertical axis, the From line gets ANS.J in
                // place of copying the To line's X.
                if (onTheSameLine && ZBT.J(a) == ShapeMirrorType.MirrorOnVerticalAxis)
                {
                    ANS.J(HVE.J(refereceShapeLineViewModelef0), stageRadius, true, true);
                }
                else if (itemShapelineViewModelef0 != null)
                {
                    if (ReferenceEquals(b, itemShapelineViewModelef0) ||
                        b == null)
                    {
                        ITableItemRefShapeLine referenceShapeLine = HVE.J(refereceShapeLineViewModelef0);
                        Position<double> tableePos = NCF.J(HVE.J(itemShapelineViewModelef0));
                        QCF.J(referenceShapeLine, tableePos.X, true, true);
                    }
                }

                // The From line is written before the To line reads its position, so the To line
                // below reads the From line after this change.
                if (itemShapelineViewModelef0 != null)
                {
                    ITableItemRefShapeLine referenceShapeLine = HVE.J(refereceShapeLineViewModelef0);
                    Position<double> tableePos = NCF.J(HVE.J(itemShapelineViewModelef0));
                    ICF.J(referenceShapeLine, tableePos.Y, false, false);

                }

                if (itemShapelineViewModelef0 == null)
                {
                    if (ZBT.J(a) == ShapeMirrorType.MirrorOnVerticalAxis)
                    {
                        ANS.J(HVE.J(refereceShapeLineViewModelef0), stageRadius, true, true);
                        VNS.J(HVE.J(refereceShapeLineViewModelef0), stageRadius, false, false);
                    }
                }
            }

            // The To line follows the same rules, with the From line as its partner.
            if (itemShapelineViewModelef0 != null)
            {
                if (onTheSameLine && ZBT.J(a) == ShapeMirrorType.MirrorOnVerticalAxis)
                {
                    ANS.J(HVE.J(itemShapelineViewModelef0), stageRadius, true, true);
                }
                else if (refereceShapeLineViewModelef0 != null)
                {
                    // Here b must be the From line or null for the To line to take the From line's
                    // X.
                    if (ReferenceEquals(b, refereceShapeLineViewModelef0) ||
                        b == null)
                    {
                        ITableItemRefShapeLine itemShapeLine = HVE.J(itemShapelineViewModelef0);
                        Position<double> tableePos = NCF.J(HVE.J(refereceShapeLineViewModelef0));
                        QCF.J(itemShapeLine, tableePos.X, true, true);
                    }
                }

                if (refereceShapeLineViewModelef0 != null)
                {
                    ITableItemRefShapeLine itemShapeLine = HVE.J(itemShapelineViewModelef0);
                    Position<double> refnceshapeline = NCF.J(HVE.J(refereceShapeLineViewModelef0));
                    ICF.J(itemShapeLine, refnceshapeline.Y, false, false);
                }

                if (refereceShapeLineViewModelef0 == null)
                {
                    if (ZBT.J(a) == ShapeMirrorType.MirrorOnVerticalAxis)
                    {
                        ANS.J(HVE.J(itemShapelineViewModelef0), stageRadius, true, true);
                        VNS.J(HVE.J(itemShapelineViewModelef0), stageRadius, false, false);
                    }
                }
            }
        }
    }
}
