using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
namespace A
{
    /// <summary>
    /// Class that defines the business rules of a single shape
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// Calculates the direction of a single shape
        /// </summary>
        private void WH()
        {
            // Check the viewmodel is null
            if (aud == null)
            {
                // Without a shape there is no start data to write, so the method leaves everything
                // unchanged.
                return;
            }
            // Get the number of rows and number of columns
            int stitchCount = this.J(CUJ.J(80720) != 0);
            int rowCount = this.J(CUJ.J(80724) != 0);
            int total = 0;
            total = stitchCount + rowCount;
            // The stitch and row values are pooled and then re-split, so their sum is kept and the
            // row value takes whatever the integer division drops.
            stitchCount = total / CUJ.J(80728);
            rowCount = total - stitchCount;
            // declare the direction mode variables
            SingleShapeBusiness.NarrowOrWideningState stitchDirection = (SingleShapeBusiness.NarrowOrWideningState)CUJ.J(80732);
            // Check the stitch amount count
            // stitch amount count above the upper limit
            if (stitchCount > CUJ.J(80736))
            {
                // Each direction keeps its default unless its count falls outside the limits on
                // either side.
                stitchDirection = (SingleShapeBusiness.NarrowOrWideningState)CUJ.J(80740);
            }
            // stitch amount count below the lower limit
            else if (stitchCount < CUJ.J(80744))
            {
                stitchDirection = (SingleShapeBusiness.NarrowOrWideningState)CUJ.J(80748);
            }
            // declare the direction mode variables
            SingleShapeBusiness.NarrowOrWideningState rowDirection = (SingleShapeBusiness.NarrowOrWideningState)CUJ.J(80752);
            // Check the stitch row count
            // stitch row count above the upper limit
            if (rowCount > CUJ.J(80756))
            {
                rowDirection = (SingleShapeBusiness.NarrowOrWideningState)CUJ.J(80760);
            }
            // stitch row count below the lower limit
            else if (rowCount < CUJ.J(80764))
            {
                rowDirection = (SingleShapeBusiness.NarrowOrWideningState)CUJ.J(80768);
            }

            // Set the direction mode variables
            IStartDataRef startData = VYS.J(DYS.J(aud));
            DJE.J(startData, (ushort)RPR.J(stitchCount));
            VJE.J(startData, (ushort)RPR.J(rowCount));
            // When the stitch direction differs from the compared value, the flag is a fixed
            // value; otherwise the row direction decides it.
            WKF.J(startData, (int)stitchDirection != CUJ.J(80772) ? CUJ.J(80780) != 0 : (int)rowDirection == CUJ.J(80776));
            AYS.J(startData, (int)stitchDirection != CUJ.J(80784) ? CUJ.J(80792) != 0 : (int)rowDirection == CUJ.J(80788));
            PYS.J(startData, this.J(MYE.J(aud)));
        }
        /// <summary>
        /// Calculates the needles for stitch density
        /// </summary>
        private List<TRV> J(double start, double end, List<TRV> ranges, ITableItemStitchDensityViewModel density)
        {
            double scale = VHS.J(aud);
            List<TRV> result = new List<TRV>();
            foreach (TRV range in ranges)
            {
                double rangeDensity;
                if (HHS.J(range) == null)
                {
                    // A range with no density of its own is measured with the shape's table
                    // density.
                    rangeDensity = YKE.J(RKE.J(OBT.J(aud)));
                }
                else
                {
                    rangeDensity = YKE.J(HHS.J(range));
                }
                // A range is kept only if its width, converted to needles at its density and
                // rounded, passes the threshold; the others are dropped before the gaps are
                // filled.
                if ((int)Math.Round(rangeDensity * (JHF.WH(range) - DHF.WH(range)) / scale, (MidpointRounding)CUJ.J(80796)) > CUJ.J(80800))
                    result.Add(range);
            }
            // If did not find a pair of points with valid needles then add a range for the whole line
            if (result.Count == 0)
            {
                // With no range kept, one range spanning the whole line from start to end takes
                // their place.
                result.Add(new TRV(start, end, density, CUJ.J(80804), null));
            }
            else
            {
                // Complete the edges if necessary
                int count = result.Count;
                double previousEnd = start;
                for (int index = CUJ.J(80808); index < count; index += CUJ.J(80832))
                {
                    // Left edge check
                    double rangeStart = DHF.WH(result[index]);
                    // Exact double equality is used here, so any gap, however small, goes through
                    // the needle check.
                    if (!rangeStart.Equals(previousEnd))
                    {
                        // If the gap holds no needle then join it to the range
                        if ((int)Math.Round(YKE.J(density) * (DHF.WH(result[index]) - previousEnd) / scale, (MidpointRounding)CUJ.J(80812)) == 0)
                        {
                            // A gap that rounds to zero needles is absorbed by moving this range's
                            // start back to the previous end, so no empty range is created.
                            VHF.WH(result[index], previousEnd);
                            previousEnd = JHF.WH(result[index]);
                        }
                        else
                        {
                            // Add an extra range for the gap
                            result.Insert(index, new TRV(previousEnd, DHF.WH(result[index]), density, CUJ.J(80816), null));
                            // The end is read from the shifted original range, not from the gap
                            // range.
                            previousEnd = JHF.WH(result[index + CUJ.J(80820)]);
                            // The count and index are both advanced, so the loop steps past the
                            // gap range and does not check the same range again.
                            count += CUJ.J(80824);
                            index += CUJ.J(80828);
                        }
                    }
                    else
                    {
                        // Update the end of the previous range
                        previousEnd = JHF.WH(result[index]);
                    }
                }

                // Right edge check
                double lastEnd = JHF.WH(result[count - CUJ.J(80836)]);
                // Count already includes any inserted gap ranges, so this reads the true last
                // range.
                if (!lastEnd.Equals(end))
                {
                    // If the gap holds no needle then join it to the last range
                    if ((int)Math.Round(YKE.J(density) * (end - JHF.WH(result[count - CUJ.J(80840)])) / scale, (MidpointRounding)CUJ.J(80844)) == 0)
                    {
                        // A trailing gap with no needle is merged by moving the last range's end
                        // out to the line end.
                        AHF.WH(result[count - CUJ.J(80848)], end);
                    }
                    else
                    {
                        result.Add(new TRV(JHF.WH(result[count - CUJ.J(80852)]), end, density, CUJ.J(80856), null));
                    }
                }

            }
            return result;
        }
        /// <summary>
        /// Set the shape and update the error state of its lines.
        /// </summary>
        internal void acvk(ISingleShapeViewModel shape)
        {
            // The shape must be stored before the checks run, because they read it through the
            // field.
            aud = shape;
            HH();
        }
        private void HH()
        {
            bool hasError = CUJ.J(80860) != 0;
            ReadOnlyObservableCollection<ITableItemShapeLineViewModel> allLines = JFE.J(YFE.J(aud));
            List<ITableItemShapeLineViewModel> bendLines = allLines.Where(bu.etq.QH).ToList();
            List<ITableItemShapeLineViewModel> turningLines = JFE.J(YFE.J(aud)).Where(bu.etq.MH).ToList();
            List<ITableItemShapeLineViewModel> edgeLines = JFE.J(YFE.J(aud)).Where(bu.etq.KH).ToList();
            // Reset the start height
            VPS.J(aud, CUJ.J(80864));
            // The start height is taken from the first group of points that is not empty
            if (turningLines.Any())
            {
                // Zero-valued entries are added to the selected values, so the aggregate never
                // works on an empty sequence.
                VPS.J(aud, XAZ.J(JFE.J(YFE.J(aud))
                    .Where(bu.etq.GH)
                    .Select(bu.etq.adbu)
                    .Concat(new int[CUJ.J(80868)])));
            }
            else if (edgeLines.Any())
            {
                VPS.J(aud, XAZ.J(JFE.J(YFE.J(aud))
                    .Where(bu.etq.UH)
                    .Select(bu.etq.adbv)
                    .Concat(new int[CUJ.J(80872)])));
            }
            // If the bend points cannot be split evenly, add the error state
            if (bendLines.Count % CUJ.J(80876) != 0)
            {
                foreach (ITableItemShapeLineViewModel line in bendLines)
                {
                    NBF.J(line, (ShapeLineErrorState)CUJ.J(80880));
                    hasError = CUJ.J(80884) != 0;
                }
            }
            if (bendLines.Count > CUJ.J(80888))
            {
                foreach (ITableItemShapeLineViewModel line in bendLines)
                {
                    if (RBF.J(line) != 0)
                    {
                        NBF.J(line, (ShapeLineErrorState)CUJ.J(80892));
                        hasError = CUJ.J(80896) != 0;
                    }
                }
            }
            // Check if there are bend points with the same line stitch index
            foreach (ITableItemShapeLineViewModel line in bendLines)
            {
                bool hasPair = CUJ.J(80900) != 0;
                foreach (ITableItemShapeLineViewModel other in bendLines)
                {
                    // Reference comparison stops a line from matching itself, so a pair needs two
                    // distinct lines.
                    if (line != other)
                    {
                        if (RPR.J(TBF.J(line)) == RPR.J(TBF.J(other)))
                        {
                            hasPair = CUJ.J(80904) != 0;
                            break;
                        }
                    }
                }
                // If there are no bend points with the same line stitch index then add an error
                if (!hasPair)
                {
                    // A bend line with no other bend line at the same stitch index is marked, even
                    // when the count is even.
                    NBF.J(line, (ShapeLineErrorState)CUJ.J(80908));
                    hasError = CUJ.J(80912) != 0;
                }
            }
            this.J(bendLines, hasError);
        }
        private void J(IList<ITableItemShapeLineViewModel> lines, bool hasError)
        {
            // Calculate edge height
            if ((lines.Count > CUJ.J(80916)) & hasError)
            {
                VEV heightFilter = new VEV();
                // Set initial values
                foreach (ITableItemShapeLineViewModel line in JFE.J(YFE.J(aud)).Where(bu.etq.OH).ToList())
                {
                    // Edge flags are set to their initial state before the height check, so lines
                    // that no longer pass it do not keep a stale flag.
                    YYS.J(line, CUJ.J(80920) != 0);
                }
                // Zero entries are appended here too, so the height is still computed when no
                // lines match.
                heightFilter.startHeight = TBT.J(JFE.J(YFE.J(aud)).Where(bu.etq.BH).Select(bu.etq.adbb).Concat(new double[CUJ.J(80924)]));
                if (heightFilter.startHeight > CUJ.acqt(80928))
                {
                    foreach (ITableItemShapeLineViewModel line in JFE.J(YFE.J(aud)).Where(heightFilter.J).ToList())
                    {
                        if (EAS.J(AHX.J(IBT.J(aud)), line))
                        {
                            YYS.J(line, CUJ.J(80936) != 0);
                        }
                    }
                }
            }
        }
    }
}
