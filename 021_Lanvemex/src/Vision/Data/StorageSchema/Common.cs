namespace Vision.Data.StorageSchema
{
    /// <summary>
    /// The parts of a pattern whose version the storage schema gives (by these names) to the control
    /// data kinds of Vision/Data.
    /// </summary>
    internal static class Common
    {
        internal enum PatternSchema
        {
            PatternXrefYcs,
        }
    }
}
