namespace Lanvemex.Vision
{
    using global::System.Resources;

    /// <summary>
    /// The names of the local knitting element folders (the translation keys the path finder hands
    /// to the folder lists) and the stores' messages, read from Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("Lanvemex.Vision.Resources", typeof(Resources).Assembly);

        internal static string Drawing => ResourceManager.GetString("Drawing");
        internal static string Technic => ResourceManager.GetString("Technic");
        internal static string Color => ResourceManager.GetString("Color");
        internal static string Byte => ResourceManager.GetString("Byte");
        internal static string Scpx => ResourceManager.GetString("Scpx");
        internal static string Cpx => ResourceManager.GetString("Cpx");
        internal static string CamSet => ResourceManager.GetString("CamSet");
        internal static string Pxm => ResourceManager.GetString("Pxm");
        internal static string Yt => ResourceManager.GetString("Yt");

        /// <summary>
        /// The message of a store asked for a schema version it doesn't write ({0} the type, {1} the version).
        /// </summary>
        internal static string UnsupportedStorageSchemaVersion => ResourceManager.GetString("UnsupportedStorageSchemaVersion");

        /// <summary>
        /// The message of the table set asked for a table kind it has no table for.
        /// </summary>
        internal static string presenterKindNotImplemented => ResourceManager.GetString("presenterKindNotImplemented");

        /// <summary>
        /// The message of the table set asked to save in a storage schema it doesn't write ({0} the schema).
        /// </summary>
        internal static string saveTypeNotSupported => ResourceManager.GetString("saveTypeNotSupported");

        /// <summary>
        /// The message of a pattern element asked to save itself to a file while a presenter holds it.
        /// </summary>
        internal static string PE_Presenter_Attached => ResourceManager.GetString("PE_Presenter_Attached");

        /// <summary>
        /// The heading the jacquard editor (DesignJacquard) puts above its messages in the output window.
        /// </summary>
        internal static string JacquardEvidenceHeader => ResourceManager.GetString("JacquardEvidenceHeader");
    }
}
