using System;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// What a ribbon command hands its handler: the names of its edit bar and context menu texts, and the
    /// type of the drawing tool that handles it (null where none does).
    /// </summary>
    public class CommandHandlerText
    {
        public CommandHandlerText(string editBarText, string contextMenuText, Type handlerType = null)
        {
            EditBarText = editBarText;
            ContextMenuText = contextMenuText;
            HandlerType = handlerType;
        }

        public string EditBarText { get; }

        public string ContextMenuText { get; }

        public Type HandlerType { get; }
    }

    /// <summary>
    /// The texts of the ribbon commands' buttons, each valued with its own name (the key the translation looks up).
    /// </summary>
    public static class CommandStrings
    {
        public const string New = "New";

        public const string Ok = "Ok";
    }
}
