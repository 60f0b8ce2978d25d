namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    /// <summary>
    /// The technology model a knitting element is built on; the shape line table's widening lookup
    /// takes its widening data only from elements of the standard model.
    /// </summary>
    public enum KnittingTechnologyModel
    {
        Standard,
    }
}
