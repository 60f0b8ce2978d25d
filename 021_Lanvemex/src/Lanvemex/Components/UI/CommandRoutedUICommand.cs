using System.Windows.Input;

using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A routed UI command of the ribbon commands named by a translation id, whose text is the id's text.
    /// </summary>
    public class CommandRoutedUICommand : RoutedUICommand
    {
        public CommandRoutedUICommand(TranslationCommandIds id)
            : base(TranslationManager.GetTextById(id), id.ToString(), typeof(LanvemexCommands))
        {
        }
    }
}
