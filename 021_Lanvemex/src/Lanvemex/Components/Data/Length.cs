using System.Globalization;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// A length in millimetres (the spike line's single step size, ShapeLine.DataProvider).
    /// </summary>
    public struct Length
    {
        public Length(double millimeters)
        {
            Millimeters = millimeters;
        }

        public double Millimeters { get; }
    }

    /// <summary>
    /// A size in millimetres as stored in a file: invariant text, a point as decimal separator.
    /// </summary>
    public struct SizeMm
    {
        public SizeMm(string text)
        {
            Value = double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public double Value { get; }
    }

    /// <summary>
    /// Makes lengths from stored sizes.
    /// </summary>
    public static class LengthEx
    {
        public static Length Create(SizeMm size)
        {
            return new Length(size.Value);
        }
    }
}
