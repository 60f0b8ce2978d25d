namespace Lanvemex.Components.Data;

/// <summary>
/// Type of rounding operation
/// </summary>
public enum RoundingType
{
    /// <summary>
    /// Members carry implicit values 0, 1, 2; reordering changes stored or compared numbers.
    /// </summary>
    RoundUp,
    RoundDown,
    RoundCommercial
}
