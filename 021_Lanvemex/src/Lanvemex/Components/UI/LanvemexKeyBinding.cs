using System.Windows.Input;

using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The key binding of a ribbon command: the translation id of the keys that run it, and the command they run.
    /// </summary>
    public class LanvemexKeyBinding
    {
        public LanvemexKeyBinding(TranslationCommandIds keyDown, ICommand command)
        {
            KeyDown = keyDown;
            Command = command;
        }

        public TranslationCommandIds KeyDown { get; }

        public ICommand Command { get; }
    }

    /// <summary>
    /// The key binding of a ribbon command given by its translation id alone.
    /// </summary>
    public class CommandKeyBinding : LanvemexKeyBinding
    {
        public CommandKeyBinding(TranslationCommandIds id)
            : base(id, null)
        {
        }
    }
}
