namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for a table presenter.
    /// </summary>
    /// <remarks>Presenter is the connection from <see cref="ITableData"/> to the model.</remarks>
    public interface ITableDataPresenter : IModifyEnqueue
    {
        /// <summary>
        /// Gets the <see cref="ITableData"/> container.
        /// </summary>
        ITableData Tables { get; }

        /// <summary>
        /// Function checks if a table with kind can be created.
        /// </summary>
        /// <remarks>For example a table which items are limited to 4 can't get a fifth and so on.</remarks>
        /// <param name="kind">Kind of the table.</param>
        /// <returns>True if a new table with kind can be added.</returns>
        bool CanCreateTable(TableKind kind);
    }
}
