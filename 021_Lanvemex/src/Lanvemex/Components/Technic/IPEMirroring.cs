using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace Lanvemex.Components.Technic
{
    /// <summary> Interface de la class PEMirroring. </summary>
    [Guid("BC0376ED-4513-442D-9C02-7E20AD764DB4")]
    public interface IPEMirroring
    {
        /// <summary> Mirror PatternElement </summary>
        IPatternElementData Mirror(IPatternElementData orgPE, bool mirrorAtVerticalAxis, bool mirrorAtHorizontalAxis, bool mirrowKEs);
    }
}
