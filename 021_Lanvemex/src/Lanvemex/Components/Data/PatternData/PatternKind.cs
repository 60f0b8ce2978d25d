namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// The kind of pattern a table belongs to: the global function call item compares its
    /// table's kind with P2301, the one kind named.
    /// </summary>
    public enum PatternKind
    {
        P2301,
    }
}
