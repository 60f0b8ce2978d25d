namespace Lanvemex.Components.Data.PatternData.State
{
    // ReSharper disable once PublicConstructorInAbstractClass
    public interface IControlDataTransferMultiSystem : IControlDataBase
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        IControlDataEnums.TransferMultiSystem TransferMultiSystemInstruction { get; }

        /// <summary>
        ///Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        IControlDataEnums.TransferDirectionInstruction TransferDirectionInstruction { get; }

        /// <summary>
        /// Byte range, so the distance ranges from 0 to 255. The Rw view redeclares it with `new`,
        /// so both views must stay in step.
        /// </summary>
        byte MaxDistance { get; }
        /// <summary>
        /// Byte range, 0 to 255, the same as MaxDistance.
        /// </summary>
        byte DistanceFromRacking { get; }

        /// <summary>
        /// Free-defined order for the left side, kept as a string. Its format is not checked by
        /// this contract.
        /// </summary>
        string FreeDefinedOrderValueLeft { get; }
        /// <summary>
        /// Right-side counterpart of FreeDefinedOrderValueLeft.
        /// </summary>
        string FreeDefinedOrderValueRight { get; }

        /// <summary>
        /// Hides the base GetWriteable so that the typed Rw interface is returned.
        /// </summary>
        new IControlDataTransferMultiSystemRw GetWriteable();
    }

    /// <summary>
    /// The fixed Guid gives the interface a stable COM identity. Changing it breaks anything that
    /// looks the interface up by that id.
    /// </summary>
    [System.Runtime.InteropServices.Guid("26A1B0E3-C018-4CBB-82EC-F7A640AD7B31")]
    public interface IControlDataTransferMultiSystemRw : IControlDataBaseRw
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        new IControlDataEnums.TransferMultiSystem TransferMultiSystemInstruction { get; set; }

        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        new IControlDataEnums.TransferDirectionInstruction TransferDirectionInstruction { get; set; }

        /// <summary>
        /// Settable counterpart of MaxDistance. It is still limited to the byte range.
        /// </summary>
        new byte MaxDistance { get; set; }
        new byte DistanceFromRacking { get; set; }

        /// <summary>
        /// Setter takes a raw string, and no format is enforced by the interface.
        /// </summary>
        new string FreeDefinedOrderValueLeft { get; set; }
        new string FreeDefinedOrderValueRight { get; set; }
    }
}
