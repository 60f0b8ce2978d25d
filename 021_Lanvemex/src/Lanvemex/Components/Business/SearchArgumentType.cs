/*
 * Keys naming the parts of a search request: what, range, positions, direction and options.
 */
namespace Lanvemex.Components.Business
{
    public enum SearchArgumentType
    {
        Search,
        From,
        To,
        StartPos,
        EndPos,
        Direction,
        DiagonalGrow,
        LineFillMode,
        Where,
        UseOrLogic,
        InRackingMode,
        RegardRegionBorder,
    }
}
