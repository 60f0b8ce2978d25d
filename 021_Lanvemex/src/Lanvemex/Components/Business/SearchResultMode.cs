/*
 * Says which kind of data a search result refers to.
 */
namespace Lanvemex.Components.Business
{
    public enum SearchResultMode
    {
        NeedleResult,
        ControlResult,
        KnittingElementResult,
        ReplaceResult
    }
}
