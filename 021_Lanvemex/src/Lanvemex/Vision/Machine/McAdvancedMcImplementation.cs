namespace Lanvemex.Vision.Machine
{
    /// <summary>
    /// Base of the advanced machine attribute parts (LID, the stagger of one yarn carrier track).
    /// No member of it is used.
    /// </summary>
    internal abstract class McAdvancedMcImplementation
    {
    }
}
