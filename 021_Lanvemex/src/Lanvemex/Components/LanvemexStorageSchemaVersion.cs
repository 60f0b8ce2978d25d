namespace Lanvemex.Components
{
    /// <summary>
    /// The versions the measurement and formula items are written in, as the storage schema gives
    /// them (its <c>LanvemexStorageSchemaBaseVersion</c> entry) and as they write them into their
    /// version attribute: 1.1 writes no item, 1.2 writes them.
    /// </summary>
    internal static class LanvemexStorageSchemaVersion
    {
        public const int Version_1_1 = 1;

        public const int Version_1_2 = 2;
    }
}
