namespace WeaveDesigner.PatternData.Shape
{
    /// <summary>
    /// How the stepping text positions are stored: the storage schema's SteppingTextPositions
    /// version (None, 0: nothing is written; Native, 1: the positions as attributes).
    /// </summary>
    internal enum StorageType
    {
        None,
        Native,
    }
}
