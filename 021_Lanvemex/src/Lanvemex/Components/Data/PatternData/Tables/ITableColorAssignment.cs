namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Color assignment table.
    /// </summary>
    public interface ITableColorAssignment : ITable<ITableItemColorAssignment, ITableItemColorAssignmentRw>
    {
    }
}
