using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.ExtensionMethods;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Data.DataQuickAccess
{
    public static class PatternElementDataExtensions
    {
        /// <summary>
        /// Collects the range marks of every row in every column into one set. Duplicates collapse
        /// according to the marks' equality, and the result is an empty set when no row carries
        /// RangeMarks.
        /// </summary>
        public static HashSet<NeedleRangeMark> GetOccurancesOfNeedleRangeMarks([NotNull]this IPatternElementData pe)
        {
            return pe.GetColumnsData()
                     .SelectMany(c => c.Rows)
                     .Where(row => row.NeedleDataKinds.Contains(NeedleDataKind.RangeMarks))
                     .Select(row => row.GetOrDefault<INeedleDataRangeMarks>(NeedleDataKind.RangeMarks))
                     .ToList()
                     .SelectMany(rm => rm)
                     .ToHashSet();
        }
    }
}
