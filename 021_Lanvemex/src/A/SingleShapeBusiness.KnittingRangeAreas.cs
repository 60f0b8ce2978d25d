using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members of the single shape business that SingleShapeBusiness.KnittingRangeConversion.cs calls: the area of a knitting range
    /// placement and the two filters of its conversion passes.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The area of a knitting range placement (SingleShapeBusiness.KnittingRangeConversion.cs's area list): it starts at the height of
        /// the placement's line or mark and holds, one after the other, a segment for each sub range
        /// of the placement's knitting range (the range itself where it has none) as high as the
        /// height the placement keeps for it (KnittingRangePlacementBusiness's knitting heights, in cm and rows), each with the
        /// range's own density (none: the shape's) and index. It takes part where it holds a segment
        /// and, when a is set, its placement is active.
        /// </summary>
        private BNV J(bool a, IKnittingRangePlacementDataViewModel b)
        {
            BNV area = new BNV();
            area.Placement = b;
            area.WH = TWX.J(ITF.J(b));
            area.J = area.WH;
            ITableItemKnittingRangeViewModel range = b.KnittingRangeViewModel;
            if (range == null)
            {
                return area;
            }

            List<ITableItemKnittingRangeViewModel> ranges = range.SubTableItemKnittingRangeCollection.Any()
                ? range.SubTableItemKnittingRangeCollection.ToList()
                : new List<ITableItemKnittingRangeViewModel> { range };
            foreach (ITableItemKnittingRangeViewModel item in ranges)
            {
                KnittingHeight height = b.SubKnittingRangeTypeHeightsNew.FirstOrDefault(h => h.Key.Key == item.Key.Key);
                if (height.Key.Key != item.Key.Key && item == range)
                {
                    height = b.Height;
                }

                if (height.Key.Key != item.Key.Key && item != range || height.Height <= 0.0)
                {
                    continue;
                }

                TRV segment = new TRV(area.J, area.J + height.Height, item.StitchDensityViewModel, item.Index, b);
                segment.SecondDensity = item.StitchDensityViewModel ?? RKE.J(OBT.J(aud));
                segment.RowCount = height.HeightInStitches;
                segment.IsValid = true;
                area.Ranges[item] = segment;
                area.J = segment.End;
            }

            area.AXz = area.Ranges.Count > 0 && (!a || b.KnittingRangePlacementData.IsActive);
            return area;
        }

        /// <summary>
        /// The lines whose grading points the conversion passes of SingleShapeBusiness.KnittingRangeConversion.cs run: the main lines,
        /// each of which ends in a grading point of its own.
        /// </summary>
        private static bool LineIsFirstOrLastInsertion(ITableItemShapeLineViewModel line)
        {
            return line.IsMainLine;
        }

        /// <summary>
        /// The marks whose grading points the conversion passes of SingleShapeBusiness.KnittingRangeConversion.cs run: the marks that
        /// stand on a grading point of their own.
        /// </summary>
        private static bool MarkIsConnectedToComponent(ITableItemShapeMarkViewModel mark)
        {
            return ZHX.J(mark) != null;
        }
    }
}
