namespace Lanvemex.Components.Data.PatternData.Machine;

/// <summary>
/// Yc configuration compatibility to yc device or specified yc object.
/// </summary>
public enum YcCompatibility : byte
{
    /// <summary>
    /// Yc configuration is not compatible and cannot be used with the device.
    /// If required it can be updated but data might be lost.
    /// </summary>
    NotCompatible = 0,

    /// <summary>
    /// Yc configuration is completely compatible with yc device or yc object.
    /// </summary>
    FullCompatible = 1,

    /// <summary>
    /// Only yc configuration is compatible with yc device or yc object. The configuration can be used but features stored in the pattern are not applied.
    /// </summary>
    MachineCompatible = 2,

    /// <summary>
    /// unknown status.
    /// </summary>
    Unknown = 0xFE
}
