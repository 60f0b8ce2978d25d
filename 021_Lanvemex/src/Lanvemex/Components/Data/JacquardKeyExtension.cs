/*
 * Tests for a net-needle flag in a 16-bit key and strips that flag, both through masks from a
 * constants class.
 */
namespace Lanvemex.Components.Data
{
    public static class JacquardKeyExtension
    {
        public static bool IsNetNeedle(this FKey16 key)
        { return (key.Key & mJacquardKeyConstatns.NetNeedle) > mJacquardKeyConstatns.NetNeedlePlusOne; }

        public static ushort GetJacquardKeyWithoutNetNeedle(this FKey16 key)
        { return (ushort)(key.Key & mJacquardKeyConstatns.NetNeedleInverseMask); }
    }
}
