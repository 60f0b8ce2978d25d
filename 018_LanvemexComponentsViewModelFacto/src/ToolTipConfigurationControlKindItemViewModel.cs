/*
 * Turns one ToolTipConfigurationControlKind value into a list item carrying a long display text, a
 * short display text and an icon resource name. All three are decided in one switch in
 * SetDisplayName, which the constructor runs right after Value is stored; SetIndicator is empty.
 * The long text always goes through Translation. Depending on the kind, the short text comes from
 * a translated second key, comes from a fixed literal, or is not set here at all.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    public class ToolTipConfigurationControlKindItemViewModel : ToolTipRepositoryItem<ToolTipConfigurationControlKind>, IToolTipConfigurationControlKindItemViewModel
    {
        #region Constructors

        /// <summary>
        /// Value must be assigned before SetDisplayName runs, because the switch reads it.
        /// </summary>
        public ToolTipConfigurationControlKindItemViewModel(ToolTipConfigurationControlKind toolTipConfigurationControlKind)
        {
            Value = toolTipConfigurationControlKind;

            SetDisplayName();
            SetIndicator();
        }

        #endregion Constructors

        #region Methods

        #region PublicMethods

        #endregion PublicMethods

        #region ProtectedMethods

        /// <summary>
        /// Sealed because the constructor calls it, so no subclass version can run before that
        /// subclass's constructor. Each case fills key and sets either keyShort or a literal
        /// ShortDisplayText. No case sets both, so the translated keyShort applied at the end never
        /// overwrites a literal.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // key feeds DisplayText. keyShort stays empty for kinds whose short text is a literal
            // or is not set here, and the final check skips the lookup for those kinds.
            var key = string.Empty;
            var keyShort = string.Empty;
            switch (Value)
            {
                // Example: SintralRowNo sets both keys, so DisplayText and ShortDisplayText each
                // come from one Translation lookup, and its icon is Dummy16.
                case ToolTipConfigurationControlKind.SintralRowNo:
                    key = "CdContextMenu_MenuItem_ShowSintralRowNo";
                    keyShort = "ShowSintralRibbonCommand";
                    IndicatorIconResource = "Dummy16";
                    break;
                case ToolTipConfigurationControlKind.StrokeNumber:
                    key = "ShowStrokeNumberCdSubContextRowBar";
                    keyShort = "ShowStrokeCdSubContextRowBar";
                    IndicatorIconResource = "StrokeNumber16";
                    break;
                // CarriageDirection sets neither a short key nor a literal, so ShortDisplayText
                // keeps whatever value it had before this method ran.
                case ToolTipConfigurationControlKind.CarriageDirection:
                    key = "CarriageDirection_ControlDataFindReplaceDialog";
                    IndicatorIconResource = "CarriageDirection16";
                    break;
                case ToolTipConfigurationControlKind.KnittingSystem:
                    key = "System_ControlDataFindReplaceDialog";
                    IndicatorIconResource = "SystemCarriage16";
                    break;
                // HoldDownRear and HoldDownFront use their enum names directly as long-text keys
                // and use dedicated ToolTipConfigurationControlKind_..._ShortText keys for the
                // short text.
                case ToolTipConfigurationControlKind.HoldDownRear:
                    key = "HoldDownRear";
                    keyShort = "ToolTipConfigurationControlKind_HoldDownRear_ShortText";
                    IndicatorIconResource = "HoldingDownRearCdSubContextRowBar16";
                    break;
                case ToolTipConfigurationControlKind.HoldDownFront:
                    key = "HoldDownFront";
                    keyShort = "ToolTipConfigurationControlKind_HoldDownFront_ShortText";
                    IndicatorIconResource = "HoldingDownFrontCdSubContextRowBar16";
                    break;
                case ToolTipConfigurationControlKind.PresserFoot:
                    key = "Presser_ControlDataFindReplaceDialog";
                    keyShort = "ToolTipConfigurationControlKind_PresserFoot_ShortText";
                    IndicatorIconResource = "PresserCdSubContextRowBar16";
                    break;
                case ToolTipConfigurationControlKind.TakeDownMain:
                    key = "TakeDownMain_ControlDataFindReplaceDialog";
                    keyShort = "WMFHeaderTables";
                    IndicatorIconResource = "MainTakeDown16";
                    break;
                case ToolTipConfigurationControlKind.TakeDownMainOpen:
                    key = "TakeDownMainOpen_ControlDataFindReplaceDialog";
                    IndicatorIconResource = "OpenMainTakeDown16";
                    break;
                case ToolTipConfigurationControlKind.TakeDownAuxiliary:
                    key = "TakeDownAuxiliary_ControlDataFindReplaceDialog";
                    keyShort = "TakeDownAuxiliaryOpenInstruction_Column";
                    IndicatorIconResource = "AuxTakeDown16";
                    break;
                case ToolTipConfigurationControlKind.Comb:
                    key = "Comb_ControlDataFindReplaceDialog";
                    IndicatorIconResource = "TakeDownComb16";
                    break;
                case ToolTipConfigurationControlKind.CarriageSpeed:
                    key = "CarriageSpeed_ControlDataFindReplaceDialog";
                    keyShort = "MSECIndexHeaderTables";
                    IndicatorIconResource = "CarriageSpeed16";
                    break;
                // From here through Cycles the short text is a fixed literal rather than a
                // translation, so it is the same in every language.
                case ToolTipConfigurationControlKind.StitchLengthRear:
                    key = "ShowStitchlengthRearCdSubContextRowBar";
                    ShortDisplayText = "NP^";
                    IndicatorIconResource = "StitchLengthRear16";
                    break;
                case ToolTipConfigurationControlKind.StitchLengthFront:
                    key = "ShowStitchlengthFrontCdSubContextRowBar";
                    ShortDisplayText = "NPv";
                    IndicatorIconResource = "StitchLengthFront16";
                    break;
                case ToolTipConfigurationControlKind.StitchLengthSecondRear:
                    key = "ShowNpsRearCdSubContextRowBar";
                    ShortDisplayText = "NPS^";
                    IndicatorIconResource = "StitchLengthSecondRear16";
                    break;
                case ToolTipConfigurationControlKind.StitchLengthSecondFront:
                    key = "ShowNpsFrontCdSubContextRowBar";
                    ShortDisplayText = "NPSv";
                    IndicatorIconResource = "StitchLengthSecondFront16";
                    break;
                case ToolTipConfigurationControlKind.ReclaimingRear:
                    key = "ShowReclaimingRearCdSubContextRowBar";
                    ShortDisplayText = "PNP^";
                    IndicatorIconResource = "ReclaimingRear16";
                    break;
                case ToolTipConfigurationControlKind.ReclaimingFront:
                    key = "ShowReclaimingFrontCdSubContextRowBar";
                    ShortDisplayText = "PNPv";
                    IndicatorIconResource = "ReclaimingFront16";
                    break;
                case ToolTipConfigurationControlKind.Cycles:
                    key = "ShowCyclesCdSubContextRowBar";
                    ShortDisplayText = "RS/#";
                    IndicatorIconResource = "Cycle16";
                    break;
                // The three racking correction kinds share the icon RackingCorrection16, so only
                // their texts tell them apart in the list.
                case ToolTipConfigurationControlKind.RackingCorrection:
                    key = "ShowRackingCorrectionCdSubContextRowBar";
                    keyShort = "VZRearKHeaderTables";
                    IndicatorIconResource = "RackingCorrection16";
                    break;
                case ToolTipConfigurationControlKind.RackingCorrectionAdditionalFront:
                    key = "VZVKTooltipTables";
                    keyShort = "VZRearPlusMinusHeaderTables";
                    IndicatorIconResource = "RackingCorrection16";
                    break;
                case ToolTipConfigurationControlKind.RackingCorrectionAdditionalRear:
                    key = "VZRearKTooltipTables";
                    keyShort = "VZVPlusMinusHeaderTables";
                    IndicatorIconResource = "RackingCorrection16";
                    break;
                // This case uses the same short key as RackingCorrectionAdditionalRear, so both
                // show the same short text.
                case ToolTipConfigurationControlKind.RackingAdditionalRearValue:
                    key = "ShowRackingAdditionalRearValueCdSubContextRowBar";
                    keyShort = "VZVPlusMinusHeaderTables";
                    IndicatorIconResource = "RackingAdditionalRearValueCdSubContextRowBar16";
                    break;
                // The additional front, left and right values set no short key, so their
                // ShortDisplayText is not set here.
                case ToolTipConfigurationControlKind.RackingAdditionalFrontValue:
                    key = "ShowRackingAdditionalFrontValueCdSubContextRowBar";
                    IndicatorIconResource = "RackingAdditionalFrontValueCdSubContextRowBar16";
                    break;
                case ToolTipConfigurationControlKind.RackingAdditionalLeftValue:
                    key = "ShowRackingAdditionalLeftValueCdSubContextRowBar";
                    IndicatorIconResource = "RackingAdditionalLeftValueCdSubContextRowBar16";
                    break;
                case ToolTipConfigurationControlKind.RackingAdditionalRightValue:
                    key = "ShowRackingAdditionalRightValueCdSubContextRowBar";
                    IndicatorIconResource = "RackingAdditionalRightValueCdSubContextRowBar16";
                    break;
                // Yci, Ypi and Ycs again use literal short texts.
                case ToolTipConfigurationControlKind.Yci:
                    key = "ShowYarnCarrierCorrectCdSubContextRowBar";
                    ShortDisplayText = "Yci";
                    IndicatorIconResource = "YarnCarrierCorrectionYCI16";
                    break;
                case ToolTipConfigurationControlKind.Ypi:
                    key = "ShowYpiCdSubContextRowBar";
                    ShortDisplayText = "Ypi";
                    IndicatorIconResource = "YarnCarrierPlatingYPI16";
                    break;
                case ToolTipConfigurationControlKind.Ycs:
                    key = "ShowYarnCarrierCdSubContextRowBar";
                    ShortDisplayText = "Yc";
                    IndicatorIconResource = "YarnCarrierName16";
                    break;
            }
            // Runs for every kind after the switch; the indexer result is turned into text with
            // ToString.
            DisplayText = this.Translation[key].ToString();

            // Replaces ShortDisplayText only when the case supplied a short key.
            if (!string.IsNullOrEmpty(keyShort))
            {
                ShortDisplayText = this.Translation[keyShort].ToString();
            }
        }

        /// <summary>
        /// Empty, because the icon is chosen in SetDisplayName together with the texts.
        /// </summary>
        protected sealed override void SetIndicator()
        {
        }

        #endregion ProtectedMethods

        #region PrivateMethods

        #endregion PrivateMethods

        #endregion Methods
    }
}
