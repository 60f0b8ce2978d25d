using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>A command text given by its translation id.</summary>
    public class SampleCommandTranslation
    {
        private readonly TranslationCommandIds id;

        public SampleCommandTranslation(TranslationCommandIds id)
        {
            this.id = id;
        }

        /// <summary>The id's text (<see cref="TranslationManager.GetTextById"/>).</summary>
        public string Translate()
        {
            return TranslationManager.GetTextById(id);
        }
    }
}
