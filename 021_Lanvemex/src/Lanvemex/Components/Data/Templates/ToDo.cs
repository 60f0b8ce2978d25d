namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The keys of the glass and glue measurements that the segment templates 8 to 11 refer to in
    /// their formulas and dimensionings: each is a key of its own,
    /// numbered in the order the names stand here.
    /// </summary>
    internal static class ToDo
    {
        internal static readonly Key16 KeyshapeGlassThickness16 = new Key16(1);

        internal static readonly Key16 KeyshapeGlueThickness16 = new Key16(2);

        internal static readonly Key16 KeyshapeGlassRebate16 = new Key16(3);

        internal static readonly Key16 KeyshapeGlassMaxRebate16 = new Key16(4);

        internal static readonly Key16 KeyshapeGlassThicknessSegment16 = new Key16(5);

        internal static readonly Key16 KeyshapeGlueThicknessSegment16 = new Key16(6);

        internal static readonly Key16 KeyshapeGlassRebateSegment16 = new Key16(7);

        internal static readonly Key16 KeyshapeGlassMaxRebateSegment16 = new Key16(8);
    }
}
