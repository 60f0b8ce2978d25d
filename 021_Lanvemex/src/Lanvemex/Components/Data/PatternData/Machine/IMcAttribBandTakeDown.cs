namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribBandTakeDown : IDataContractRef, IDataContract
    {
        /// <summary>
        /// IsEnabled is only meaningful when IsAvailable is true.
        /// </summary>
        int TypeId { get; }
        bool IsAvailable { get; }
        bool IsEnabled { get; set; }
    }

    public enum BandTakeDownProperties
    {
        HasClientData,
        IsEnabled,
        // The modified flag, recorded as its own undo step
        IsModified,
    }
}
