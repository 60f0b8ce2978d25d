// Stand-in for the technique engine's knitting element mirroring (IKEMirroring): the mirrored region
// of a knitting element, built from another of its regions. It mirrors nothing and leaves the
// element as it is.
using System;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Technic;

namespace Lanvemex.TechnicEngine
{
    public sealed class KEMirroring : IKEMirroring
    {
        public void MirrorKE(IKnittingElementData keData, Guid regionGuid)
        {
        }

        public void MirrorKE(IKnittingElementData keData, Guid regionGuid, Guid sourceRegionId)
        {
        }
    }
}
