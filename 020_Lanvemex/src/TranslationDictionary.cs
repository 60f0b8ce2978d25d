using Lanvemex.Translation;
using System;
using System.Collections.Generic;

namespace Lanvemex
{
    public sealed class TranslationDictionary : Dictionary<string, ResourceString> // For Type Inference: var, Sort
    {
        #region Constructors

        internal TranslationDictionary() : base()
        {
            // Subscribed through the preview event so the cache empties before LanguageChanged
            // listeners ask for texts.
            TranslationManager.PreviewLanguageChanged += (o, e) => { base.Clear(); };
        }

        #endregion

        #region Indexer

        /// <summary>
		/// key --> translation string.
		/// </summary>
		public new ResourceString this[string key]
        {
            get
            {
                lock (this)
                {
                    // Misses are filled from GetCommonText, so reading never throws for unknown
                    // keys; unresolved ones cache the "#KM " marker text.
                    if (!ContainsKey(key))
                    {
                        Add(key, new ResourceString(TranslationManager.GetCommonText(key), key));
                    }

                    return base[key];
                }
            }
            set
            {
                // set without lock, because constructor of a resource does not block another resource
                base[key] = value;
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Gets the translation of a key, as the indexer does.
        /// </summary>
        public ResourceString GetText(string key)
        {
            return this[key];
        }

        /// <summary>
        /// Intentionally does nothing; clearing happens only through the base Clear in the preview
        /// handler.
        /// </summary>
        public new void Clear()
        {
        }

		public new bool TryGetValue(string key, out ResourceString value)
		{
			// if the key is not known an default instance produce an correct entry in dictionary
			if (!ContainsKey(key))
			{
				// Unlike the indexer this path takes no lock, and because a missing key is added
				// first, the method always returns true.
				Add(key, new ResourceString(TranslationManager.GetCommonText(key), key));
			}
			return base.TryGetValue(key, out value);
		}
		#endregion
	}
}
