/*
 * Lays knitting range placements out along the shape and moves grading points between pairs of
 * them, in repeated passes. J(bool, Guid?) collects the qualifying placement areas of the
 * components' lines and of the marks, which J(bool, placement) builds, and sorts them by WH. HH
 * takes the lowest WH across two such lists. J(BNV, ...) turns one area's points into TRV segments
 * with stitch counts and a running counter. WH(bool, line) runs the passes and switches the
 * DistanceBetweenGradingPoints mode between them, while J(double, point, point, mode) orders one
 * pair of grading points, moves or flags them, and refreshes their lines and marks; all of these
 * read the shared aud and aub fields.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace A
{
    /// <summary>Class that implements the business for the shapes in the software.</summary>
    internal sealed partial class SingleShapeBusiness
    {     
        /// <summary>Gets a value that represents the maximum difference from one component-related element and another
        /// such that the application stitches them together to make one uninterunped KRC when saving the project file.</summary>
        /// <param name="a">A list that contains all connected to component elements.</param>
        /// <param name="b">A list that contains all connected to component elements.</param>
        /// <returns>The value that represents the maximum difference from one component-related element and another
        /// such that the application stitches them together to make one uninterunped KRC when saving the project file.</returns>
        private double HH(List<BNV> a, List<BNV> b)
        {
            // Except compares by the equality BNV uses. When every area of a is also in b, minA
            // falls back to 0 instead of throwing, and minB does the same for an empty b.
            var minA = !a.Except(b).Any() ? 0 : a.Except(b).Min(p => p.WH);
            var minB = b.Any() ? b.Min(p => p.WH) : 0;
            // Example: a holds areas with WH 2 and 5, and b holds only the WH 5 area; minA = 2,
            // minB = 5, result 2. If either side is empty and the other's WH values are positive,
            // the result is 0.
            return Math.Min(minA, minB);
        }
        /// <summary>Gets a list of elements for converting samplers placed on shape outline into KRC ranges.</summary>
        /// <param name="a">Indicates if the items contains as a part of the applying marker.</param>
        /// <param name="b">The specified component.</param>
        private List<BNV> J(bool a, Guid? b = default)
        {
            // Collects one area per placement that passes the filter; when b is given, only
            // placements whose GIF.J value equals it are kept.
            List<BNV> c = new List<BNV>();

            foreach (var component in SBT.J(this.aud))
            {
                // Lines are visited in SortIndex order, and the final OrderBy is stable, so areas
                // with equal WH keep this line order, followed by the marks.
                var lines = AHX.J(component).OrderBy(p => p.SortIndex);

                foreach (var line in lines)
                {
                    foreach (var item in VFE.J(line))
                    {
                        // A null b turns the filter off; otherwise any item whose GIF.J value
                        // differs from b is skipped.
                        if (b != null && !b.Equals(GIF.J(item)))
                        {
                            continue;
                        }

                        // AXz holds only when the area got at least one segment and, if a is set,
                        // its placement is active. Placements without a knitting range, or with no
                        // positive height, are therefore dropped here.
                        var coordinate = this.J(a, item);

                        if (coordinate != null && coordinate.AXz)
                        {
                            c.Add(this.J(a, item));
                        }
                    }
                }
            }

            // Marks are scanned after all component lines, directly from aud rather than per
            // component, with the same filter and AXz test.
            foreach (var mark in FWX.J(this.aud))
            {
                foreach (var item in VFE.J(mark))
                {
                    if (b != null && !b.Equals(GIF.J(item)))
                    {
                        continue;
                    }

                    if (this.J(a, item).AXz)
                    {
                        c.Add(this.J(a, item));
                    }
                }
            }

            // Sorted ascending by WH, the value each area's first segment starts from, so callers
            // see the lowest WH first.
            return c.OrderBy(p => p.WH).ToList();
        }

        /// <summary>Places the adjacent samplers in the Y axis direction with respect to the specified parameters.</summary>
        /// <param name="a">The specified coordinate.</param>
        /// <param name="b">The start value in the Y axis direction within which the sampler can be placed.</param>
        /// <param name="c">The end value in the Y axis direction within which the sampler can be placed.</param>
        /// <param name="d">The end value in the y-axis direction in the direction from bottom to top, within which the sampler can be placed.</param>
        /// <param name="e">A list to which the sampler must be added.</param>
        /// <param name="f">The number one is different if the sampler is placed on the first line.</param>
        /// <param name="g">Indicates whether to change the number of stitches.</param>
        /// <returns>The last coordinate of the end of the range.</returns>
        private double J(BNV a, double b, double c, double d, List<TRV> e, ref int f, bool g)
        {
            // h is the divisor in every length-to-stitch conversion below: stitches = round(length
            // * lig / h), and back again, length = stitches * h / lig.
            double h = VDT.J(DDT.J(XBJ.J(AWX.J(this.aud))));
            // rangeEnd starts at c and moves to the end value of each segment added. It is also
            // the result, so the caller gets c back when no segment is added.
            double rangeEnd = c;
            // Points are taken in Value.Start order, so segments are appended to e in that order.
            var points = SRS.J(a).OrderBy(p => p.Value.Start).ToArray();

            foreach (var point in points)
            {
                var range = point.Value;

                // A range whose JHF.WH value does not exceed c is skipped entirely.
                if (JHF.WH(range) <= c)
                {
                    continue;
                }

                // A range whose JHF.WH value lies above c but not above b is copied as it is: its
                // own start, its length range.J, its CHS.J stitch count and counter values from
                // CUJ. f is not advanced.
                if (JHF.WH(range) <= b)
                {
                    TRV s = new TRV(DHF.WH(range), DHF.WH(range) + range.J, HHS.J(range), XJS.J(range), UVS.J(range));
                    LRS.J(s, PRS.J(range));
                    KRS.J(s, CHS.J(range));
                    CXS.J(s, CUJ.J(81376));
                    PTS.J(s, CUJ.J(81380));
                    rangeEnd = JHF.WH(s);
                    NJS.J(s, CUJ.J(81384) != 0);
                    e.Add(s);
                }
                else
                {
                    // When HHS.J gives no density, the range uses RKE.J(OBT.J(aud)); lig, read
                    // from that density, scales lengths to stitches.
                    var density = HHS.J(range) ?? RKE.J(OBT.J(this.aud));
                    var lig = YKE.J(density);

                    // The range straddles b: its DHF.WH value is below b and its JHF.WH value
                    // above it. Only the part from b1 = max(c, b) up to JHF.WH is counted; with h
                    // = 1, lig = 5, JHF.WH 10 and b1 6, round(4 * 5 / 1) = 20 stitches give a
                    // segment from 6 to 10.
                    if (DHF.WH(range) < b)
                    {
                        var b1 = Math.Max(c, b);
                        // Math.Round rounds midpoints to even, so 2.5 stitches become 2 and 3.5
                        // become 4.
                        var stitches = (int)Math.Round((JHF.WH(range) - b1) * lig / h);

                        // At or below the CUJ threshold, the range is left out and neither f nor
                        // rangeEnd changes.
                        if (stitches > CUJ.J(81388))
                        {
                            // f is raised to a value from CUJ when it is below a CUJ bound, before
                            // the segment uses it.
                            if (f < CUJ.J(81392))
                            {
                                f = CUJ.J(81396);
                            }

                            // With g set, the segment also reaches below b1 by stitches2 =
                            // CHS.J(range) - stitches, but only while rangeEnd still equals b1
                            // exactly; otherwise it starts at rangeEnd. Example: CHS.J 30,
                            // stitches 20, h 1 and lig 5 give stitches2 10 and a start of 6 - 2 =
                            // 4.
                            if (g)
                            {
                                var stitches2 = CHS.J(range) - stitches;
                                TRV s = new TRV(rangeEnd == b1 ? b1 - (stitches2 * h / lig) : rangeEnd, b1 + stitches * h / lig, HHS.J(range), XJS.J(range), UVS.J(range));
                                LRS.J(s, PRS.J(range));
                                KRS.J(s, stitches);
                                CXS.J(s, f);
                                // The segment takes the counter run from f to f + stitches less a
                                // CUJ offset, and f then moves past it, so segments placed one
                                // after another get consecutive runs.
                                PTS.J(s, f + stitches - CUJ.J(81400));
                                f += stitches; rangeEnd = JHF.WH(s);
                                NJS.J(s, CUJ.J(81404) != 0);
                                e.Add(s);
                            }
                            else
                            {
                                // Without g, the segment starts exactly at b1 and spans only the
                                // counted stitches.
                                TRV s = new TRV(b1, b1 + stitches * h / lig, HHS.J(range), XJS.J(range), UVS.J(range));
                                LRS.J(s, PRS.J(range));
                                KRS.J(s, stitches);
                                CXS.J(s, f);
                                PTS.J(s, f + stitches - CUJ.J(81408));
                                f += stitches; rangeEnd = JHF.WH(s);
                                NJS.J(s, CUJ.J(81412) != 0);
                                e.Add(s);
                            }
                        }
                    }
                    else if (DHF.WH(range) < rangeEnd)
                    {
                        var stitches = Math.Min((int)Math.Round((Math.Min(d, JHF.WH(range)) - rangeEnd) * lig / h), CHS.J(range));

                        if (stitches > CUJ.J(81416))
                        {
                            TRV s = new TRV(rangeEnd, rangeEnd + stitches * h / lig, HHS.J(range), XJS.J(range), UVS.J(range));
                            LRS.J(s, PRS.J(range));
                            KRS.J(s, stitches);
                            CXS.J(s, f);
                            PTS.J(s, f + stitches - CUJ.J(81420));
                            f += stitches;
                            NJS.J(s, CUJ.J(81424) != 0);
                            rangeEnd = JHF.WH(s);
                            e.Add(s);
                        }
                    }
                    else if (rangeEnd + range.J > d)
                    {
                        var stitches = Math.Min((int)Math.Round((d - rangeEnd) * lig / h), CHS.J(range));

                        // When the stitches left before d are at or below the CUJ threshold, this
                        // point is skipped and the loop moves on to the next one.
                        if (stitches <= CUJ.J(81428))
                        {
                            continue;
                        }

                        TRV s = new TRV(rangeEnd, rangeEnd + stitches * h / lig, HHS.J(range), XJS.J(range), UVS.J(range));
                        LRS.J(s, PRS.J(range));
                        KRS.J(s, stitches);
                        CXS.J(s, f);
                        PTS.J(s, f + stitches - CUJ.J(81432));
                        f += stitches;
                        NJS.J(s, CUJ.J(81436) != 0);
                        rangeEnd = JHF.WH(s);
                        e.Add(s);
                        break;
                    }
                    else if (!(JHF.WH(range) <= rangeEnd))
                    {
                        var stitches = CHS.J(range);

                        if (stitches > CUJ.J(81440))
                        {
                            TRV s = new TRV(rangeEnd, rangeEnd + stitches * h / lig, HHS.J(range), XJS.J(range), UVS.J(range));
                            LRS.J(s, PRS.J(range));
                            KRS.J(s, stitches);
                            CXS.J(s, f);
                            PTS.J(s, f + stitches - CUJ.J(81444));
                            f += stitches;
                            NJS.J(s, CUJ.J(81448) != 0);
                            rangeEnd = JHF.WH(s);
                            e.Add(s);
                        }
                    }
                }
            }

            return rangeEnd;
        }

        /// <summary>Converts all samplers that represent the colour in the shape into KRCs.</summary>
        /// <param name="a">Indicates whether to convert only the connected to component elements.</param>
        /// <param name="b">The specified line.</param>
        private void WH(bool a, ITableItemShapeLineViewModel b)
        {
            long pass;
            int passCount = CUJ.J(81452);
            DistanceBetweenGradingPoints mode = (DistanceBetweenGradingPoints)CUJ.J(81456);

            // Each pass resets converted, visits every component that has lines and then every
            // connected mark, and afterwards may switch the mode for the next pass. The loop step
            // is read from CUJ.
            for (pass = CUJ.J(81460); pass < passCount; pass += CUJ.J(81500))
            {
                bool converted = CUJ.J(81464) != 0;

                var elements = SBT.J(this.aud);

                foreach (var element in elements)
                {
                    // Components without lines are skipped. For the others, this.J(element, b)
                    // runs on the component first, and then each main line is handed on with
                    // UBT.J(aud), the current mode and a.
                    if (AHX.J(element).Any())
                    {
                        this.J(element, b);
                        var insertionLines = AHX.J(element).Where(LineIsFirstOrLastInsertion);

                        foreach (var line in insertionLines)
                        {
                            // Apart from its starting value, converted is assigned only here and
                            // in the mark loop, so it records whether any call in this pass
                            // reported a conversion.
                            if (this.J(ZHX.J(line), UBT.J(this.aud), mode, a))
                            {
                                converted = CUJ.J(81468) != 0;
                            }
                        }
                    }
                }

                // Marks come from DWY.J(aud) rather than from the components, and only those whose
                // ZHX.J value is not null are handled.
                var marks = VWY.J(DWY.J(this.aud)).Where(MarkIsConnectedToComponent);

                foreach (var mark in marks)
                {
                    if (this.J(ZHX.J(mark), UBT.J(this.aud), mode, a))
                    {
                        converted = CUJ.J(81472) != 0;
                    }
                }

                // The mode's offset from a CUJ base picks one of three steps. In the first two,
                // the mode is replaced as soon as a pass converts nothing or pass exceeds its
                // bound; in the third, pass is set to passCount so the loop ends, but only when
                // nothing converted and pass is past its bound. Other offsets keep the mode until
                // passCount is reached.
                switch ((int)mode - CUJ.J(81476))
                {
                    case 0:
                        if (!converted || pass > CUJ.J(81480))
                        {
                            mode = (DistanceBetweenGradingPoints)CUJ.J(81484);
                        }

                        break;
                    case 1:
                        if (!converted || pass > CUJ.J(81488))
                        {
                            mode = (DistanceBetweenGradingPoints)CUJ.J(81492);
                        }

                        break;
                    case 2:
                        if (!converted && pass > CUJ.J(81496))
                        {
                            pass = passCount;
                        }

                        break;
                }
            }
        }

        /// <summary>Converts the segment between the first and last desc sampler into a colour range or a 
        /// bunch of ranges.</summary>
        /// <param name="a">The value on the x-axis at which the last checked by the sampler is located.</param>
        /// <param name="b">The first desc sampler.</param>
        /// <param name="c">The second desc sampler.</param>
        /// <param name="d">The conversion mode.</param>
        private bool J(double a, ITableItemGradingPointViewModel b, ITableItemGradingPointViewModel c, DistanceBetweenGradingPoints d)
        {
            // A missing point on either side ends the method at once with a CUJ flag and leaves
            // both points untouched.
            if (b == null || c == null)
            {
                return CUJ.J(81504) != 0;
            }

            // The two flags record whether each side was converted; the method returns their OR.
            bool firstConverted = CUJ.J(81508) != 0;
            bool lastConverted = CUJ.J(81512) != 0;
            int application = TRE.J(OBT.J(this.aud));
            ITableItemShapeLineViewModel viewModel1 = null;
            ITableItemShapeLineViewModel viewModel2 = null;
            IShapeElementViewModel lineShape1 = null;
            IShapeElementViewModel lineShape2 = null;
            ITableItemShapeMarkViewModel shape1 = null;
            ITableItemShapeMarkViewModel shape2 = null;
            // When NHX.J(b) holds, rev is whether c is b's partner from FTE.J; otherwise rev
            // starts from a CUJ flag.
            var partner = FTE.J(SYE.J(this.aub), b);
            bool rev = NHX.J(b) ? partner == c : CUJ.J(81516) != 0;

            // If rev is still unset and both points pass NHX.J, rev is set from CUJ when
            // IsOnLeftSideOfAxis answers differently for the two; a null on one side and a value
            // on the other also counts as different.
            if (!rev)
            {
                bool? direction1 = ((GradingPointBusiness)SYE.J(this.aub)).IsOnLeftSideOfAxis(this.aud, b);
                bool? direction2 = ((GradingPointBusiness)SYE.J(this.aub)).IsOnLeftSideOfAxis(this.aud, c);

                if (NHX.J(b) && NHX.J(c))
                {
                    if (direction1 != direction2)
                    {
                        rev = CUJ.J(81520) != 0;
                    }
                }
            }

            // Each parent is treated as a line when OQE.J says so and is otherwise cast to a mark.
            // A line parent also supplies its shape element for the neighbour step at the end.
            var parent1 = SYE.J(this.aub).GetRefPositionInfoBaseVm(b, UBT.J(this.aud));
            var parent2 = SYE.J(this.aub).GetRefPositionInfoBaseVm(c, UBT.J(this.aud));

            if (OQE.J(parent1))
            {
                viewModel1 = (ITableItemShapeLineViewModel)parent1;
                lineShape1 = WRE.J(viewModel1);
            }
            else
            {
                shape1 = (ITableItemShapeMarkViewModel)parent1;
            }

            if (OQE.J(parent2))
            {
                viewModel2 = (ITableItemShapeLineViewModel)parent2;
                lineShape2 = WRE.J(viewModel2);
            }
            else
            {
                shape2 = (ITableItemShapeMarkViewModel)parent2;
            }

            // The parents' XCF.J values fix the order: descFirst takes the smaller value, and b
            // stays first when AXV.J accepts the pair. Values 4 and 7 keep b first, while 7 and 4
            // make c descFirst.
            var needleChange1 = XCF.J(NCF.J(HFE.J(parent1)), application);
            var needleChange2 = XCF.J(NCF.J(HFE.J(parent2)), application);

            ITableItemRefPositionInfoBaseViewModel descFirst, descLast;
            ITableItemGradingPointViewModel descFirstTIGPVM, descLastTIGPVM;

            if (needleChange1 < needleChange2 || AXV.J(needleChange1, needleChange2, CUJ.acqt(81524)))
            {
                descFirst = parent1; descLast = parent2;
                descFirstTIGPVM = b; descLastTIGPVM = c;
            }
            else
            {
                descFirst = parent2; descLast = parent1;
                descFirstTIGPVM = c; descLastTIGPVM = b;
            }

            // fix is the offset of a from the position RXS.J computes for the ordered pair, and
            // the moves below shift by it.
            double position = RXS.J(HFE.J(descFirst), HFE.J(descLast), application);
            var fix = a - position;

            // In the mode equal to this CUJ value, the pair is left alone unless AXV.J accepts fix
            // against a limit taken as a ratio of two values read through aud.
            if ((int)d == CUJ.J(81532))
            {
                if (!AXV.J(fix, CUJ.acqt(81536), VDT.J(DDT.J(XBJ.J(AWX.J(this.aud)))) / XKE.J(RKE.J(OBT.J(this.aud)))))
                {
                    return CUJ.J(81544) != 0;
                }
            }

            // PGE.J gives each point's group, if it has one; grouped points are handled through
            // their group before the main move.
            var sameParentDescFirst = PGE.J(descFirstTIGPVM);
            var sameParentDescLast = PGE.J(descLastTIGPVM);

            if (sameParentDescFirst != null || sameParentDescLast != null)
            {
                // Both points are in the same group. If the group has a main point (this.CH) or
                // the mode matches CUJ, LastHandleGradingPointMove moves the pair at once; a
                // successful move marks each side that does not pass DIE.J and sets fix from CUJ.
                if (sameParentDescFirst != null && sameParentDescLast != null && sameParentDescFirst == sameParentDescLast)
                {
                    var mainPoint = OTE.J(sameParentDescFirst).FirstOrDefault(this.CH);

                    if ((int)d == CUJ.J(81548) || mainPoint != null)
                    {
                        if (LastHandleGradingPointMove(descFirstTIGPVM, descLastTIGPVM, CUJ.J(81552) != 0, a, descFirst, descLast, application))
                        {
                            if (!DIE.J(descFirst)) { firstConverted = CUJ.J(81556) != 0; }
                            if (!DIE.J(descLast)) { lastConverted = CUJ.J(81560) != 0; }
                            fix = CUJ.acqt(81564);
                        }

                        // If either endpoint, or the main point's view model, passes DIE.J, every
                        // point of the group gets the SHF flag and the two endpoints also get YXS.
                        if (DIE.J(descFirst) || (DIE.J(descLast) || mainPoint != null && DIE.J(AEE.J(mainPoint, UBT.J(this.aud)))))
                        {
                            foreach (var p in OTE.J(sameParentDescFirst))
                            {
                                var viewModel = AEE.J(p, UBT.J(this.aud));
                                SHF.J(viewModel, CUJ.J(81572) != 0);

                                if (p == descFirstTIGPVM || p == descLastTIGPVM)
                                {
                                    YXS.J(viewModel, CUJ.J(81576) != 0);
                                }
                            }
                        }
                    }
                }
                else if (sameParentDescFirst != sameParentDescLast)
                {
                    // This branch is reached when the groups differ, one of them possibly null.
                    // Each grouped side looks up its partner inside its own group through this.J.
                    ITableItemGradingPointViewModel g1 = null;
                    ITableItemGradingPointViewModel g2 = null;

                    if (sameParentDescFirst != null)
                    {
                        g1 = this.J(descFirstTIGPVM, descLastTIGPVM, sameParentDescFirst, CUJ.J(81580) != 0);
                    }

                    if (sameParentDescLast != null)
                    {
                        g2 = this.J(descFirstTIGPVM, descLastTIGPVM, sameParentDescLast, CUJ.J(81584) != 0);
                    }

                    // When descFirst passes DIE.J and descLast is grouped, descLast gets only the
                    // YXS flag if its group gives no partner. Otherwise it is moved toward g2 with
                    // fix and its group is flagged; the next branch does the same with the sides
                    // swapped.
                    if (DIE.J(descFirst) && sameParentDescLast != null)
                    {
                        if (g2 == null)
                        {
                            YXS.J(descLast, CUJ.J(81588) != 0);
                        }
                        else
                        {
                            if (LastHandleGradingPointMove(descLastTIGPVM, g2, CUJ.J(81592) != 0, fix, descLast, application, descFirstTIGPVM))
                            {
                                lastConverted = CUJ.J(81596) != 0;
                                fix = CUJ.acqt(81600);
                            }

                            foreach (var p in OTE.J(sameParentDescLast))
                            {
                                var viewModel = AEE.J(p, UBT.J(this.aud));
                                SHF.J(viewModel, CUJ.J(81608) != 0);
                                if (p == descLastTIGPVM) { YXS.J(viewModel, CUJ.J(81612) != 0); }
                            }
                        }
                    }
                    else if (DIE.J(descLast) && sameParentDescFirst != null)
                    {
                        if (g1 == null)
                        {
                            YXS.J(descFirst, CUJ.J(81616) != 0);
                        }
                        else
                        {
                            if (LastHandleGradingPointMove(descFirstTIGPVM, g1, CUJ.J(81620) != 0, fix, descFirst, application, descLastTIGPVM))
                            {
                                firstConverted = CUJ.J(81624) != 0;
                                fix = CUJ.acqt(81628);
                            }

                            foreach (var p in OTE.J(sameParentDescFirst))
                            {
                                var viewModel = AEE.J(p, UBT.J(this.aud));
                                SHF.J(viewModel, CUJ.J(81636) != 0);
                                if (p == descFirstTIGPVM) { YXS.J(viewModel, CUJ.J(81640) != 0); }
                            }
                        }
                    }
                }
            }

            // With rev set, each side whose parent does not pass DIE.J is moved by a divided by a
            // CUJ value, with opposite signs for the two sides, and is counted as converted.
            if (rev)
            {
                if (!DIE.J(descFirst))
                {
                    this.J(descFirstTIGPVM, descLastTIGPVM, CUJ.J(81644) != 0, -a / CUJ.acqt(81648), descFirst, application, CUJ.J(81656) != 0);
                    firstConverted = CUJ.J(81660) != 0;
                }
                if (!DIE.J(descLast))
                {
                    this.J(descLastTIGPVM, descFirstTIGPVM, CUJ.J(81664) != 0, a / CUJ.acqt(81668), descLast, application, CUJ.J(81676) != 0);
                    lastConverted = CUJ.J(81680) != 0;
                }
            }
            else
            {
                // Without rev, the same three cases run for pairs of LeftHalf lines, for pairs
                // whose KWX.J values match two CUJ constants, and for all other pairs. When
                // exactly one parent passes DIE.J, the other point is moved using NCF.J of its
                // parent and fix (negated for descFirst); otherwise the pair-level J with both ref
                // flags runs, but only in the CUJ mode or when this.J returns non-null for the
                // pair.
                if (viewModel1 != null && viewModel2 != null && KWX.J(viewModel1) == LineLocation.LeftHalf && KWX.J(viewModel2) == LineLocation.LeftHalf)
                {
                    if (!DIE.J(descFirst) && DIE.J(descLast))
                    {
                        this.J(descFirstTIGPVM, descLastTIGPVM, CUJ.J(81684) != 0, NCF.J(HFE.J(descFirst)), -fix,
                            descFirst, application, CUJ.J(81688) != 0, CUJ.J(81692) != 0);
                        firstConverted = CUJ.J(81696) != 0;
                    }
                    else if (DIE.J(descFirst) && !DIE.J(descLast))
                    {
                        this.J(descLastTIGPVM, descFirstTIGPVM, CUJ.J(81700) != 0, NCF.J(HFE.J(descLast)), fix,
                            descLast, application, CUJ.J(81704) != 0, CUJ.J(81708) != 0);
                        lastConverted = CUJ.J(81712) != 0;
                    }
                    else if ((int)d == CUJ.J(81716) || this.J(descFirstTIGPVM, descLastTIGPVM, CUJ.J(81720) != 0) != null)
                    {
                        this.J(descFirst, descLast, fix, ref firstConverted, ref lastConverted, application, descFirstTIGPVM, descLastTIGPVM);
                    }
                }
                else if (viewModel1 != null && viewModel2 != null && (int)KWX.J(viewModel1) == CUJ.J(81724) && (int)KWX.J(viewModel2) == CUJ.J(81728))
                {
                    if (!DIE.J(descLast) && DIE.J(descFirst))
                    {
                        this.J(descLastTIGPVM, descFirstTIGPVM, CUJ.J(81732) != 0, NCF.J(HFE.J(descLast)), fix,
                            descLast, application, CUJ.J(81736) != 0, CUJ.J(81740) != 0);
                        lastConverted = CUJ.J(81744) != 0;
                    }
                    else if (!DIE.J(descFirst) && DIE.J(descLast))
                    {
                        this.J(descFirstTIGPVM, descLastTIGPVM, CUJ.J(81748) != 0, NCF.J(HFE.J(descFirst)), -fix,
                            descFirst, application, CUJ.J(81752) != 0, CUJ.J(81756) != 0);
                        firstConverted = CUJ.J(81760) != 0;
                    }
                    else if ((int)d == CUJ.J(81764) || this.J(descFirstTIGPVM, descLastTIGPVM, CUJ.J(81768) != 0) != null)
                    {
                        this.J(descFirst, descLast, fix, ref firstConverted, ref lastConverted, application, descFirstTIGPVM, descLastTIGPVM);
                    }
                }
                else if (!DIE.J(descFirst) && DIE.J(descLast))
                {
                    this.J(descFirstTIGPVM, descLastTIGPVM, CUJ.J(81772) != 0, NCF.J(HFE.J(descFirst)), -fix,
                        descFirst, application, CUJ.J(81776) != 0, CUJ.J(81780) != 0);
                    firstConverted = CUJ.J(81784) != 0;
                }
                else if (!DIE.J(descLast) && DIE.J(descFirst))
                {
                    this.J(descLastTIGPVM, descFirstTIGPVM, CUJ.J(81788) != 0, NCF.J(HFE.J(descLast)), fix,
                        descLast, application, CUJ.J(81792) != 0, CUJ.J(81796) != 0);
                    lastConverted = CUJ.J(81800) != 0;
                }
                else if ((int)d == CUJ.J(81804) || this.J(descFirstTIGPVM, descLastTIGPVM, CUJ.J(81808) != 0) != null)
                {
                    this.J(descFirst, descLast, fix, ref firstConverted, ref lastConverted, application, descFirstTIGPVM, descLastTIGPVM);
                }
            }

            // A further WH check over both points and their parents can mark both sides converted,
            // whatever the moves above did.
            if (this.WH(b, c, descFirst, descLast, application, CUJ.J(81812) != 0))
            {
                firstConverted = CUJ.J(81816) != 0; lastConverted = CUJ.J(81820) != 0;
            }

            // The parents are refreshed when anything was converted or either parent passes DIE.J.
            // A mark parent goes to ProcessMark and a line parent to ProcessLine.
            if (firstConverted || lastConverted || DIE.J(descFirst) || DIE.J(descLast))
            {
                if (shape1 != null)
                {
                    ProcessMark(shape1);
                }
                else if (viewModel1 != null)
                {
                    ProcessLine(viewModel1);
                }

                if (shape2 != null)
                {
                    ProcessMark(shape2);
                }
                else if (viewModel2 != null)
                {
                    ProcessLine(viewModel2);
                }
            }

            // Both points then go through WH with a CUJ flag, whatever the outcome above.
            this.WH(b, CUJ.J(81824) != 0);
            this.WH(c, CUJ.J(81828) != 0);

            // For each side, the neighbour step runs only for a line parent where GYE.J fails, the
            // point fails NHX.J, HEE.J holds, ZBT.J of the line shape is 0 and the parent passes
            // DIE.J. It hands the parent's XCF.J value to the neighbour point's parent through
            // JXS.J.
            if (!GYE.J(parent1))
            {
                if (!NHX.J(b) && viewModel1 != null)
                {
                    var goLeft = HEE.J(SYE.J(this.aub), b);

                    if (lineShape1 != null && goLeft)
                    {
                        if (ZBT.J(lineShape1) == 0)
                        {
                            if (DIE.J(parent1))
                            {
                                var neighbour1 = this.J(lineShape1, b);

                                if (neighbour1 != null)
                                {
                                    var neighbourParent1 = SYE.J(this.aub).GetRefPositionInfoBaseVm(neighbour1, UBT.J(this.aud));
                                    var touchedValue = XCF.J(NCF.J(HFE.J(parent1)), application);
                                    // isChecked starts as DIE.J(parent1), which this branch
                                    // already requires. It is replaced by a CUJ flag when b passes
                                    // RQE.J and shares its group with the neighbour.
                                    var isChecked = DIE.J(parent1);

                                    if (RQE.J(b))
                                    {
                                        if (PGE.J(b) == PGE.J(neighbour1))
                                        {
                                            isChecked = CUJ.J(81832) != 0;
                                        }
                                    }

                                    JXS.J(HFE.J(neighbourParent1), touchedValue, application, isChecked, CUJ.J(81836) != 0);
                                }
                            }
                        }
                    }
                }
            }

            // The same step for c; lineShape2 is set only together with viewModel2, so only a line
            // parent gets here.
            if (!GYE.J(parent2))
            {
                if (!NHX.J(c))
                {
                    var goLeft = HEE.J(SYE.J(this.aub), c);

                    if (lineShape2 != null && goLeft)
                    {
                        if (ZBT.J(lineShape2) == 0)
                        {
                            if (DIE.J(parent2))
                            {
                                var neighbour2 = this.J(lineShape2, c);

                                if (neighbour2 != null)
                                {
                                    var neighbourParent2 = SYE.J(this.aub).GetRefPositionInfoBaseVm(neighbour2, UBT.J(this.aud));
                                    var touchedValue = XCF.J(NCF.J(HFE.J(parent2)), application);
                                    var isChecked = DIE.J(parent2);

                                    if (RQE.J(c))
                                    {
                                        if (PGE.J(c) == PGE.J(neighbour2))
                                        {
                                            isChecked = CUJ.J(81840) != 0;
                                        }
                                    }

                                    JXS.J(HFE.J(neighbourParent2), touchedValue, application, isChecked, CUJ.J(81844) != 0);
                                }
                            }
                        }
                    }
                }
            }

            // The result is the OR of the two per-side flags; group flagging and refreshing do not
            // feed into it.
            return firstConverted || lastConverted;
        }
    }
}
