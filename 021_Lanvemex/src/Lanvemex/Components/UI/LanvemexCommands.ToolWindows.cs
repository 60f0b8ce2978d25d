using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The main window's global status monitor and help commands,
    /// registered as the table show commands are (label id, then its tooltip and tooltip header ids),
    /// with the enum's ids of each command.
    /// </summary>
    public partial class LanvemexCommands
    {
        public static CommandTranslationReference ShowGlobalStatusMonitor =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_GlobalStatus, 28, new RibbonCommand("ShowGlobalStatusMonitor", typeof(LanvemexCommands)));
        public static CommandTranslationReference ShowTELROZOHelp =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_ShowTELROZOHelp, 29, new RibbonCommand("ShowTELROZOHelp", typeof(LanvemexCommands)));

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
