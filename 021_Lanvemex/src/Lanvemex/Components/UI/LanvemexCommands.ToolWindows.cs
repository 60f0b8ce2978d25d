using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The main window's tool window and help commands and the output window's delete command,
    /// registered as the table show commands are (label id, then its tooltip and tooltip header ids),
    /// with the enum's ids of each command.
    /// </summary>
    public partial class LanvemexCommands
    {
        public static CommandTranslationReference ShowTableYCI =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableYarnCarrierRibbonCommand, 17, new RibbonCommand("ShowTableYCI", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableYDI =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableYdiRibbonCommand, 18, new RibbonCommand("ShowTableYDI", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableYPI =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableYpiRibbonCommand, 19, new RibbonCommand("ShowTableYPI", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTableYarnMeasureWheel =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTableYarnMeasureWheel, 20, new RibbonCommand("ShowTableYarnMeasureWheel", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowShapeMeasureTable =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowShapeMeasureTable, 21, new RibbonCommand("ShowShapeMeasureTable", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowShapeMeasureKnittingKind =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowShapeMeasureKnittingKind, 22, new RibbonCommand("ShowShapeMeasureKnittingKind", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowShapeMeasureStitchDensity =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowShapeMeasureStitchDensity, 23, new RibbonCommand("ShowShapeMeasureStitchDensity", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowShapeMeasureYarns =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowShapeMeasureYarns, 24, new RibbonCommand("ShowShapeMeasureYarns", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowDrawingOptions =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowDrawOptionsRibbonCommand, 25, new RibbonCommand("ShowDrawingOptions", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTechnicalProcessingControl =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTechnicalProcessingControl, 26, new RibbonCommand("ShowTechnicalProcessingControl", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowFileReport =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowFileReportRibbonCommand, 27, new RibbonCommand("ShowFileReport", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowGlobalStatusMonitor =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_GlobalStatus, 28, new RibbonCommand("ShowGlobalStatusMonitor", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTELROZOHelp =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTELROZOHelp, 29, new RibbonCommand("ShowTELROZOHelp", typeof(LanvemexCommands)));
        public static CommandTranslationReference DeleteOutputWindowMessages =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_DeleteOutputWindowMessages, 55, new RibbonCommand("DeleteOutputWindowMessages", typeof(LanvemexCommands)));

        /// <summary>
        /// Help's tooltip ids don't follow its label (the Sintral check help stands between them in
        /// the enum), so they are set on the registered command.
        /// </summary>
        public static CommandTranslationReference Help
        {
            get
            {
                var reference = GetRegisteredHelpCommand(TranslationCommandIds.Commands_Help, 30, new RibbonCommand("Help", typeof(LanvemexCommands)));
                reference.ToolTip = TranslationCommandIds.Commands_HelpTooltip;
                reference.ToolTipHeader = TranslationCommandIds.Commands_HelpTooltipHeader;
                return reference;
            }
        }
    }
}
