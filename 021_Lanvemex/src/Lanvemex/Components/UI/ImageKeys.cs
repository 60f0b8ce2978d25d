/*
 * Holds string constants, three per needle action, whose suffixes Large, Small and Medium tell
 * which use a key serves. Since they are const, each value is copied at compile time into every
 * assembly that reads it. A changed value therefore takes effect in other assemblies only after
 * they are rebuilt. Because each value equals its member name, nameof on a member gives the same
 * string.
 */
namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The resource keys of the needle action insert commands' images (large, small) and their command names (medium).
    /// Each value is the member's own name.
    /// </summary>
    public static class ImageKeys
    {
        public const string ActInsertTuckNotLarge = "ActInsertTuckNotLarge";

        public const string ActInsertTuckNotSmall = "ActInsertTuckNotSmall";

        public const string ActInsertTuckNotMedium = "ActInsertTuckNotMedium";

        public const string ActInsertTuckStitchLarge = "ActInsertTuckStitchLarge";

        public const string ActInsertTuckStitchSmall = "ActInsertTuckStitchSmall";

        public const string ActInsertTuckStitchMedium = "ActInsertTuckStitchMedium";

        public const string ActInsertTuckTuckLarge = "ActInsertTuckTuckLarge";

        public const string ActInsertTuckTuckSmall = "ActInsertTuckTuckSmall";

        public const string ActInsertTuckTuckMedium = "ActInsertTuckTuckMedium";

        /// <summary>
        /// The TuckWithTransferToThisSide group has Not and Stitch variants only. Unlike the plain
        /// Tuck group above, it has no Tuck variant.
        /// </summary>
        public const string ActInsertTuckWithTransferToThisSideNotLarge = "ActInsertTuckWithTransferToThisSideNotLarge";

        public const string ActInsertTuckWithTransferToThisSideNotSmall = "ActInsertTuckWithTransferToThisSideNotSmall";

        public const string ActInsertTuckWithTransferToThisSideNotMedium = "ActInsertTuckWithTransferToThisSideNotMedium";

        public const string ActInsertTuckWithTransferToThisSideStitchLarge = "ActInsertTuckWithTransferToThisSideStitchLarge";

        public const string ActInsertTuckWithTransferToThisSideStitchSmall = "ActInsertTuckWithTransferToThisSideStitchSmall";

        public const string ActInsertTuckWithTransferToThisSideStitchMedium = "ActInsertTuckWithTransferToThisSideStitchMedium";

        /// <summary>
        /// Transparent and OutsideShape carry no Not, Stitch or Tuck part, so each of these actions
        /// has a single triple of keys.
        /// </summary>
        public const string ActInsertTransparentLarge = "ActInsertTransparentLarge";

        public const string ActInsertTransparentSmall = "ActInsertTransparentSmall";

        public const string ActInsertTransparentMedium = "ActInsertTransparentMedium";

        public const string ActInsertOutsideShapeLarge = "ActInsertOutsideShapeLarge";

        public const string ActInsertOutsideShapeSmall = "ActInsertOutsideShapeSmall";

        public const string ActInsertOutsideShapeMedium = "ActInsertOutsideShapeMedium";
    }
}
