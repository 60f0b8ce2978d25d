namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Writeable item for a color.
    /// </summary>
    public interface ITableItemColorRw : ITableItemBaseRw
    {
    }
}
