/*
 * Declares the order table, which hands out unused main keys and unused sub keys under a given
 * main key.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Order table.
    /// </summary>
    public interface ITableOrder : ITable<ITableItemOrder, ITableItemOrderRw>
    {
        Key16 GetNextFreeMainKey();

        Key16 GetNextFreeSubKey(Key16 mainKey);
    }
}
