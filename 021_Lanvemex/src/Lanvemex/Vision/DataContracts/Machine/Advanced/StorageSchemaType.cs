namespace Lanvemex.Vision.DataContracts.Machine.Advanced
{
    /// <summary>
    /// The versions of the storage schema's machine entry that the advanced machine attributes
    /// (QID, LID) tell apart: the first writes nothing of them, the second writes them as XML
    /// (as YcGroundPosition's StorageSchemaVersion.Version1/Version2).
    /// </summary>
    internal enum StorageSchemaType
    {
        Csv = 1,
        Xml1 = 2,
        // The old element format that the machine data (MachineData) only reads, and saves nothing in.
        Legacy = 0,
    }
}
