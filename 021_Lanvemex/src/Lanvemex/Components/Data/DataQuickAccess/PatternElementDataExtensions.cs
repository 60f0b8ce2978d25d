/*
 * Gathers the distinct needle range marks used anywhere in a pattern element's state rows into one
 * set.
 */
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Data.DataQuickAccess
{
    public static class PatternElementDataExtensions
    {
        public static HashSet<NeedleRangeMark> GetOccurancesOfNeedleRangeMarks([NotNull]this IPatternElementData pe)
        {
            // Only rows listing NeedleRangeMarks in UsedNeedleData are read, and marks repeated
            // across rows collapse into a single set entry.
            return pe.StateData.Rows
                     .Where(row => row.UsedNeedleData.Contains(NeedleDataKind.NeedleRangeMarks))
                     .Select(row => row.GetOrDefault<INeedleDataRangeMarks>(NeedleDataKind.NeedleRangeMarks))
                     .ToList()
                     .SelectMany(rm => rm)
                     .ToHashSet();
        }
    }
}
