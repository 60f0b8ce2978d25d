/*
 * Extension methods on string for HTML escaping, filename cleanup and thin wrappers over parsing,
 * comparison, formatting, trimming and file reading. Convert2Html and ConvertHtml2Ascii use the
 * same character/escape pairs in opposite directions, and each builds its own table on every call,
 * so the class keeps no state between calls. Convert2Html scans the text once and copies unchanged
 * runs between escaped characters, while ConvertHtml2Ascii runs one string replacement per table
 * entry. The filename helpers first replace or remove specific characters, and
 * MakeMachineCompatibleFilename then also filters by Unicode category.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace System
{
    /// <summary>
    /// System.String extensions. [thread safe]
    /// System.String 的 Extension。[执行绪安全]
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// To make the first letter of a string become capital.
        /// 将字串首字母转为大写。
        /// </summary>
        public static string ToUpperFirst(this string text)
        {
            // Upper-cases only the first UTF-16 unit, using the current culture, and keeps the
            // rest as it is, so "abc" becomes "Abc" and "aBC" becomes "ABC". There must be at
            // least one character: on an empty string, Substring(0, 1) throws
            // ArgumentOutOfRangeException, and on a null reference the call throws before any work
            // is done.
            return text.Substring(0, 1).ToUpper() + text.Substring(1);
        }

        /// <summary>
        /// It will convert some special characters of a text to HTML. The withTags is to indicates whether it needs to convert <, and > characters or not while set to be true.
        /// 可将文字里的一些特殊文字转换成 Html。
        /// withTags 是用来识别时候要转换 <, and > 符号，如果是 true.则会转译。
        /// </summary>
        public static string Convert2Html(this string text, bool withTags = true)
        {
            // A null input returns null and doesn't throw, which lets callers pass missing values
            // straight through; an empty string goes on and comes back empty.
            if (text == null)
                return null;

            // Maps each listed character to the EscapeNumber string it is replaced with. The table
            // is rebuilt on every call, so adding a character here affects only this method;
            // ConvertHtml2Ascii needs the matching reverse entry for the pair to round-trip.
            Dictionary<char, string> dictionary = new Dictionary<char, string>
            {
                { '\x20ac', EscapeNumber.Decimal8364 },
                { '\x201a', EscapeNumber.Decimal8218 },
                { '\x0192', EscapeNumber.Decimal402 },
                { '\x201e', EscapeNumber.Decimal8222 },
                { '\x2026', EscapeNumber.Decimal8230 },
                { '\x2020', EscapeNumber.Decimal8224 },
                { '\x2021', EscapeNumber.Decimal8225 },
                { '\x02c6', EscapeNumber.Decimal710 },
                { '\x2030', EscapeNumber.Decimal8240 },
                { '\x0160', EscapeNumber.Decimal352 },
                { '\x2039', EscapeNumber.Decimal8249 },
                { '\x0152', EscapeNumber.Decimal338 },
                { '\x017d', EscapeNumber.Decimal381 },
                { '\x2018', EscapeNumber.Decimal8216 },
                { '\x2019', EscapeNumber.Decimal8217 },
                { '\x201c', EscapeNumber.Decimal8220 },
                { '\x201d', EscapeNumber.Decimal8221 },
                { '\x2022', EscapeNumber.Decimal8226 },
                { '\x2013', EscapeNumber.Decimal8211 },
                { '\x2014', EscapeNumber.Decimal8212 },
                { '\x02dc', EscapeNumber.Decimal732 },
                { '\x2122', EscapeNumber.Decimal8482 },
                { '\x0161', EscapeNumber.Decimal353 },
                { '\x203a', EscapeNumber.Decimal8250 },
                { '\x0153', EscapeNumber.Decimal339 },
                { '\x017e', EscapeNumber.Decimal382 },
                { '\x0178', EscapeNumber.Decimal376 },
                { ' ', EscapeNumber.Decimal160 },
                { '¡', EscapeNumber.Decimal161 },
                { '¢', EscapeNumber.Decimal162 },
                { '£', EscapeNumber.Decimal163 },
                { '¤', EscapeNumber.Decimal164 },
                { '¥', EscapeNumber.Decimal165 },
                { '¦', EscapeNumber.Decimal166 },
                { '§', EscapeNumber.Decimal167 },
                { '¨', EscapeNumber.Decimal168 },
                { '©', EscapeNumber.Decimal169 },
                { 'ª', EscapeNumber.Decimal170 },
                { '«', EscapeNumber.Decimal171 },
                { '¬', EscapeNumber.Decimal172 },
                { '\u00ad', EscapeNumber.Decimal173 },
                { '®', EscapeNumber.Decimal174 },
                { '¯', EscapeNumber.Decimal175 },
                { '°', EscapeNumber.Decimal176 },
                { '±', EscapeNumber.Decimal177 },
                { '²', EscapeNumber.Decimal178 },
                { '³', EscapeNumber.Decimal179 },
                { '´', EscapeNumber.Decimal180 },
                { 'µ', EscapeNumber.Decimal181 },
                { '¶', EscapeNumber.Decimal182 },
                { '·', EscapeNumber.Decimal183 },
                { '¸', EscapeNumber.Decimal184 },
                { '¹', EscapeNumber.Decimal185 },
                { 'º', EscapeNumber.Decimal186 },
                { '»', EscapeNumber.Decimal187 },
                { '¼', EscapeNumber.Decimal188 },
                { '½', EscapeNumber.Decimal189 },
                { '¾', EscapeNumber.Decimal190 },
                { '¿', EscapeNumber.Decimal191 },
                { 'À', EscapeNumber.Decimal192 },
                { 'Á', EscapeNumber.Decimal193 },
                { 'Â', EscapeNumber.Decimal194 },
                { 'Ã', EscapeNumber.Decimal195 },
                { 'Ä', EscapeNumber.Decimal196 },
                { 'Å', EscapeNumber.Decimal197 },
                { 'Æ', EscapeNumber.Decimal198 },
                { 'Ç', EscapeNumber.Decimal199 },
                { 'È', EscapeNumber.Decimal200 },
                { 'É', EscapeNumber.Decimal201 },
                { 'Ê', EscapeNumber.Decimal202 },
                { 'Ë', EscapeNumber.Decimal203 },
                { 'Ì', EscapeNumber.Decimal204 },
                { 'Í', EscapeNumber.Decimal205 },
                { 'Î', EscapeNumber.Decimal206 },
                { 'Ï', EscapeNumber.Decimal207 },
                { 'Ð', EscapeNumber.Decimal208 },
                { 'Ñ', EscapeNumber.Decimal209 },
                { 'Ò', EscapeNumber.Decimal210 },
                { 'Ó', EscapeNumber.Decimal211 },
                { 'Ô', EscapeNumber.Decimal212 },
                { 'Õ', EscapeNumber.Decimal213 },
                { 'Ö', EscapeNumber.Decimal214 },
                { '×', EscapeNumber.Decimal215 },
                { 'Ø', EscapeNumber.Decimal216 },
                { 'Ù', EscapeNumber.Decimal217 },
                { 'Ú', EscapeNumber.Decimal218 },
                { 'Û', EscapeNumber.Decimal219 },
                { 'Ü', EscapeNumber.Decimal220 },
                { 'Ý', EscapeNumber.Decimal221 },
                { 'Þ', EscapeNumber.Decimal222 },
                { 'ß', EscapeNumber.Decimal223 },
                { 'à', EscapeNumber.Decimal224 },
                { 'á', EscapeNumber.Decimal225 },
                { 'â', EscapeNumber.Decimal226 },
                { 'ã', EscapeNumber.Decimal227 },
                { 'ä', EscapeNumber.Decimal228 },
                { 'å', EscapeNumber.Decimal229 },
                { 'æ', EscapeNumber.Decimal230 },
                { 'ç', EscapeNumber.Decimal231 },
                { 'è', EscapeNumber.Decimal232 },
                { 'é', EscapeNumber.Decimal233 },
                { 'ê', EscapeNumber.Decimal234 },
                { 'ë', EscapeNumber.Decimal235 },
                { 'ì', EscapeNumber.Decimal236 },
                { 'í', EscapeNumber.Decimal237 },
                { 'î', EscapeNumber.Decimal238 },
                { 'ï', EscapeNumber.Decimal239 },
                { 'ð', EscapeNumber.Decimal240 },
                { 'ñ', EscapeNumber.Decimal241 },
                { 'ò', EscapeNumber.Decimal242 },
                { 'ó', EscapeNumber.Decimal243 },
                { 'ô', EscapeNumber.Decimal244 },
                { 'õ', EscapeNumber.Decimal245 },
                { 'ö', EscapeNumber.Decimal246 },
                { '÷', EscapeNumber.Decimal247 },
                { 'ø', EscapeNumber.Decimal248 },
                { 'ù', EscapeNumber.Decimal249 },
                { 'ú', EscapeNumber.Decimal250 },
                { 'û', EscapeNumber.Decimal251 },
                { 'ü', EscapeNumber.Decimal252 },
                { 'ý', EscapeNumber.Decimal253 },
                { 'þ', EscapeNumber.Decimal254 },
                { 'ÿ', EscapeNumber.Decimal255 },
                { '"', EscapeNumber.Decimal34 }
            };

            // The double quote is in the base table, so it is always escaped. The three markup
            // characters are escaped only when withTags is true; with false, "<b>" passes through
            // unchanged.
            if (withTags == true)
            {
                dictionary.Add('&', EscapeNumber.Decimal38);
                dictionary.Add('<', EscapeNumber.Decimal60);
                dictionary.Add('>', EscapeNumber.Decimal62);
            }

            // startIndex marks the first character of the current run of characters that need no
            // escape; the run is copied only when an escapable character or the end of the text is
            // reached.
            StringBuilder builder = StringPool.Get();
            int startIndex = 0;

            for (int i = 0; i < text.Length; i++)
            {
                char value = text[i];

                // For a match, the pending run [startIndex, i) is copied, then the escape, and the
                // run restarts after it. For example, "a<b" with withTags: at i = 1 the code
                // appends "a" and the escape for '<' and sets startIndex to 2.
                if (dictionary.ContainsKey(value) == true)
                {
                    builder.Append(text.Substring(startIndex, i - startIndex));
                    builder.Append(dictionary[value]);
                    startIndex = i + 1;
                }
            }

            // Copies the tail after the last escaped character (in the example, "b"). If nothing
            // matched, this is the whole text, because startIndex is still 0.
            builder.Append(text.Substring(startIndex));
            return builder.ToString();
        }

        /// <summary>
        /// It will convert some text of HTML to special characters. The withTags is to indicates whether it needs to convert <, and > characters or not while set to be true.
        /// 可将 Html 里的文字转换成一些特殊文字。
        /// withTags 是用来识别时候要转换 <, and > 符号，如果是 true.则会转译。
        /// </summary>
        public static string ConvertHtml2Ascii(this string text, bool withTags = true)
        {
            // A null input returns null, the same as in Convert2Html, so the two can be chained on
            // missing values.
            if (text == null)
                return null;

            // The reverse of the Convert2Html table: each EscapeNumber string maps back to its
            // single character. Keys must be distinct, because a repeated key makes the
            // initializer's Add throw ArgumentException on every call.
            Dictionary<string, char> dictionary = new Dictionary<string, char>
            {
                { EscapeNumber.Decimal8364, '\x20ac' },
                { EscapeNumber.Decimal8218, '\x201a' },
                { EscapeNumber.Decimal402, '\x0192' },
                { EscapeNumber.Decimal8222, '\x201e' },
                { EscapeNumber.Decimal8230, '\x2026' },
                { EscapeNumber.Decimal8224, '\x2020' },
                { EscapeNumber.Decimal8225, '\x2021' },
                { EscapeNumber.Decimal710, '\x02c6' },
                { EscapeNumber.Decimal8240, '\x2030' },
                { EscapeNumber.Decimal352, '\x0160' },
                { EscapeNumber.Decimal8249, '\x2039' },
                { EscapeNumber.Decimal338, '\x0152' },
                { EscapeNumber.Decimal381, '\x017d' },
                { EscapeNumber.Decimal8216, '\x2018' },
                { EscapeNumber.Decimal8217, '\x2019' },
                { EscapeNumber.Decimal8220, '\x201c' },
                { EscapeNumber.Decimal8221, '\x201d' },
                { EscapeNumber.Decimal8226, '\x2022' },
                { EscapeNumber.Decimal8211, '\x2013' },
                { EscapeNumber.Decimal8212, '\x2014' },
                { EscapeNumber.Decimal732, '\x02dc' },
                { EscapeNumber.Decimal8482, '\x2122' },
                { EscapeNumber.Decimal353, '\x0161' },
                { EscapeNumber.Decimal8250, '\x203a' },
                { EscapeNumber.Decimal339, '\x0153' },
                { EscapeNumber.Decimal382, '\x017e' },
                { EscapeNumber.Decimal376, '\x0178' },
                { EscapeNumber.Decimal160, ' ' },
                { EscapeNumber.Decimal161, '¡' },
                { EscapeNumber.Decimal162, '¢' },
                { EscapeNumber.Decimal163, '£' },
                { EscapeNumber.Decimal164, '¤' },
                { EscapeNumber.Decimal165, '¥' },
                { EscapeNumber.Decimal166, '¦' },
                { EscapeNumber.Decimal167, '§' },
                { EscapeNumber.Decimal168, '¨' },
                { EscapeNumber.Decimal169, '©' },
                { EscapeNumber.Decimal170, 'ª' },
                { EscapeNumber.Decimal171, '«' },
                { EscapeNumber.Decimal172, '¬' },
                { EscapeNumber.Decimal173, '\u00ad' },
                { EscapeNumber.Decimal174, '®' },
                { EscapeNumber.Decimal175, '¯' },
                { EscapeNumber.Decimal176, '°' },
                { EscapeNumber.Decimal177, '±' },
                { EscapeNumber.Decimal178, '²' },
                { EscapeNumber.Decimal179, '³' },
                { EscapeNumber.Decimal180, '´' },
                { EscapeNumber.Decimal181, 'µ' },
                { EscapeNumber.Decimal182, '¶' },
                { EscapeNumber.Decimal183, '·' },
                { EscapeNumber.Decimal184, '¸' },
                { EscapeNumber.Decimal185, '¹' },
                { EscapeNumber.Decimal186, 'º' },
                { EscapeNumber.Decimal187, '»' },
                { EscapeNumber.Decimal188, '¼' },
                { EscapeNumber.Decimal189, '½' },
                { EscapeNumber.Decimal190, '¾' },
                { EscapeNumber.Decimal191, '¿' },
                { EscapeNumber.Decimal192, 'À' },
                { EscapeNumber.Decimal193, 'Á' },
                { EscapeNumber.Decimal194, 'Â' },
                { EscapeNumber.Decimal195, 'Ã' },
                { EscapeNumber.Decimal196, 'Ä' },
                { EscapeNumber.Decimal197, 'Å' },
                { EscapeNumber.Decimal198, 'Æ' },
                { EscapeNumber.Decimal199, 'Ç' },
                { EscapeNumber.Decimal200, 'È' },
                { EscapeNumber.Decimal201, 'É' },
                { EscapeNumber.Decimal202, 'Ê' },
                { EscapeNumber.Decimal203, 'Ë' },
                { EscapeNumber.Decimal204, 'Ì' },
                { EscapeNumber.Decimal205, 'Í' },
                { EscapeNumber.Decimal206, 'Î' },
                { EscapeNumber.Decimal207, 'Ï' },
                { EscapeNumber.Decimal208, 'Ð' },
                { EscapeNumber.Decimal209, 'Ñ' },
                { EscapeNumber.Decimal210, 'Ò' },
                { EscapeNumber.Decimal211, 'Ó' },
                { EscapeNumber.Decimal212, 'Ô' },
                { EscapeNumber.Decimal213, 'Õ' },
                { EscapeNumber.Decimal214, 'Ö' },
                { EscapeNumber.Decimal215, '×' },
                { EscapeNumber.Decimal216, 'Ø' },
                { EscapeNumber.Decimal217, 'Ù' },
                { EscapeNumber.Decimal218, 'Ú' },
                { EscapeNumber.Decimal219, 'Û' },
                { EscapeNumber.Decimal220, 'Ü' },
                { EscapeNumber.Decimal221, 'Ý' },
                { EscapeNumber.Decimal222, 'Þ' },
                { EscapeNumber.Decimal223, 'ß' },
                { EscapeNumber.Decimal224, 'à' },
                { EscapeNumber.Decimal225, 'á' },
                { EscapeNumber.Decimal226, 'â' },
                { EscapeNumber.Decimal227, 'ã' },
                { EscapeNumber.Decimal228, 'ä' },
                { EscapeNumber.Decimal229, 'å' },
                { EscapeNumber.Decimal230, 'æ' },
                { EscapeNumber.Decimal231, 'ç' },
                { EscapeNumber.Decimal232, 'è' },
                { EscapeNumber.Decimal233, 'é' },
                { EscapeNumber.Decimal234, 'ê' },
                { EscapeNumber.Decimal235, 'ë' },
                { EscapeNumber.Decimal236, 'ì' },
                { EscapeNumber.Decimal237, 'í' },
                { EscapeNumber.Decimal238, 'î' },
                { EscapeNumber.Decimal239, 'ï' },
                { EscapeNumber.Decimal240, 'ð' },
                { EscapeNumber.Decimal241, 'ñ' },
                { EscapeNumber.Decimal242, 'ò' },
                { EscapeNumber.Decimal243, 'ó' },
                { EscapeNumber.Decimal244, 'ô' },
                { EscapeNumber.Decimal245, 'õ' },
                { EscapeNumber.Decimal246, 'ö' },
                { EscapeNumber.Decimal247, '÷' },
                { EscapeNumber.Decimal248, 'ø' },
                { EscapeNumber.Decimal249, 'ù' },
                { EscapeNumber.Decimal250, 'ú' },
                { EscapeNumber.Decimal251, 'û' },
                { EscapeNumber.Decimal252, 'ü' },
                { EscapeNumber.Decimal253, 'ý' },
                { EscapeNumber.Decimal254, 'þ' },
                { EscapeNumber.Decimal255, 'ÿ' },
                { EscapeNumber.Decimal34, '"' }
            };

            // With withTags false, the escapes for '<', '>' and '&' stay in the output as they
            // are, so decoding keeps markup escaped.
            if (withTags == true)
            {
                dictionary.Add(EscapeNumber.Decimal60, '<');
                dictionary.Add(EscapeNumber.Decimal62, '>');
                dictionary.Add(EscapeNumber.Decimal38, '&');
            }

            // Dictionary enumeration order decides the replacement order. Each escape is applied
            // to the text left by the ones before, so the ampersand comes last: an ampersand it
            // produces can then not combine with the following text and be decoded again.
            foreach (KeyValuePair<string, char> escape in dictionary)
            {
                // The culture-aware, case-insensitive search only decides whether Replace runs at
                // all. Replace then rewrites each exact, case-sensitive occurrence of the key.
                if (text.IndexOf(escape.Key, StringComparison.CurrentCultureIgnoreCase) < 0)
                    continue;

                // Each pass works on the result of the one before, and text is reassigned, so the
                // string returned is the one left after the last replacement.
                text = text.Replace(escape.Key, new string(escape.Value, 1));
            }

            return text;
        }

        /// <summary>
        /// 将档名中非法字元除去。
        /// </summary>
        public static string RemoveIllegalFilenameChars(this string text)
        {
            // Removes only forward slashes, for example "a/b/c" becomes "abc"; no other characters
            // are touched. A null text throws when Replace is called on it.
            return text.Replace("/", string.Empty);
        }

        /// <summary>
        /// 将非 POSIX 规范的档名转换为正确的 POSIX 规范档名。
        /// POSIX 是 Portable Operating System Interface 的缩写，为一套档名规范标准。
        /// POSIX 规范摘要：
        /// http://www.csdn.net/windowsproadmin/db/2007/04/03/1555932.shtm#ftn3
        /// POSIX 规范详细：
        /// http://pubs.opengroup.org/onlinepubs/9699919799.2008edition/
		/// </summary>
        public static string MakeMachineCompatibleFilename(this string filename)
        {
            // Slashes are removed first, as in RemoveIllegalFilenameChars, before the full-width
            // symbols below are rewritten.
            string strDesitination = filename.Replace("/", string.Empty);

            // Each full-width symbol becomes a '?', two characters and a '-'. The category filter
            // below then removes the '?' and '-' (they are punctuation) and keeps the two middle
            // characters, so "！" ends up as "21".
            strDesitination = strDesitination.Replace("！", "?21-");
            strDesitination = strDesitination.Replace("＠", "?40-");
            strDesitination = strDesitination.Replace("＃", "?23-");
            strDesitination = strDesitination.Replace("％", "?25-");
            strDesitination = strDesitination.Replace("＾", "?5e-");
            strDesitination = strDesitination.Replace("＆", "?26-");
            strDesitination = strDesitination.Replace("｜", "?7c-");

            // Keeps only upper-case, lower-case and title-case letters, math symbols and decimal
            // digits. Spaces, dots, underscores, other punctuation and OtherLetter characters such
            // as CJK ideographs are removed, so "my file.txt" becomes "myfiletxt".
            for (int i = 0; i < strDesitination.Length; i++)
            {
                UnicodeCategory category = char.GetUnicodeCategory(strDesitination, i);

                switch (category)
                {
                    case UnicodeCategory.UppercaseLetter:
                    case UnicodeCategory.LowercaseLetter:
                    case UnicodeCategory.TitlecaseLetter:
                    case UnicodeCategory.MathSymbol:
                    case UnicodeCategory.DecimalDigitNumber:
                        break;

                    default:
                        strDesitination = strDesitination.Remove(i, 1);
                        // Remove shifts the next character into index i, and the decrement makes
                        // the loop check that index again instead of skipping it. A surrogate pair
                        // is removed one unit at a time.
                        i--;
                        break;
                }
            }

            return strDesitination;
        }

        /// <summary>
        /// Converts the text to an integer; text that isn't a whole number gives 0.
        /// </summary>
        public static int ToInteger(this string text)
        {
            int value;
            // NumberStyles.Integer allows spaces at the start and end and a leading sign, so " -12
            // " gives -12. A decimal point ("1.5"), a value outside the int range, null or "" all
            // make TryParse fail, and it leaves value at 0.
            int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Whether the text is null or empty, as string.IsNullOrEmpty.
        /// </summary>
        public static bool IsNullOrEmpty(this string text)
        {
            // Because this is a static extension, it can be called on a null reference without
            // throwing, and it returns true then. Whitespace-only text such as " " is not empty
            // and returns false.
            return string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// Whether the two texts are equal, ignoring case (as file and assembly names compare).
        /// </summary>
        public static bool Eq(this string text, string other)
        {
            // Ordinal comparison ignoring case, with no culture rules: "ABC".Eq("abc") is true.
            // Two nulls are equal, but null and "" are not. Because this is an extension, a null
            // text doesn't throw.
            return string.Equals(text, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The format text filled with the values, as string.Format in the current culture.
        /// </summary>
        public static string FormatWith(this string format, params object[] args)
        {
            // Numbers and dates are formatted with the current culture, so "{0:N1}" with 1.5 may
            // give "1.5" or "1,5" depending on the thread's culture. A null format throws
            // ArgumentNullException, and a placeholder index beyond args throws FormatException.
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }

        /// <summary>
        /// The text left of its trailing <paramref name="character"/>s (the text itself when it
        /// doesn't end in one), so that a path keeps all its segments and its last one is the
        /// last named.
        /// </summary>
        public static string LeftTo(this string text, char character)
        {
            // TrimEnd removes every trailing repeat, not just one: "a/b//".LeftTo('/') gives
            // "a/b", and "///" gives "". Characters elsewhere in the text are kept.
            return text.TrimEnd(character);
        }

        /// <summary>
        /// The text read as a GUID (the form new Guid(text) takes); the shape file import keys its
        /// element id maps by the GUIDs it reads this way.
        /// </summary>
        public static Guid AsGuid(this string text)
        {
            // Accepts the layouts the Guid(string) constructor parses, with or without braces and
            // hyphens. Other text throws FormatException, and null throws ArgumentNullException,
            // so callers must validate input or catch those exceptions.
            return new Guid(text);
        }

        /// <summary>
        /// The lines of the file at the path, as File.ReadAllLines.
        /// </summary>
        public static string[] FileReadAllLines(this string path)
        {
            // Reads the whole file into memory at once and splits it into lines without the
            // line-break characters. A missing file or directory, or a denied access, throws the
            // matching I/O exception.
            return IO.File.ReadAllLines(path);
        }

    }
}
