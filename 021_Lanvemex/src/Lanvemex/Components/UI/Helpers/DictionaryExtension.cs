using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.UI.Helpers
{
    /// <summary>
    /// Extension methods for non-generic dictionaries.
    /// </summary>
    public static class DictionaryExtension
    {
        /// <summary>
        /// Gets the types of the keys, one per key in the order of the dictionary's keys.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <returns>The run-time type of each key.</returns>
        public static IEnumerable<Type> GetKeysType(this IDictionary dictionary)
        {
            return dictionary.Keys.Cast<object>().Select(key => key.GetType());
        }
    }
}
