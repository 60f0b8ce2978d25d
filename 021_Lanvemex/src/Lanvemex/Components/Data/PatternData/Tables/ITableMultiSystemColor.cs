namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Multi system color table.
    /// </summary>
    public interface ITableMultiSystemColor : ITable<ITableItemMultiSystemColor, ITableItemMultiSystemColorRw>
    {
        /// <summary>
        /// Initializes the multi system table from a color table.
        /// </summary>
        /// <param name="colorTable">The color table.</param>
        void InitializeMultiSystemTable(ITableColor colorTable);
    }
}
