using System.Windows.Media;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Vision.Vectors
{
    /// <summary>The order in which a form module's shape is knitted, as the knit vector cache reads it.</summary>
    internal enum ShapeOrder
    {
        Normal,
        Reverse
    }

    /// <summary>
    /// The shape flag readings the knit vector cache (<see cref="KnitVectorCache"/>) draws its form
    /// module marks from, handed on to the shape flag encoder: the narrowing and widening
    /// stepping directions, their overlap widths as pull counts. The shape flags hold no
    /// knitting order and no bind-off, cast-on, narrowing, widening or holding marks, so the order
    /// is normal and no such mark is found.
    /// </summary>
    internal static class ShapeBasics
    {
        public static ShapeSteppingDirection GetStitchSteppingDirection(ShapeFlags flags)
        {
            return flags.GetNarrowingSteppingDirection();
        }

        public static ShapeOrder GetShapeOrder(ShapeFlags flags)
        {
            return ShapeOrder.Normal;
        }

        public static int GetPullCount(ShapeFlags flags)
        {
            return (int)flags.GetNarrowingOverlapWidth();
        }

        public static ShapeSteppingDirection GetWideningSteppingDirection(ShapeFlags flags)
        {
            return flags.GetWideningSteppingDirection();
        }

        public static int GetWideningPullCount(ShapeFlags flags)
        {
            return (int)flags.GetWideningOverlapWidth();
        }

        public static bool HasBindOffLeft(ShapeFlags flags) { return false; }

        public static bool HasBindOffRight(ShapeFlags flags) { return false; }

        public static bool HasNarrowingLeft(ShapeFlags flags) { return false; }

        public static bool HasNarrowingRight(ShapeFlags flags) { return false; }

        public static bool HasWideningLeft(ShapeFlags flags) { return false; }

        public static bool HasWideningRight(ShapeFlags flags) { return false; }

        public static bool HasCastOn(ShapeFlags flags) { return false; }

        public static bool HasHoldingLeft(ShapeFlags flags) { return false; }

        public static bool HasHoldingRight(ShapeFlags flags) { return false; }
    }

    /// <summary>
    /// The symbol bitmap sizes the knit vector cache renders: one for each shift up to
    /// <see cref="WordSizeShift"/>, doubling from 1 pixel (1, 2, 4, ... 64).
    /// </summary>
    internal static class Parallel
    {
        public const int WordSizeShift = 6;

        public static int GetWordSize(int shift)
        {
            return 1 << shift;
        }
    }

    /// <summary>
    /// The contrast the knit vector cache outlines its marks by: the difference of two colours'
    /// relative luminances (0 none, 1 black on white), and the brush that stands out on a colour
    /// (black on light colours, white on dark ones).
    /// </summary>
    internal static class ColorMath
    {
        public static double GetContrast(Color first, Color second)
        {
            return System.Math.Abs(GetLuminance(first) - GetLuminance(second));
        }

        public static Brush GetContrastBrush(Color color)
        {
            return GetLuminance(color) > 0.5 ? Brushes.Black : Brushes.White;
        }

        private static double GetLuminance(Color color)
        {
            return (0.2126 * color.R + 0.7152 * color.G + 0.0722 * color.B) / 255.0;
        }
    }
}
