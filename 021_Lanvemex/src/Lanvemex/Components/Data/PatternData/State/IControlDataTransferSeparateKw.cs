namespace Lanvemex.Components.Data.PatternData.State
{
    // ReSharper disable once PublicConstructorInAbstractClass
    public partial interface IControlDataTransferSeparateKw : IControlDataBase
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        IControlDataEnums.TransferSeparateKw TransferSeparateKwInstruction { get; }
        /// <summary>
        /// Returns the typed Rw view. Only the instruction enum is carried here.
        /// </summary>
        new IControlDataTransferSeparateKwRw GetWriteable();
    }

    // ReSharper disable once IdentifierTypo
    public partial interface IControlDataTransferSeparateKwRw : IControlDataBaseRw
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        new IControlDataEnums.TransferSeparateKw TransferSeparateKwInstruction { get; set; }
    }
}
