namespace Lanvemex.Components.Data.PatternData.State
{
    #region Using Directives

    using static Lanvemex.Components.Data.PatternData.FileReport;

    #endregion

    /// <summary>
    /// A control data that has Key correlated to position data via physical position
    /// Imported patterns uses this control data to replace all old COSMOS control data
    /// Label control, message control and racking control can use this control data
    /// </summary>
    public partial interface IControlDataReclaimingFront : IControlDataBase
    {
        /// <summary>
        /// Converts and adds this instance to READWRITE list
        /// </summary>
        /// <returns></returns>
        new IControlDataReclaimingFrontRw GetWriteable();
    }

    /// <summary>
    /// A ReadWriteable Patter File Control Data Racking
    /// </summary>
    public partial interface IControlDataReclaimingFrontRw : IControlDataBaseRw,
                                                     IControlDataReclaimingFront
    {
    }
}
