/*
 * Pairs a pattern element with a GUID derived from it through UBJ.J and UBZ.J at construction.
 * IsSameLine passes both instances' GUIDs to LPY.J. The parameterless constructor leaves the
 * element null and the GUID empty.
 */
using System;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.PatternElement;


namespace A
{
    /// <summary>
    /// Bundles a pattern element with its line GUID for quick sorting.
    /// </summary>
    internal sealed class PatternElementLineInfo
    {
        private readonly Guid peLineGuid;
        private readonly IPatternElementData patternElement;

        public PatternElementLineInfo()
        {
            peLineGuid = Guid.Empty;
            patternElement = null;
        }

        public PatternElementLineInfo(IPatternElementData pe)
        {
            patternElement = pe;
            peLineGuid = UBZ.J(UBJ.J(pe));
        }


        /// <summary>
        /// pi must not be null, because its private field is read directly.
        /// </summary>
        public bool IsSameLine(PatternElementLineInfo pi)
        {
            return LPY.J(pi.peLineGuid, peLineGuid);
        }

        public IPatternElementData PatternElement { get { return patternElement; } }

    }
}
