namespace Lanvemex.Components.Data;

/// <summary>
/// Backed by byte, so only values 0 to 255 fit when stored.
/// </summary>
internal enum McTemplateType : byte
{
    /// <summary>
    /// Zero is the default for an uninitialised value.
    /// </summary>
    unspecific = 0,
    type_a = 1,
    type_r = 2,
    type_s = 3,
    type_t = 4,
    /// <summary>
    /// The template group's machine type when its file name names none (the Telrozo templates).
    /// </summary>
    MC1 = 5,
}
