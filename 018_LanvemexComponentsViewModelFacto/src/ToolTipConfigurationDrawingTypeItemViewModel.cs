/*
 * Wraps one ToolTipConfigurationDrawingType value as a tool-tip list item that carries a
 * translated long name, an optional translated short name and an indicator. The constructor stores
 * the value and then runs two overrides that each switch on it. SetDisplayName turns the value
 * into resource keys and looks them up in Translation. SetIndicator gives each value either an
 * icon resource name or a short indicator text. The two methods share nothing except Value.
 */
using Lanvemex.Components.UI;

// ReSharper disable once CheckNamespace
namespace Lanvemex.Components.ViewModelFactory
{
    public class ToolTipConfigurationDrawingTypeItemViewModel : ToolTipRepositoryItem<ToolTipConfigurationDrawingType>, IToolTipConfigurationDrawingTypeItemViewModel
    {
        #region Constructors

        /// <summary>
        /// Value is assigned before SetDisplayName and SetIndicator because both switch on it;
        /// calling either one first would map whatever Value held before the assignment.
        /// </summary>
        public ToolTipConfigurationDrawingTypeItemViewModel(ToolTipConfigurationDrawingType toolTipConfigurationDrawingType)
        {
            Value = toolTipConfigurationDrawingType;
            SetDisplayName();
            SetIndicator();
        }

        #endregion Constructors


        /// <summary>
        /// Sealed because it is a virtual method called from this class's constructor, so no
        /// further subclass can substitute its own version during construction. Its result lands in
        /// DisplayText and, for most values, ShortDisplayText.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            var displayTextKey = string.Empty;
            var shortDisplayTextKey = string.Empty;

            // Each long key is "ToolTipDrawingType_" plus the member name, and its short key
            // appends "_ShortText"; for example, ThresholdNumeric gives
            // "ToolTipDrawingType_ThresholdNumeric" and
            // "ToolTipDrawingType_ThresholdNumeric_ShortText".
            switch (Value)
            {
                // DrawingTool sets only a long key, so its short key stays empty.
                case ToolTipConfigurationDrawingType.DrawingTool:
                    displayTextKey = "ToolTipDrawingType_DrawingTool";
                    break;
                case ToolTipConfigurationDrawingType.CurserPositionPatternRow:
                    displayTextKey = "ToolTipDrawingType_CurserPositionPatternRow";
                    shortDisplayTextKey = "ToolTipDrawingType_CurserPositionPatternRow_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.CurserPositionTechnicRow:
                    displayTextKey = "ToolTipDrawingType_CurserPositionTechnicRow";
                    shortDisplayTextKey = "ToolTipDrawingType_CurserPositionTechnicRow_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.CurserPositionNumeric:
                    displayTextKey = "ToolTipDrawingType_CurserPositionNumeric";
                    shortDisplayTextKey = "ToolTipDrawingType_CurserPositionNumeric_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.CurserPositionKnittingElementPatternRow:
                    displayTextKey = "ToolTipDrawingType_CurserPositionKnittingElementPatternRow";
                    shortDisplayTextKey = "ToolTipDrawingType_CurserPositionKnittingElementPatternRow_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.CurserPositionKnittingElementTechnicRow:
                    displayTextKey = "ToolTipDrawingType_CurserPositionKnittingElementTechnicRow";
                    shortDisplayTextKey = "ToolTipDrawingType_CurserPositionKnittingElementTechnicRow_ShortText";
                    break;
                // Like DrawingTool, NeedleBedCenterDistance has no short key.
                case ToolTipConfigurationDrawingType.NeedleBedCenterDistance:
                    displayTextKey = "ToolTipDrawingType_NeedleBedCenterDistance";
                    break;
                case ToolTipConfigurationDrawingType.DrawingToolStartEndPositionStitch:
                    displayTextKey = "ToolTipDrawingType_DrawingToolStartEndPositionStitch";
                    shortDisplayTextKey = "ToolTipDrawingType_DrawingToolStartEndPositionStitch_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.DrawingToolStartEndPositionNumeric:
                    displayTextKey = "ToolTipDrawingType_DrawingToolStartEndPositionNumeric";
                    shortDisplayTextKey = "ToolTipDrawingType_DrawingToolStartEndPositionNumeric_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.DrawingToolLineLengthNumeric:
                    displayTextKey = "ToolTipDrawingType_DrawingToolLineLengthNumeric";
                    shortDisplayTextKey = "ToolTipDrawingType_DrawingToolLineLengthNumeric_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.DrawingToolSizeStitch:
                    displayTextKey = "ToolTipDrawingType_DrawingToolSizeStitch";
                    shortDisplayTextKey = "ToolTipDrawingType_DrawingToolSizeStitch_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.DrawingToolSizeNumeric:
                    displayTextKey = "ToolTipDrawingType_DrawingToolSizeNumeric";
                    shortDisplayTextKey = "ToolTipDrawingType_DrawingToolSizeNumeric_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.DrawingToolSizeKnittingElementCount:
                    displayTextKey = "ToolTipDrawingType_DrawingToolSizeKnittingElementCount";
                    shortDisplayTextKey = "ToolTipDrawingType_DrawingToolSizeKnittingElementCount_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.EchoDistanceStitch:
                    displayTextKey = "ToolTipDrawingType_EchoDistanceStitch";
                    shortDisplayTextKey = "ToolTipDrawingType_EchoDistanceStitch_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.EchoDistanceNumeric:
                    displayTextKey = "ToolTipDrawingType_EchoDistanceNumeric";
                    shortDisplayTextKey = "ToolTipDrawingType_EchoDistanceNumeric_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.SelectionDistanceStitch:
                    displayTextKey = "ToolTipDrawingType_SelectionDistanceStitch";
                    shortDisplayTextKey = "ToolTipDrawingType_SelectionDistanceStitch_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.SelectionDistanceNumeric:
                    displayTextKey = "ToolTipDrawingType_SelectionDistanceNumeric";
                    shortDisplayTextKey = "ToolTipDrawingType_SelectionDistanceNumeric_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.ThresholdStitch:
                    displayTextKey = "ToolTipDrawingType_ThresholdStitch";
                    shortDisplayTextKey = "ToolTipDrawingType_ThresholdStitch_ShortText";
                    break;
                case ToolTipConfigurationDrawingType.ThresholdNumeric:
                    displayTextKey = "ToolTipDrawingType_ThresholdNumeric";
                    shortDisplayTextKey = "ToolTipDrawingType_ThresholdNumeric_ShortText";
                    break;
            }

            // The Translation indexer's result is converted with ToString to give the displayed
            // text.
            DisplayText = Translation[displayTextKey].ToString();
            // DrawingTool and NeedleBedCenterDistance leave the short key empty, so this method
            // does not assign ShortDisplayText for them and it keeps whatever value it already
            // had.
            if (!string.IsNullOrEmpty(shortDisplayTextKey))
            {
                ShortDisplayText = Translation[shortDisplayTextKey].ToString();
            }
        }

        /// <summary>
        /// Sealed for the same constructor reason as SetDisplayName. Each listed value sets exactly
        /// one of IndicatorIconResource or IndicatorText, never both.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            switch (Value)
            {
                case ToolTipConfigurationDrawingType.DrawingTool:
                    IndicatorIconResource = @"Pencil16";
                    break;
                // The three plain cursor-position values fall through to one shared icon name.
                case ToolTipConfigurationDrawingType.CurserPositionPatternRow:
                case ToolTipConfigurationDrawingType.CurserPositionTechnicRow:
                case ToolTipConfigurationDrawingType.CurserPositionNumeric:
                    IndicatorIconResource = @"Dummy16";
                    break;
                // Both knitting-element cursor-position values share one icon name.
                case ToolTipConfigurationDrawingType.CurserPositionKnittingElementPatternRow:
                case ToolTipConfigurationDrawingType.CurserPositionKnittingElementTechnicRow:
                    IndicatorIconResource = @"KnittingElement16";
                    break;
                // From here on, every case sets a text indicator instead of an icon.
                case ToolTipConfigurationDrawingType.NeedleBedCenterDistance:
                    IndicatorText = @"IIIxIII";
                    break;
                // Stitch-based values end their indicator text in "(X/Y)", and the matching
                // Numeric values use the same prefix with "(mm)"; for example,
                // DrawingToolSizeStitch gives ">^ (X/Y)" and DrawingToolSizeNumeric gives ">^
                // (mm)".
                case ToolTipConfigurationDrawingType.DrawingToolStartEndPositionStitch:
                    IndicatorText = @"I> (X/Y)";
                    break;
                case ToolTipConfigurationDrawingType.DrawingToolStartEndPositionNumeric:
                    IndicatorText = @"I> (mm)";
                    break;
                case ToolTipConfigurationDrawingType.DrawingToolLineLengthNumeric:
                    IndicatorText = @"+-+ (mm)";
                    break;
                case ToolTipConfigurationDrawingType.DrawingToolSizeStitch:
                    IndicatorText = @">^ (X/Y)";
                    break;
                case ToolTipConfigurationDrawingType.DrawingToolSizeNumeric:
                    IndicatorText = @">^ (mm)";
                    break;
                case ToolTipConfigurationDrawingType.DrawingToolSizeKnittingElementCount:
                    IndicatorText = @"#";
                    break;
                case ToolTipConfigurationDrawingType.EchoDistanceStitch:
                    IndicatorText = @"Δ (X/Y)";
                    break;
                case ToolTipConfigurationDrawingType.EchoDistanceNumeric:
                    IndicatorText = @"Δ (mm)";
                    break;
                case ToolTipConfigurationDrawingType.SelectionDistanceStitch:
                    IndicatorText = @"---| (X/Y)";
                    break;
                case ToolTipConfigurationDrawingType.SelectionDistanceNumeric:
                    IndicatorText = @"---| (mm)";
                    break;
                // Unlike the other Stitch values, the threshold indicator carries only "(X)".
                case ToolTipConfigurationDrawingType.ThresholdStitch:
                    IndicatorText = @"+- (X)";
                    break;
                case ToolTipConfigurationDrawingType.ThresholdNumeric:
                    IndicatorText = @"+- (mm)";
                    break;
            }
        }
    }
}
