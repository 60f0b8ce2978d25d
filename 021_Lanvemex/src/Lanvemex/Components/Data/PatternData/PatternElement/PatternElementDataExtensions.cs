using System;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.PatternElement
{
    /// <summary>
    /// This class type allows certain moduls to check wheter a PatternElement uses a special needle
    /// type which may have influence on its offset for pick up points - needed in pattern element framework
    /// element panel where rect is set. This member is used in the port viewer because ports affected by
    /// special needles are not rendered at the usual position.
    /// </summary>
    public static class PatternElementDataExtensions
    {
        private const SymbolId SkipColumn = SymbolId.SkipColumn;

        /// <summary>
        /// Returns the larger of two counts in the first row: the skip-column transparency needles
        /// and the miss-and-knit needles. For example 2 and 3 give 3. It gives 0 for a null
        /// element, and First throws when there are no rows.
        /// </summary>
        public static int GetHotspotOffsetX(this IPatternElementData pe)
        {
            int transparenceOffset = 0;

            if (pe != null)
            {
                if (pe.StateData.Rows.First().UsedNeedleData.Contains(NeedleDataKind.Transparency))
                {
                    transparenceOffset = pe.StateData.Rows.First().GetOrDefault<INeedleDataTransparency>(NeedleDataKind.Transparency).Count(x => x == NeedleTransparency.SkipColumn);
                }
            }

            if (pe != null)
            {
                if (pe.StateData.Rows.First().UsedNeedleData.Contains(NeedleDataKind.NeedleActionsFront))
                {
                    INeedleDataNeedleAction needleAction = pe.StateData.Rows.First().GetOrDefault<INeedleDataNeedleAction>(NeedleDataKind.NeedleActionsFront);
                    transparenceOffset = Math.Max(transparenceOffset, needleAction.Count(x => x == NeedleActionId.MissAndKnit));
                }
            }

            return transparenceOffset;
        }
    }
}
