/*
 * Declares the string-keyed read contract for resource dictionary wrappers: value lookup and key
 * enumeration.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
    public abstract class ResourceDictionaryWrapperBase
    {
        public abstract object GetValue(string key);

        public abstract IEnumerable<string> GetAllKeys();
    }
}
