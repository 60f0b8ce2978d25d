using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;

namespace Lanvemex.Components.Data.PatternData.Machine;

/// <summary>
/// Extended properties for yarn measuring device.
/// </summary>
public enum YarnMeasuringProperties
{
    /// <summary>
    /// Defines that the yarn measuring has client specific data.
    /// </summary>
    HasClientData,

    /// <summary>
    /// Defines if YMD has the Stixx function.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    StixxOption,

    /// <summary>
    /// Defines the type of Stixx if available.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    StixxTypeId,

    /// <summary>
    /// Defines the type of Fournisseur. For example AYA, No_ME, YM_SELF or YM_STAS
    /// </summary>
    FournisseurTypeId,

    /// <summary>
    /// Defines the type of Mounting. For example Left, Right or Left+Right
    /// </summary>
    YarnMeasuringMountingTypeId,
}
