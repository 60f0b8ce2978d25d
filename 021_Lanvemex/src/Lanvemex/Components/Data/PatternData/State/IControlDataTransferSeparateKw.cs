namespace Lanvemex.Components.Data.PatternData.State
{
    // ReSharper disable once PublicConstructorInAbstractClass
    public interface IControlDataTransferSeparateKw : IControlDataBase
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
    [System.Runtime.InteropServices.Guid("A2C2729A-4035-467D-9314-A3C9116C39AA")]
    public interface IControlDataTransferSeparateKwRw : IControlDataBaseRw
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        new IControlDataEnums.TransferSeparateKw TransferSeparateKwInstruction { get; set; }
    }
}
