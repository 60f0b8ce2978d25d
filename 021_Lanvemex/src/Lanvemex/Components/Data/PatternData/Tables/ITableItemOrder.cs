namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Item for an order.
    /// </summary>
    public interface ITableItemOrder : ITableItemBase
    {
        #region Properties

        /// <summary>
        /// Gets the name of the size
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the index of the master setup region.
        /// </summary>
        Key16 MasterSetupRegionKey { get; }

        /// <summary>
        /// Gets the factor on primary setup range from which the quantity is calculated.
        /// </summary>
        ushort Factor { get; }

        /// <summary>
        /// Gets a value indicating in which region the key is stored.
        /// </summary>
        /// <remarks>(0xFF == Master).</remarks>
        Key16 RegionKey { get; }

        #endregion

        #region Functions

        /// <summary>
        /// Gets the item writeable.
        /// </summary>
        /// <returns>The item.</returns>
        ITableItemOrderRw GetWriteable();

        #endregion
    }
}
