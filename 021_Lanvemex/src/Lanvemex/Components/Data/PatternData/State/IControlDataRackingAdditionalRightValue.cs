namespace Lanvemex.Components.Data.PatternData.State
{
    #region Using Directives

    using static Lanvemex.Components.Data.PatternData.FileReport;

    #endregion

    /// <summary>
    /// A control data that has racking information like direction enumeration
    /// and also value and decimal for right side
    /// </summary>
    public partial interface IControlDataRackingAdditionalRightValue : IControlDataBase
    {
        /// <summary>
        /// Converts and adds this instance to READWRITE list
        /// </summary>
        /// <returns></returns>
        new IControlDataRackingAdditionalRightValueRw GetWriteable();
    }

    /// <summary>
    /// A ReadWriteable Patter File Control Data Racking
    /// </summary>
    public partial interface IControlDataRackingAdditionalRightValueRw :
        IControlDataBaseRw, IControlDataRackingAdditionalRightValue
    {
    }
}
