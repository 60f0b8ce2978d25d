namespace Lanvemex.Vision
{
    /// <summary>
    /// The ranges of the design region keys that old (version 2.0.1) cycle rows carry, as the cycle
    /// item splits them: plain keys count region and subsystem
    /// (SubsystemCount a region, the example its split gives), keys from SubsystemCommonKeyStart
    /// the same for a subsystem common to all regions, keys from CommonKeyStart a region common to
    /// all subsystems.
    /// </summary>
    internal static class DesignRegionKeys
    {
        public const ushort SubsystemCount = 4;

        public const ushort SubsystemCommonKeyStart = 0x8000;

        public const ushort CommonKeyStart = 0xC000;

        public const ushort MaxDataBaseKey = ushort.MaxValue;
    }
}
