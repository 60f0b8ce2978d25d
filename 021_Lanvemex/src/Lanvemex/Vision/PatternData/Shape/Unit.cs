namespace Lanvemex.Vision.PatternData.Shape
{
    /// <summary>
    /// Units the single shape converts its densities and anchor positions with. INCH is the
    /// centimetres of an inch (the .shp import divides by 2.54 for inches), and the standard stitch
    /// density is 10, the one the grading properties start with and leave out of their file.
    /// </summary>
    internal static class Unit
    {
        public const double INCH = 2.54;

        public const double STANDARD_STITCH_DENSITY = 10;
    }
}
