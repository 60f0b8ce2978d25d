/*
 * Declares a parameterless callback that returns table data when invoked.
 */
namespace Lanvemex.Components.UI.Tables
{
    using Lanvemex.Components.Data.PatternData.Tables;

    public delegate ITableData GetTableDelegate();
}
