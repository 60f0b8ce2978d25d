using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The drawing selection's move, insert row and text alignment commands (its shape style and filling commands are piece 14's,
    /// its drawing tool and insert range commands piece 3's), registered as the table show commands are (label id, then its tooltip and tooltip
    /// header ids), with the enum's ids of each command.
    /// </summary>
    public partial class LanvemexCommands
    {
        public static CommandTranslationReference DrawingToolMoveShape =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_DrawingToolMoveShape, 38, new RibbonCommand("DrawingToolMoveShape", typeof(LanvemexCommands)));
        public static CommandTranslationReference InsertRow =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_InsertRow_StartRibbonCommand, 47, new RibbonCommand("InsertRow", typeof(LanvemexCommands)));
        public static CommandTranslationReference SetLeftTextAlignment_ToolOption =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_SetLeftTextAlignment_ToolOption, 52, new RibbonCommand("SetLeftTextAlignment_ToolOption", typeof(LanvemexCommands)));
        public static CommandTranslationReference SetCenterTextAlignment_ToolOption =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_SetCenterTextAlignment_ToolOption, 53, new RibbonCommand("SetCenterTextAlignment_ToolOption", typeof(LanvemexCommands)));
        public static CommandTranslationReference SetRightTextAlignment_ToolOption =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_SetRightTextAlignment_ToolOption, 54, new RibbonCommand("SetRightTextAlignment_ToolOption", typeof(LanvemexCommands)));

        /// <summary>
        /// The enum holds no text ids for the needle insert tool: its command is registered with none.
        /// </summary>
        public static CommandTranslationReference InsertNeedle { get; }
          = new CommandTranslationReference { Command = new RibbonCommand("InsertNeedle", typeof(LanvemexCommands)) };
    }
}
