namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// Take-down roller data; the needle bed limits bound where the take-down acts.
    /// </summary>
    public interface IMcAttribTakeDown : IDataContract
    {
        bool Check { get; }
        /// <summary>
        /// Gets or sets whether the pattern uses the take-down (the old machine file format's flag).
        /// </summary>
        bool InUse { get; set; }
        int RollerTypeId { get; }
        bool PressureOption { get; }
        int Sensors { get; }
        int WmfIndizes { get; }
        double ValueMin { get; }
        double ValueMax { get; }
        double NeedleBedMin { get; }
        double NeedleBedMax { get; }
    }

    public enum TakeDownRollerType
    {
        id0 = 0,
        id1,
        id2,
        id3
    }
}
