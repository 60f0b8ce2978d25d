using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A text of a command given by its translation id.
    /// </summary>
    public class StringTranslationReference
    {
        public StringTranslationReference(TranslationCommandIds id)
        {
            Id = id;
        }

        public TranslationCommandIds Id { get; }
    }
}
