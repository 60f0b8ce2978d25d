using System;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Searches over the needles of a row's needle data (the knitting element state's copy of a
    /// region counts the needles used by the last needle that holds a value).
    /// </summary>
    internal static class NeedleDataSearchExtensions
    {
        /// <summary>The index of the last needle whose value matches, or -1 when none does.</summary>
        public static int FindLastIndex<T>(this INeedleDataBase<T> data, Func<T, bool> match) where T : struct
        {
            for (int i = data.Length - 1; i >= 0; i--)
            {
                if (match(data.GetAt(i)))
                    return i;
            }
            return -1;
        }
    }
}
