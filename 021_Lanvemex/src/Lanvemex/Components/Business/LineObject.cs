using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// A single line of a shape knitting structure
    /// </summary>
    public partial class LineObject : ILineObject, IShapePart
    {
        private ShapeInputType inputType;

        private int lastCoordinateStitchesX;

        private int lastCoordinateStitchesY;

        private bool isLeftShortened;

        public LineObject()
        {
        }

        public LineObject(ITableItemRefShapeLine shapeLine)
        {
            this.CoordinatesFromShapeLine(shapeLine);
        }

        public LineObject(ITableItemRefShapeLine shapeLine, IShapeLineParameter param)
        {
            // Parameter is assigned first so it is already set when the coordinates are read from
            // the shape line.
            this.Parameter = param;
            this.CoordinatesFromShapeLine(shapeLine);
        }

        public LineObject(int x, int y, ushort repeat, IShapeLineParameter param)
        {
            // The parameter and the three step values must all be assigned before the step-based
            // calculation runs. Reordering these lines would run it on default zeros.
            this.Parameter = param;
            this.StepX = x;
            this.StepY = y;
            this.StepRepeat = repeat;
            // The coordinates are derived from the step values, so StepX, StepY and StepRepeat act
            // as the inputs here.
            this.CalculateCoordinates(CoordinateType.Step);
        }

        /// <summary>
        /// Takes Y before X, unlike the public step constructor, so callers must keep the argument
        /// order straight. Used only from inside the class.
        /// </summary>
        private LineObject(double handKnittingY, double handKnittingX, ushort handKnittingRepeat, bool isSuppressFirstY, IShapeLineParameter param)
        {
            this.Parameter = param;
            // All hand-knitting values are stored before the calculation runs. The suppress flag
            // is both kept on the object and passed directly to the calculation.
            this.IsHandKnittingSuppressFirstY = isSuppressFirstY;
            this.HandKnittingX = handKnittingX;
            this.HandKnittingY = handKnittingY;
            this.HandKnittingRepeat = handKnittingRepeat;
            this.CalculateFromHandKnitting(isSuppressFirstY);
        }

        /// <summary>
        /// Gets or sets the parameter
        /// </summary>
        public IShapeLineParameter Parameter { get; set; }

        /// <summary>
        /// Gets or sets the parameter
        /// </summary>
        public LineObjectCurveParameter CurveParameter { get; set; }

        /// <summary>
        /// Gets or sets the number of rows or stitches in the row direction (x direction)
        /// </summary>
        public int StepX { get; set; }

        /// <summary>
        /// Gets or sets the number of rows or stitches in the column direction (y direction)
        /// </summary>
        public int StepY { get; set; }

        /// <summary>
        /// Gets or sets the number of times the line will be repeated
        /// </summary>
        public ushort StepRepeat { get; set; }

        /// <summary>
        /// Gets or sets the number of rows or stitches in the force x direction
        /// </summary>
        public int StepXRest { get; set; }

        /// <summary>
        /// Gets or sets the number of rows or stitches in the force y direction
        /// </summary>
        public int StepYRest { get; set; }

        /// <summary>
        /// Gets or sets the stich cound in the row direction
        /// </summary>
        public int StitchX { get; set; }

        /// <summary>
        /// Gets or sets the stich cound in the column direction
        /// </summary>
        public int StitchY { get; set; }

        /// <summary>
        /// Gets or sets the number of absolute needle positions travelled in th x direction for this line
        /// </summary>
        public double LineX { get; set; }

        /// <summary>
        /// Gets or sets the number of absolute needle positions travelled in th y direction for this line
        /// </summary>
        public double LineY { get; set; }

        public double HandKnittingX { get; set; }

        public double HandKnittingY { get; set; }

        public ushort HandKnittingRepeat { get; set; }

        public bool IsHandKnittingSuppressFirstY { get; set; }

        /// <summary>
        /// Gets a value indicating whether this is a hand knitting row for a substitution only
        /// </summary>
        public bool IsHandKnittingSubstitutionRow { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the calculation is forced to reach the targeet x value
        /// </summary>
        public bool IsForcedToReachTargetX { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the calculation is forced to reach the targeet y value
        /// </summary>
        public bool IsForcedToReachTargetY { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the line object is on the left side of the pattern or not. This is used for example to generate different bind off values before/after repeted segments
        /// </summary>
        public bool IsOnLeftSide { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the line is the first line of an segment inserted such as to knit a transition from a narrower to a wider width or vice versa
        /// </summary>
        public bool IsStartingOnOddNumberedLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the the repeat factor cannot be increased/lowered
        /// </summary>
        public bool IsRepeatFactorFixed { get; set; }

        /// <summary>
        /// Gets or sets the Current Line Index
        /// </summary>
        public int CurrentLineIndex { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the line is an end row compensation row at the end of knitting a panel with expiring rows
        /// </summary>
        public bool IsEndRowCompensationRow { get; set; }

        public bool IsToRightClockWise { get; set; }

        public int LastAbsCoordinateYStitches { get; set; }

        public Key16 ShapeLineKey { get; set; }

        public bool IsInsertedByBindOff { get; set; }

        /// <summary>
        /// Forwards to the internal merge so the public entry point stays on the interface
        /// signature.
        /// </summary>
        public IList<ILineObject> MergeSteps(IList<ILineObject> stepList)
        {
            return MergeStepsInternal(stepList);
        }

        /// <summary>
        /// Grouping returns IShapePart rather than ILineObject, so a result entry need not be a
        /// single line.
        /// </summary>
        public IList<IShapePart> GroupSteps(IList<ILineObject> stepList)
        {
            return GroupStepsInternal(stepList);
        }

        /// <summary>
        /// Returns a new list in reverse order. An empty input gives an empty list.
        /// </summary>
        private IList<ILineObject> FlipStepList(IList<ILineObject> stepList)
        {
            IList<ILineObject> newList = new List<ILineObject>();
            // Enumerable.Reverse is used because the variable is typed as IList, so it yields a
            // reversed sequence and leaves the caller's list in its original order. The copy holds
            // the same line instances, so changing a line in the flipped list also changes it in
            // the source.
            foreach (var line in stepList.Reverse())
            {
                newList.Add(line);
            }

            return newList;
        }

        /// <summary>
        /// Backed by byte and numbered from 1, so the default value 0 matches no named variant.
        /// </summary>
        private enum CurveProposalVariant : byte
        {
            VariantFromNarrwowingWidth1 = 1,
            VariantFromNarrwowingWidth2 = 2,
        }

        /// <summary>
        /// A plain value type with public fields. Copies are independent, so a change to a copy
        /// does not reach the stored original.
        /// </summary>
        public struct Line
        {
            public int xStart;
            public int yStart;
            public int dx;
            public int dy;
            public int repeatCount;
        }

        /// <summary>
        /// Holds at most three lines in fixed slots. Any slot that is never assigned keeps default
        /// zero fields.
        /// </summary>
        public struct Result
        {
            public int lineCount;
            public Line line1;
            public Line line2;
            public Line line3;
        }
    }
}
