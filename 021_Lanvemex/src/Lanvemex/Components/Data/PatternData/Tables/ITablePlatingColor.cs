namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Plating color table.
    /// </summary>
    public interface ITablePlatingColor : ITable<ITableItemPlatingColor, ITableItemPlatingColorRw>
    {
    }
}
