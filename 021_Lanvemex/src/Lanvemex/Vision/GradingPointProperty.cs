/*
 * Names the properties of a grading point, each tied to a fixed int code from 0 to 11.
 */
namespace Lanvemex.Vision
{
    /// <summary>
    /// Identifies a property of a grading point.
    /// </summary>
    internal enum GradingPointProperty : int
    {
        /// <summary>
        /// Each code is set explicitly, so reordering members keeps every name's number, and a new
        /// member needs an unused value.
        /// </summary>
        GradingPointKey = 0,
        AbsolutePositionInCm = 1,
        AbsolutePositionInternalInCm = 2,
        LastAbsolutePositionInCm = 3,
        TargetPositionInCm = 4,
        IsAbsolutePositionXFixedAllSizes = 5,
        IsAbsolutePositionYFixedAllSizes = 6,
        IsAbsolutePositionXMovedInternal = 7,
        IsAbsolutePositionYMovedInternal = 8,
        IsRelativeMovingInsideGroupFixedX = 9,
        IsRelativeMovingInsideGroupFixedY = 10,
        GroupPositionInPercentage = 11,
    }
}
