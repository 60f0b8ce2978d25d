/*
 * Works on shape lines whose sub-lines use different stitch densities, converting between
 * centimetres and stitches through StitchDensityTo and a density's Needles and Rows.
 * ApplyDensityChanges walks a line's sub-lines in SubIndex order, moving a running position along
 * them. Wherever two neighbouring densities give different stitch counts at that position, it
 * calls InsertAdjustment. AddCorrectionLine turns a leftover offset into a new sub-line in Table
 * and appends it to the shape element. Other helpers clip TRV segment lists to a range, measure
 * lengths and curve positions, test whether closed outlines turn clockwise, check deviation
 * limits, and save or restore curve settings. All of them share the aud view model.
 */
namespace A
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Grading;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// Returns true when a equals the last item of b. Otherwise num is a.J * a.Density.Rows / c
        /// rounded away from zero, and d is advanced by c * a.Density.Rows / num. The result is
        /// true when the last segment's rows over the gap between its End and that point round to
        /// zero.
        /// </summary>
        private static bool IsLastSegmentReached(TRV a, List<TRV> b, double c, double d)
        {
            if (a == b.Last())
            {
                return true;
            }
            int num = (int)Math.Round((a.J * a.Density.Rows) / c, MidpointRounding.AwayFromZero);
            double num2 = (c * a.Density.Rows) / num;
            double num3 = d + num2;
            if ((int)Math.Round((b.Last().Density.Rows * Math.Abs(b.Last().End - num3)) / c, MidpointRounding.AwayFromZero) == 0)
            {
                return true;
            }
            return false;
        }

        private double SnapToStitches(double a, int b, double c, double d)
        {
            // Positions below 180 are treated as horizontal and all others as vertical.
            LineLocation location = (a < 180.0) ? LineLocation.Horizontal : LineLocation.Vertical;
            double num = aud.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.StitchDensityTo;
            a = Geometry.Move(a, (b / c) * num, false, location);
            // The position becomes a stitch count at density c, which is divided by d and scaled
            // back to centimetres. With num 10 and c = d = 5, a moved value of 23 gives 11.5,
            // rounded to 12, then 12 / 5 * 10 = 24, the nearest multiple of 2.
            return ((int)Math.Round((a / num) * c, MidpointRounding.AwayFromZero) / d) * num;
        }

        private void UpdateLength(ITableItemShapeLineViewModel a)
        {
            IEnumerator<ITableItemShapeLineViewModel> enumerator;
            // A line without sub-lines is measured as the straight distance from its X and Y
            // sizes, so 3 and 4 give 5. Otherwise the sub-lines' straight lengths are added up.
            if (!a.SubTableItemShapeLineCollection.Any<ITableItemShapeLineViewModel>())
            {
                a.EffectiveCurveLengthInCm = this.GetLength(a.LineSizeXInCm, a.LineSizeYInCm);
            }
            else
            {
                // The reset is needed because the loop below adds to the property's current value.
                a.EffectiveCurveLengthInCm = 0.0;
                enumerator = a.SubTableItemShapeLineCollection.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ITableItemShapeLineViewModel shape = enumerator.Current;
                        double height = shape.LineSizeYInCm;
                        double width = shape.LineSizeXInCm;
                        a.EffectiveCurveLengthInCm = a.EffectiveCurveLengthInCm + this.GetLength(width, height);
                    }
                }
                finally
                {
                    if (enumerator != null)
                    {
                        enumerator.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Sets c to b moved past every sub-line of a and returns whether any adjustment was
        /// inserted. The line keyed by d is the starting "previous" line. When a is null, c stays b
        /// and the result is false. InsertAdjustment takes c and previous by ref, so it can change
        /// both the running position and the line that later comparisons use.
        /// </summary>
        private bool ApplyDensityChanges(
            ITableItemShapeLineViewModel a,
            double b,
            out double c,
            Key16 d)
        {
            ITableItemRefShapeLine refLine = aud.TableShapeLineViewModel.DataTable[d];
            ITableItemShapeLineViewModel previous = aud.GetShapeLineItemViewModel(refLine);
            bool inserted = false;
            c = b;
            if (a == null)
            {
                return false;
            }
            List<ITableItemShapeLineViewModel> collection = new List<ITableItemShapeLineViewModel>();
            // A line with sub-lines is handled piece by piece in SubIndex order, and a plain line
            // as a single piece.
            if (a.SubTableItemShapeLineCollection.Any<ITableItemShapeLineViewModel>())
            {
                collection.AddRange(from ol in a.SubTableItemShapeLineCollection
                                    orderby ol.SubIndex
                                    select ol);
            }
            else
            {
                collection.Add(a);
            }
            foreach (ITableItemShapeLineViewModel item in collection)
            {
                // No comparison is needed when the density key is unchanged or either side has no
                // key. The position only moves by the line's height times its stepping factor.
                if ((item.StitchDensityKey.Key == previous.StitchDensityKey.Key)
                    || (item.StitchDensityKey.Key == Key16.Empty.Key)
                    || (previous.StitchDensityKey.Key == Key16.Empty.Key))
                {
                    c = Geometry.Move(c, item.LineSizeYInCm * item.SteppingFactor, a.ShapeElementViewModel.IsInverted, a.LineLocationForMainLine);
                    previous = item;
                    continue;
                }
                if ((item.StitchDensityViewModel == null) || (previous.StitchDensityViewModel == null))
                {
                    throw new ArgumentNullException();
                }
                double itemDensity = item.StitchDensityViewModel.Needles;
                // Different density keys with equal needle counts also just advance the position.
                // Only a difference in needles can change the stitch count.
                if (itemDensity.Equals(previous.StitchDensityViewModel.Needles))
                {
                    c = Geometry.Move(c, item.LineSizeYInCm * item.SteppingFactor, a.ShapeElementViewModel.IsInverted, a.LineLocationForMainLine);
                    previous = item;
                }
                else
                {
                    double previousDensity = previous.StitchDensityViewModel.Needles;
                    double currentDensity = item.StitchDensityViewModel.Needles;
                    // The stitch difference is measured at the position reached before this piece
                    // is walked.
                    int difference = this.GetStitchDifference(c, previousDensity, currentDensity);
                    if (difference != 0)
                    {
                        this.InsertAdjustment(ref c, ref previous, item, difference, a, previousDensity, currentDensity, true);
                        inserted = true;
                    }
                    c = Geometry.Move(c, item.LineSizeYInCm * item.SteppingFactor, a.ShapeElementViewModel.IsInverted, a.LineLocationForMainLine);
                    previous = item;
                }
            }
            Key16 nextKey = this.aua.GetNextLine(a.SingleShapeViewModel.TableShapeLineViewModel.DataTable, a.ShapeElementViewModel.ShapeElement, a.Key, false);
            // After the last piece, the end of the line is compared with the shape's own density.
            // This happens only when a visible next line follows and a is not an end point.
            if (nextKey.Key != Key16.Empty.Key && !a.DataItem.IsEndPoint && aud.GetShapeLineItemViewModel(Table[nextKey]).IsVisible)
            {
                if (previous.StitchDensityKey.Key != aud.SingleShape.StitchDensityKey.Key)
                {
                    if (previous.StitchDensityViewModel == null)
                    {
                        throw new ArgumentNullException();
                    }
                    double previousDensity = previous.StitchDensityViewModel.Needles;
                    double currentDensity = aud.SingleShape.StitchDensityViewModel.Needles;
                    int difference = this.GetStitchDifference(c, previousDensity, currentDensity);
                    if (difference != 0)
                    {
                        // Here the last piece is passed as both previous and current item, and the
                        // final false argument tells this case apart from the one inside the loop.
                        this.InsertAdjustment(ref c, ref previous, previous, difference, a, previousDensity, currentDensity, false);
                        inserted = true;
                    }
                }
            }
            return inserted;
        }

        /// <summary>
        /// Returns how many more stitches density eee gives than density www at position qqq. With
        /// StitchDensityTo 10, qqq 25, www 8 and eee 10, that is 25 - 20 = 5. The result is
        /// negative when eee has fewer needles.
        /// </summary>
        private int GetStitchDifference(double qqq, double www, double eee)
        {
            double num = aud.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.StitchDensityTo;
            int num4 = (int)Math.Abs(Math.Round((qqq / num) * www, MidpointRounding.AwayFromZero));
            return ((int)Math.Abs(Math.Round((qqq / num) * eee, MidpointRounding.AwayFromZero))) - num4;
        }

        private bool HasSegmentsBetween(
            double a,
            double b,
            IList<TRV> c)
        {
            // An empty list short-cuts to false. Otherwise the bounds are ordered so that
            // GetSegmentsBetween always gets the lower one first.
            if (!c.Any<TRV>())
            {
                return false;
            }
            return (
                (a < b) ?
                this.GetSegmentsBetween(a, b, c).Any<TRV>() :
                this.GetSegmentsBetween(b, a, c).Any<TRV>());
        }

        private void AddCorrectionLine(
            double a,
            double b,
            ITableItemShapeLineViewModel c,
            double d,
            ITableItemStitchDensityViewModel e,
            int f,
            ref double g,
            ref double h,
            ref int i,
            ref int j)
        {
            IShapeElement element = c.ShapeElementViewModel.ShapeElement;
            // g and h hold the centimetres already added by earlier corrections, so each new
            // offset is measured from where the previous correction ended.
            double x = Geometry.Move(a, g, element.IsInverted, c.LineLocationForMainLine);
            double y = Geometry.Add(b, h);
            Point start = GetLineStartPoint(c);
            double offsetX = Geometry.Offset(x, start.X, c.LineLocationForMainLine);
            start = GetLineStartPoint(c);
            double offsetY = Geometry.Difference(y, start.Y);
            int stitchesX = (int)Math.Round((offsetX / d) * e.Needles, MidpointRounding.AwayFromZero);
            int stitchesY = (int)Math.Round((offsetY / d) * e.Rows, MidpointRounding.AwayFromZero);
            // A line is added only when the X stitches are non-zero, or when the Y stitches are
            // non-zero on a vertical line. Horizontal lines get zero Y stitches.
            if ((stitchesX != 0) || ((stitchesY != 0) && (c.LineLocationForMainLine == LineLocation.Vertical)))
            {
                Key16 key = Table.GetNextSublineKey(c.Key);
                ITableItemRefShapeLine refLine = Table.CreateItem();
                refLine.Key = key;
                refLine.LineSizeXInStitches = stitchesX;
                refLine.DesignStitchesX = stitchesX;

                if (c.LineLocationForMainLine == LineLocation.Horizontal)
                {
                    refLine.LineSizeYInStitches = 0;
                    refLine.DesignStitchesY = 0;
                }
                else
                {
                    refLine.LineSizeYInStitches = stitchesY;
                    refLine.DesignStitchesY = stitchesY;
                }

                refLine.GroupIndex = 0;
                refLine.SortOrder = 0;
                refLine.LineLocationForMainLine = c.LineLocationForMainLine;
                refLine.IsLocked = false;
                refLine.LinkedLineID = Key16.Empty;
                refLine.StitchDensityKey = e.Key;
                // The centimetre sizes are recomputed from the rounded stitch counts, so they land
                // on whole stitches. With 7 stitches, d of 10 and 5 needles, that is 14 cm.
                refLine.LineSizeXInCm = refLine.LineSizeXInStitches * d / e.Needles;
                refLine.LineSizeYInCm = refLine.LineSizeYInStitches * d / e.Rows;

                refLine.SortOrder = (uint)f;
                Table.Add(refLine);
                // The new line goes after the sub-line with the highest SubIndex. c must already
                // have at least one sub-line, or Last throws.
                ITableItemShapeLineViewModel last = c.SubTableItemShapeLineCollection.OrderBy<ITableItemShapeLineViewModel, int>(l => l.SubIndex).Last<ITableItemShapeLineViewModel>();

                element.AddShapeLines(new[] { key }, last.Key, false);

                // Adding to the ref totals lets the caller's next call continue from this line's
                // end.
                i += refLine.LineSizeXInStitches;
                j += refLine.LineSizeYInStitches;
                g += refLine.LineSizeXInCm;
                h += refLine.LineSizeYInCm;
                c.ErrorState = ShapeLineErrorState.Corrected;
            }
        }

        /// <summary>
        /// When a is true, each sub-line's curve type, angle and weight are stored in the Saved
        /// fields; when false, they are written back. The angle is truncated to an int, and the
        /// weight is kept as whole tenths, so 2.37 is restored as 2.3.
        /// </summary>
        private void SwapValues(bool a, ITableItemShapeLineViewModel b)
        {
            IEnumerator<ITableItemShapeLineViewModel> enumerator;
            enumerator = b.SubTableItemShapeLineCollection.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ITableItemShapeLineViewModel line = enumerator.Current;
                    if (a)
                    {
                        line.DataItem.SavedCurveType = line.ShapeCurveTypeForMainLine;
                        line.DataItem.SavedAngle = (int)line.DataItem.Angle;
                        line.DataItem.SavedWeight = (int)(line.DataItem.Weight * 10.0);
                    }
                    else
                    {
                        line.ShapeCurveTypeForMainLine = line.DataItem.SavedCurveType;
                        line.DataItem.Angle = line.DataItem.SavedAngle;
                        line.DataItem.Weight = line.DataItem.SavedWeight / 10.0;
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
        }

        private ShapeCurveType ResolveCurveType(
            ShapeCurveType a,
            bool b,
            bool c,
            bool d,
            double e,
            bool f,
            bool g)
        {
            ShapeCurveType type = a;
            // Only the three listed curve types can change, and any other type is returned as
            // given. A quadrant type flips to its opposite when f xor g is true under its b, c, d
            // condition. For example, QuadrantConvex with d true and b false becomes
            // QuadrantConcave if exactly one of f and g is true.
            switch (type)
            {
                case ShapeCurveType.QuadrantConvex:
                    if ((d && !b) || (!d && !c))
                    {
                        type = (f ^ g) ? ShapeCurveType.QuadrantConcave : ShapeCurveType.QuadrantConvex;
                    }
                    break;

                case ShapeCurveType.QuadrantConcave:
                    if ((d && !c) || (!d && !b))
                    {
                        type = (f ^ g) ? ShapeCurveType.QuadrantConvex : ShapeCurveType.QuadrantConcave;
                    }
                    break;

                case ShapeCurveType.SCurve:
                    if ((d && b) || (!d && c))
                    {
                        type = ShapeCurveType.QuadrantConvex;
                    }
                    else if ((d && c) || (!d && b))
                    {
                        type = ShapeCurveType.QuadrantConcave;
                    }
                    else
                    {
                        // When neither b nor c decides, an angle e of 180 or less gives
                        // QuadrantConvex and a larger one gives QuadrantConcave.
                        type = (e <= 180.0) ? ShapeCurveType.QuadrantConvex : ShapeCurveType.QuadrantConcave;
                    }
                    break;
            }
            return type;
        }

        private void UpdateOrientation(IShapeElementViewModel a)
        {
            List<Position<double>> points = new List<Position<double>>();
            // Lines outside RightHalf and RightHalf lines are checked as two separate closed
            // outlines, each ordered by SortIndex.
            IEnumerable<ITableItemShapeLineViewModel> outerLines = from l in a.TableItemShapeLineCollection
                                                                   where l.LineLocationForMainLine != LineLocation.RightHalf
                                                                   orderby l.SortIndex
                                                                   select l;
            if (outerLines.Any<ITableItemShapeLineViewModel>())
            {
                foreach (ITableItemShapeLineViewModel line in outerLines)
                {
                    points.Add(line.DataItem.AbsolutePositionInCm);
                }
                // Repeating the first point closes the outline, so IsClockwise also counts the
                // edge back to the start.
                points.Add(outerLines.First<ITableItemShapeLineViewModel>().DataItem.AbsolutePositionInCm);
                a.IsClockwiseTurningForLeftLines = IsClockwise(points);
            }

            IEnumerable<ITableItemShapeLineViewModel> innerLines = from l in a.TableItemShapeLineCollection
                                                                   where l.LineLocationForMainLine == LineLocation.RightHalf
                                                                   orderby l.SortIndex
                                                                   select l;
            // The same point list is reused, so it is cleared before the second outline. An empty
            // group leaves its flag unchanged.
            points.Clear();
            if (innerLines.Any<ITableItemShapeLineViewModel>())
            {
                foreach (ITableItemShapeLineViewModel line in innerLines)
                {
                    points.Add(line.DataItem.AbsolutePositionInCm);
                }
                points.Add(innerLines.First<ITableItemShapeLineViewModel>().DataItem.AbsolutePositionInCm);
                a.IsClockwiseTurningForRightLines = IsClockwise(points);
            }
        }

        private double GetLength(double a, double b)
        {
            return Math.Abs(Math.Sqrt(Math.Pow(a, 2.0) + Math.Pow(b, 2.0)));
        }

        private double GetCurvePosition(double alp, double length, ShapeCurveType gur, bool primax)
        {
            double num4;
            switch (gur)
            {
                case ShapeCurveType.QuadrantConvex: {
                    // The straight share of length at alp is alp / 180 * length. Quadrant curves
                    // add (convex) or subtract (concave) a bulge of alp / 180 times the distance
                    // of length from 0 or 360, capped at 179, and primax false flips the bulge's
                    // sign. With alp 90 and length 100, convex gives 50 + 50 = 100 and concave
                    // gives 0.
                    double num = Math.Min(180.0 - Math.Abs(180.0 - length), 179.0);
                    double num2 = (alp / 180.0) * (1.0 * num);
                    if (!primax) {
                        num2 *= -1.0;
                    }
                    num4 = (alp / 180.0) * length + num2;
                    break;
                }

                case ShapeCurveType.QuadrantConcave: {
                    double num5 = Math.Min(180.0 - Math.Abs(180.0 - length), 179.0);
                    double num6 = (alp / 180.0) * (1.0 * num5);
                    if (!primax) {
                        num6 *= -1.0;
                    }
                    num4 = (alp / 180.0) * length - num6;
                    break;
                }

                case ShapeCurveType.SCurve: {
                    // The S-curve uses length modulo 180 for its bulge and flips the sign above
                    // 180, so the two halves bend opposite ways.
                    double num7 = Math.Min(180.0 - Math.Abs(180.0 - (length % 180.0)), 179.0);
                    double num8 = (alp / 180.0) * (1.0 * num7);
                    if (length > 180.0) {
                        num8 *= -1.0;
                    }
                    num4 = (alp / 180.0) * length + num8;
                    break;
                }

                default:
                    num4 = (alp / 180.0) * length;
                    break;
            }
            return num4;
        }

        /// <summary>
        /// Clips each segment to the range a to b, which expects a not above b. For segments 0–5
        /// and 5–12 with the range 3–8, the result is 3–5 and 5–8. Segments that lie wholly outside
        /// are dropped. FirstRow is kept only for pieces that keep their own start.
        /// </summary>
        private List<TRV> GetSegmentsBetween(double a, double b, IEnumerable<TRV> c)
        {
            List<TRV> list = new List<TRV>();
            IEnumerator<TRV> enumerator = c.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TRV segment = enumerator.Current;
                    double start = segment.Start;
                    double end = segment.End;
                    ITableItemStitchDensityViewModel density = segment.Density;
                    if (start >= a)
                    {
                        if (end <= b)
                        {
                            TRV item = new TRV(start, end, density, segment.Number, segment.Placement);
                            item.FirstRow = segment.FirstRow;
                            list.Add(item);
                            continue;
                        }
                    }
                    // Segments that overlap the start of the range are cut so that they begin at
                    // a.
                    if (((start <= a) && (end >= a)) && (end <= b))
                    {
                        list.Add(new TRV(a, end, density, segment.Number, segment.Placement));
                        continue;
                    }
                    if (((start >= a) && (start <= b)) && (end >= b))
                    {
                        // A piece shorter than 0.0001, where start is almost b, is left out.
                        if (Math.Abs(start - b) > 0.0001)
                        {
                            TRV trv2 = new TRV(start, b, density, segment.Number, segment.Placement);
                            trv2.FirstRow = segment.FirstRow;
                            list.Add(trv2);
                        }
                        continue;
                    }
                    if ((start <= a) && (end >= b))
                    {
                        list.Add(new TRV(a, b, density, segment.Number, segment.Placement));
                        // A segment covering the whole range is the only piece needed, so the scan
                        // stops.
                        break;
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            return list;
        }

        private static bool IsClockwise(List<Position<double>> a)
        {
            double num = 0.0;
            int num2 = a.Count;
            for (int i = 0; i < (num2 - 1); i += 1)
            {
                // Adds (x2 - x1) * (y2 + y1) over consecutive points, and a positive sum means
                // true. For (0,0), (1,0), (1,1), (0,0) the sum is -1, so the result is false.
                // Fewer than two points give 0 and false.
                num += (a[i + 1].X - a[i].X) * (a[i + 1].Y + a[i].Y);
            }
            return (num > 0.0);
        }

        private Tuple<bool, double> FindAlignedPosition(
            double a,
            bool b,
            LineLocation c,
            double d,
            bool e = true)
        {
            // Visible shape lines are searched first and then shape marks, and the first match in
            // collection order wins. Items whose X and Y both pass the Geometry.IsWithin checks
            // against -30 and 323 are skipped.
            foreach (ITableItemShapeLineViewModel editor in aud.TableShapeLineViewModel.Items)
            {
                if (editor.IsHidden)
                {
                    continue;
                }
                Point point = editor.AbsolutePositionInCm;
                if (Geometry.IsWithin(point.X, -30.0, 323.0))
                {
                    point = editor.AbsolutePositionInCm;
                    if (Geometry.IsWithin(point.Y, -30.0, 323.0))
                    {
                        continue;
                    }
                }
                // When b is true, the target X must equal a within 0.001 and the absolute X is
                // returned; otherwise the same is done with Y. Lines must also match location c
                // unless e is false.
                if (b)
                {
                    point = editor.TargetPositionInCm;
                    if (!Geometry.IsWithin(point.X, a, 0.001) || (c != editor.LineLocationForMainLine && e))
                    {
                        continue;
                    }
                    point = editor.AbsolutePositionInCm;
                    return new Tuple<bool, double>(true, point.X);
                }
                point = editor.TargetPositionInCm;
                if (Geometry.IsWithin(point.Y, a, 0.001))
                {
                    if (c == editor.LineLocationForMainLine || !e)
                    {
                        point = editor.AbsolutePositionInCm;
                        return new Tuple<bool, double>(true, point.Y);
                    }
                }
            }
            foreach (ITableItemShapeMarkViewModel editor2 in aud.TableShapeMarkViewModel.Items)
            {
                Point point = editor2.AbsolutePositionInCm;
                if (Geometry.IsWithin(point.X, -30.0, 323.0))
                {
                    point = editor2.AbsolutePositionInCm;
                    if (Geometry.IsWithin(point.Y, -30.0, 323.0))
                    {
                        continue;
                    }
                }
                // Marks are matched on position alone, with no location check.
                if (b)
                {
                    point = editor2.TargetPositionInCm;
                    if (!Geometry.IsWithin(point.X, a, 0.001))
                    {
                        continue;
                    }
                    point = editor2.AbsolutePositionInCm;
                    return new Tuple<bool, double>(true, point.X);
                }
                point = editor2.TargetPositionInCm;
                if (Geometry.IsWithin(point.Y, a, 0.001))
                {
                    point = editor2.AbsolutePositionInCm;
                    return new Tuple<bool, double>(true, point.Y);
                }
            }
            // A false first value means nothing matched, and then 0 carries no meaning.
            return new Tuple<bool, double>(false, 0.0);
        }

        private void UpdateStitchOffset(ITableItemShapeLineViewModel a)
        {
            double num;
            double num2;
            IGradingPropertiesDataViewModel properties;
            ITableItemStitchDensityViewModel density;
            double unit;
            int stitchesX;
            int stitchesY;
            Point point = a.AbsolutePositionInCm;
            double x = point.X;
            point = GetLineStartPoint(a);
            num = x - point.X;
            point = a.AbsolutePositionInCm;
            double y = point.Y;
            point = GetLineStartPoint(a);
            num2 = y - point.Y;
            properties = aud.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel;
            // In linear mode the centimetre offsets are checked against the limits, raised by half
            // unless exact limits are set. A width limit of 2 becomes 3, so an offset of 2.5
            // passes.
            if (properties.DeviationMeasuringUnitMonitoring == DeviationMeasuringUnitMonitoring.Linear)
            {
                double maxX = properties.MaximumDeviationWidth;
                double maxY = properties.MaximumDeviationLength;
                if (!properties.UseExactLimits)
                {
                    maxX *= 1.5;
                    maxY *= 1.5;
                }
                if ((Math.Abs(num) > maxX) || (Math.Abs(num2) > maxY))
                {
                    // The flag is only ever set to true here and never cleared, so a reset has to
                    // happen before this method runs.
                    a.IsMonitoringDistanceExceed = true;
                }
            }
            density = a.StitchDensityViewModel;
            // The density falls back first to the last sub-line's, then to the shape's own
            // density.
            if (density == null)
            {
                ITableItemShapeLineViewModel lastLine = (from s in a.SubTableItemShapeLineCollection
                                                         orderby s.SubIndex
                                                         select s).LastOrDefault<ITableItemShapeLineViewModel>();

                if (lastLine != null)
                {
                    density = lastLine.StitchDensityViewModel;
                }
                if (density == null)
                {
                    density = aud.SingleShape.StitchDensityViewModel;
                }
            }
            unit = properties.StitchDensityTo;
            stitchesX = (int)Math.Round((num / unit) * density.Needles, MidpointRounding.AwayFromZero);
            stitchesY = (int)Math.Round((num2 / unit) * density.Rows, MidpointRounding.AwayFromZero);
            // Zero stitch offsets leave DeviationPositionInStitches as it was.
            if ((stitchesX != 0) || (stitchesY != 0))
            {
                a.DeviationPositionInStitches = new Position<int>(stitchesX, stitchesY);
            }
            if (properties.DeviationMeasuringUnitMonitoring == DeviationMeasuringUnitMonitoring.Stitches)
            {
                // In stitch mode the rounded stitch offsets are compared with the limits directly,
                // without the extra half.
                if ((Math.Abs(stitchesX) > properties.MaximumDeviationWidth) || (Math.Abs(stitchesY) > properties.MaximumDeviationLength))
                {
                    a.IsMonitoringDistanceExceed = true;
                }
            }
        }

        private void CopyRefLine(
            ITableItemRefShapeLine a,
            ITableItemRefShapeLine b)
        {
            // b keeps its own Key, IsLocked and LinkedLineID, since these are not among the copied
            // fields.
            b.LineSizeXInStitches = a.LineSizeXInStitches;
            b.DesignStitchesX = a.DesignStitchesX;
            b.GroupIndex = a.GroupIndex;
            b.SortOrder = a.SortOrder;
            b.LineLocationForMainLine = a.LineLocationForMainLine;
            b.IsMirrored = a.IsMirrored;
            b.DesignStitchesY = a.DesignStitchesY;
            b.StartStyle = a.StartStyle;
            b.EndStyle = a.EndStyle;
            b.LineSizeYInStitches = a.LineSizeYInStitches;
            b.LineSizeXInCm = a.LineSizeXInCm;
            b.LineSizeYInCm = a.LineSizeYInCm;
            b.CurveHeight = a.CurveHeight;
            b.CurveAngle = a.CurveAngle;
            b.CurveRatio = a.CurveRatio;
            b.CurveOffset = a.CurveOffset;
            b.ShapeCurveTypeForMainLine = a.ShapeCurveTypeForMainLine;
            b.StitchDensityKey = a.StitchDensityKey;
            b.Comment = a.Comment;
        }
    }
}
