/*
 * Exposes a long list of named brushes as static, read-only properties, each resolved on demand
 * from a resource dictionary wrapper that the static constructor creates once. Every getter calls
 * the same private helper without arguments, and CallerMemberName turns the property's own name
 * into the lookup key, so each property corresponds one-to-one with a key the dictionary is asked
 * for. A null lookup result becomes a transparent brush instead of null, and no result is kept
 * between reads.
 */
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Resources
{
    public class ColorResource
    {
        #region  Members 
        /// <summary>
        /// Shared by every getter; this is a separate object from the one BrushResource creates,
        /// built here with ColorResource as the type argument.
        /// </summary>
        private static readonly ResourceDictionaryWrapper<ColorResource> ResourceDictionaryWrapper;
        #endregion

        #region Constructor

        /// <summary>
        /// Runs once, before any static member is first accessed, so every getter can rely on the
        /// wrapper already being assigned.
        /// </summary>
        static ColorResource()
        {
            ResourceDictionaryWrapper = new ResourceDictionaryWrapper<ColorResource>();
        }

        #endregion

        #region  Public proporties 
        /// <summary>
        /// Like every property below, this getter has no logic of its own: its key is
        /// "ActionHintGraphicColor", taken from the property name at compile time.
        /// </summary>
        public static Brush ActionHintGraphicColor
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// The key is exactly "ActionInValidTarget", spelling and capitalisation included; renaming
        /// the property changes the key, so the dictionary entry would have to be renamed with it.
        /// </summary>
        public static Brush ActionInValidTarget
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ActionValidTargetBorder
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ActionValidTargetFill
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ActionValidTargetMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// The ControlDimension keys repeat the InActive, Selected, Standard and Target states with
        /// MouseOver variants. Each key stands alone, so a missing MouseOver entry does not fall
        /// back to its base state; it resolves to transparent.
        /// </summary>
        public static Brush ControlDimensionInActive
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ControlDimensionSelected
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ControlDimensionSelectedMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ControlDimensionStandard
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ControlDimensionStandardMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ControlDimensionTarget
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ControlDimensionTargetMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// Dart and gore brushes are plain keys like the rest; no property here derives one brush
        /// from another.
        /// </summary>
        public static Brush DartBrushStandard
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush DartBrushImitatedNeck
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// The plain Dimension keys add IsFormula, IsFormulaMouseOver and StandardActive, which the
        /// ControlDimension set above does not have.
        /// </summary>
        public static Brush DimensionInActive
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush DimensionIsFormula
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush DimensionIsFormulaMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush DimensionSelected
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush DimensionSelectedMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush DimensionStandard
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush DimensionStandardActive
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush DimensionStandardMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush DimensionTarget
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush DimensionTargetMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// Echo brushes come as a border and fill pair here, and as Echo and EchoFill next. Each
        /// half of a pair is looked up separately, so one can resolve while the other comes back
        /// transparent.
        /// </summary>
        public static Brush DrawingEchoBorder
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush DrawingEchoFill
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush Echo
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush EchoFill
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// Error and ErrorFill follow the same pairing. A missing Error entry yields a transparent
        /// brush rather than an exception, so its absence shows only as nothing visible being
        /// painted.
        /// </summary>
        public static Brush Error
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ErrorFill
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush FixedFill
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush GoreBrushStandard
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush GradingPointMirroringTransparent
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush InActive
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// MarkLinePoint has a single border and fill pair with no state variants, unlike the
        /// MarkPoint keys that follow.
        /// </summary>
        public static Brush MarkLinePointBorder
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkLinePointFill
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// The MarkPointBorder keys cover the Echo, InActive, Selected, Standard, Target and
        /// UnMirrored states, with MouseOver variants for all but Echo and InActive. The
        /// MarkPointFill block below has the same list key for key.
        /// </summary>
        public static Brush MarkPointBorderEcho
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointBorderInActive
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointBorderSelected
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointBorderSelectedMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointBorderStandard
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointBorderStandardMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointBorderTarget
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointBorderTargetMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointBorderUnMirrored
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointBorderUnMirroredMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// These are the fill counterparts of the MarkPointBorder keys; a state that needs both a
        /// border and a fill requires two dictionary entries.
        /// </summary>
        public static Brush MarkPointFillEcho
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointFillInActive
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointFillSelected
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointFillSelectedMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointFillStandard
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointFillStandardMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointFillTarget
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointFillTargetMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointFillUnMirrored
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MarkPointFillUnMirroredMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// MirroredBorder has no fill partner among these properties, unlike UnMirroredBorder and
        /// UnMirroredFill further down.
        /// </summary>
        public static Brush MirroredBorder
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush MouseOverSelected
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// Related and RelatedFill are a border-less pair resolved independently, like every other
        /// key.
        /// </summary>
        public static Brush Related
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush RelatedFill
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// Selected, SelectedAlternative, SelectedBorder and SelectedFill are four distinct keys;
        /// no specific variant falls back to the plain Selected entry.
        /// </summary>
        public static Brush Selected
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush SelectedAlternative
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush SelectedBorder
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush SelectedFill
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeDeviationPointMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeDeviationPointStandard
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeElementHoleFill
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// MouseOverFillLight sits among the ShapeElement keys but is independent of them. The
        /// order of properties has no effect, since each getter resolves only its own key.
        /// </summary>
        public static Brush MouseOverFillLight
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeElementSelected
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeElementSelectedMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// The ShapeLine keys cover the Echo, InActive, Selected, Standard, Target and UnMirrored
        /// states plus MouseOverShapePoint, with MouseOver variants for Selected, Standard, Target
        /// and UnMirrored.
        /// </summary>
        public static Brush ShapeLineEcho
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeLineInActive
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeLineMouseOverShapePoint
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeLineSelected
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeLineSelectedMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeLineStandard
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeLineStandardMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeLineTarget
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeLineTargetMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeLineUnMirrored
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeLineUnMirroredMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// Beyond the states used by the MarkPoint keys, the ShapePointBorder keys add Mirrored,
        /// OptionalMirrored and MouseOverShapeLine.
        /// </summary>
        public static Brush ShapePointBorderEcho
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointBorderInActive
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointBorderMirrored
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointBorderMouseOverShapeLine
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointBorderOptionalMirrored
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointBorderSelected
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointBorderSelectedMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointBorderStandard
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointBorderStandardMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointBorderTarget
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointBorderTargetMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointBorderUnMirrored
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointBorderUnMirroredMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// The ShapePointFill list matches the ShapePointBorder list, except that it has no
        /// Mirrored entry.
        /// </summary>
        public static Brush ShapePointFillEcho
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointFillInActive
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointFillMouseOverShapeLine
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointFillOptionalMirrored
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointFillSelected
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointFillSelectedMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointFillStandard
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointFillStandardMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointFillTarget
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointFillTargetMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointFillUnMirrored
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapePointFillUnMirroredMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// ShapePointFixed and FixedFill, declared earlier, are separate keys despite their shared
        /// wording.
        /// </summary>
        public static Brush ShapePointFixed
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// StandardBlack and StandardWhite are dictionary lookups too, not fixed Brushes constants;
        /// if their entries are missing they come back transparent rather than black or white.
        /// </summary>
        public static Brush StandardBlack
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush StandardMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush StandardMouseOverFill
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// StandardMouseOverPen still returns a Brush from the same lookup, and its key is the full
        /// property name.
        /// </summary>
        public static Brush StandardMouseOverPen
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush StandardWhite
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush TextStandard
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush TextStandardMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// This is looked up under the key "Transparent" like the others. A missing entry also
        /// gives Brushes.Transparent, so the result differs from the missing-key case only when the
        /// dictionary holds some other brush.
        /// </summary>
        public static Brush Transparent
        {
            get { return GetBrushFromDictionary(); }
        }

        /// <summary>
        /// UnMirrored and its MouseOver, Border and Fill variants are four keys of their own. They
        /// have no link to the UnMirrored entries in the MarkPoint, ShapeLine or ShapePoint lists.
        /// </summary>
        public static Brush UnMirrored
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush UnMirroredBorder
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush UnMirroredFill
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush UnMirroredMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }
        #endregion

        #region Private methods 

        /// <summary>
        /// When the argument is left out, CallerMemberName supplies the property name; reading
        /// ShapeLineTarget, for example, passes "ShapeLineTarget". Every getter here calls it
        /// without arguments, so the key always equals the calling property's name.
        /// </summary>
        private static Brush GetBrushFromDictionary([CallerMemberName] string key = "")
        {
            var resValue = ColorResource.ResourceDictionaryWrapper.GetValue(key);
            // A null from GetValue returns the shared, frozen Brushes.Transparent, so callers get
            // a brush instead of null for a missing key.
            if (resValue == null)
            {
                return Brushes.Transparent;
            }

            // The as cast yields null when the stored value is not a Brush, so that case reaches
            // callers as null rather than as the transparent brush.
            return resValue as Brush;
        }

        #endregion
    }
}
