/*
 * Declares the Jacquard table as an ITable that can also hand out an unused main key.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Jacquard table.
    /// </summary>
    public interface ITableJacquard : ITable<ITableItemJacquard, ITableItemJacquardRw>
    {
        Key16 GetNextFreeMainKey();
    }
}
