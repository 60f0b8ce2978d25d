using System;
using System.Collections.Generic;
using System.Windows;

namespace Lanvemex.Components.UI.CommonResources.Helpers
{
    /// <summary>
    /// A resource dictionary loaded from its location once per process: every later instance for the
    /// same location merges the dictionary loaded first instead of loading it again.
    /// </summary>
    public class SharedResourceDictionary : ResourceDictionary
    {
        private static readonly Dictionary<Uri, ResourceDictionary> loaded = new Dictionary<Uri, ResourceDictionary>();

        public SharedResourceDictionary(string source)
        {
            var location = new Uri(source, UriKind.RelativeOrAbsolute);
            ResourceDictionary dictionary;
            if (loaded.TryGetValue(location, out dictionary))
            {
                MergedDictionaries.Add(dictionary);
            }
            else
            {
                Source = location;
                loaded.Add(location, this);
            }
        }
    }
}
