/*
 * Exposes seventeen "show table" ribbon commands. Each is a static property that passes three
 * things to GetRegisteredHelpCommand: a translation command id, a consecutive integer from 0 to
 * 16, and a newly built Actipro RibbonCommand. That method returns the CommandTranslationReference
 * that callers bind to. The properties share no state in this part of the class, so any caching or
 * registration happens inside GetRegisteredHelpCommand.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;


namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Implements application-wide custom commands.
    /// </summary>
    public partial class LanvemexCommands
    {
        /// <summary>
        /// The getter is expression-bodied, so every read calls GetRegisteredHelpCommand again and
        /// constructs a fresh RibbonCommand. Whether repeated reads return the same reference
        /// depends on that method. The RibbonCommand name matches the property name, and its owner
        /// type is LanvemexCommands, as in every sibling below.
        /// </summary>
        public static CommandTranslationReference ShowTableYarnCarrierColors =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableYarnCarrierColorRibbonCommand, 0, new RibbonCommand("ShowTableYarnCarrierColors", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTablePlatingColors =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTablePlatingColorRibbonCommand, 1, new RibbonCommand("ShowTablePlatingColors", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableMultiSystemColors =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableMultiSystemColorRibbonCommand, 2, new RibbonCommand("ShowTableMultiSystemColors", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableCycles =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableCyclesRibbonCommand, 3, new RibbonCommand("ShowTableCycles", typeof(LanvemexCommands)));
        /// <summary>
        /// The integer argument rises by one per property in declaration order, from 0 for
        /// ShowTableYarnCarrierColors to 16 for ShowTableTakeDownMain. A new table command added
        /// here would take 17 to keep the values distinct within this file.
        /// </summary>
        public static CommandTranslationReference ShowTableOrder =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableOrderRibbonCommand, 4, new RibbonCommand("ShowTableOrder", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableCarriageSpeed =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableCarriageSpeedRibbonCommand, 5, new RibbonCommand("ShowTableCarriageSpeed", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableRackingCorrection =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableRackingCorrectionRibbonCommand, 6, new RibbonCommand("ShowTableRackingCorrection", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableReclaiming =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableReclaimingRibbonCommand, 7, new RibbonCommand("ShowTableReclaiming", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableJacquard =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableJacquardRibbonCommand, 8, new RibbonCommand("ShowTableJacquard", typeof(LanvemexCommands)));
        /// <summary>
        /// Here the translation id is the RowMark one, while the property and the command name say
        /// RowRangeMark. A search by either name alone will not find the other.
        /// </summary>
        public static CommandTranslationReference ShowTableRowRangeMark =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableRowMarkRibbonCommand, 9, new RibbonCommand("ShowTableRowRangeMark", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableSintralFunctionsCall =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableSintralFunctionsCallRibbonCommand, 10, new RibbonCommand("ShowTableSintralFunctionsCall", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableSintralFunctions =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableSintralFunctionsRibbonCommand, 11, new RibbonCommand("ShowTableSintralFunctions", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableSintralPrint =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableSintralPrintRibbonCommand, 12, new RibbonCommand("ShowTableSintralPrint", typeof(LanvemexCommands)));
        /// <summary>
        /// ShowTableStitchLength and ShowTableStitchLengthSecond differ only in translation id,
        /// integer (13 versus 14) and command name string. When renaming one, keep its string and
        /// its property name in step.
        /// </summary>
        public static CommandTranslationReference ShowTableStitchLength =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableStitchlengthRibbonCommand, 13, new RibbonCommand("ShowTableStitchLength", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableStitchLengthSecond =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableStitchlengthSecondRibbonCommand, 14, new RibbonCommand("ShowTableStitchLengthSecond", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableTakeDownAuxiliary =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableTakeDownAuxiliaryRibbonCommand, 15, new RibbonCommand("ShowTableTakeDownAuxiliary", typeof(LanvemexCommands)));
        /// <summary>
        /// This final entry uses 16, after ShowTableTakeDownAuxiliary at 15, closing the run of
        /// seventeen commands declared here.
        /// </summary>
        public static CommandTranslationReference ShowTableTakeDownMain =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableTakeDownMainRibbonCommand, 16, new RibbonCommand("ShowTableTakeDownMain", typeof(LanvemexCommands)));
    }
}
