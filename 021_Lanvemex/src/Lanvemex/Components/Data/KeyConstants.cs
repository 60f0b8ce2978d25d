using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// The bits of a jacquard key that JacquardKeyExtension reads: the net needle bit and the mask
    /// that clears it, as the NetNeedle enum gives them; a key is a net needle key where that bit is
    /// set (its masked value above zero).
    /// </summary>
    internal static class mJacquardKeyConstatns
    {
        public const ushort NetNeedle = (ushort)PatternData.State.NetNeedle.NetNeedle;

        public const ushort NetNeedleInverseMask = (ushort)PatternData.State.NetNeedle.NoNetNeedle;

        public const ushort NetNeedlePlusOne = 0;
    }

    /// <summary>
    /// The bits of a knitting element key that FormModuleFKeyExtension looks its form module kind up
    /// by: the core key, the low twelve bits that KnittingElementKeyComparer compares.
    /// </summary>
    internal static class mFormModuleFKeyConstants
    {
        public const ushort CoreStyleMask = 0x0fff;
    }
}
