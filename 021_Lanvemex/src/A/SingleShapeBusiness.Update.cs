using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members of the single shape business that its update (SingleShapeBusiness.ShapeUpdate.cs) calls.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The shape's check after its update (acvu, acvm): the line crossing check of each of its
        /// elements (HandleLineCrossing); true where a line of the shape crosses another.
        /// </summary>
        private bool J()
        {
            foreach (IShapeElementViewModel element in SBT.J(aud))
            {
                HandleLineCrossing(element);
            }

            return SBT.J(aud).Any(element => AHX.J(element).Any(line => line.ErrorState == ShapeLineErrorState.LineCrossing));
        }

        /// <summary>
        /// The segment pass of the update (SingleShapeBusiness.ShapeUpdate.cs, before and after the knitting range pass): the
        /// lines of the shape (of the modified line's element only, where one is given) are counted
        /// in stitches over the knitting range segments a: a line's height in rows is the sum, over
        /// the segments it crosses (SingleShapeBusiness.DirectionAndLineErrors.cs's fill of the gaps with the line's density, else the
        /// shape's), of each part's rows, its width in needles that of the density where it starts,
        /// each rounded as SingleShapeBusiness.ShapeUpdate.cs rounds a sub line's width. A line whose function the user defined
        /// keeps its stitches unless its behaviour changed (d). The other two flags (b, e: the
        /// position adjustment) select nothing; they are not read.
        /// </summary>
        private void J(IList<TRV> a, bool b, ITableItemShapeLineViewModel c, bool d, bool e)
        {
            double scale = VHS.J(aud);
            ITableItemStitchDensityViewModel shapeDensity = RKE.J(OBT.J(aud));
            foreach (IShapeElementViewModel element in SBT.J(aud))
            {
                if (c != null && element != c.ShapeElementViewModel)
                {
                    continue;
                }

                foreach (ITableItemShapeLineViewModel mainLine in AHX.J(element).Where(line => line.IsMainLine).OrderBy(line => line.SortIndex).ToList())
                {
                    double position = mainLine.AbsolutePositionYInCm - mainLine.LineSizeYInCm;
                    IEnumerable<ITableItemShapeLineViewModel> lines = mainLine.SubTableItemShapeLineCollection.Any()
                        ? mainLine.SubTableItemShapeLineCollection.OrderBy(line => line.SortIndex)
                        : new[] { mainLine };
                    foreach (ITableItemShapeLineViewModel line in lines.ToList())
                    {
                        double start = Math.Min(position, position + line.LineSizeYInCm);
                        double end = Math.Max(position, position + line.LineSizeYInCm);
                        position += line.LineSizeYInCm;
                        if (line.IsLineFunctionDefinedByUser && !d)
                        {
                            continue;
                        }

                        ITableItemStitchDensityViewModel density = line.StitchDensityViewModel ?? shapeDensity;
                        List<TRV> crossed = a.Where(segment => segment.Start < end && segment.End > start)
                            .Select(segment => new TRV(Math.Max(start, segment.Start), Math.Min(end, segment.End), segment.Density, segment.Number, segment.Placement))
                            .ToList();
                        List<TRV> parts = this.J(start, end, crossed, density);
                        int rows = parts.Sum(part => (int)Math.Round(YKE.J(part.Density ?? density) * part.J / scale, MidpointRounding.AwayFromZero));
                        ITableItemStitchDensityViewModel startDensity = parts.Count > 0 && parts[0].Density != null ? parts[0].Density : density;
                        line.LineSizeYInStitches = line.LineSizeYInCm < 0.0 ? -rows : rows;
                        line.LineSizeXInStitches = (int)Math.Round(line.LineSizeXInCm * XKE.J(startDensity) / scale, MidpointRounding.AwayFromZero);
                    }
                }
            }
        }
    }
}
