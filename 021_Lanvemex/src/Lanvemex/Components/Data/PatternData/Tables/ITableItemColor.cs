namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Item for a color.
    /// </summary>
    public interface ITableItemColor : ITableItemBase
    {
        /// <summary>
        /// Gets the colour's kind.
        /// </summary>
        TableColorTypes ColorType { get; }

        /// <summary>
        /// Gets whether the colour is a ghost (shown, not in use by itself).
        /// </summary>
        bool GhostStatus { get; }

        /// <summary>
        /// Gets the colour's name.
        /// </summary>
        string Name { get; }

        #region Functions

        /// <summary>
        /// Gets the item writeable.
        /// </summary>
        /// <returns>The item.</returns>
        ITableItemColorRw GetWriteable();

        #endregion
    }
}
