namespace Lanvemex.Vision.Simulation.BigPictureView
{
    /// <summary>
    /// The side toward which the catch fixer's margin is moved (the single shape business's
    /// SetCatchFixerPosition steps by the tolerance of that side).
    /// </summary>
    internal enum AlignmentMarginAutoStitch
    {
        ToLeft,
        ToRight,
        ToTop,
        ToBottom
    }
}
