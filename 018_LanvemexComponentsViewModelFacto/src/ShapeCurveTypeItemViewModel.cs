/*
 * Wraps one ShapeCurveType value as a repository item, with a translated display text and an icon
 * resource name. The constructor sets Value and then runs SetDisplayName and SetIndicator in that
 * order. SetDisplayName picks a translation key for each value and reads the text through the
 * inherited Translation indexer. Any value without a case throws ArgumentOutOfRangeException.
 * ShapeCurveTypeViewModel builds one item for every member returned by Enum.GetValues, so a new
 * ShapeCurveType member with no case here makes that repository's constructor throw.
 */
using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// ViewModel for shape curve types.
    /// </summary>
    public class ShapeCurveTypeItemViewModel : StaticRepositoryItem<ShapeCurveType>, IShapeCurveTypeItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeCurveTypeItemViewModel" /> class.
        /// </summary>
        /// <param name="steppingHeight">The shape curve type.</param>
        public ShapeCurveTypeItemViewModel(ShapeCurveType steppingHeight)
        {
            // Value is set first because both overrides switch on it.
            Value = steppingHeight;
            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // The key starts empty. It is replaced only by the cases that assign a resource name,
            // and it is used exactly once, after the switch.
            string resDisplayName = string.Empty;
            switch (Value)
            {
                // None, BigRCurve and JCurveMirrored fall through with an empty key, so they are
                // still looked up in Translation with an empty string.
                case ShapeCurveType.None:
                case ShapeCurveType.BigRCurve:
                case ShapeCurveType.JCurveMirrored:
                    break;

                // For example, Line selects the key StraightLineListItem, and DisplayText becomes
                // that entry's ToString result.
                case ShapeCurveType.Line:
                    resDisplayName = @"StraightLineListItem";
                    break;

                case ShapeCurveType.JCurve:
                    resDisplayName = @"JCurveListItem";
                    break;

                case ShapeCurveType.LittleRCurve:
                    resDisplayName = @"LittleRCurveListItem";
                    break;

                case ShapeCurveType.SCurve:
                    resDisplayName = @"SCurveListItem";
                    break;

                case ShapeCurveType.FairIsle:
                    // FairIsle, the two angular forms, PresetStepping and UserDefined use keys
                    // with the ShapeLineCommands_ prefix, while the earlier curves use keys ending
                    // in ListItem.
                    resDisplayName = @"ShapeLineCommands_FairIsleCurve";
                    break;

                case ShapeCurveType.AngularInsideForm:
                    resDisplayName = @"ShapeLineCommands_AngularInsideFormCurve";
                    break;

                case ShapeCurveType.AngularOutsideForm:
                    resDisplayName = @"ShapeLineCommands_AngularOutsideFormCurve";
                    break;

                case ShapeCurveType.PresetStepping:
                    resDisplayName = @"ShapeLineCommands_PresetSteppingCurve";
                    break;

                case ShapeCurveType.UserDefined:
                    resDisplayName = @"ShapeLineCommands_UserdefinedCurve";
                    break;

                // Undefined is listed explicitly so it reaches the lookup instead of the default
                // throw.
                case ShapeCurveType.Undefined:
                    {
                        resDisplayName = string.Empty;

                        break;
                    }

                // This is reached only by values with no case above, such as an integer cast to
                // ShapeCurveType that names no member. The exception carries no message or
                // parameter name and escapes through the constructor.
                default:
                    {
                        throw new ArgumentOutOfRangeException();
                    }
            }

            // This reads the inherited Translation indexer directly, whereas several other items
            // in this namespace go through TranslationManager.Translation. The result is converted
            // with ToString before it is stored.
            DisplayText = Translation[resDisplayName].ToString();
        }

        /// <summary>
        /// Sets the indicator.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // Values without a case, such as None, BigRCurve and JCurveMirrored, leave
            // IndicatorIconResource unassigned.
            switch (Value)
            {
                // Each curve listed here gets its own icon key, most ending in LineAttrib16.
                case ShapeCurveType.Line:
                    IndicatorIconResource = @"StraightLineAttrib16";
                    break;

                case ShapeCurveType.JCurve:
                    IndicatorIconResource = @"JCurveLineAttrib16";
                    break;

                case ShapeCurveType.LittleRCurve:
                    IndicatorIconResource = @"LittleRCurveLineAttrib16";
                    break;

                case ShapeCurveType.SCurve:
                    IndicatorIconResource = @"SCurveLineAttrib16";
                    break;

                case ShapeCurveType.FairIsle:
                    IndicatorIconResource = @"FairIsleLineAttrib16";
                    break;

                case ShapeCurveType.AngularInsideForm:
                    IndicatorIconResource = @"AngularInsideLineAttrib16";
                    break;

                case ShapeCurveType.AngularOutsideForm:
                    IndicatorIconResource = @"AngularOutsideLineAttrib16";
                    break;

                case ShapeCurveType.PresetStepping:
                    IndicatorIconResource = @"PresetStepping16";
                    break;

                case ShapeCurveType.UserDefined:
                    // UserDefined uses Pencil16, not a name built from the curve type.
                    IndicatorIconResource = @"Pencil16";
                    break;

                // Undefined is listed but assigns nothing, so it ends the same way as the values
                // without a case.
                case ShapeCurveType.Undefined:
                    break;
            }
        }
    }
}
