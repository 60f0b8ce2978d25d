using System.Globalization;

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// Texts of the help messages that the loaders put in their file reports, by number: the
    /// report gets the message's number.
    /// </summary>
    internal static class StringHelpers
    {
        public static string GetLocalizedHelpMessage(int number)
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }
    }
}
