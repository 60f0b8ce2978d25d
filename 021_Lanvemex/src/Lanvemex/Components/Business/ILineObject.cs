using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Step of ShapeLine
    /// </summary>
    public partial interface ILineObject : IShapePart
    {
        #region Functions

        /// <summary>
        /// Copies the coordinates from a ShapeLine.
        /// </summary>
        /// <param name="shapeLine"> The line.</param>
        void CoordinatesFromShapeLine(Data.PatternData.Tables.ITableItemRefShapeLine shapeLine);

        /// <summary>
        /// Copies the coordinates to a ShapeLine.
        /// </summary>
        /// <param name="shapeLine"> The line.</param>
        void CoordinatesToShapeLine(Data.PatternData.Tables.ITableItemRefShapeLine shapeLine);

        /// <summary>
        /// Copies the coordinates to a ShapeLine.
        /// </summary>
        /// <param name="shapeLine">the line.</param>
        /// <param name="suppressedCoodinateType">the diminished coordinate type.</param>
        void CoordinatesToShapeLine(
            Data.PatternData.Tables.ITableItemRefShapeLine shapeLine,
            CoordinateType suppressedCoodinateType);

        /// <summary>
        /// Calculates the coordinates from the given parameters.
        /// </summary>
        /// <param name="baseCoordinates">The base coordinates.</param>
        /// <param name="previousLine">The previous line.</param>
        /// <param name="param">The parameter.</param>
        /// <param name="offset">The offset x.</param>
        /// <returns>Fails to reach the target width in this line.</returns>
        bool CalculateCoordinates(CoordinateType baseCoordinates, ILineObject previousLine = null, IShapeLineParameter param = null, int offset = 0);

        /// <summary>
        /// Calculates the curve.
        /// </summary>
        /// <param name="currentInputType">Type of the input.</param>
        /// <param name="curveType">Type of the curve.</param>
        /// <param name="prevLine">The previous line.</param>
        /// <param name="handknitting"> Calculate hand-knitting for steep curves.</param>
        /// <param name="stepList">The step list.</param>
        /// <returns>
        /// returns false, if the line does not exactly reach the target width (could reach target in y but not in x).
        /// </returns>
        bool CalculateCurve(
            Data.PatternData.Shape.ShapeInputType currentInputType,
            Data.PatternData.Shape.ShapeCurveType curveType,
            ILineObject prevLine,
            bool handknitting,
            ref System.Collections.Generic.IList<ILineObject> stepList);

        /// <summary>
        /// Calculates the total masches coming from start width length (or bind off).
        /// </summary>
        /// <returns>Masches as integer</returns>
        int CalculateBindOffOrStartWidthLength();

        /// <summary>
        /// Calculates the hand knitting part a curve.
        /// Caution: element 0 of the return list is expected to be the last line the curve!
        /// </summary>
        /// <param name="previousLine">The previous line. (optional) </param>
        /// <returns>List of line objects</returns>
        System.Collections.Generic.IList<ILineObject> CalculateHandKnitting(ILineObject previousLine = null);

        /// <summary>
        /// Determines whether signs of x of repeat and rest differ or not.
        /// </summary>
        /// <param name="baseCoordinates">The base coordinates.</param>
        /// <returns> True, if the signs differ.</returns>
        bool AreSignsOfXDifferent(CoordinateType baseCoordinates);

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the parameters of the line.
        /// </summary>
        IShapeLineParameter Parameter { get; set; }

        /// <summary>
        /// Gets or sets the curve parameter.
        /// </summary>
        /// <value>
        /// The curve parameter.
        /// </value>
        LineObjectCurveParameter CurveParameter { get; set; }

        /// <summary>
        /// Gets or sets the drawing step x.
        /// </summary>
        int StepX { get; set; }

        /// <summary>
        /// Gets or sets the drawing step y.
        /// </summary>
        int StepY { get; set; }

        /// <summary>
        /// Gets or sets the drawing step repetition.
        /// </summary>
        ushort StepRepeat { get; set; }

        /// <summary>
        /// Gets or sets the drawing step x rest.
        /// </summary>
        int StepXRest { get; set; }

        /// <summary>
        /// Gets or sets the drawing step y rest.
        /// </summary>
        int StepYRest { get; set; }

        /// <summary>
        /// Gets or sets the knitting x.
        /// </summary>
        int StitchX { get; set; }

        /// <summary>
        /// Gets or sets the knitting y.
        /// </summary>
        int StitchY { get; set; }

        /// <summary>
        /// Gets or sets the line x inclination.
        /// </summary>
        double LineX { get; set; }

        /// <summary>
        /// Gets or sets the line y inclination.
        /// </summary>
        double LineY { get; set; }

        /// <summary>
        /// Gets or sets the hand knitting x inclination.
        /// </summary>
        double HandKnittingX { get; set; }

        /// <summary>
        /// Gets or sets the hand knitting y inclination.
        /// </summary>
        double HandKnittingY { get; set; }

        /// <summary>
        /// Gets or sets the hand knitting repetitions.
        /// </summary>
        ushort HandKnittingRepeat { get; set; }

        /// <summary>
        /// Do not knit first row for hand knitted lines.
        /// </summary>
        bool IsHandKnittingSuppressFirstY { get; set; }

        /// <summary>
        /// Is or contains a hand knitted substitution row.
        /// </summary>
        bool IsHandKnittingSubstitutionRow { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the width is fixed or must be adjusted to satisfy the number of stitches.
        /// </summary>
        bool IsForcedToReachTargetX { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the length is fixed or must be adjusted to satisfy the number of rows.
        /// </summary>
        bool IsForcedToReachTargetY { get; set; }

        /// <summary>
        /// Merges steps with same needle bed, yarn carrier and color.
        /// </summary>
        /// <param name="stepList">The step list.</param>
        /// <returns>List of LineObjects</returns>
        System.Collections.Generic.IList<ILineObject> MergeSteps(System.Collections.Generic.IList<ILineObject> stepList);

        /// <summary>
        /// Merges line objects with the same color into one step (Borted output).
        /// </summary>
        /// <param name="stepList">The step list.</param>
        /// <returns>List of ShapePart</returns>
        System.Collections.Generic.IList<IShapePart> GroupSteps(System.Collections.Generic.IList<ILineObject> stepList);

        /// <summary>
        /// Gets or sets a value indicating whether this is left half of the shape (separated shapes: Master or Slave shape).
        /// </summary>
        bool IsOnLeftSide { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this line's bind off or knitting start, should begin on an odd or even numbered line.
        /// </summary>
        bool IsStartingOnOddNumberedLine { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether repeats are fixed (not changeable) or not.
        /// </summary>
        bool IsRepeatFactorFixed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the line is inserted by a border.
        /// Needful only for manual shaping. (Correct extension to single shape).
        /// </summary>
        bool IsInsertedByBindOff { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the line is inserted by a border in rows which end should be setted to to special needle.
        /// Therefore additional rows are needful before the normal end of the rectangle.
        /// </summary>
        bool IsEndRowCompensationRow { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this line goes in clock-wise direction(else counter-clock-wise).
        /// </summary>
        bool IsToRightClockWise { get; set; }

        /// <summary>
        /// Gets or sets the index of the curent step.
        /// </summary>
        /// <value>
        /// The curent step.
        /// </value>
        int CurrentLineIndex { get; set; }

        /// <summary>
        /// Gets or sets the last abs coordinate y(sum of all stitch and border rows).
        /// </summary>
        /// <value>
        /// The last abs coordinate y.
        /// </value>
        int LastAbsCoordinateYStitches { get; set; }

        /// <summary>
        /// Gets or sets the shape line key of the original shape moved shape line.
        /// </summary>
        /// <value>
        /// The shape line key.
        /// </value>
        Data.Key16 ShapeLineKey { get; set; }

        /// <summary>
        /// Suppress the first row of a line.
        /// </summary>
        /// <param name="previousLine">The previous line to get the mode from.</param>
        /// <param name="isPreviousLineStart">If set to <c>true</c> the previous line should be a start line,.</param>
        /// <returns>
        /// <c>true</c> when the second row of this line should not be knitted.
        /// </returns>
        bool SuppressFirstY(ILineObject previousLine, bool isPreviousLineStart = false);

        /// <summary>
        /// Calculates all curve proposals for given coordinates.
        /// This can be out of range.
        /// </summary>
        /// <param name="dX">The dx.</param>
        /// <param name="dY">The dy.</param>
        /// <param name="startWidthOrBindOff">The starting width or bind off length.</param>
        /// <returns>
        ///    key: List of LineObjects
        ///    value: Next line coordinates
        /// </returns>
        IList<KeyValuePair<IList<ILineObject>, IList<Data.Position<int>>>> CalculateCurveProposals(
            int dX,
            int dY,
            int startWidthOrBindOff);

        #endregion
    }
}
