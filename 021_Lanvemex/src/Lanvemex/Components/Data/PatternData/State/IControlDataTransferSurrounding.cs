namespace Lanvemex.Components.Data.PatternData.State
{
    // ReSharper disable once PublicConstructorInAbstractClass
    public interface IControlDataTransferSurrounding : IControlDataBase
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        IControlDataEnums.TransferSurrounding TransferSurroundingInstruction { get; }

        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        byte Value { get; }

        /// <summary>
        /// Returns the typed Rw view. Value is a byte, so it ranges from 0 to 255.
        /// </summary>
        new IControlDataTransferSurroundingRw GetWriteable();
    }

    // ReSharper disable once IdentifierTypo
    [System.Runtime.InteropServices.Guid("08B7E988-A6B5-4C7B-AF10-F8527CECB29D")]
    public interface IControlDataTransferSurroundingRw : IControlDataBaseRw
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        new IControlDataEnums.TransferSurrounding TransferSurroundingInstruction { get; set; }

        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        new byte Value { get; set; }
    }
}
