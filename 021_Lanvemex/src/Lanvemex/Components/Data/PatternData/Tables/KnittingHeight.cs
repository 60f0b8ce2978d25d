namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Knitting height of a table item.
    /// </summary>
    public struct KnittingHeight
    {
        /// <summary>
        /// The key.
        /// </summary>
        public Key16 Key;

        /// <summary>
        /// The height.
        /// </summary>
        public double Height;

        /// <summary>
        /// The height in stitches.
        /// </summary>
        public int HeightInStitches;
    }
}
