namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    /// <summary>
    /// Extensions for knitting element sub types.
    /// </summary>
    public static class ExtensionKnittingElementSubTypes
    {
        /// <summary>
        /// Determines whether this specified value is a NETSmart jacquard pattern.
        /// </summary>
        /// <param name="id">Sub type id.</param>
        /// <returns>
        ///   <c>true</c> if this specified value is a NETSmart jacquard pattern; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNetJacquard(this KnittingElementSubTypes id)
        {
            // Only these four sub types count as net jacquard, so a new one must be added here.
            switch (id)
            {
                case KnittingElementSubTypes.NetSmartVisibleMeshTuckPattern:
                case KnittingElementSubTypes.NetSmartMulticolorPattern:
                case KnittingElementSubTypes.NetSmartClearFloatMeshPattern:
                case KnittingElementSubTypes.NetSmartColorToneMeshPattern:
                    return true;
                default:
                    return false;
            }
        }
    }
}
