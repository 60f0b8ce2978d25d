namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Item for an order.
    /// </summary>
    public interface ITableItemOrderRw : ITableItemBaseRw
    {
        #region Properties

        /// <summary>
        /// Gets or sets the name of the order.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the index of the master setup region.
        /// </summary>
        Key16 MasterSetupRegionKey { get; set; }

        /// <summary>
        /// Gets or sets the factor on primary setup range from which the quantity is calculated.
        /// </summary>
        ushort Factor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating in which region the key is stored.
        /// </summary>
        /// <remarks>(0xFF == Master).</remarks>
        Key16 RegionKey { get; set; }

        #endregion
    }
}
