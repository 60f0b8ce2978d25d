/*
 * Rewrites a UnionKeyOrId for a source region, keeping one part of the original key and replacing
 * its knitting technology and mirror kind. RUT.J chooses whether the kept part is read through
 * QFT.J or LFT.J, and the region picks one of four pairings, with the last used for any other
 * region. The nullable overload applies the same rewrite when a key is present.
 */
using Lanvemex.Components.Data.PatternData;
using State = Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal static class SourceRegionKeyAdjuster
    {
        internal static void ApplySourceRegion(ref UnionKeyOrId key, State.SourceRegion region)
        {
            // Both branches test the region against three values and fall through to a fourth
            // pairing that has no knitting technology, so every region yields a new key.
            if (RUT.J(ref key))
            {
                if ((ushort)region == CUJ.J(330888))
                {
                    key = new UnionKeyOrId(QFT.J(ref key), default(KnittingTechnology?), new MirrorKind?((MirrorKind)(byte)CUJ.J(330900)));
                    return;
                }

                if ((ushort)region == CUJ.J(330892))
                {
                    key = new UnionKeyOrId(QFT.J(ref key), new KnittingTechnology?((KnittingTechnology)(byte)CUJ.J(330904)), new MirrorKind?((MirrorKind)(byte)CUJ.J(330908)));
                    return;
                }

                if ((ushort)region == CUJ.J(330896))
                {
                    key = new UnionKeyOrId(QFT.J(ref key), new KnittingTechnology?((KnittingTechnology)(byte)CUJ.J(330912)), new MirrorKind?((MirrorKind)(byte)CUJ.J(330916)));
                    return;
                }

                // Any region not matched above gets a null technology and its own mirror kind.
                key = new UnionKeyOrId(QFT.J(ref key), default(KnittingTechnology?), new MirrorKind?((MirrorKind)(byte)CUJ.J(330920)));
                return;
            }

            // Same four-way choice as above, but the retained part comes from LFT.J and the mirror
            // kinds differ.
            if ((ushort)region == CUJ.J(330924))
            {
                key = new UnionKeyOrId(LFT.J(ref key), default(KnittingTechnology?), new MirrorKind?((MirrorKind)(byte)CUJ.J(330936)));
                return;
            }

            if ((ushort)region == CUJ.J(330928))
            {
                key = new UnionKeyOrId(LFT.J(ref key), new KnittingTechnology?((KnittingTechnology)(byte)CUJ.J(330940)), new MirrorKind?((MirrorKind)(byte)CUJ.J(330944)));
                return;
            }

            if ((ushort)region == CUJ.J(330932))
            {
                key = new UnionKeyOrId(LFT.J(ref key), new KnittingTechnology?((KnittingTechnology)(byte)CUJ.J(330948)), new MirrorKind?((MirrorKind)(byte)CUJ.J(330952)));
                return;
            }

            key = new UnionKeyOrId(LFT.J(ref key), default(KnittingTechnology?), new MirrorKind?((MirrorKind)(byte)CUJ.J(330956)));
        }

        internal static void ApplySourceRegion(ref UnionKeyOrId? key, State.SourceRegion region)
        {
            // Only a key for which JMX.J reports true is unwrapped, rewritten and wrapped again;
            // otherwise the reference is left unchanged.
            if (JMX.J(ref key))
            {
                UnionKeyOrId value = AMX.J(ref key);
                ApplySourceRegion(ref value, region);
                key = new UnionKeyOrId?(value);
            }

        }

    }

}
