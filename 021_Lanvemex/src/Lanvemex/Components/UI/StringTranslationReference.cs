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

        /// <summary>The text of the id.</summary>
        public string Value => TranslationManager.GetTextById(Id);

        public static implicit operator StringTranslationReference(TranslationCommandIds id) => new StringTranslationReference(id);
    }
}
