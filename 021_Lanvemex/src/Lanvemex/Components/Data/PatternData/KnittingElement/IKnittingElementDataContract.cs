namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    /// <summary>
    /// The rules a knitting element's data is saved by, which the table set asks before it writes
    /// the element's tables (<see cref="IKnittingElementData.DataContractOrThrow"/>).
    /// </summary>
    public interface IKnittingElementDataContract
    {
        /// <summary>
        /// Returns whether the element is saved as part of a pattern file, whose tables hold the
        /// element's table entries, so the element writes none of its own.
        /// </summary>
        bool HasPatternFileSaveType();
    }
}
