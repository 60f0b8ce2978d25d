/*
 * Updates a single shape after its grading points, lines or marks change. For one grading point it
 * adjusts distances from the point's dimensionings and position dependencies, and runs a line or
 * mark size or position pass for any kind of adjustment left over. It also searches a grouping for
 * a partner point, updates a line's geometry together with its mirrored partner, runs the full
 * ordered shape update and resets or refreshes line and mark positions element by element. Most of
 * these steps read the shape from the field aud, so the public entry points set aud before
 * anything else runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Business logic for table refs and table ref shape lines.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// Adjusts the distances of one grading point in the given shape size and says whether
        /// anything moved. It first walks the point's dimensionings, then its position dependencies
        /// when MXS holds for the point. Two flags record which kind of adjustment has been
        /// handled. Any kind still unhandled at the end gets the size or position pass on the
        /// point's line or mark.
        /// </summary>
        private bool J(ITableItemGradingPointViewModel gradingPoint, IShapeSizeItemViewModel shapeSize, SingleShapeBusiness.DistanceBetweenGradingPoints adjustmentKind, bool propagate)
        {
            // The closure carries the shape size for the predicates built below, and it caches
            // each predicate on itself so it is built once per call.
            SingleShapeBusiness.FEV closure = new SingleShapeBusiness.FEV();
            closure.shapeSizeViewModel = shapeSize;
            // All three flags start from looked-up values. Changed gathers the result, and the two
            // handled flags steer both the dependency step and the closing fallback.
            bool changed = CUJ.J(82364) != 0;
            bool firstHandled = CUJ.J(82368) != 0;
            bool secondHandled = CUJ.J(82372) != 0;
            // A null point returns a looked-up value before any dimensioning is enumerated.
            if (gradingPoint == null)
            {
                return CUJ.J(82376) != 0;
            }

            // The dimensionings linked to the point are walked by hand, and the finally block
            // below disposes the enumerator even when an adjustment throws.
            IEnumerator<ITableItemDimensioningViewModel> dimensionings = TIE.J(JDF.J(CRE.J(aub), gradingPoint));
            try
            {
                while (MUJ.J(dimensionings))
                {
                    ITableItemDimensioningViewModel dimensioning = RIE.J(dimensionings);
                    // This test decides which of the two distance overloads receives the distance
                    // and which handled flag is set.
                    bool isFirstKind = WZE.J(dimensioning);
                    ISizeSpecificDimensioningViewModel sizeSpecific = Enumerable.FirstOrDefault<ISizeSpecificDimensioningViewModel>(
                        ZNE.J(dimensioning),
                        closure.ezb ?? (closure.ezb = new Func<ISizeSpecificDimensioningViewModel, bool>(closure.J)));
                    // A dimensioning with no entry accepted by the closure's predicate is skipped
                    // without setting any flag, so the fallback may still run for it.
                    if (sizeSpecific == null)
                    {
                        continue;
                    }

                    double value;
                    // The value is the first accepted measurement or formula plus the
                    // size-specific amount. The branch only picks the list and predicate.
                    // Enumerable.First throws InvalidOperationException when no entry matches, so
                    // a matching entry is a precondition here.
                    if (YZE.J(dimensioning))
                    {
                        var measurements = FBJ.J(JZE.J(dimensioning));
                        Func<ISizeSpecificMeasurementOrFormulaViewModel, bool> predicate =
                            closure.ezc ?? (closure.ezc = new Func<ISizeSpecificMeasurementOrFormulaViewModel, bool>(closure.J));
                        value = ZXF.J(Enumerable.First<ISizeSpecificMeasurementOrFormulaViewModel>(measurements, predicate)) + XNE.J(sizeSpecific);
                    }
                    else
                    {
                        var measurements = FBJ.J(DZE.J(dimensioning));
                        Func<ISizeSpecificMeasurementOrFormulaViewModel, bool> predicate =
                            closure.ezd ?? (closure.ezd = new Func<ISizeSpecificMeasurementOrFormulaViewModel, bool>(closure.WH));
                        value = ZXF.J(Enumerable.First<ISizeSpecificMeasurementOrFormulaViewModel>(measurements, predicate)) + XNE.J(sizeSpecific);
                    }

                    // A value that NNE matches against any of three looked-up constants is skipped
                    // entirely. The value is passed by reference to each check.
                    if (NNE.J(ref value, CUJ.acqt(82380)) || NNE.J(ref value, CUJ.acqt(82388)) || NNE.J(ref value, CUJ.acqt(82396)))
                    {
                        continue;
                    }

                    // Values below the threshold are replaced by a fixed looked-up value, which
                    // gives the distance a lower bound.
                    if (value < CUJ.acqt(82404))
                    {
                        value = CUJ.acqt(82412);
                    }

                    IEnumerator<IConcreteDimensioningViewModel> concreteDimensionings = AZE.J(VZE.J(dimensioning));
                    try
                    {
                        while (MUJ.J(concreteDimensionings))
                        {
                            IConcreteDimensioningViewModel concrete = PZE.J(concreteDimensionings);
                            // Only concrete dimensionings with one of their two ends on this
                            // point's key are used. All others are skipped.
                            if (CZE.J(concrete).Key != NRE.J(gradingPoint).Key
                                && HZE.J(concrete).Key != NRE.J(gradingPoint).Key)
                            {
                                continue;
                            }

                            ITableItemGradingPointViewModel otherPoint;
                            // The partner is the opposite end. If the point sits on the CZE end,
                            // the partner comes from EEE, otherwise from SEE.
                            if (CZE.J(concrete).Key == NRE.J(gradingPoint).Key)
                            {
                                otherPoint = EEE.J(concrete);
                            }
                            else
                            {
                                otherPoint = SEE.J(concrete);
                            }

                            // Each concrete dimensioning scales the shared value by its own
                            // factor. For example, a value of 2.0 with a factor of 1.5 gives a
                            // distance of 3.0.
                            double distance = value * KNE.J(concrete);
                            if (isFirstKind)
                            {
                                // The flag is set before the call, so a dimensioning that moves
                                // nothing still counts as handled and keeps the fallback from
                                // running for this kind.
                                firstHandled = CUJ.J(82420) != 0;
                                if (this.J(distance, gradingPoint, otherPoint, adjustmentKind))
                                {
                                    changed = CUJ.J(82424) != 0;
                                }
                            }
                            else
                            {
                                secondHandled = CUJ.J(82428) != 0;
                                // Only the second kind passes propagate on.
                                if (this.J(distance, gradingPoint, otherPoint, adjustmentKind, propagate))
                                {
                                    changed = CUJ.J(82432) != 0;
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (concreteDimensionings != null)
                        {
                            QUJ.J(concreteDimensionings);
                        }
                    }
                }
            }
            finally
            {
                if (dimensionings != null)
                {
                    QUJ.J(dimensionings);
                }
            }

            if (MXS.J(gradingPoint))
            {
                // ToList copies the filtered dependencies into a list before the loop, so the
                // adjustments made inside the loop do not run over a live query. The filter
                // delegate is built on first use and reused after that.
                List<IGradingPointDependencyViewModel>.Enumerator dependencies = BZE.J(Enumerable.ToList(Enumerable.Where<IGradingPointDependencyViewModel>(
                    QXE.J(gradingPoint),
                    SingleShapeBusiness.bu.ewt ?? (SingleShapeBusiness.bu.ewt = new Func<IGradingPointDependencyViewModel, bool>(SingleShapeBusiness.bu.etq.HH)))));
                try
                {
                    while (KZE.J(ref dependencies))
                    {
                        IGradingPointDependencyViewModel dependency = OZE.J(ref dependencies);
                        // The dependency's FXE kind picks the axis, just as the dimensioning's
                        // test does above.
                        bool isFirstKind = (int)FXE.J(dependency) == CUJ.J(82436);
                        ITableItemGradingPointViewModel dependentPoint = PEE.J(dependency);
                        if (dependentPoint == null)
                        {
                            continue;
                        }

                        if (isFirstKind)
                        {
                            // Because && binds tighter than ||, this runs when the first kind is
                            // still unhandled, or when the dependent point passes RQE and its
                            // reference fails DIE.
                            if (!firstHandled || RQE.J(dependentPoint) && !DIE.J(AEE.J(dependentPoint, UBT.J(aud))))
                            {
                                // A dependency is adjusted with a fixed looked-up distance rather
                                // than a dimensioning value.
                                if (this.J(CUJ.acqt(82440), gradingPoint, dependentPoint, adjustmentKind))
                                {
                                    changed = CUJ.J(82448) != 0;
                                }
                                firstHandled = CUJ.J(82452) != 0;
                            }
                        }
                        else if (!secondHandled || RQE.J(dependentPoint) && !VIE.J(AEE.J(dependentPoint, UBT.J(aud))))
                        {
                            // This mirrors the first-kind branch, but uses VIE and passes
                            // propagate.
                            if (this.J(CUJ.acqt(82456), gradingPoint, dependentPoint, adjustmentKind, propagate))
                            {
                                changed = CUJ.J(82464) != 0;
                            }
                            secondHandled = CUJ.J(82468) != 0;
                        }
                    }
                }
                finally
                {
                    dependencies.Dispose();
                }
            }

            // In the fallback, an unhandled second kind gets the size pass and an unhandled first
            // kind gets the position pass, with size running first. GYE separates marks from
            // lines.
            if (!secondHandled || !firstHandled)
            {
                ITableItemRefPositionInfoBaseViewModel refPosition = SYE.J(aub).GetRefPositionInfoBaseVm(gradingPoint, UBT.J(aud));
                if (!GYE.J(refPosition))
                {
                    ITableItemShapeLineViewModel shapeLine = (ITableItemShapeLineViewModel)refPosition;
                    if (!secondHandled && ProcessLineSize(shapeLine))
                    {
                        changed = CUJ.J(82472) != 0;
                    }
                    if (!firstHandled && ProcessLinePosition(shapeLine))
                    {
                        changed = CUJ.J(82476) != 0;
                    }
                }
                else
                {
                    ITableItemShapeMarkViewModel shapeMark = (ITableItemShapeMarkViewModel)refPosition;
                    if (!secondHandled && ProcessMarkSize(shapeMark))
                    {
                        changed = CUJ.J(82480) != 0;
                    }
                    if (!firstHandled && ProcessMarkPosition(shapeMark))
                    {
                        changed = CUJ.J(82484) != 0;
                    }
                }
            }

            return changed;
        }

        /// <summary>
        /// Searches the given grouping for a partner of the pair. It skips the pair themselves, and
        /// when either of the pair passes HEE it also skips candidates that pass HEE. It returns
        /// the first remaining candidate whose reference passes DIE, or VIE when byFirstCriterion
        /// is false, and null when none does. The pair overload earlier in the class calls this for
        /// the first point's grouping and then for the second's.
        /// </summary>
        private ITableItemGradingPointViewModel J(ITableItemGradingPointViewModel first, ITableItemGradingPointViewModel second, ITableItemGradingPointGroupingViewModel grouping, bool byFirstCriterion)
        {
            ITableItemGradingPointViewModel result = null;
            // The HEE results for the pair are worked out once, outside the loop.
            bool firstIsMarked = HEE.J(SYE.J(aub), first);
            bool secondIsMarked = HEE.J(SYE.J(aub), second);
            IEnumerator<ITableItemGradingPointViewModel> gradingPoints = UTE.J(OTE.J(grouping));
            try
            {
                while (MUJ.J(gradingPoints))
                {
                    ITableItemGradingPointViewModel candidate = CTE.J(gradingPoints);
                    if (candidate == first || candidate == second)
                    {
                        continue;
                    }

                    // The non-short-circuit | evaluates both flags, which changes nothing here.
                    // When neither of the pair passes HEE, candidates are not tested against it at
                    // all.
                    if ((firstIsMarked | secondIsMarked) && HEE.J(SYE.J(aub), candidate))
                    {
                        continue;
                    }

                    if (byFirstCriterion)
                    {
                        if (DIE.J(AEE.J(candidate, UBT.J(aud))))
                        {
                            result = candidate;
                            break;
                        }
                    }
                    else if (VIE.J(AEE.J(candidate, UBT.J(aud))))
                    {
                        result = candidate;
                        break;
                    }
                }
            }
            finally
            {
                if (gradingPoints != null)
                {
                    QUJ.J(gradingPoints);
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the shape after one of its lines changed. It finds the mirrored partner through
        /// the line's key, copies data to the partner when the behaviour changed and always resets
        /// the partner's position reference. It then runs the full shape update with the line's
        /// grading point and, when the behaviour changed, copies the line data via KXS.
        /// </summary>
        public void UpdateShapeLineGeometry(ITableItemShapeLineViewModel modifiedShapeLine, bool behaviorChanged)
        {
            SingleShapeBusiness.SEV closure = new SingleShapeBusiness.SEV();
            // aud has to be set from the line first, because acvn, the TableRefShapeLine lookups
            // and the full update all read it.
            aud = QYE.J(modifiedShapeLine);
            if (LDS.J(modifiedShapeLine))
            {
                modifiedShapeLine = SDS.J(modifiedShapeLine);
            }

            // This check runs after the LDS replacement, so a null result from SDS also throws.
            if (modifiedShapeLine == null)
            {
                throw WDY.J(HUJ.J(75797));
            }

            // acvn returns RPT's key when the shape holds no line with this key, so comparing
            // against it skips the mirror step.
            closure.mirroredKey = acvn(aud, NRE.J(modifiedShapeLine));
            if (closure.mirroredKey.Key != RPT.J().Key)
            {
                // The partner is the first line that the closure's predicate accepts. The closure
                // holds the mirrored key.
                ITableItemShapeLineViewModel mirroredShapeLine = Enumerable.FirstOrDefault<ITableItemShapeLineViewModel>(
                    JFE.J(YFE.J(aud)),
                    new Func<ITableItemShapeLineViewModel, bool>(closure.J));
                if (mirroredShapeLine != null)
                {
                    if (behaviorChanged)
                    {
                        // Data is copied to the partner only when the behaviour changed, but its
                        // position reference is set whenever a partner exists.
                        CopyRefShapeLineData(modifiedShapeLine, mirroredShapeLine);
                    }
                    SetLineElementPositionInfoRef(modifiedShapeLine, mirroredShapeLine, (SingleShapeBusiness.ReferenceFlags)CUJ.J(82488));
                }
            }

            ITableItemGradingPointViewModel gradingPoint = ZHX.J(modifiedShapeLine);
            // The full update receives the line's grading point, so it can locate the point's
            // reference in the shape's size.
            this.J(aud, behaviorChanged, CUJ.J(82492) != 0, CUJ.J(82496) != 0, gradingPoint);
            if (behaviorChanged)
            {
                KXS.J((ISingleShapeBusiness)(object)this, (CopyShapeLineDataKind)CUJ.J(82500), modifiedShapeLine);
            }
        }

        /// <summary>
        /// For each line of the given shape that the cached filter accepts, recalculates the body
        /// item of every knitting range placement through XTF.J(aub). It reads the shape from its
        /// parameter and does not set aud.
        /// </summary>
        public void WH(ISingleShapeViewModel singleShapeVm)
        {
            var shapeLines = JFE.J(YFE.J(singleShapeVm));
            Func<ITableItemShapeLineViewModel, bool> filter = SingleShapeBusiness.bu.ewu;
            if (filter == null)
            {
                filter = new Func<ITableItemShapeLineViewModel, bool>(SingleShapeBusiness.bu.etq.DC);
                SingleShapeBusiness.bu.ewu = filter;
            }

            // The filtered lines are copied into a list first, and the list enumerator is disposed
            // in the finally block.
            List<ITableItemShapeLineViewModel>.Enumerator lines = AVE.J(Enumerable.ToList(Enumerable.Where<ITableItemShapeLineViewModel>(shapeLines, filter)));
            try
            {
                while (MAE.J(ref lines))
                {
                    IEnumerator<IKnittingRangePlacementDataViewModel> placements = ZIE.J(VFE.J(PVE.J(ref lines)));
                    try
                    {
                        while (MUJ.J(placements))
                        {
                            IKnittingRangePlacementDataViewModel placement = NIE.J(placements);
                            XTF.J(aub).RecalculateBodyItem(placement, CUJ.J(82504) != 0);
                        }
                    }
                    finally
                    {
                        if (placements != null)
                        {
                            QUJ.J(placements);
                        }
                    }
                }
            }
            finally
            {
                lines.Dispose();
            }
        }

        /// <summary>
        /// Runs the full shape update for the given shape. The first block runs unless LSN reports
        /// one Ignore value for TEE.J(aub). It resets or refreshes line and mark positions, then
        /// updates dependencies and grouping flags, runs the line and operation steps, arranges
        /// marks, may repeat the whole update once with a null point, and updates the fabric piece
        /// start data. The second block, guarded by another Ignore value, builds the form and
        /// publishes its messages.
        /// </summary>
        internal void J(ISingleShapeViewModel singleShapeVm, bool behaviorChanged, bool updateDependencies, bool resetPositions, ITableItemGradingPointViewModel modifiedGradingPoint)
        {
            // aud is set before anything else, since every step below reads the shape from it.
            aud = singleShapeVm;
            if (!LSN.J(TEE.J(aub), (Lanvemex.Components.Business.Ignore)CUJ.J(82508)))
            {
                ITableItemRefPositionInfoBaseViewModel refPosition = null;
                if (modifiedGradingPoint != null)
                {
                    refPosition = SYE.J(aub).GetRefPositionInfoBaseVm(modifiedGradingPoint, UBT.J(aud));
                }

                // The adjust flag comes from HNS of the shape size data. When positions are reset
                // and it holds, it is replaced by a looked-up value.
                bool adjust = HNS.J(DDT.J(XBJ.J(AWX.J(aud))));
                if (resetPositions & adjust)
                {
                    adjust = CUJ.J(82512) != 0;
                }

                ITableItemShapeLineViewModel modifiedShapeLine = null;
                // Only a line reference (OQE) is passed on as the modified line. A mark leaves it
                // null.
                if (refPosition != null && OQE.J(refPosition))
                {
                    modifiedShapeLine = (ITableItemShapeLineViewModel)refPosition;
                }

                // Line and mark positions are reset or refreshed here, before the dependency
                // update and before CH(singleShapeVm) recomputes the grouping flags from them.
                CH(resetPositions, CUJ.J(82516) != 0);
                this.WH(updateDependencies, modifiedShapeLine);
                CH(singleShapeVm);
                // The filtered line list is built once and handed to both calls that surround the
                // operation steps.
                List<ITableItemShapeLineViewModel> shapeLines = Enumerable.ToList(Enumerable.Where<ITableItemShapeLineViewModel>(
                    JFE.J(YFE.J(aud)),
                    SingleShapeBusiness.bu.ewv ?? (SingleShapeBusiness.bu.ewv = new Func<ITableItemShapeLineViewModel, bool>(SingleShapeBusiness.bu.etq.JC))));
                this.J(shapeLines, CUJ.J(82520) != 0);
                List<TRV> operations = QPS.J();
                this.J(operations, CUJ.J(82524) != 0, null, CUJ.J(82528) != 0, adjust);
                IList<TRV> pendingOperations = this.WH(CUJ.J(82532) != 0, CUJ.J(82536) != 0, CUJ.J(82540) != 0);
                this.J(shapeLines, CUJ.J(82544) != 0);
                // The pending operations from WH get the modified line, the behaviour flag and the
                // adjust flag. The earlier operations list gets none of these.
                this.J(pendingOperations, CUJ.J(82548) != 0, modifiedShapeLine, behaviorChanged, adjust);
                PH();
                this.WH();
                acvu();
                CH(CUJ.J(82552) != 0, CUJ.J(82556) != 0);
                // A repeat is asked for only when positions are reset, HNS holds for the size data
                // and MPS gives zero after the step sublines were converted. The second run gets a
                // null grading point and looked-up flags.
                bool repeat = CUJ.J(82560) != 0;
                if (resetPositions && HNS.J(DDT.J(XBJ.J(AWX.J(aud)))))
                {
                    ConvertStepSublines(aud, CUJ.J(82564) != 0);
                    if (MPS.J(DDT.J(XBJ.J(AWX.J(aud)))) == 0)
                    {
                        repeat = CUJ.J(82568) != 0;
                    }
                }

                if (repeat)
                {
                    this.J(singleShapeVm, CUJ.J(82572) != 0, CUJ.J(82576) != 0, CUJ.J(82580) != 0, null);
                }

                // The fabric piece start data is updated after all the shape steps, and only
                // inside the first guarded block.
                XQE.J(aub).UpdateFabricPieceStartData(OBT.J(aud));
            }

            // The form creation is timed with a stopwatch that starts before the IShapeToForm
            // instance is fetched from the dependency injection factory and stops after all of its
            // messages are published.
            if (!LSN.J(TEE.J(aub), (Lanvemex.Components.Business.Ignore)CUJ.J(82584)))
            {
                System.Diagnostics.Stopwatch stopwatch = ZRN.J();
                XRN.J(stopwatch);
                IShapeToForm shapeToForm = Lanvemex.DependencyInjectionFactory.GetInstance<IShapeToForm>();
                WNS.J(shapeToForm, CUJ.J(82588) != 0);
                CCS.J(shapeToForm, CUJ.J(82592) != 0);
                BXS.J(shapeToForm, ZRE.J(aud), (FormCreationWorkingMode)CUJ.J(82596));
                IEnumerator<IEvidenceMessageBase> messages = UXS.J(OXS.J(shapeToForm));
                try
                {
                    while (MUJ.J(messages))
                    {
                        // Each evidence message is wrapped by YQT and published as an
                        // OutputWindowMessage through the event aggregator.
                        Lanvemex.Components.Infrastructure.EventAggregator.Publish<OutputWindowMessage>(YQT.J(GXS.J(messages)), CUJ.J(82600) != 0, HUJ.J(75886));
                    }
                }
                finally
                {
                    if (messages != null)
                    {
                        QUJ.J(messages);
                    }
                }
                PKN.J(stopwatch);
            }
        }

        /// <summary>
        /// Sets aud and runs only the reset or refresh of line and mark positions, without the rest
        /// of the update.
        /// </summary>
        internal void HH(ISingleShapeViewModel singleShapeVm, bool resetPositions, bool refresh)
        {
            aud = singleShapeVm;
            CH(resetPositions, refresh);
        }

        /// <summary>
        /// Recomputes two flags on each grading point grouping used in the shape. The list of
        /// groupings makes sure each grouping gets its looked-up starting values only once, on its
        /// first member, so later members cannot overwrite what earlier ones set. After that, every
        /// RQE member whose reference passes DIE sets the PNS flag, and every one that passes VIE
        /// sets the CNS flag.
        /// </summary>
        private void CH(ISingleShapeViewModel singleShapeVm)
        {
            // The shape size is read from the parameter's size data, not from aud.
            IShapeSizeItemViewModel shapeSize = PWX.J(XBJ.J(AWX.J(singleShapeVm)));
            List<ITableItemGradingPointViewModel> gradingPoints = Enumerable.ToList<ITableItemGradingPointViewModel>(ATE.J(OBT.J(singleShapeVm)));
            List<ITableItemGradingPointGroupingViewModel> groupings = PCF.J();
            List<ITableItemGradingPointViewModel>.Enumerator enumerator = MZE.J(gradingPoints);
            try
            {
                while (LZE.J(ref enumerator))
                {
                    ITableItemGradingPointViewModel gradingPoint = QZE.J(ref enumerator);
                    if (!RQE.J(gradingPoint))
                    {
                        continue;
                    }

                    ITableItemGradingPointGroupingViewModel grouping = PGE.J(gradingPoint);
                    if (grouping == null)
                    {
                        continue;
                    }

                    if (!HCF.J(groupings, grouping))
                    {
                        WCF.J(groupings, grouping);
                        PNS.J(grouping, CUJ.J(82604) != 0);
                        CNS.J(grouping, CUJ.J(82608) != 0);
                    }

                    ITableItemRefPositionInfoBaseViewModel refPosition = AEE.J(gradingPoint, shapeSize);
                    if (DIE.J(refPosition))
                    {
                        PNS.J(grouping, CUJ.J(82612) != 0);
                    }
                    if (VIE.J(refPosition))
                    {
                        CNS.J(grouping, CUJ.J(82616) != 0);
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        /// <summary>
        /// Walks every shape element, the two handled line locations and each line in them, in one
        /// of three modes: reset, refresh or neither (DNS). While doing so it carries two running
        /// offsets per element and location. It then treats the marks the same way. In refresh mode
        /// it finally updates the origin mark and the references of the points that depend on it.
        /// </summary>
        private void CH(bool resetPositions, bool refresh)
        {
            SingleShapeBusiness.LEV closure = new SingleShapeBusiness.LEV();
            int stitchMotiveKey = TRE.J(OBT.J(aud));
            IEnumerator<IShapeElementViewModel> shapeElements = FBT.J(SBT.J(aud));
            try
            {
                while (MUJ.J(shapeElements))
                {
                    IShapeElementViewModel shapeElement = EBT.J(shapeElements);
                    // The loop enumerates values built from the LineLocation type through a
                    // non-generic enumerator, which is disposed in the finally block below.
                    System.Collections.IEnumerator lineLocations = FAX.J(SAX.J(FOJ.J(typeof(LineLocation).TypeHandle)));
                    try
                    {
                        while (MUJ.J(lineLocations))
                        {
                            SingleShapeBusiness.IEV lineClosure = new SingleShapeBusiness.IEV();
                            lineClosure.lineLocation = (LineLocation)EAX.J(lineLocations);
                            // Only location 0 and one looked-up location are processed. Every
                            // other value is skipped.
                            if (lineClosure.lineLocation != 0 && lineClosure.lineLocation != (LineLocation)CUJ.J(82620))
                            {
                                continue;
                            }

                            // Both running offsets restart for each element and location. An
                            // element with a non-zero ZBT starts from its own JHX values.
                            double maxLeftPositionOffset = CUJ.acqt(82624);
                            double maxRightPositionOffset = CUJ.acqt(82632);
                            if (ZBT.J(shapeElement) != 0)
                            {
                                maxLeftPositionOffset = NNS.J(JHX.J(shapeElement));
                                maxRightPositionOffset = XNS.J(JHX.J(shapeElement));
                            }

                            // The lines come from the element, filtered by the closure that holds
                            // the current location.
                            IEnumerator<ITableItemShapeLineViewModel> shapeLines = CHX.J(Enumerable.Where<ITableItemShapeLineViewModel>(
                                AHX.J(shapeElement),
                                lineClosure.eze ?? (lineClosure.eze = new Func<ITableItemShapeLineViewModel, bool>(lineClosure.J))));
                            try
                            {
                                while (MUJ.J(shapeLines))
                                {
                                    ITableItemShapeLineViewModel shapeLine = HHX.J(shapeLines);
                                    if (resetPositions)
                                    {
                                        NUE.J(HVE.J(shapeLine));
                                        XUE.J(HVE.J(shapeLine));
                                        IEnumerator<ITableItemShapeLineViewModel> subLines = LME.J(BWX.J(shapeLine));
                                        try
                                        {
                                            while (MUJ.J(subLines))
                                            {
                                                ITableItemShapeLineViewModel subLine = HHX.J(subLines);
                                                // A subline is converted only when DWS and YWS are
                                                // zero, FCR of its UWX is above the threshold and
                                                // VDS holds.
                                                if (DWS.J(subLine) == 0
                                                    && YWS.J(subLine) == 0
                                                    && FCR.J(UWX.J(subLine)) > CUJ.acqt(82640)
                                                    && VDS.J(subLine))
                                                {
                                                    ITableItemStitchDensityViewModel stitchDensity = RKE.J(OBT.J(aud));
                                                    double scale = VDT.J(DDT.J(XBJ.J(AWX.J(aud))));
                                                    // The stitch count is the subline value divided by
                                                    // the size scale and multiplied by the stitch
                                                    // density value, rounded and cast. For example, 10 /
                                                    // 2 × 4 gives 20 before rounding. LCR then combines
                                                    // it with a looked-up bound.
                                                    int stitchCount = (int)FCR.J(FHZ.J(UWX.J(subLine) / scale * XKE.J(stitchDensity), (MidpointRounding)CUJ.J(82648)));
                                                    stitchCount = LCR.J(CUJ.J(82652), stitchCount);
                                                    // When TNS holds, the parent line stores the stitch
                                                    // count. Otherwise, if the parent's own value passes
                                                    // the threshold, it stores the ratio of subline to
                                                    // line times a constant. For example, 3 over 12
                                                    // gives 0.25 times that constant.
                                                    if (TNS.J(SME.J(shapeLine)))
                                                    {
                                                        RNS.J(SME.J(shapeLine), stitchCount);
                                                    }
                                                    else if (FCR.J(UWX.J(shapeLine)) > CUJ.acqt(82656))
                                                    {
                                                        YNS.J(SME.J(shapeLine), FCR.J(UWX.J(subLine) / UWX.J(shapeLine) * CUJ.acqt(82664)));
                                                    }
                                                    // After the conversion, the subline's value is set
                                                    // to a looked-up constant through OPS.
                                                    OPS.J(subLine, CUJ.acqt(82672));
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            if (subLines != null)
                                            {
                                                QUJ.J(subLines);
                                            }
                                        }
                                    }
                                    else if (refresh)
                                    {
                                        JNS.J(HVE.J(shapeLine));
                                        XUE.J(HVE.J(shapeLine));
                                        YYS.J(shapeLine, CUJ.J(82680) != 0);
                                    }
                                    else
                                    {
                                        DNS.J(HVE.J(shapeLine));
                                    }

                                    // The two running offsets are folded through AXV line by line.
                                    // In reset mode each line therefore receives the values
                                    // gathered up to and including itself.
                                    maxLeftPositionOffset = AXV.J(maxLeftPositionOffset, UWX.J(shapeLine), GWX.J(shapeElement), KWX.J(shapeLine));
                                    maxRightPositionOffset = AXV.J(maxRightPositionOffset, MWX.J(shapeLine));
                                    if (resetPositions)
                                    {
                                        OGE.J(HVE.J(shapeLine), maxLeftPositionOffset);
                                        UGE.J(HVE.J(shapeLine), maxRightPositionOffset);
                                    }
                                }
                            }
                            finally
                            {
                                if (shapeLines != null)
                                {
                                    QUJ.J(shapeLines);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The non-generic enumerator is disposed only when it implements
                        // IDisposable.
                        IDisposable disposable = lineLocations as IDisposable;
                        if (disposable != null)
                        {
                            QUJ.J(disposable);
                        }
                    }
                }
            }
            finally
            {
                if (shapeElements != null)
                {
                    QUJ.J(shapeElements);
                }
            }

            IEnumerator<ITableItemShapeMarkViewModel> shapeMarks = EWX.J(FWX.J(aud));
            try
            {
                while (MUJ.J(shapeMarks))
                {
                    ITableItemShapeMarkViewModel shapeMark = ZWX.J(shapeMarks);
                    // In reset mode, a mark's two offsets come from the CIR and WIR parts of its
                    // point.
                    if (resetPositions)
                    {
                        NUE.J(YLE.J(shapeMark));
                        ITableItemRefShapeMark positionMark = YLE.J(shapeMark);
                        System.Windows.Point markPoint = URS.J(shapeMark);
                        OGE.J(positionMark, CIR.J(ref markPoint));
                        ITableItemRefShapeMark resultMark = YLE.J(shapeMark);
                        // The point is read again before WIR, because CIR received it by
                        // reference.
                        markPoint = URS.J(shapeMark);
                        UGE.J(resultMark, WIR.J(ref markPoint));
                    }
                    else if (refresh)
                    {
                        JNS.J(YLE.J(shapeMark));
                        // In refresh mode, ANS runs only for marks that have a ZHX grading point
                        // for which TQE holds.
                        if (ZHX.J(shapeMark) != null && TQE.J(ZHX.J(shapeMark)))
                        {
                            ANS.J(YLE.J(shapeMark), stitchMotiveKey, CUJ.J(82684) != 0, CUJ.J(82688) != 0);
                        }
                    }
                    else
                    {
                        DNS.J(YLE.J(shapeMark));
                    }
                }
            }
            finally
            {
                if (shapeMarks != null)
                {
                    QUJ.J(shapeMarks);
                }
            }

            // The origin mark is kept on the closure, because the predicate below finds its
            // grading point through it.
            closure.originShapeMarkPointViewModel = JOF.J(aud);
            if (refresh && closure.originShapeMarkPointViewModel != null)
            {
                ANS.J(YLE.J(closure.originShapeMarkPointViewModel), stitchMotiveKey, CUJ.J(82692) != 0, CUJ.J(82696) != 0);
                VNS.J(YLE.J(closure.originShapeMarkPointViewModel), stitchMotiveKey, CUJ.J(82700) != 0, CUJ.J(82704) != 0);
                ITableItemGradingPointViewModel originGradingPoint = Enumerable.FirstOrDefault<ITableItemGradingPointViewModel>(
                    ATE.J(OBT.J(aud)),
                    new Func<ITableItemGradingPointViewModel, bool>(closure.J));
                if (originGradingPoint != null)
                {
                    IEnumerator<IGradingPointDependencyViewModel> dependencies = HIE.J(QXE.J(originGradingPoint));
                    try
                    {
                        while (MUJ.J(dependencies))
                        {
                            IGradingPointDependencyViewModel dependency = LXE.J(dependencies);
                            // Only dependencies of one looked-up ULE kind are followed.
                            if ((int)ULE.J(dependency) != CUJ.J(82708))
                            {
                                continue;
                            }

                            ITableItemGradingPointViewModel dependentPoint = PEE.J(dependency);
                            // Each flag comes either from a looked-up value, when FXE equals one
                            // kind, or from comparing FXE with a second kind.
                            bool updateFirst = (int)FXE.J(dependency) == CUJ.J(82712)
                                ? CUJ.J(82720) != 0
                                : (int)FXE.J(dependency) == CUJ.J(82716);
                            bool updateSecond = (int)FXE.J(dependency) == CUJ.J(82724)
                                ? CUJ.J(82732) != 0
                                : (int)FXE.J(dependency) == CUJ.J(82728);
                            ITableItemRefPositionInfoBaseViewModel refPosition = SYE.J(aub).GetRefPositionInfoBaseVm(dependentPoint, UBT.J(aud));
                            if (updateFirst)
                            {
                                VNS.J(HFE.J(refPosition), stitchMotiveKey, CUJ.J(82736) != 0, CUJ.J(82740) != 0);
                            }
                            if (updateSecond)
                            {
                                ANS.J(HFE.J(refPosition), stitchMotiveKey, CUJ.J(82744) != 0, CUJ.J(82748) != 0);
                            }

                            // Once its stitch values are set, the dependent reference gets the
                            // full line pass if it is a line (OQE). Otherwise GetCorrectPosition
                            // handles it as a mark.
                            if (OQE.J(refPosition))
                            {
                                ProcessLine((ITableItemShapeLineViewModel)refPosition);
                            }
                            else
                            {
                                GetCorrectPosition((ITableItemShapeMarkViewModel)refPosition);
                            }
                        }
                    }
                    finally
                    {
                        if (dependencies != null)
                        {
                            QUJ.J(dependencies);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point that hands all its arguments on to the full update unchanged.
        /// </summary>
        public void UpdateShapeLine(ISingleShapeViewModel singleShapeVm, bool behaviorChanged, bool updateDependencies, bool resetPositions, ITableItemGradingPointViewModel modifiedGradingPoint)
        {
            J(singleShapeVm, behaviorChanged, updateDependencies, resetPositions, modifiedGradingPoint);
        }

        /// <summary>
        /// Sets aud so that the mark arrangement works on this shape.
        /// </summary>
        public void UpdateGradingPointMarks(ISingleShapeViewModel singleShapeVm)
        {
            aud = singleShapeVm;
            PH();
        }

        /// <summary>
        /// The operations that acvl builds without an argument go to ArrangeShapeMarksDensity.
        /// </summary>
        internal void PH()
        {
            List<TRV> operations = acvl(null);
            ArrangeShapeMarksDensity(operations);
        }

        /// <summary>
        /// Sets aud before acvu runs, since acvu reads the shape through the parameterless J.
        /// </summary>
        internal bool acvm(ISingleShapeViewModel singleShapeVm)
        {
            aud = singleShapeVm;
            return acvu();
        }

        private bool acvu()
        {
            return this.J();
        }

        /// <summary>
        /// Each access looks the table up through aud again, so it always reflects the shape most
        /// recently set.
        /// </summary>
        private ITableRefShapeLine TableRefShapeLine
        {
            get { return TFE.J(YFE.J(aud)); }
        }

        /// <summary>
        /// Like TableRefShapeLine, this is looked up through aud on every access.
        /// </summary>
        private ITableRefShapeMark TableRefShapeMark
        {
            get { return PUE.J(DWY.J(aud)); }
        }
    }
}
