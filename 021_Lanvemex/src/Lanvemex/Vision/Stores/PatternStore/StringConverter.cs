/*
 * Escapes and unescapes the four characters <, >, & and ' as XML entity text. Encoding maps each
 * character through one table in a single pass; decoding replaces each entity string in turn
 * across the whole text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lanvemex.Vision.Stores.PatternStore
{
    internal static class StringConverter
    {
        private static readonly Dictionary<char, string> specialCharacterMap = new Dictionary<char, string>
        {
            { '<', "&lt;" },
            { '>', "&gt;" },
            { '&', "&amp;" },
            { '\'', "&apos;" },
        };

        private static readonly Dictionary<string, string> specialStringMap = new Dictionary<string, string>
        {
            { "&lt;", "<" },
            { "&gt;", ">" },
            { "&amp;", "&" },
            { "&apos;", "'" },
        };

        public static string EncodeSpecialCharacters(string text)
        {
            var result = new StringBuilder();

            for (int i = 0; i < text.Length; i++)
            {
                var currentChar = text[i];
                string specialChar;

                if (specialCharacterMap.TryGetValue(currentChar, out specialChar))
                {
                    result.Append(specialChar);
                }
                else
                {
                    result.Append(currentChar);
                }
            }

            return result.ToString();
        }

        public static string DecodeSpecialCharacters(string text)
        {
            //Decoding string must be in order.
            //Avoid "&&lt;" convert to "&<" then convert to "<" but wrong answer shoule be "&&lt;"

            foreach (var item in specialStringMap)
            {
                // Entities are replaced in the map's enumeration order, with &amp; after &lt; and
                // &gt;: Encode("&lt;") gives "&amp;lt;", which holds no "&lt;", so only the &amp;
                // step applies and yields "&lt;" again.
                text = text.Replace(item.Key, item.Value);
            }
            return text;
        }
    }
}
