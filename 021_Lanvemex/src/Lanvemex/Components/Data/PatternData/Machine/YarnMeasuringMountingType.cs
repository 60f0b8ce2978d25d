namespace Lanvemex.Components.Data.PatternData.Machine;

/// <summary>
/// Enum for types of the mounting of the Yarn Measuring Device.
/// </summary>
public enum YarnMeasuringMountingType
{
    /// <summary>
    /// Zero marks a mounting that has not been set; default-initialised values read as Undefined.
    /// </summary>
    Undefined = 0,

    /// <summary>
    /// Left and Right are single mountings, and LeftRight covers a device mounted on both sides.
    /// </summary>
    Left,

    Right,

    LeftRight
}
