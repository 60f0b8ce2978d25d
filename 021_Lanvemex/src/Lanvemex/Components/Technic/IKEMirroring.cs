/*
 * Declares the contract, identified by a fixed Guid, for mirroring a knitting element's data
 * within a region, offered as two overloads.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Pattern;

namespace Lanvemex.Components.Technic
{
    /// <summary> Interface de la class KEMirroring </summary>
    [Guid("11BBB178-2639-4000-9D1E-3CC0499E25A8")]
    public interface IKEMirroring
    {
        /// <summary>
        /// Mirrors the given knitting element data for the region identified by regionGuid.
        /// </summary>
        void MirrorKE(IKnittingElementData keData, Guid regionGuid);
        /// <summary>
        /// Takes the same arguments as the overload above, plus the Guid of a separate source
        /// region.
        /// </summary>
        void MirrorKE(IKnittingElementData keData, Guid regionGuid, Guid sourceRegionId);
    }
}
