using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The drawing selection's insert row command (its shape style and filling commands are piece 14's, its move and text alignment
    /// commands piece 16's, its drawing tool and insert range commands piece 3's), registered as the table show commands are (label id, then its tooltip and tooltip
    /// header ids), with the enum's ids of each command.
    /// </summary>
    public partial class LanvemexCommands
    {
        public static CommandTranslationReference InsertRow =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_InsertRow_StartRibbonCommand, 47, new RibbonCommand("InsertRow", typeof(LanvemexCommands)));

        /// <summary>
        /// The enum holds no text ids for the needle insert tool: its command is registered with none.
        /// </summary>
        public static CommandTranslationReference InsertNeedle { get; }
          = new CommandTranslationReference { Command = new RibbonCommand("InsertNeedle", typeof(LanvemexCommands)) };
    }
}
