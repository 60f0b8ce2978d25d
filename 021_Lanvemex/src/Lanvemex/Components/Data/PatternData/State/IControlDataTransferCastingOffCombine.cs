namespace Lanvemex.Components.Data.PatternData.State
{
    // ReSharper disable once PublicConstructorInAbstractClass
    public partial interface IControlDataTransferCastingOffCombine : IControlDataBase
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        IControlDataEnums.TransferCastingOffCombine TransferCastingOffCombineInstruction { get; }
        /// <summary>
        /// Returns the typed Rw view. Only the instruction enum is carried here, and emptiness is
        /// expressed through IControlDataEnums.
        /// </summary>
        new IControlDataTransferCastingOffCombineRw GetWriteable();
    }

    // ReSharper disable once IdentifierTypo
    public partial interface IControlDataTransferCastingOffCombineRw : IControlDataBaseRw
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        new IControlDataEnums.TransferCastingOffCombine TransferCastingOffCombineInstruction { get; set; }
    }
}
