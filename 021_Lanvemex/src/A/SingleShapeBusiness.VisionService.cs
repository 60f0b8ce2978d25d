using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members of the single shape business's vision piece (Lanvemex/VisionService.cs) that it
    /// calls.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>The working needles of the shape's form, counted by the line usage (0: not counted yet).</summary>
        private int atu;

        /// <summary>
        /// The needles a shape line spans, by which the courses of its rows are weighted: its width in
        /// stitches (none: 0).
        /// </summary>
        private double GetNeedlesPerShapeLine(ITableItemShapeLineViewModel shapeLine)
        {
            return shapeLine == null ? 0.0 : shapeLine.LineSizeXInStitches;
        }

        /// <summary>
        /// The colour (line) keys each jacquard key of the form's rows knits with: the front colours
        /// found at the needles that carry that jacquard key.
        /// </summary>
        private Dictionary<Key16, List<Key16>> GetJacquardLineKeys(IPatternElementData patternPart)
        {
            var result = new Dictionary<Key16, List<Key16>>();
            foreach (IRowData rowData in patternPart.StateData.Rows)
            {
                var colors = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
                var jacquardKeys = rowData.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey);
                if (colors == null || jacquardKeys == null)
                    continue;
                for (int needle = 0; needle < colors.Length && needle < jacquardKeys.Length; needle++)
                {
                    var jacquardKey = new Key16(jacquardKeys.GetAt(needle).Key);
                    if (jacquardKey.Key == Key16.None.Key)
                        continue;
                    if (!result.TryGetValue(jacquardKey, out List<Key16> lineKeys))
                        result.Add(jacquardKey, lineKeys = new List<Key16>());
                    Key16 color = colors.GetAt(needle);
                    if (color.Key != Key16.None.Key && !lineKeys.Contains(color))
                        lineKeys.Add(color);
                }
            }
            return result;
        }

        /// <summary>
        /// Sums the line usages into the result ats (emptied first) and hands a copy of the sum to the
        /// colour consumption, which leaves the yarn consumption in ats.
        /// </summary>
        private void SummarizeLineUsages(ISingleShapeViewModel vmShape, Dictionary<Key16, double> lineUsages)
        {
            ats.Clear();
            foreach (var usage in lineUsages)
                AddAmount(ats, usage.Key, usage.Value);
            CalculateColorConsumption(vmShape, new Dictionary<Key16, double>(ats));
        }

        /// <summary>
        /// The needles a distance covers in the grading size and the distance of that whole number of
        /// needles, over the shape's total Y.
        /// </summary>
        private Tuple<int, double> GetNearestPointFromAbsolutePointInGradingSize(double distance, double gradingSize)
        {
            double totalYMax = aud.TotalYMax;
            int needles = (int)Math.Round(gradingSize * distance / totalYMax, MidpointRounding.AwayFromZero);
            return new Tuple<int, double>(needles, totalYMax * needles / gradingSize);
        }
    }
}
