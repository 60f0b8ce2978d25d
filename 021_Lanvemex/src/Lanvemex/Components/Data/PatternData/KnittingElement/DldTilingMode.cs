namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    /// <summary>
    /// How the tiles of a knitting element are laid out (IRegionizedKnittingElementData.DldTilingMode).
    /// With Row1Row2RowBased the tile extensions (GetTilesOfKe) count a tile's colours from its search
    /// ranges; the only mode its callers name.
    /// </summary>
    public enum DldTilingMode
    {
        Row1Row2RowBased
    }
}
