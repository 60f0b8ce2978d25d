namespace Lanvemex.Vision
{
    /// <summary>
    /// Identifies the side of a shaping, including the sides of a V-neck.
    /// </summary>
    internal enum NeckSide : byte
    {
        /// <summary>
        /// Undefined is zero, the default for a new or unassigned NeckSide.
        /// </summary>
        Undefined = 0,
        Left = 1,
        VNeckLeft = 2,
        VNeckRight = 3,
        Right = 4,
    }
}
