namespace Lanvemex.Vision
{
    /// <summary>
    /// The file format versions whose rules a loader can follow (the spike line loader reads the
    /// marks of an older line by the rules of the version that the general settings name).
    /// </summary>
    internal sealed class VersionCompatibility
    {
        public static readonly VersionCompatibility Vision2_6 = new VersionCompatibility(26);

        public static readonly VersionCompatibility Vision2_7 = new VersionCompatibility(27);

        public static readonly VersionCompatibility Vision2_8 = new VersionCompatibility(28);

        public static readonly VersionCompatibility Vision2_9 = new VersionCompatibility(29);

        private readonly int version;

        private VersionCompatibility(int version)
        {
            this.version = version;
        }

        /// <summary>
        /// Whether the setting given names this version.
        /// </summary>
        public bool Condition(VersionCompatibility setting)
        {
            return setting != null && setting.version == version;
        }
    }

    /// <summary>
    /// The general settings that the loaders read: the format version they follow, by default the
    /// newest one named.
    /// </summary>
    internal sealed class GeneralSettings
    {
        public static GeneralSettings Instance { get; } = new GeneralSettings();

        public VersionCompatibility VersionCompatibility { get; set; } = VersionCompatibility.Vision2_9;
    }

    /// <summary>
    /// The geometry constants of the spike line loader: the millimetres of one line of the view,
    /// 1.
    /// </summary>
    internal static class GeometryUtils
    {
        public const double VisionLine2Mm = 1.0;
    }

    /// <summary>
    /// The reserved keys of the shape mark table: the template name entry, which the tables
    /// don't reserve, so no item key (0) names it.
    /// </summary>
    internal static class RefKeys
    {
        public const ushort NameOfTemplate = 0;
    }
}
