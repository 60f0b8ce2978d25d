using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The key gesture of a ribbon command, given by the translation id of its keys.
    /// </summary>
    public class LanvemexKeyGesture
    {
        public LanvemexKeyGesture(TranslationCommandIds keys)
        {
            Keys = keys;
        }

        public TranslationCommandIds Keys { get; }
    }

    /// <summary>
    /// The key gestures every ribbon command can take.
    /// </summary>
    public static class LanvemexInputGestures
    {
        /// <summary>No key gesture.</summary>
        public static readonly LanvemexKeyGesture Empty = new LanvemexKeyGesture(TranslationCommandIds.Undefined);
    }
}
