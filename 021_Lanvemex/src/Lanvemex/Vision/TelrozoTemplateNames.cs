using System;

namespace Lanvemex.Common
{
    /// <summary>
    /// String helpers: the search of the Telrozo template names, beside plain ordinal
    /// <c>string.Contains</c> calls, ignores case.
    /// </summary>
    internal static class Zstring
    {
        public static bool Contains(string text, string value)
        {
            return text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}

namespace Lanvemex.Actions.OpenPattern
{
    /// <summary>
    /// The open-pattern command's names: the text that marks a template's place in its group's
    /// sequence in a template file name, which the template data strips. The text has the form
    /// of the other template name prefixes.
    /// </summary>
    internal static class OpenPatternCommand
    {
        public const string TemplateGroupFileNameSequence = "Sequence=";
    }
}
