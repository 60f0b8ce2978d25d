using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The drawing selection's shape style, filling direction, insert and text alignment commands (its
    /// drawing tool and insert range commands are piece 3's), registered as the table show commands are (label id, then its tooltip and tooltip
    /// header ids), with the enum's ids of each command.
    /// </summary>
    public partial class LanvemexCommands
    {
        public static CommandTranslationReference DrawingToolMoveShape =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_DrawingToolMoveShape, 38, new RibbonCommand("DrawingToolMoveShape", typeof(LanvemexCommands)));
        public static CommandTranslationReference DrawEmptyRectangle =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_RectangleNotFilled_Tooloption, 39, new RibbonCommand("DrawEmptyRectangle", typeof(LanvemexCommands)));
        public static CommandTranslationReference DrawFilledRectangle =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_RectangleFilled_Tooloption, 40, new RibbonCommand("DrawFilledRectangle", typeof(LanvemexCommands)));
        public static CommandTranslationReference DrawEmptyEllipse =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_EllipseNotFilled_Tooloption, 41, new RibbonCommand("DrawEmptyEllipse", typeof(LanvemexCommands)));
        public static CommandTranslationReference DrawFilledEllipse =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_EllipseFilled_Tooloption, 42, new RibbonCommand("DrawFilledEllipse", typeof(LanvemexCommands)));
        public static CommandTranslationReference DrawClosedEmptyPolygon =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_DrawClosedEmptyPolygon_Tooloption, 43, new RibbonCommand("DrawClosedEmptyPolygon", typeof(LanvemexCommands)));
        public static CommandTranslationReference DrawClosedFilledPolygon =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_DrawClosedFilledPolygon_Tooloption, 44, new RibbonCommand("DrawClosedFilledPolygon", typeof(LanvemexCommands)));
        public static CommandTranslationReference DrawOpenEmptyPolygon =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_DrawOpenEmptyPolygon_Tooloption, 45, new RibbonCommand("DrawOpenEmptyPolygon", typeof(LanvemexCommands)));
        public static CommandTranslationReference DrawFillingToLeftAndRight =>
          GetRegisteredHelpCommand(TranslationCommandIds.Commands_DrawFillingToLeftAndRightCommand, 46, new RibbonCommand("DrawFillingToLeftAndRight", typeof(LanvemexCommands)));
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
