/*
 * Resource strings that start with '@' are returned as Base64-decoded UTF-8 text, and all other
 * strings are returned unchanged. Both GetString overloads apply the same check after the base
 * lookup.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;

namespace Lanvemex
{
    internal sealed class DecodeResourceManager : ResourceManager
    {
        public DecodeResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
        { }

        public override string GetString(string name)
        {
            string result = base.GetString(name);
            // Null, empty and strings without the '@' prefix pass through untouched.
            if (!string.IsNullOrEmpty(result) && result[0] == '@')
            {
                result = result.Substring(1);
                // A lone '@' returns an empty string. Text after '@' that is not valid Base64
                // makes FromBase64String throw.
                if (!string.IsNullOrEmpty(result))
                {
                    var data = Convert.FromBase64String(result);
                    result = Encoding.UTF8.GetString(data);
                }
            }
            return result;
        }

        public override string GetString(string name, System.Globalization.CultureInfo culture)
        {
            // Applies the same '@' decoding rule as the overload without a culture.
            string result = base.GetString(name, culture);
            if (!string.IsNullOrEmpty(result) && result[0] == '@')
            {
                result = result.Substring(1);
                if (!string.IsNullOrEmpty(result))
                {
                    var data = Convert.FromBase64String(result);
                    result = Encoding.UTF8.GetString(data);
                }
            }
            return result;
        }
    }
}
