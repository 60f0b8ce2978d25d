namespace Lanvemex.Vision.Data.PatternData
{
    /// <summary>
    /// The attributes under which meta data stores the type of a custom meta data value and the
    /// assembly that holds it.
    /// </summary>
    internal static class BackendDataConstants
    {
        public const string TypeNameAttribute = "TypeName";

        public const string VersionAttribute = "Version";
    }
}
