using System.Collections.Generic;
using System.Windows;

namespace Lanvemex.Components.UI
{
    /// <summary>Helpers over WPF resources.</summary>
    public static class WpfExtenderMethods
    {
        /// <summary>
        /// Returns the resource under <paramref name="key"/> in the first of the dictionaries (or of their
        /// merged dictionaries) that holds it, as <typeparamref name="T"/>; null where none holds it.
        /// </summary>
        public static T FindResource<T>(this IEnumerable<ResourceDictionary> dictionaries, object key) where T : class
        {
            foreach (var dictionary in dictionaries)
            {
                if (dictionary.Contains(key))
                {
                    return dictionary[key] as T;
                }

                var resource = FindResource<T>(dictionary.MergedDictionaries, key);
                if (resource != null)
                {
                    return resource;
                }
            }

            return null;
        }
    }
}
