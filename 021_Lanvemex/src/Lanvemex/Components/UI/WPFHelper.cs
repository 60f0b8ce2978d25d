/*
 * Turns an icon key into a WPF image: LoadImage asks the image library for the vector graphic
 * stored under the key and wraps the brush's drawing in a DrawingImage, returning null when
 * nothing is stored. The nested Icons classes hold the keys to pass in, one set for small icons
 * and one for large. Both sets carry the same strings, so the size lies only in which member a
 * caller picks, not in the key the library sees.
 */
using System.Windows.Media;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Loads the commands' icons, vector graphics of the image library, by their keys (<see cref="Icons"/>).
    /// </summary>
    public static class WPFHelper
    {
        /// <summary>The vector graphic under <paramref name="key"/> as an image; null where the library holds none.</summary>
        public static ImageSource LoadImage(string key)
        {
            // A null brush means the library has no graphic for the key; it becomes a null image
            // instead of an exception, so callers must allow for a missing icon.
            DrawingBrush brush = ImageLibrary.LoadVectorGraphic(key);
            // Only the brush's Drawing goes into the image, so brush settings such as its stretch,
            // transform or opacity are not carried over.
            return brush == null ? null : new DrawingImage(brush.Drawing);
        }

        /// <summary>The icon keys; each value is the member's own name.</summary>
        public static class Icons
        {
            /// <summary>
            /// The one key kept outside the size classes; it has no small or large variant.
            /// </summary>
            public const string IconImage_ImageInfo16x16_OutlinedGray = "IconImage_ImageInfo16x16_OutlinedGray";

            /// <summary>
            /// Small and Large list the same thirteen keys with identical values, so an entry added
            /// to one belongs in the other too if both sizes are to resolve.
            /// </summary>
            public static class Small
            {
                /// <summary>
                /// The values are literals that spell the member name, not nameof, so a renamed
                /// member keeps the old key until its string is changed as well.
                /// </summary>
                public const string IconImage_DeselectPartlySelectedModules = "IconImage_DeselectPartlySelectedModules";

                public const string IconImage_ExtendSelectionToColumn = "IconImage_ExtendSelectionToColumn";

                public const string IconImage_ExtendSelectionToRow = "IconImage_ExtendSelectionToRow";

                public const string IconImage_GoToFilterCommand = "IconImage_GoToFilterCommand";

                public const string IconImage_InvertSelection = "IconImage_InvertSelection";

                public const string IconImage_Jacquard = "IconImage_Jacquard";

                public const string IconImage_PartOneTechProcessPackage = "IconImage_PartOneTechProcessPackage";

                public const string IconImage_PartTwoTechProcessPackage = "IconImage_PartTwoTechProcessPackage";

                public const string IconImage_SelectPartlySelectedModules = "IconImage_SelectPartlySelectedModules";

                public const string IconImage_Sintral = "IconImage_Sintral";

                public const string IconImage_SymbolViewOperational = "IconImage_SymbolViewOperational";

                public const string IconImage_SymbolViewTechnical = "IconImage_SymbolViewTechnical";

                public const string IconImage_VignetteRegions = "IconImage_VignetteRegions";
            }

            public static class Large
            {
                public const string IconImage_DeselectPartlySelectedModules = "IconImage_DeselectPartlySelectedModules";

                public const string IconImage_ExtendSelectionToColumn = "IconImage_ExtendSelectionToColumn";

                public const string IconImage_ExtendSelectionToRow = "IconImage_ExtendSelectionToRow";

                public const string IconImage_GoToFilterCommand = "IconImage_GoToFilterCommand";

                public const string IconImage_InvertSelection = "IconImage_InvertSelection";

                public const string IconImage_Jacquard = "IconImage_Jacquard";

                public const string IconImage_PartOneTechProcessPackage = "IconImage_PartOneTechProcessPackage";

                public const string IconImage_PartTwoTechProcessPackage = "IconImage_PartTwoTechProcessPackage";

                public const string IconImage_SelectPartlySelectedModules = "IconImage_SelectPartlySelectedModules";

                public const string IconImage_Sintral = "IconImage_Sintral";

                public const string IconImage_SymbolViewOperational = "IconImage_SymbolViewOperational";

                public const string IconImage_SymbolViewTechnical = "IconImage_SymbolViewTechnical";

                public const string IconImage_VignetteRegions = "IconImage_VignetteRegions";
            }
        }
    }
}
