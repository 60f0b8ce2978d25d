/*
 * Holds two row references, markRow and insertAfterRow, as public mutable fields with no checks.
 */
namespace Lanvemex.Components.Technic
{
    using Lanvemex.Components.Data.PatternData.State;

    public class FairIsleDoublingRowInfo
    {
        public IRowData markRow;
        public IRowData insertAfterRow;
    }
}
