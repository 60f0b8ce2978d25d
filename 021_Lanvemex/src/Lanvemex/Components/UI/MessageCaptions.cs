using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The captions of the application's message boxes in the current language.
    /// </summary>
    public sealed class MessageCaptions
    {
        private static readonly MessageCaptions current = new MessageCaptions();

        /// <summary>
        /// Gets the captions of the current language.
        /// </summary>
        public static MessageCaptions Current
        {
            get { return current; }
        }

        /// <summary>
        /// Gets the caption of a message that asks for the user's attention.
        /// </summary>
        public string Attention
        {
            get { return TranslationManager.Translation["Attention"].ToString(); }
        }
    }
}
