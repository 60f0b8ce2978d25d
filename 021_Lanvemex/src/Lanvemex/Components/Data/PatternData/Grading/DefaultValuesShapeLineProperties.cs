using System;

namespace Lanvemex.Components.Data.PatternData.Grading
{
    /// <summary>
    /// The shape line defaults that the grading properties set by property. Declared nowhere in the
    /// tree: written with the members GradingPropertiesData names.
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

    /// <summary>
    /// The tables whose ids the grading properties give a shape line's default keys. Declared
    /// nowhere and their ids shown nowhere in the tree: plainest form, the empty id.
    /// </summary>
    internal static class ShapeConversionTable
    {
        public const string TableGuidName = "00000000-0000-0000-0000-000000000000";
    }

    internal static class ShapeNarrowingTable
    {
        public const string TableGuidName = "00000000-0000-0000-0000-000000000000";
    }

    internal static class BindTableEnum
    {
        public const string TableGuidName = "00000000-0000-0000-0000-000000000000";
    }
}
