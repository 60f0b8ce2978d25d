namespace Lanvemex.Components.Data.PatternData.Grading
{
    /// <summary>
    /// The default shape line values: the values the grading properties set them with, keyed by
    /// the side of the line and the value.
    /// </summary>
    public enum DefaultValuesShapeLineProperties
    {
        WestSideStart,
        WestSideKind,
        EastSideStart,
        EastSideElement,
        MaxStitches,
        StepLength,
    }

    // The tables the default shape line values' elements are taken from. Each stands for no
    // element (the empty id, as the default shape line values' own defaults).

    /// <summary>
    /// The conversion table the default shape line values' start elements are taken from.
    /// </summary>
    internal static class ShapeConversionTable
    {
        public const string TableGuidName = "00000000-0000-0000-0000-000000000000";
    }

    /// <summary>
    /// The narrowing table the default shape line values' west side element is taken from.
    /// </summary>
    internal static class ShapeNarrowingTable
    {
        public const string TableGuidName = "00000000-0000-0000-0000-000000000000";
    }

    /// <summary>
    /// The bind-off table the default shape line values' east side element is taken from.
    /// </summary>
    internal static class BindTableEnum
    {
        public const string TableGuidName = "00000000-0000-0000-0000-000000000000";
    }
}
