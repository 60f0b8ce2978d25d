namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The scope an operation applies to.
    /// </summary>
    public enum WorkingArea
    {
        Complete, // whole design is affected
        Region, // active region is affected
        Selection, // selected needles and controls is affected
    }
}
