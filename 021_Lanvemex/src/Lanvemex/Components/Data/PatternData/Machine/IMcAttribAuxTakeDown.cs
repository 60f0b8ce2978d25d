namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribAuxTakeDown : IDataContractRef, IDataContract
    {
        /// <summary>
        /// Machine-defined type; only IsEnabled can be changed by the user.
        /// </summary>
        AuxTakeDownType TypeId { get; }
        bool IsEnabled { get; set; }
        bool HasTakeDownPressureOption { get; }
    }

    /// <summary>
    /// Property keys raised when the user-changeable take-down data changes.
    /// </summary>
    public enum AuxTakeDownProperties
    {
        HasClientData,
        IsEnabled,
        // The modified flag, recorded as its own undo step
        IsModified,
    }

    public enum AuxTakeDownType
    {
        id0 = 0,
        id1,
        id2,
        id3,
        // No auxiliary take-down on the machine model (McAttribAuxTakeDown then ignores every set)
        None,
    }
}
