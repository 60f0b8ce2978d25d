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
        /// Each property is expression-bodied, so every read builds a new RibbonCommand and passes
        /// it to GetRegisteredHelpCommand, even when that call ends up returning a command it
        /// already holds. Read these properties where the extra allocation per access does not
        /// matter, or cache the result at the call site.
        /// </summary>
        public static CommandTranslationReference ShowTableYarnCarrierColors =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableYarnCarrierColors, 0, new RibbonCommand("ShowTableYarnCarrierColors", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTablePlatingColors =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTablePlatingColors, 1, new RibbonCommand("ShowTablePlatingColors", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableMultiSystemColors =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableMultiSystemColors, 2, new RibbonCommand("ShowTableMultiSystemColors", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableCycles =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableCycles, 3, new RibbonCommand("ShowTableCycles", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableOrder =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableOrder, 4, new RibbonCommand("ShowTableOrder", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableCarriageSpeed =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableCarriageSpeed, 5, new RibbonCommand("ShowTableCarriageSpeed", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableRackingCorrection =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableRackingCorrection, 6, new RibbonCommand("ShowTableRackingCorrection", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableReclaiming =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableReclaiming, 7, new RibbonCommand("ShowTableReclaiming", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableJacquard =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableJacquard, 8, new RibbonCommand("ShowTableJacquard", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableRowRangeMark =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableRowRangeMark, 9, new RibbonCommand("ShowTableRowRangeMark", typeof(LanvemexCommands)));
        /// <summary>
        /// The three Sintral entries use consecutive indices 10, 11 and 12, each paired with its
        /// own translation id.
        /// </summary>
        public static CommandTranslationReference ShowTableSintralFunctionsCall =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableSintralFunctionsCall, 10, new RibbonCommand("ShowTableSintralFunctionsCall", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableSintralFunctions =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableSintralFunctions, 11, new RibbonCommand("ShowTableSintralFunctions", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableSintralPrint =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableSintralPrint, 12, new RibbonCommand("ShowTableSintralPrint", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableStitchLength =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableStitchLength, 13, new RibbonCommand("ShowTableStitchLength", typeof(LanvemexCommands)));
        /// <summary>
        /// The second stitch-length table is a separate command with index 14 and its own
        /// translation id. It does not share an entry with ShowTableStitchLength.
        /// </summary>
        public static CommandTranslationReference ShowTableStitchLengthSecond =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableStitchLengthSecond, 14, new RibbonCommand("ShowTableStitchLengthSecond", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableTakeDownAuxiliary =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableTakeDownAuxiliary, 15, new RibbonCommand("ShowTableTakeDownAuxiliary", typeof(LanvemexCommands)));
        /// <summary>
        /// The two take-down tables keep the auxiliary-before-main order and indices 15 and 16.
        /// </summary>
        public static CommandTranslationReference ShowTableTakeDownMain =>
          GetRegisteredHelpCommand(TranslationCommandIds.CommandHelpVisionShowTableTakeDownMain, 16, new RibbonCommand("ShowTableTakeDownMain", typeof(LanvemexCommands)));
    }
}
