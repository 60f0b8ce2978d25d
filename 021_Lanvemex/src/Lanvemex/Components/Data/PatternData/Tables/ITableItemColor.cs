namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Item for a color.
    /// </summary>
    public interface ITableItemColor : ITableItemBase
    {
        #region Functions

        /// <summary>
        /// Gets the item writeable.
        /// </summary>
        /// <returns>The item.</returns>
        ITableItemColorRw GetWriteable();

        #endregion
    }
}
