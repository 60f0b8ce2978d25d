namespace Lanvemex.Components.Data.PatternData.State
{
    #region Using Directives

    using static Lanvemex.Components.Data.PatternData.FileReport;

    #endregion

    /// <summary>
    /// A control data that has racking information like direction enumeration
    /// and also value and decimal placement and the 1/2 and short name
    /// </summary>
    public partial interface IControlDataRackingRearValue : IControlDataBase
    {
        /// <summary>
        /// The maximum racking instruction that goes with the rear value; it is compared, hashed
        /// and saved together with that value.
        /// </summary>
        IControlDataEnums.RackingMax RackingMaxInstruction { get; }

        IControlDataEnums.RackingRelation RackingRelationInstruction { get; }

        /// <summary>
        /// Converts and adds this instance to READWRITE list
        /// </summary>
        /// <returns></returns>
        new IControlDataRackingRearValueRw GetWriteable();
    }

    /// <summary>
    /// A ReadWriteable Patter File Control Data Racking
    /// </summary>
    public partial interface IControlDataRackingRearValueRw : IControlDataBaseRw,
                                                      IControlDataRackingRearValue
    {
        /// <summary>
        /// The writeable interface redeclares the read-only properties with setters, so only Rw
        /// holders can change them.
        /// </summary>
        new IControlDataEnums.RackingMax RackingMaxInstruction { get; set; }

        new IControlDataEnums.RackingRelation RackingRelationInstruction { get; set; }
    }
}
