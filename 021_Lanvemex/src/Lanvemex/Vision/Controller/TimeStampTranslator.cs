using System;
using System.Globalization;

namespace Lanvemex.Vision.Controller
{
    /// <summary>
    /// The text of an edit history's time stamp, in the form the knitting element's history entry gives it
    /// (for example 2020.03.05-14.07.09.123, the same on every machine).
    /// </summary>
    internal static class TimeStampTranslator
    {
        public static string GetTimeStampAsText(ref DateTime timestamp)
        {
            return timestamp.ToString("yyyy.MM.dd-HH.mm.ss.fff", CultureInfo.InvariantCulture);
        }
    }
}
