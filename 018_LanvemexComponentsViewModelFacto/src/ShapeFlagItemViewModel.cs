/*
 * Wraps a ShapeFlags value as a repository item, choosing its translated text and its icon by
 * testing the value with ShapeFlagsEncoder predicates. Both overrides walk the same if/else chain
 * in the same order, and the first predicate that holds decides. If several predicates hold for
 * one value, the earliest wins: docking left, docking right, suspend up, suspend down, gore,
 * separation, shape separation, then the two knit-through-neck sides. ShapeFlagViewModel builds
 * each item from ShapeFlags.None with one flag switched on.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// ViewModel for shape flags.
    /// </summary>
    public class ShapeFlagItemViewModel : StaticRepositoryItem<ShapeFlags>, IShapeFlagItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeFlagItemViewModel" /> class.
        /// </summary>
        /// <param name="mirrorKind">The shape flag.</param>
        public ShapeFlagItemViewModel(ShapeFlags mirrorKind)
        {
            // Value must be set before the overrides, because every predicate in both of them
            // tests it.
            Value = mirrorKind;
            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // If no predicate holds, the key stays empty and still goes through the lookup at the
            // end.
            string resDisplayName = string.Empty;

            // The order of these tests matters. Moving a branch changes which label a value with
            // several flags receives.
            if (ShapeFlagsEncoder.IsDockingLeft(Value))
            {
                resDisplayName = @"AlignLeftToolwinIcon";
            }
            else if (ShapeFlagsEncoder.IsDockingRight(Value))
            {
                resDisplayName = @"AlignRightToolwinIcon";
            }
            else if (ShapeFlagsEncoder.IsSuspendUp(Value))
            {
                resDisplayName = @"SuspendTopToolwinIcon";
            }
            else if (ShapeFlagsEncoder.IsSuspendDown(Value))
            {
                resDisplayName = @"SuspendBottomToolwinIcon";
            }
            else if (ShapeFlagsEncoder.IsGore(Value))
            {
                resDisplayName = @"GoreToolwinIcon";
            }
            else if (ShapeFlagsEncoder.IsSeparation(Value))
            {
                resDisplayName = @"SeparateToolwinIcon";
            }
            else if (ShapeFlagsEncoder.IsShapeSeparation(Value))
            {
                resDisplayName = @"SeparateShapePartIcon";
            }
            else if (ShapeFlagsEncoder.IsKnitThroughNeckLeft(Value))
            {
                // Both knit-through-neck sides share this tooltip key, so the left and right items
                // show the same text and differ only in their icons.
                resDisplayName = @"ShapeAttributeSymbolsControl_KnitThroughNeckTooltip";
            }
            else if (ShapeFlagsEncoder.IsKnitThroughNeckRight(Value))
            {
                resDisplayName = @"ShapeAttributeSymbolsControl_KnitThroughNeckTooltip";
            }

            // The translated entry is converted with ToString and stored as the item's text.
            DisplayText = TranslationManager.Translation[resDisplayName].ToString();
        }

        /// <summary>
        /// Sets the indicator based on the shape flag.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // This uses the same predicate order as SetDisplayName, so the text and the icon are
            // chosen by the same branch.
            if (ShapeFlagsEncoder.IsDockingLeft(Value))
            {
                IndicatorIconResource = @"AllignLeftToolwin16";
            }
            else if (ShapeFlagsEncoder.IsDockingRight(Value))
            {
                IndicatorIconResource = @"AllignRightToolwin16";
            }
            else if (ShapeFlagsEncoder.IsSuspendUp(Value))
            {
                IndicatorIconResource = @"SuspendBottomToolwin16";
            }
            else if (ShapeFlagsEncoder.IsSuspendDown(Value))
            {
                IndicatorIconResource = @"SuspendTopToolwin16";
            }
            else if (ShapeFlagsEncoder.IsGore(Value))
            {
                IndicatorIconResource = @"GoreToolwinIcon16";
            }
            else if (ShapeFlagsEncoder.IsSeparation(Value))
            {
                IndicatorIconResource = @"SeparateToolwinIcon16";
            }
            else if (ShapeFlagsEncoder.IsShapeSeparation(Value))
            {
                IndicatorIconResource = @"SeparateShapePartToolwinIcon16";
            }
            else if (ShapeFlagsEncoder.IsKnitThroughNeckLeft(Value))
            {
                // Left and right knit-through-neck get separate icons, unlike their shared display
                // key.
                IndicatorIconResource = @"KnitThroughNeckLeft16";
            }
            else if (ShapeFlagsEncoder.IsKnitThroughNeckRight(Value))
            {
                // If no predicate holds, IndicatorIconResource is not assigned here.
                IndicatorIconResource = @"KnitThroughNeckRight16";
            }
        }
    }
}
