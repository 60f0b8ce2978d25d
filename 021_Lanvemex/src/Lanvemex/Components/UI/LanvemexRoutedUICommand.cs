using System.Windows.Input;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A routed UI command of the ribbon commands, named by its text, with the key gesture it is given.
    /// Where a text is wanted, it gives its text.
    /// </summary>
    public class LanvemexRoutedUICommand : RoutedUICommand
    {
        public LanvemexRoutedUICommand(string text)
            : base(text, text, typeof(LanvemexCommands))
        {
        }

        public LanvemexRoutedUICommand(string text, LanvemexKeyGesture gesture)
            : this(text)
        {
            Gesture = gesture;
        }

        public LanvemexKeyGesture Gesture { get; }

        public static implicit operator string(LanvemexRoutedUICommand command) => command?.Text;
    }
}
