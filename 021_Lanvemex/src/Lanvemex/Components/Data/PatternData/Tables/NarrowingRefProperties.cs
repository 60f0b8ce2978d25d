namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a narrowing.
    /// </summary>
    public enum NarrowingRefProperties
    {
        /// <summary>
        /// The order differs from the IWideningRef properties: Width is 1 and FillingUnionKeyOrId
        /// is 3 here.
        /// </summary>
        ShapeNarrowingLook = 0,
        Width = 1,
        Increase = 2,
        FillingUnionKeyOrId = 3,
    }
}
