namespace Lanvemex.Components.Data.PatternData.Machine;

/// <summary>
/// Extended properties for yc stagger.
/// </summary>
public enum YcStaggerProperties
{
    /// <summary>
    /// Defines that the yc stagger has client specific data (e.g. YDF = 1).
    /// </summary>
    HasClientData,

    /// <summary>
    /// Defines if YC has the ability of YDF bit.
    /// </summary>
    YDF,
    /// <summary>
    /// The YcStagger entries follow YDF and take their implicit values from their order, so
    /// inserting a member above them renumbers them.
    /// </summary>
    YcStagger,

	// ReSharper disable once InconsistentNaming
	YcStaggerClamp,

	// ReSharper disable once InconsistentNaming
	YcStaggerKaw,
}
