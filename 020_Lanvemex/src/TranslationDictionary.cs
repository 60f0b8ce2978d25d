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
            TranslationManager.PreviewLanguageChanged += (o, e) => { lock (this) { base.Clear(); } };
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
                // set under the same lock as the getter
                lock (this)
                {
                    base[key] = value;
                }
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
			lock (this)
			{
			// if the key is not known an default instance produce an correct entry in dictionary
			if (!ContainsKey(key))
			{
				// Like the indexer this path takes the lock, and because a missing key is added
				// first, the method always returns true.
				Add(key, new ResourceString(TranslationManager.GetCommonText(key), key));
			}
			return base.TryGetValue(key, out value);
			}
		}
		#endregion
	}
}
