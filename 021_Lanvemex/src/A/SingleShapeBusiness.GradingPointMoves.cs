/*
 * Moves grading points of a shape, either repositioning two of them by amounts derived from a
 * requested length and their current gap, or shifting listed points by fixed deltas. The distance
 * method resolves each point to a line or mark reference and orders the pair by a coordinate. It
 * then compares length with the gap ZXS.J reports and moves one or both points through the
 * origin-based positioning overload. Grouped points go through LastHandleGradingPointMove, and
 * shared line points get a partner follow-up at the end. The point-moving entry passes each
 * reference to the mark or line mover, skipping some points whose counterpart is also listed or
 * whose partner the lookup finds. All methods read the current shape from the field aud, which
 * that entry assigns on every call and the partner lookup fills only when it is null.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;
using System.Linq;

namespace A
{
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// Repositions two grading points from length and reports through the returned flag whether
        /// a step marked a change. useBasePosition makes the compared values come from NCF instead
        /// of EXS. adjustType is compared with several CUJ constants to choose early exits and
        /// whether one or both points move. Group handling may replace difference before the
        /// general moves run. Size processing and the partner follow-up always come after all
        /// moves.
        /// </summary>
        private bool J(double length, ITableItemGradingPointViewModel firstPoint, ITableItemGradingPointViewModel secondPoint, SingleShapeBusiness.DistanceBetweenGradingPoints adjustType, bool useBasePosition)
        {
            // changed is only ever overwritten from further CUJ constants at the steps that report
            // a move, so the return value is whatever the last such step assigned.
            bool changed = CUJ.J(81848) != 0;
            // sizeIndex is taken from the shape in aud and passed to every coordinate read and
            // write below, so all of them act on the same index.
            int sizeIndex = TRE.J(OBT.J(aud));
            ITableItemShapeLineViewModel firstLine = null;
            ITableItemShapeLineViewModel secondLine = null;
            IShapeElementViewModel firstElement = null;
            IShapeElementViewModel secondElement = null;
            ITableItemShapeMarkViewModel firstMark = null;
            ITableItemShapeMarkViewModel secondMark = null;
            ITableItemRefPositionInfoBaseViewModel firstRef, secondRef;
            ITableItemRefPositionInfoBaseViewModel lowerRef = null;
            ITableItemRefPositionInfoBaseViewModel upperRef = null;
            // Both references are resolved against UBT.J(aud), so the field aud decides which
            // shape the two points are looked up on.
            firstRef = SYE.J(aub).GetRefPositionInfoBaseVm(firstPoint, UBT.J(aud));
            secondRef = SYE.J(aub).GetRefPositionInfoBaseVm(secondPoint, UBT.J(aud));
            // A reference that fails OQE.J is cast to the mark interface; the explicit cast throws
            // InvalidCastException for a non-null object implementing neither interface.
            if (OQE.J(firstRef))
            {
                firstLine = (ITableItemShapeLineViewModel)firstRef;
                firstElement = WRE.J(firstLine);
            }
            else
            {
                firstMark = (ITableItemShapeMarkViewModel)firstRef;
            }
            if (OQE.J(secondRef))
            {
                secondLine = (ITableItemShapeLineViewModel)secondRef;
                secondElement = WRE.J(secondLine);
            }
            else
            {
                secondMark = (ITableItemShapeMarkViewModel)secondRef;
            }
            // Only points that resolved to a line are kept here, so the HEE.J checks and the
            // partner follow-up at the end apply to line points only.
            ITableItemGradingPointViewModel firstLinePoint = firstLine != null ? firstPoint : null;
            ITableItemGradingPointViewModel secondLinePoint = secondLine != null ? secondPoint : null;
            bool firstIsShared = HEE.J(SYE.J(aub), firstLinePoint);
            bool secondIsShared = HEE.J(SYE.J(aub), secondLinePoint);
            // The expression yields CUJ.J(81852) when the first line point exists and
            // firstIsShared holds, else 1 when the second qualifies, else 0, and anyShared is true
            // for any non-zero result. Example: first point on a mark, second a line point passing
            // HEE.J, gives 1, so anyShared is true.
            bool anyShared = (firstLinePoint != null & firstIsShared ? CUJ.J(81852) : secondLinePoint != null & secondIsShared ? 1 : 0) != 0;
            // The default tolerance is replaced only when RKE.J for the shape is non-null, which
            // also guards the division by YKE.J of that value.
            double tolerance = CUJ.acqt(81856);
            if (RKE.J(OBT.J(aud)) != null)
            {
                // Example: a VDT.J chain of 10 and YKE.J of 4 give 2.5, which is then divided by
                // CUJ.acqt(81864) to form the tolerance used by AXV.J.
                tolerance = VDT.J(DDT.J(XBJ.J(AWX.J(aud)))) / YKE.J(RKE.J(OBT.J(aud))) / CUJ.acqt(81864);
            }
            double firstValue, secondValue;
            if (useBasePosition)
            {
                firstValue = IVF.J(NCF.J(HFE.J(firstRef)), sizeIndex);
                secondValue = IVF.J(NCF.J(HFE.J(secondRef)), sizeIndex);
            }
            else
            {
                firstValue = IVF.J(EXS.J(HFE.J(firstRef)), sizeIndex);
                secondValue = IVF.J(EXS.J(HFE.J(secondRef)), sizeIndex);
            }
            bool nearlyEqual = AXV.J(firstValue, secondValue, tolerance);
            // Example: values 3 and 5 make the left side 0, so firstOnTop holds only when
            // CUJ.J(81872) is 0; values 7 and 5 make it 1.
            bool firstOnTop = (!(firstValue <= secondValue) ? 1 : 0) == CUJ.J(81872);
            ITableItemGradingPointViewModel lowerPoint = null;
            ITableItemGradingPointViewModel upperPoint = null;
            // For values AXV.J accepts as equal, the order comes from HEE.J instead of comparing
            // values: a shared first line point becomes upper, otherwise the second does. When the
            // first line point is null, nothing is assigned here.
            if (nearlyEqual & anyShared && !useBasePosition)
            {
                if (firstLinePoint != null)
                {
                    if (HEE.J(SYE.J(aub), firstLinePoint))
                    {
                        upperRef = firstRef;
                        lowerRef = secondRef;
                        upperPoint = firstPoint;
                        lowerPoint = secondPoint;
                    }
                    else
                    {
                        upperRef = secondRef;
                        lowerRef = firstRef;
                        upperPoint = secondPoint;
                        lowerPoint = firstPoint;
                    }
                }
            }
            else if (firstOnTop)
            {
                upperRef = firstRef;
                lowerRef = secondRef;
                upperPoint = firstPoint;
                lowerPoint = secondPoint;
            }
            else
            {
                upperRef = secondRef;
                lowerRef = firstRef;
                upperPoint = secondPoint;
                lowerPoint = firstPoint;
            }
            // Reached, for example, when the branch above ran with no first line point, so no
            // reference was chosen and no move is attempted.
            if (upperRef == null && lowerRef == null)
            {
                return CUJ.J(81876) != 0;
            }
            // Example: length 12 and a measured gap of 10 give difference 2; length 9 gives -1,
            // which the moves below turn into motion the other way.
            double currentDistance = ZXS.J(HFE.J(upperRef), HFE.J(lowerRef), sizeIndex);
            double difference = length - currentDistance;
            // For this adjust type, a difference that AXV.J rejects against the VDT.J/YKE.J ratio
            // ends the method. Unlike the tolerance above, this ratio is not divided by
            // CUJ.acqt(81864).
            if ((int)adjustType == CUJ.J(81880))
            {
                if (!AXV.J(difference, CUJ.acqt(81884), VDT.J(DDT.J(XBJ.J(AWX.J(aud)))) / YKE.J(RKE.J(OBT.J(aud)))))
                {
                    return CUJ.J(81892) != 0;
                }
            }
            // PGE.J gives each point's group. The group block runs before the general moves and
            // can reset difference, which those moves then use.
            ITableItemGradingPointGroupingViewModel upperGroup = PGE.J(upperPoint);
            ITableItemGradingPointGroupingViewModel lowerGroup = PGE.J(lowerPoint);
            if (upperGroup != null || lowerGroup != null)
            {
                ITableItemGradingPointViewModel groupPoint;
                IEnumerator<ITableItemGradingPointViewModel> enumerator;
                // Both points share one group; groupPoint is the first member from OTE.J that
                // passes PH, or null when none does.
                if (upperGroup != null && lowerGroup != null && upperGroup == lowerGroup)
                {
                    groupPoint = OTE.J(upperGroup).FirstOrDefault<ITableItemGradingPointViewModel>(PH);
                    if ((int)adjustType == CUJ.J(81896) || groupPoint != null)
                    {
                        // A true result makes changed and difference take CUJ constants, so the
                        // later branches that use difference no longer see length minus the
                        // measured gap.
                        if (LastHandleGradingPointMove(upperPoint, lowerPoint, CUJ.J(81900) != 0, length, upperRef, lowerRef, sizeIndex))
                        {
                            changed = CUJ.J(81904) != 0;
                            difference = CUJ.acqt(81908);
                        }
                        // Every member reference in the group gets FHF.J, and only the references
                        // of the two measured points also get NXS.J. QUJ.J on the enumerator sits
                        // in finally so it runs even if the loop throws.
                        if (VIE.J(upperRef) || (VIE.J(lowerRef) || groupPoint != null && VIE.J(AEE.J(groupPoint, UBT.J(aud)))))
                        {
                            enumerator = UTE.J(OTE.J(upperGroup));
                            try
                            {
                                while (MUJ.J(enumerator))
                                {
                                    ITableItemGradingPointViewModel member = CTE.J(enumerator);
                                    ITableItemRefPositionInfoBaseViewModel memberRef = AEE.J(member, UBT.J(aud));
                                    FHF.J(memberRef, CUJ.J(81916) != 0);
                                    if (member == lowerPoint || member == upperPoint)
                                    {
                                        NXS.J(memberRef, CUJ.J(81920) != 0);
                                    }
                                }
                            }
                            finally
                            {
                                if (enumerator != null)
                                {
                                    QUJ.J(enumerator);
                                }
                            }
                        }
                    }
                }
                else if (upperGroup != lowerGroup)
                {
                    ITableItemGradingPointViewModel lowerPartner = null;
                    ITableItemGradingPointViewModel upperPartner = null;
                    if (upperGroup != null)
                    {
                        upperPartner = this.J(lowerPoint, upperPoint, upperGroup, CUJ.J(81924) != 0);
                    }
                    if (lowerGroup != null)
                    {
                        lowerPartner = this.J(lowerPoint, upperPoint, lowerGroup, CUJ.J(81928) != 0);
                    }
                    // Only one side is handled: the lower side when upperRef passes VIE.J and the
                    // lower point is grouped, otherwise the upper side under the mirrored
                    // conditions. Without a partner, the reference only gets NXS.J.
                    if (VIE.J(upperRef) && lowerGroup != null)
                    {
                        if (lowerPartner == null)
                        {
                            NXS.J(lowerRef, CUJ.J(81932) != 0);
                        }
                        else
                        {
                            // This call gets difference rather than length and the opposite point
                            // as last argument; a true result resets changed and difference as in
                            // the same-group case.
                            if (LastHandleGradingPointMove(lowerPoint, lowerPartner, CUJ.J(81936) != 0, difference, lowerRef, sizeIndex, upperPoint))
                            {
                                changed = CUJ.J(81940) != 0;
                                difference = CUJ.acqt(81944);
                            }
                            // Unlike the same-group loop, NXS.J goes only to the lower point's
                            // reference here, while FHF.J still reaches every member.
                            enumerator = UTE.J(OTE.J(lowerGroup));
                            try
                            {
                                while (MUJ.J(enumerator))
                                {
                                    ITableItemGradingPointViewModel member = CTE.J(enumerator);
                                    ITableItemRefPositionInfoBaseViewModel memberRef = AEE.J(member, UBT.J(aud));
                                    FHF.J(memberRef, CUJ.J(81952) != 0);
                                    if (member == lowerPoint)
                                    {
                                        NXS.J(memberRef, CUJ.J(81956) != 0);
                                    }
                                }
                            }
                            finally
                            {
                                if (enumerator != null)
                                {
                                    QUJ.J(enumerator);
                                }
                            }
                        }
                    }
                    else if (VIE.J(lowerRef) && upperGroup != null)
                    {
                        if (upperPartner == null)
                        {
                            NXS.J(upperRef, CUJ.J(81960) != 0);
                        }
                        else
                        {
                            if (LastHandleGradingPointMove(upperPoint, upperPartner, CUJ.J(81964) != 0, difference, upperRef, sizeIndex, lowerPoint))
                            {
                                changed = CUJ.J(81968) != 0;
                                difference = CUJ.acqt(81972);
                            }
                            // Mirror of the lower-side loop: every member gets FHF.J, and only the
                            // upper point's reference gets NXS.J.
                            enumerator = UTE.J(OTE.J(upperGroup));
                            try
                            {
                                while (MUJ.J(enumerator))
                                {
                                    ITableItemGradingPointViewModel member = CTE.J(enumerator);
                                    ITableItemRefPositionInfoBaseViewModel memberRef = AEE.J(member, UBT.J(aud));
                                    FHF.J(memberRef, CUJ.J(81980) != 0);
                                    if (member == upperPoint)
                                    {
                                        NXS.J(memberRef, CUJ.J(81984) != 0);
                                    }
                                }
                            }
                            finally
                            {
                                if (enumerator != null)
                                {
                                    QUJ.J(enumerator);
                                }
                            }
                        }
                    }
                }
            }
            // The first two branches cover exactly one reference passing VIE.J. The third can
            // therefore only be entered when neither passes, because the both-pass case fails its
            // first test.
            if (VIE.J(upperRef) && !VIE.J(lowerRef))
            {
                // The lower point is placed through the origin-based overload, with upperRef's NCF
                // position as origin and length as value. The mirror branch uses lowerRef's origin
                // and -length, so the sign follows the side that moves. changed is set either way.
                this.J(lowerPoint, upperPoint, CUJ.J(81988) != 0, NCF.J(HFE.J(upperRef)), length, lowerRef, sizeIndex, CUJ.J(81992) != 0, CUJ.J(81996) != 0);
                changed = CUJ.J(82000) != 0;
            }
            else if (VIE.J(lowerRef) && !VIE.J(upperRef))
            {
                this.J(upperPoint, lowerPoint, CUJ.J(82004) != 0, NCF.J(HFE.J(lowerRef)), -length, upperRef, sizeIndex, CUJ.J(82008) != 0, CUJ.J(82012) != 0);
                changed = CUJ.J(82016) != 0;
            }
            else if ((!VIE.J(lowerRef) || !VIE.J(upperRef)) && (int)adjustType == CUJ.J(82020))
            {
                if (!AXV.J(difference, CUJ.acqt(82024), CUJ.acqt(82032)))
                {
                    // When WPS.J differs between the references, only the one where it is false
                    // moves, by the full difference (lower) or -difference (upper). When it is
                    // equal, both move by difference divided by a CUJ.acqt constant, with opposite
                    // signs. Example: difference 2 gives the lower 2/c and the upper -2/c.
                    if (WPS.J(lowerRef) != WPS.J(upperRef))
                    {
                        if (!WPS.J(lowerRef))
                        {
                            this.J(lowerPoint, upperPoint, CUJ.J(82040) != 0, NCF.J(HFE.J(lowerRef)), difference, lowerRef, sizeIndex, CUJ.J(82044) != 0, CUJ.J(82048) != 0);
                        }
                        else
                        {
                            this.J(upperPoint, lowerPoint, CUJ.J(82052) != 0, NCF.J(HFE.J(upperRef)), -difference, upperRef, sizeIndex, CUJ.J(82056) != 0, CUJ.J(82060) != 0);
                        }
                    }
                    else
                    {
                        this.J(lowerPoint, upperPoint, CUJ.J(82064) != 0, NCF.J(HFE.J(lowerRef)), difference / CUJ.acqt(82068), lowerRef, sizeIndex, CUJ.J(82076) != 0, CUJ.J(82080) != 0);
                        this.J(upperPoint, lowerPoint, CUJ.J(82084) != 0, NCF.J(HFE.J(upperRef)), -difference / CUJ.acqt(82088), upperRef, sizeIndex, CUJ.J(82096) != 0, CUJ.J(82100) != 0);
                    }
                    changed = CUJ.J(82104) != 0;
                }
            }
            else if ((int)adjustType == CUJ.J(82108) || this.J(lowerPoint, upperPoint, CUJ.J(82112) != 0) != null)
            {
                if (!VIE.J(upperRef))
                {
                    if (!VIE.J(lowerRef))
                    {
                        this.J(lowerPoint, upperPoint, CUJ.J(82116) != 0, NCF.J(HFE.J(lowerRef)), difference / CUJ.acqt(82120), lowerRef, sizeIndex, CUJ.J(82128) != 0, CUJ.J(82132) != 0);
                        this.J(upperPoint, lowerPoint, CUJ.J(82136) != 0, NCF.J(HFE.J(upperRef)), -difference / CUJ.acqt(82140), upperRef, sizeIndex, CUJ.J(82148) != 0, CUJ.J(82152) != 0);
                    }
                }
            }
            // The WH call with both points, both references and sizeIndex can mark the result as
            // changed.
            if (this.WH(firstPoint, secondPoint, upperRef, lowerRef, sizeIndex, CUJ.J(82156) != 0))
            {
                changed = CUJ.J(82160) != 0;
            }
            // Size processing runs after any marked change or when either reference passes VIE.J.
            // firstMark is set only when OQE.J rejected the reference and firstLine only when it
            // accepted it. A reference that passes GYE.J but was typed as a line is therefore not
            // processed.
            if (changed || (VIE.J(lowerRef) || VIE.J(upperRef)))
            {
                if (GYE.J(firstRef))
                {
                    if (firstMark != null)
                    {
                        ProcessMarkSize(firstMark);
                    }
                }
                else if (firstLine != null)
                {
                    ProcessLineSize(firstLine);
                }
                if (GYE.J(secondRef))
                {
                    if (secondMark != null)
                    {
                        ProcessMarkSize(secondMark);
                    }
                }
                else if (secondLine != null)
                {
                    ProcessLineSize(secondLine);
                }
            }
            // WH runs for both points whether or not anything changed.
            this.WH(firstPoint, CUJ.J(82164) != 0);
            this.WH(secondPoint, CUJ.J(82168) != 0);
            // For a line point that still passes HEE.J, the other shared point found by the lookup
            // below is moved with XXS.J. This is the same call the origin-based overload makes
            // when its axis flag is off. The origin is firstRef's NCF position and the value is
            // CUJ.acqt(82176).
            if (!GYE.J(firstRef))
            {
                if (!NHX.J(firstPoint) && firstLinePoint != null)
                {
                    // HEE.J is evaluated again instead of reusing firstIsShared, so it sees the
                    // state after all the moves above.
                    bool firstStillShared = HEE.J(SYE.J(aub), firstLinePoint);
                    if (firstElement != null & firstStillShared)
                    {
                        if (ZBT.J(firstElement) == 0)
                        {
                            if (DIE.J(firstRef))
                            {
                                ITableItemGradingPointViewModel firstPartner = this.J(firstElement, firstLinePoint);
                                if (firstPartner != null)
                                {
                                    ITableItemRefPositionInfoBaseViewModel firstPartnerRef = SYE.J(aub).GetRefPositionInfoBaseVm(firstPartner, UBT.J(aud));
                                    bool firstLinked = VIE.J(firstRef);
                                    // firstLinked starts from VIE.J(firstRef) and is replaced by
                                    // CUJ.J(82172) only when RQE.J holds and both points belong to
                                    // the same PGE.J group.
                                    if (RQE.J(firstPoint))
                                    {
                                        if (PGE.J(firstPoint) == PGE.J(firstPartner))
                                        {
                                            firstLinked = CUJ.J(82172) != 0;
                                        }
                                    }
                                    XXS.J(HFE.J(firstPartnerRef), NCF.J(HFE.J(firstRef)), CUJ.acqt(82176), sizeIndex, firstLinked, CUJ.J(82184) != 0);
                                }
                            }
                        }
                    }
                }
            }
            // The second point gets the same checks independently of the first, so both partners
            // can move in one call.
            if (!GYE.J(secondRef))
            {
                if (!NHX.J(secondPoint) && secondLinePoint != null)
                {
                    bool secondStillShared = HEE.J(SYE.J(aub), secondLinePoint);
                    if (secondElement != null & secondStillShared)
                    {
                        if (ZBT.J(secondElement) == 0)
                        {
                            if (DIE.J(secondRef))
                            {
                                ITableItemGradingPointViewModel secondPartner = this.J(secondElement, secondLinePoint);
                                if (secondPartner != null)
                                {
                                    ITableItemRefPositionInfoBaseViewModel secondPartnerRef = SYE.J(aub).GetRefPositionInfoBaseVm(secondPartner, UBT.J(aud));
                                    bool secondLinked = VIE.J(secondRef);
                                    if (RQE.J(secondPoint))
                                    {
                                        if (PGE.J(secondPoint) == PGE.J(secondPartner))
                                        {
                                            secondLinked = CUJ.J(82188) != 0;
                                        }
                                    }
                                    XXS.J(HFE.J(secondPartnerRef), NCF.J(HFE.J(secondRef)), CUJ.acqt(82192), sizeIndex, secondLinked, CUJ.J(82200) != 0);
                                }
                            }
                        }
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// Returns the first point of the shape in aud, other than excludedPoint, that passes HEE.J
        /// and for which some line of element passes match.J, or null when none does. It fills aud
        /// from SWX.J(element) only when aud is null. The move entry below calls it on the instance
        /// VTE.J(aub) returns.
        /// </summary>
        internal ITableItemGradingPointViewModel J(IShapeElementViewModel element, ITableItemGradingPointViewModel excludedPoint)
        {
            if (aud == null)
            {
                aud = SWX.J(element);
            }
            // Candidates are collected first, so the result is the earliest qualifying point in
            // the order PTE.J yields; a point listed twice only adds a repeated check.
            List<ITableItemGradingPointViewModel> candidates = QLE.J();
            IEnumerator<ITableItemGradingPointViewModel> enumerator = PTE.J(ATE.J(OBT.J(aud)));
            ITableItemGradingPointViewModel point;
            try
            {
                while (MUJ.J(enumerator))
                {
                    point = CTE.J(enumerator);
                    if (HEE.J(SYE.J(aub), point) && point != excludedPoint)
                    {
                        FLE.J(candidates, point);
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    QUJ.J(enumerator);
                }
            }
            System.Collections.Generic.List<ITableItemGradingPointViewModel>.Enumerator candidateEnumerator = MZE.J(candidates);
            try
            {
                while (LZE.J(ref candidateEnumerator))
                {
                    // A fresh EEV per candidate carries that point into the predicate;
                    // FirstOrDefault stops at the first matching line and yields null when none
                    // matches.
                    EEV match = new EEV();
                    match.point = QZE.J(ref candidateEnumerator);
                    if (AHX.J(element).FirstOrDefault<ITableItemShapeLineViewModel>(match.J) != null)
                    {
                        return match.point;
                    }
                }
            }
            finally
            {
                // The List enumerator is a struct passed by ref, so LZE.J and QZE.J advance this
                // same instance. Dispose in finally also runs after the early return inside the
                // loop.
                candidateEnumerator.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Moves one point's reference to value and then shifts the point list by how far that
        /// really moved it. With the flag set it reads XCF, writes with JXS.J and shifts along
        /// offset.X; otherwise it reads IVF, writes with SXS.J and shifts along offset.Y. Unlike
        /// the overload below, it passes null where that one passes partners and has no skipMove.
        /// </summary>
        private void J(ITableItemGradingPointViewModel point, ITableItemGradingPointViewModel partner, bool horizontal, double value, ITableItemRefPositionInfoBaseViewModel reference, int sizeIndex, bool linked)
        {
            IList<ITableItemGradingPointViewModel> points = QLE.J();
            LVF.J(points, point);
            this.J(aud, points, horizontal, null, CUJ.J(82204) != 0, null);
            // before is read after the J call on aud, so that call's effect is part of before and
            // is left out of delta.
            double before = horizontal ? XCF.J(NCF.J(HFE.J(reference)), sizeIndex) : IVF.J(NCF.J(HFE.J(reference)), sizeIndex);
            if (horizontal)
            {
                JXS.J(HFE.J(reference), value, sizeIndex, linked, CUJ.J(82208) != 0);
            }
            else
            {
                SXS.J(HFE.J(reference), value, sizeIndex, linked, CUJ.J(82212) != 0);
            }
            // Example: before 4.0 and after 5.5 give delta 1.5, so offset is (1.5, 0) with the
            // flag set and (0, 1.5) without, because default(Position<double>) leaves the other
            // field 0. A delta AXV.J accepts within CUJ.acqt(82224) triggers no shift.
            double delta = (horizontal ? XCF.J(NCF.J(HFE.J(reference)), sizeIndex) : IVF.J(NCF.J(HFE.J(reference)), sizeIndex)) - before;
            if (!AXV.J(delta, CUJ.acqt(82216), CUJ.acqt(82224)))
            {
                // SVF.J is applied with the point, and again with partner when FXS.J finds it in
                // the list, before the list is shifted.
                SVF.J(points, point);
                if (FXS.J(points, partner))
                {
                    SVF.J(points, partner);
                }
                Position<double> offset;
                offset = default(Position<double>);
                if (horizontal)
                {
                    offset.X = delta;
                }
                else
                {
                    offset.Y = delta;
                }
                this.J(aud, points, offset.X, offset.Y, CUJ.J(82232) != 0);
            }
        }

        /// <summary>
        /// The distance method and the pair helper route their origin-based moves through this
        /// overload. It follows the same read, write and shift sequence as the one above, but LXS.J
        /// or XXS.J write from origin and the J call on aud receives the partner list.
        /// </summary>
        private void J(ITableItemGradingPointViewModel point, ITableItemGradingPointViewModel partner, bool horizontal, Position<double> origin, double value, ITableItemRefPositionInfoBaseViewModel reference, int sizeIndex, bool linked, bool skipMove = false)
        {
            IList<ITableItemGradingPointViewModel> points = QLE.J();
            IList<ITableItemGradingPointViewModel> partners = QLE.J();
            LVF.J(points, point);
            LVF.J(partners, partner);
            this.J(aud, points, horizontal, partners, CUJ.J(82236) != 0, null);
            double before = horizontal ? XCF.J(NCF.J(HFE.J(reference)), sizeIndex) : IVF.J(NCF.J(HFE.J(reference)), sizeIndex);
            if (horizontal)
            {
                LXS.J(HFE.J(reference), origin, value, sizeIndex, linked, CUJ.J(82240) != 0);
            }
            else
            {
                XXS.J(HFE.J(reference), origin, value, sizeIndex, linked, CUJ.J(82244) != 0);
            }
            double delta = (horizontal ? XCF.J(NCF.J(HFE.J(reference)), sizeIndex) : IVF.J(NCF.J(HFE.J(reference)), sizeIndex)) - before;
            // skipMove only suppresses the follow-up shift; by then LXS.J or XXS.J has already
            // moved the reference.
            if (!AXV.J(delta, CUJ.acqt(82248), CUJ.acqt(82256)) && !skipMove)
            {
                SVF.J(points, point);
                if (FXS.J(points, partner))
                {
                    SVF.J(points, partner);
                }
                Position<double> offset;
                offset = default(Position<double>);
                if (horizontal)
                {
                    offset.X = delta;
                }
                else
                {
                    offset.Y = delta;
                }
                this.J(aud, points, offset.X, offset.Y, CUJ.J(82264) != 0);
            }
        }

        /// <summary>
        /// The readable name under which MoveGradingPoints (SingleShapeBusiness.MirrorAndCopy.cs) moves the points; hands on to J below.
        /// </summary>
        public void MoveGradingPointsBy(ISingleShapeViewModel shape, IList<ITableItemGradingPointViewModel> points, double deltaX, double deltaY, bool moveAttachments)
        {
            this.J(shape, points, deltaX, deltaY, moveAttachments);
        }

        /// <summary>
        /// 调整指定形状上的格点
        /// </summary>
        /// <param name="shape">形状视图模型</param>
        /// <param name="points">格点视图模型</param>
        /// <param name="deltaX">横坐标增量</param>
        /// <param name="deltaY">纵坐标增量</param>
        internal void J(ISingleShapeViewModel shape, IList<ITableItemGradingPointViewModel> points, double deltaX, double deltaY, bool moveAttachments)
        {
            // aud stays set after this call, so later calls of the other methods in this class
            // read this shape.
            aud = shape;
            IEnumerator<ITableItemGradingPointViewModel> enumerator = PTE.J(points);
            try
            {
                while (MUJ.J(enumerator))
                {
                    ITableItemGradingPointViewModel point = CTE.J(enumerator);
                    bool belongs = SYE.J(aub).IsShapeMatch(point, UBT.J(aud));
                    ITableItemGradingPointViewModel counterpart = FTE.J(SYE.J(aub), point);
                    // When NHX.J holds for a point that IsShapeMatch rejects and its FTE.J
                    // counterpart is also in the list, the point is skipped and that counterpart
                    // gets its own iteration.
                    if (NHX.J(point))
                    {
                        if (!belongs && FXS.J(points, counterpart))
                        {
                            continue;
                        }
                    }
                    ITableItemRefPositionInfoBaseViewModel reference = SYE.J(aub).GetRefPositionInfoBaseVm(point, UBT.J(aud));
                    // A line point that passes RQE.J and HEE.J but does not match the shape is
                    // skipped when the lookup above, run on the VTE.J(aub) instance, finds it a
                    // partner.
                    if (!GYE.J(reference))
                    {
                        if (RQE.J(point))
                        {
                            if (HEE.J(SYE.J(aub), point) && !belongs)
                            {
                                // UBT.J(shape) equals UBT.J(aud) here, since aud was set to shape
                                // at the start.
                                ITableItemShapeLineViewModel ownerLine = (ITableItemShapeLineViewModel)AEE.J(point, UBT.J(shape));
                                if (((SingleShapeBusiness)(object)VTE.J(aub)).J(WRE.J(ownerLine), point) != null)
                                {
                                    continue;
                                }
                            }
                        }
                    }
                    // GYE.J decides the mover: marks go to the mark overload of J and lines to HH,
                    // both with the same deltas and moveAttachments.
                    if (GYE.J(reference))
                    {
                        ITableItemShapeMarkViewModel mark = (ITableItemShapeMarkViewModel)reference;
                        this.J(mark, deltaX, deltaY, moveAttachments);
                    }
                    else
                    {
                        ITableItemShapeLineViewModel line = (ITableItemShapeLineViewModel)reference;
                        HH(line, deltaX, deltaY, moveAttachments);
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    QUJ.J(enumerator);
                }
            }
        }

        /// <summary>
        /// Splits a difference between two references and reports through firstMoved and
        /// secondMoved which of them it moved. Both flags are left untouched when both references
        /// pass DIE.J or when AXV.J accepts the difference within CUJ.acqt(82276), so the caller's
        /// values survive those exits.
        /// </summary>
        private void J(ITableItemRefPositionInfoBaseViewModel first, ITableItemRefPositionInfoBaseViewModel second, double difference, ref bool firstMoved, ref bool secondMoved, int sizeIndex, ITableItemGradingPointViewModel firstPoint, ITableItemGradingPointViewModel secondPoint)
        {
            if (DIE.J(first))
            {
                if (DIE.J(second))
                {
                    return;
                }
            }
            if (AXV.J(difference, CUJ.acqt(82268), CUJ.acqt(82276)))
            {
                return;
            }
            // When HPS.J differs, only the reference where it is false moves by the full amount:
            // first gets -difference, second gets +difference. Only that side's flag is written.
            if (HPS.J(first) != HPS.J(second))
            {
                if (!HPS.J(first))
                {
                    this.J(firstPoint, secondPoint, CUJ.J(82284) != 0, NCF.J(HFE.J(first)), -difference, first, sizeIndex, CUJ.J(82288) != 0, CUJ.J(82292) != 0);
                    firstMoved = CUJ.J(82296) != 0;
                    return;
                }
                this.J(secondPoint, firstPoint, CUJ.J(82300) != 0, NCF.J(HFE.J(second)), difference, second, sizeIndex, CUJ.J(82304) != 0, CUJ.J(82308) != 0);
                secondMoved = CUJ.J(82312) != 0;
                return;
            }
            // Example: difference 3 gives first -3/c and second 3/c, where c is the CUJ.acqt
            // divisor; both flags then take the same CUJ.J(82356) value.
            this.J(firstPoint, secondPoint, CUJ.J(82316) != 0, NCF.J(HFE.J(first)), -difference / CUJ.acqt(82320), first, sizeIndex, CUJ.J(82328) != 0, CUJ.J(82332) != 0);
            this.J(secondPoint, firstPoint, CUJ.J(82336) != 0, NCF.J(HFE.J(second)), difference / CUJ.acqt(82340), second, sizeIndex, CUJ.J(82348) != 0, CUJ.J(82352) != 0);
            bool moved = CUJ.J(82356) != 0;
            secondMoved = moved;
            firstMoved = moved;
        }

        /// <summary>
        /// Runs a position correction (flag set) or size correction (flag clear) for each point of
        /// the list. Each qualifying point overwrites result, so the return value comes from the
        /// last correction. An empty list, or one whose points IXS.J filters out, returns the
        /// initial CUJ.J(82360) value.
        /// </summary>
        private bool J(List<ITableItemGradingPointViewModel> points, bool horizontal)
        {
            bool result = CUJ.J(82360) != 0;
            System.Collections.Generic.List<ITableItemGradingPointViewModel>.Enumerator enumerator = MZE.J(points);
            try
            {
                while (LZE.J(ref enumerator))
                {
                    ITableItemGradingPointViewModel point = QZE.J(ref enumerator);
                    // A point is corrected only when IXS.J on the field auc and QXS.J(point,
                    // horizontal) is false; a null reference is skipped.
                    if (!IXS.J(auc, QXS.J(point, horizontal)))
                    {
                        ITableItemRefPositionInfoBaseViewModel reference = SYE.J(aub).GetRefPositionInfoBaseVm(point, UBT.J(aud));
                        if (reference != null)
                        {
                            // Both as-casts are taken up front, and GYE.J picks which one is used:
                            // a mark gets CorrectMarkPosition or CorrectMarkSize, a line
                            // CorrectLinePosition or CorrectLineSize, depending on the flag.
                            ITableItemShapeLineViewModel line = reference as ITableItemShapeLineViewModel;
                            ITableItemShapeMarkViewModel mark = reference as ITableItemShapeMarkViewModel;
                            if (GYE.J(reference))
                            {
                                if (horizontal)
                                {
                                    result = CorrectMarkPosition(mark);
                                }
                                else
                                {
                                    result = CorrectMarkSize(mark);
                                }
                            }
                            else if (horizontal)
                            {
                                result = CorrectLinePosition(line);
                            }
                            else
                            {
                                result = CorrectLineSize(line);
                            }
                        }
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            return result;
        }
    }
}
