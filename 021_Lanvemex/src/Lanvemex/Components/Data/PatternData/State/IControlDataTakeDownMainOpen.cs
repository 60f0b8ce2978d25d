namespace Lanvemex.Components.Data.PatternData.State
{
    // ReSharper disable once PublicConstructorInAbstractClass
    public interface IControlDataTakeDownMainOpen : IControlDataBase
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        IControlDataEnums.TakeDownMainOpen TakeDownMainOpenInstruction { get; }

        /// <summary>
        /// Delay time in Needle-ON-Off cycles.
        ///
        /// ClosingDelay is used when TakeDownMainOpenInstruction = Open and the Otherside is bilateral
        /// Empty option not supported.
        ///
        /// </summary>
        byte ClosingDelayTime { get; }

        /// <summary>
        /// Returns the typed Rw view. ClosingDelayTime is a byte, so the delay ranges from 0 to 255
        /// needle on-off cycles.
        /// </summary>
        new IControlDataTakeDownMainOpenRw GetWriteable();
    }

    // ReSharper disable once IdentifierTypo
    [System.Runtime.InteropServices.Guid("FDC5B145-3468-48AD-AA1D-BA4F7D605FF6")]
    public interface IControlDataTakeDownMainOpenRw : IControlDataBaseRw
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        new IControlDataEnums.TakeDownMainOpen TakeDownMainOpenInstruction { get; set; }

        /// <summary>
        /// Delay time in Needle-ON-Off cycles.
        ///
        /// ClosingDelay is used when TakeDownMainOpenInstruction = Open and the Otherside is bilateral
        /// Empty option not supported.
        ///
        /// </summary>
        new byte ClosingDelayTime { get; set; }
    }
}
