using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The calculation of a line object: its coordinates in cm (line), stitches and rows (stitch),
    /// steps (step x stitches over step y rows, repeated, with a rest) and hand knitting, each
    /// derived from the others, and the steps of a curve from the line's start to its end.
    /// </summary>
    public partial class LineObject
    {
        /// <summary>
        /// The curve types offered as proposals, each for every narrowing width.
        /// </summary>
        private static readonly ShapeCurveType[] ProposalCurveTypes =
        {
            ShapeCurveType.Line,
            ShapeCurveType.QuadrantConcave,
            ShapeCurveType.QuadrantConvex,
            ShapeCurveType.JCurve,
            ShapeCurveType.JCurveMirrored,
            ShapeCurveType.SCurve,
        };

        #region Shape line

        public void CoordinatesFromShapeLine(ITableItemRefShapeLine shapeLine)
        {
            this.ShapeLineKey = shapeLine.Key;
            this.LineX = shapeLine.LineSizeXInCm;
            this.LineY = shapeLine.LineSizeYInCm;
            this.StitchX = shapeLine.LineSizeXInStitches;
            this.StitchY = shapeLine.LineSizeYInStitches;
            this.StepX = shapeLine.LineSteppingXInStitches;
            this.StepY = shapeLine.LineSteppingYInStitches;
            this.StepRepeat = shapeLine.SteppingFactor;
            this.StepXRest = shapeLine.LineSteppingRemainingXInStitches;
            this.StepYRest = shapeLine.LineSteppingRemainingYInStitches;
            this.HandKnittingX = shapeLine.LineHandKnittingXInStitches;
            this.HandKnittingY = shapeLine.LineHandKnittingYInCourses;
            this.HandKnittingRepeat = shapeLine.SteppingFactorHandKnitting;
            this.IsHandKnittingSuppressFirstY = shapeLine.IsHandKnittingSuppressFirstYForSubLine;
            this.IsHandKnittingSubstitutionRow = shapeLine.IsHandKnittingSubstitutionRowForSubLine;
            this.IsInsertedByBindOff = shapeLine.IsInsertedByBindOffForSubLine;
            this.IsEndRowCompensationRow = shapeLine.IsEndRowCompensationRow;
            this.IsRepeatFactorFixed = shapeLine.IsSteppingFactorFixedForSubLine;
        }

        public void CoordinatesToShapeLine(ITableItemRefShapeLine shapeLine)
        {
            this.CoordinatesToShapeLine(shapeLine, 0);
        }

        /// <summary>
        /// Writes every coordinate kind that is not suppressed, and the line's flags.
        /// </summary>
        public void CoordinatesToShapeLine(ITableItemRefShapeLine shapeLine, CoordinateType suppressedCoodinateType)
        {
            if ((suppressedCoodinateType & CoordinateType.LineX) == 0)
                shapeLine.LineSizeXInCm = this.LineX;
            if ((suppressedCoodinateType & CoordinateType.LineY) == 0)
                shapeLine.LineSizeYInCm = this.LineY;
            if ((suppressedCoodinateType & CoordinateType.StitchX) == 0)
                shapeLine.LineSizeXInStitches = this.StitchX;
            if ((suppressedCoodinateType & CoordinateType.StitchY) == 0)
                shapeLine.LineSizeYInStitches = this.StitchY;
            if ((suppressedCoodinateType & CoordinateType.Step) == 0)
            {
                shapeLine.LineSteppingXInStitches = this.StepX;
                shapeLine.LineSteppingYInStitches = this.StepY;
                shapeLine.SteppingFactor = this.StepRepeat;
                shapeLine.LineSteppingRemainingXInStitches = this.StepXRest;
                shapeLine.LineSteppingRemainingYInStitches = this.StepYRest;
            }
            if ((suppressedCoodinateType & CoordinateType.HandKnitting) == 0)
            {
                shapeLine.LineHandKnittingXInStitches = this.HandKnittingX;
                shapeLine.LineHandKnittingYInCourses = this.HandKnittingY;
                shapeLine.SteppingFactorHandKnitting = this.HandKnittingRepeat;
            }
            shapeLine.IsHandKnittingSuppressFirstYForSubLine = this.IsHandKnittingSuppressFirstY;
            shapeLine.IsHandKnittingSubstitutionRowForSubLine = this.IsHandKnittingSubstitutionRow;
            shapeLine.IsInsertedByBindOffForSubLine = this.IsInsertedByBindOff;
            shapeLine.IsEndRowCompensationRow = this.IsEndRowCompensationRow;
            shapeLine.IsSteppingFactorFixedForSubLine = this.IsRepeatFactorFixed;
        }

        #endregion

        #region Coordinates

        /// <summary>
        /// Derives the other coordinates from the base ones: cm give stitches (through the stitch
        /// density of the parameter), stitches give the steps, steps give the stitches; cm follow the
        /// stitches. Returns true when the steps fail to reach the target width (a step would be
        /// wider than the parameter's largest narrowing step).
        /// </summary>
        public bool CalculateCoordinates(CoordinateType baseCoordinates, ILineObject previousLine = null, IShapeLineParameter param = null, int offset = 0)
        {
            if (param != null)
                this.Parameter = param;

            if ((baseCoordinates & CoordinateType.HandKnitting) != 0)
            {
                this.CalculateFromHandKnitting(this.IsHandKnittingSuppressFirstY);
                return false;
            }

            if ((baseCoordinates & CoordinateType.Step) != 0)
            {
                this.StitchX = this.StepX * this.StepRepeat + this.StepXRest + offset;
                this.StitchY = this.StepY * this.StepRepeat + this.StepYRest;
                this.LinesFromStitches();
                return false;
            }

            if ((baseCoordinates & CoordinateType.Line) != 0 && this.Parameter != null)
            {
                if ((baseCoordinates & CoordinateType.LineX) != 0)
                    this.StitchX = ToStitches(this.LineX, this.Parameter.StitchDensityX, this.Parameter.StitchDensityTo);
                if ((baseCoordinates & CoordinateType.LineY) != 0)
                    this.StitchY = ToStitches(this.LineY, this.Parameter.StitchDensityY, this.Parameter.StitchDensityTo);
            }

            this.StitchX += offset;
            bool fails = this.StepsFromStitches(this.Parameter?.MaxNarrowingStep ?? 0);
            this.LinesFromStitches();
            return fails;
        }

        /// <summary>
        /// Hand knitting: hand knitting x stitches over hand knitting y courses, repeated; the first
        /// course is not knitted when suppressed.
        /// </summary>
        private void CalculateFromHandKnitting(bool isSuppressFirstY)
        {
            this.StepX = (int)Math.Round(this.HandKnittingX, MidpointRounding.AwayFromZero);
            this.StepY = (int)Math.Round(this.HandKnittingY, MidpointRounding.AwayFromZero);
            this.StepRepeat = this.HandKnittingRepeat;
            this.StepXRest = 0;
            this.StepYRest = 0;
            this.StitchX = (int)Math.Round(this.HandKnittingX * this.HandKnittingRepeat, MidpointRounding.AwayFromZero);
            this.StitchY = (int)Math.Round(this.HandKnittingY * this.HandKnittingRepeat, MidpointRounding.AwayFromZero) - (isSuppressFirstY ? 1 : 0);
            this.LinesFromStitches();
        }

        /// <summary>
        /// Spreads the stitches over the rows: a step of one stitch every few rows where the line is
        /// steep, a step of several stitches every row where it is flat; what doesn't divide evenly
        /// is the rest. Returns true when a step would be wider than the largest narrowing step
        /// (0: no limit); the steps then stop short of the width.
        /// </summary>
        private bool StepsFromStitches(int maxNarrowingStep)
        {
            int sign = Math.Sign(this.StitchX);
            int width = Math.Abs(this.StitchX);
            int height = this.StitchY;
            this.StepXRest = 0;
            this.StepYRest = 0;
            if (width == 0 || height == 0)
            {
                // A straight line up, or a bind off across: one step.
                this.StepX = this.StitchX;
                this.StepY = height;
                this.StepRepeat = 1;
                return false;
            }

            if (width <= height)
            {
                this.StepX = sign;
                this.StepY = height / width;
                this.StepRepeat = (ushort)width;
                this.StepYRest = height % width;
                return false;
            }

            this.StepX = sign * (width / height);
            this.StepY = 1;
            this.StepRepeat = (ushort)height;
            this.StepXRest = sign * (width % height);
            if (maxNarrowingStep > 0 && width / height + (width % height == 0 ? 0 : 1) > maxNarrowingStep)
            {
                this.StepX = sign * maxNarrowingStep;
                this.StepXRest = 0;
                return true;
            }

            return false;
        }

        private void LinesFromStitches()
        {
            if (this.Parameter == null)
                return;
            this.LineX = this.StitchX * this.Parameter.StitchDensityTo / this.Parameter.StitchDensityX;
            this.LineY = this.StitchY * this.Parameter.StitchDensityTo / this.Parameter.StitchDensityY;
        }

        private static int ToStitches(double value, double density, double densityTo)
        {
            // As the single shape converts its values: the density per reference length, halves
            // rounded away from zero.
            return (int)Math.Round(value * (density / densityTo), MidpointRounding.AwayFromZero);
        }

        public bool AreSignsOfXDifferent(CoordinateType baseCoordinates)
        {
            if ((baseCoordinates & CoordinateType.HandKnitting) != 0)
                return this.HandKnittingX != 0 && this.StitchX != 0 && Math.Sign(this.HandKnittingX) != Math.Sign(this.StitchX);
            return this.StepX != 0 && this.StepXRest != 0 && Math.Sign(this.StepX) != Math.Sign(this.StepXRest);
        }

        /// <summary>
        /// The bind off (or start width) of the curve: the bind off width in stitches where given,
        /// else the percentual bind off width of the line's width; none where the curve parameter
        /// allows no bind off.
        /// </summary>
        public int CalculateBindOffOrStartWidthLength()
        {
            if (this.CurveParameter == null || !this.CurveParameter.IsCurveBindOffAllowed)
                return 0;
            if (this.CurveParameter.BindOffWidthInStitches != 0)
                return this.CurveParameter.BindOffWidthInStitches;
            return (int)Math.Round(Math.Abs(this.StitchX) * this.CurveParameter.PercentualBindOffWidth / 100.0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// A line after a start line takes its mode from the start (starting on an odd numbered line),
        /// any other from the previous line's hand knitting.
        /// </summary>
        public bool SuppressFirstY(ILineObject previousLine, bool isPreviousLineStart = false)
        {
            if (previousLine == null)
                return false;
            return isPreviousLineStart ? previousLine.IsStartingOnOddNumberedLine : previousLine.IsHandKnittingSuppressFirstY;
        }

        #endregion

        #region Curve

        /// <summary>
        /// The steps of the line as a curve of the given type, row by row from the start to the end;
        /// steps wider than the largest narrowing step are cut to it, and with hand knitting the
        /// remaining width is knitted by hand at the end. Returns false if the steps don't reach the
        /// line's width.
        /// </summary>
        public bool CalculateCurve(ShapeInputType currentInputType, ShapeCurveType curveType, ILineObject prevLine, bool handknitting, ref IList<ILineObject> stepList)
        {
            int maxNarrowingStep = this.Parameter?.MaxNarrowingStep ?? 0;
            IList<ILineObject> steps = this.CurveSteps(curveType, this.StitchX, this.StitchY, maxNarrowingStep, 1);
            int reached = steps.Sum(s => s.StepX * s.StepRepeat);
            if (reached != this.StitchX && handknitting && this.StitchY > 0)
            {
                var rest = new LineObject { Parameter = this.Parameter, StitchX = this.StitchX - reached, StitchY = 0 };
                foreach (var line in rest.CalculateHandKnitting(prevLine).Reverse())
                {
                    steps.Add(line);
                }
                reached = this.StitchX;
            }

            if (stepList == null)
                stepList = new List<ILineObject>();
            foreach (var step in this.MergeSteps(steps))
            {
                stepList.Add(step);
            }

            return reached == this.StitchX;
        }

        /// <summary>
        /// The hand knitting of the line: its width knitted by hand in one course, repeated over its
        /// rows (at least one). Element 0 is the last line of the curve.
        /// </summary>
        public IList<ILineObject> CalculateHandKnitting(ILineObject previousLine = null)
        {
            ushort repeat = (ushort)Math.Max(1, this.StitchY);
            bool suppress = this.SuppressFirstY(previousLine);
            var line = new LineObject(1, this.StitchX / (double)repeat, repeat, suppress, this.Parameter);
            line.IsHandKnittingSubstitutionRow = this.StitchY == 0;
            return new List<ILineObject> { line };
        }

        /// <summary>
        /// All curve proposals from (0, 0) to (dX, dY), in stitches and rows: after the bind off (or
        /// start width), each curve type with narrowing widths of one and of two stitches, each
        /// proposal once. Each comes with its base points, the end of each step. The proposals may lie
        /// out of range of the machine.
        /// </summary>
        public IList<KeyValuePair<IList<ILineObject>, IList<Position<int>>>> CalculateCurveProposals(int dX, int dY, int startWidthOrBindOff)
        {
            var proposals = new List<KeyValuePair<IList<ILineObject>, IList<Position<int>>>>();
            int sign = dX < 0 ? -1 : 1;
            int bindOff = Math.Min(Math.Abs(startWidthOrBindOff), Math.Abs(dX)) * sign;
            foreach (CurveProposalVariant variant in new[] { CurveProposalVariant.VariantFromNarrwowingWidth1, CurveProposalVariant.VariantFromNarrwowingWidth2 })
            {
                foreach (var curveType in ProposalCurveTypes)
                {
                    IList<ILineObject> steps = new List<ILineObject>();
                    if (bindOff != 0)
                        steps.Add(new LineObject(bindOff, 0, 1, this.Parameter));
                    foreach (var step in this.CurveSteps(curveType, dX - bindOff, dY, 0, (int)variant))
                        steps.Add(step);
                    steps = this.MergeSteps(steps);
                    if (proposals.Any(p => SameSteps(p.Key, steps)))
                        continue;
                    proposals.Add(new KeyValuePair<IList<ILineObject>, IList<Position<int>>>(steps, BasePoints(steps)));
                }
            }

            return proposals;
        }

        private static IList<Position<int>> BasePoints(IList<ILineObject> steps)
        {
            var points = new List<Position<int>>();
            int x = 0;
            int y = 0;
            foreach (var step in steps)
            {
                x += step.StepX * step.StepRepeat;
                y += step.StepY * step.StepRepeat;
                points.Add(new Position<int>(x, y));
            }

            return points;
        }

        private static bool SameSteps(IList<ILineObject> first, IList<ILineObject> second)
        {
            return first.Count == second.Count
                && first.Zip(second, (a, b) => a.StepX == b.StepX && a.StepY == b.StepY && a.StepRepeat == b.StepRepeat).All(same => same);
        }

        /// <summary>
        /// Walks the rows of a curve of the type and places, at each row, the whole stitches the curve
        /// has reached, in units of the narrowing width; rows without a change lengthen the step. A step
        /// wider than the largest narrowing step (0: no limit) is cut to it.
        /// </summary>
        private IList<ILineObject> CurveSteps(ShapeCurveType curveType, int dX, int dY, int maxNarrowingStep, int narrowingWidth)
        {
            IList<ILineObject> steps = new List<ILineObject>();
            if (dY <= 0 || dX == 0)
            {
                steps.Add(new LineObject(dX, Math.Max(dY, 0), 1, this.Parameter));
                return steps;
            }

            int sign = Math.Sign(dX);
            int width = Math.Abs(dX);
            int placed = 0;
            int rows = 0;
            for (int row = 1; row <= dY; row++)
            {
                rows++;
                int target = (int)Math.Floor(width * CurveFraction(curveType, row / (double)dY) + 1e-9);
                if (row == dY)
                    target = width;
                int change = (target - placed) / narrowingWidth * narrowingWidth;
                if (row == dY)
                    change = target - placed;
                if (maxNarrowingStep > 0 && change > maxNarrowingStep)
                    change = maxNarrowingStep;
                if (change == 0)
                    continue;
                steps.Add(new LineObject(sign * change, rows, 1, this.Parameter));
                placed += change;
                rows = 0;
            }

            if (rows > 0)
                steps.Add(new LineObject(0, rows, 1, this.Parameter));
            return steps;
        }

        /// <summary>
        /// The share of the width a curve has reached at a share of its height.
        /// </summary>
        private static double CurveFraction(ShapeCurveType curveType, double t)
        {
            switch (curveType)
            {
                case ShapeCurveType.JCurve:
                    return t * t;
                case ShapeCurveType.JCurveMirrored:
                    return 1 - (1 - t) * (1 - t);
                case ShapeCurveType.QuadrantConcave:
                    return 1 - Math.Sqrt(1 - t * t);
                case ShapeCurveType.QuadrantConvex:
                    return Math.Sqrt(1 - (1 - t) * (1 - t));
                case ShapeCurveType.SCurve:
                    return t * t * (3 - 2 * t);
                default:
                    return t;
            }
        }

        #endregion

        #region Steps

        /// <summary>
        /// Joins following steps of the same size into one step with their repeats added.
        /// </summary>
        private IList<ILineObject> MergeStepsInternal(IList<ILineObject> stepList)
        {
            IList<ILineObject> merged = new List<ILineObject>();
            foreach (var step in stepList)
            {
                var last = merged.LastOrDefault();
                if (last != null && last.StepX == step.StepX && last.StepY == step.StepY
                    && last.StepXRest == 0 && last.StepYRest == 0 && step.StepXRest == 0 && step.StepYRest == 0
                    && last.HandKnittingRepeat == 0 && step.HandKnittingRepeat == 0
                    && last.StepRepeat + step.StepRepeat <= ushort.MaxValue)
                {
                    // A new line object, so the steps of the list given stay as they are.
                    merged[merged.Count - 1] = new LineObject(last.StepX, last.StepY, (ushort)(last.StepRepeat + step.StepRepeat), this.Parameter);
                    continue;
                }

                merged.Add(step);
            }

            return merged;
        }

        /// <summary>
        /// Groups a sequence of steps that repeats right after itself into one group with its repeat
        /// factor; other steps stay single.
        /// </summary>
        private IList<IShapePart> GroupStepsInternal(IList<ILineObject> stepList)
        {
            IList<IShapePart> parts = new List<IShapePart>();
            int index = 0;
            while (index < stepList.Count)
            {
                int bestLength = 0;
                int bestCount = 1;
                for (int length = 2; index + 2 * length <= stepList.Count; length++)
                {
                    int count = 1;
                    while (index + (count + 1) * length <= stepList.Count && SameSteps(
                        stepList.Skip(index).Take(length).ToList(), stepList.Skip(index + count * length).Take(length).ToList()))
                    {
                        count++;
                    }

                    if (count > 1 && count * length > bestCount * bestLength)
                    {
                        bestLength = length;
                        bestCount = count;
                    }
                }

                if (bestLength == 0)
                {
                    parts.Add(stepList[index]);
                    index++;
                    continue;
                }

                parts.Add(new GroupedLineObjects(stepList.Skip(index).Take(bestLength).ToList(), (ushort)bestCount));
                index += bestLength * bestCount;
            }

            return parts;
        }

        #endregion
    }
}
