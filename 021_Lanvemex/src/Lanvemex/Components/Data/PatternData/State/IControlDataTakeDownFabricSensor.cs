namespace Lanvemex.Components.Data.PatternData.State
{
    // ReSharper disable once PublicConstructorInAbstractClass
    public interface IControlDataTakeDownFabricSensor : IControlDataBase
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        IControlDataEnums.TakeDownFabricSensor TakeDownFabricSensorInstruction { get; }
        /// <summary>
        /// Returns the read-write counterpart. The `new` modifier hides the base GetWriteable so
        /// that callers get the typed Rw interface without a cast.
        /// </summary>
        new IControlDataTakeDownFabricSensorRw GetWriteable();
    }

    // ReSharper disable IdentifierTypo
    [System.Runtime.InteropServices.Guid("A2238AC4-A5BE-418B-8638-D2BDA7E72710")]
    public interface IControlDataTakeDownFabricSensorRw : IControlDataBaseRw
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        new IControlDataEnums.TakeDownFabricSensor TakeDownFabricSensorInstruction { get; set; }
    }
}
