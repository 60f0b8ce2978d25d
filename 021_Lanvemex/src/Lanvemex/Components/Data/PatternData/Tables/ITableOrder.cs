namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Order table.
    /// </summary>
    public interface ITableOrder : ITable<ITableItemOrder, ITableItemOrderRw>
    {
    }
}
