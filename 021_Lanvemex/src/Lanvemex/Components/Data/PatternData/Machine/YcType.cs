namespace Lanvemex.Components.Data.PatternData.Machine;

/// <summary>
/// Type of the yc. (XML name: Type)
/// </summary>
public enum YcType : byte
{
    /// <summary>
    /// Automatic.
    /// </summary>
    Automatic = 0,

    /// <summary>
    /// Normal.
    /// </summary>
    Normal = 1,

    /// <summary>
    /// Intarsia 1 hook.
    /// </summary>
    Intarsia1 = 2,

    /// <summary>
    /// Intarsia 2 hook.
    /// </summary>
    Intarsia2 = 3,

    /// <summary>
    /// Plating.
    /// </summary>
    PlatingDoubleArms = 4,

    /// <summary>
    /// Plating with separate transport
    /// </summary>
    PlatingDoubleEylet = 5,

    /// <summary>
    /// Normal yc (sinker) with U+- Mode.
    /// </summary>
    UPlusMinus = 6,
    /// <summary>
    /// Normal2 has no summary of its own. Values are explicit because the type is stored as a byte
    /// (XML name Type), so existing numbers must stay unchanged.
    /// </summary>
    Normal2 = 7,

    /// <summary>
    /// Autarkic.
    /// </summary>
    Autarkic = 8,

    /// <summary>
    ///  Autarkic RNF.
    /// </summary>
    RNF = 9,

    /// <summary>
    /// Autarkic RIFX.
    /// </summary>
    RIFX = 10,

    /// <summary>
    /// Inlay thread hook.
    /// </summary>
    InlayThread = 11,

    /// <summary>
    /// Autarkic RNFX.
    /// </summary>
    RNFX = 12,

    /// <summary>
    /// Autarkic RPF_55.
    /// </summary>
    RPF_55 = 13,

    /// <summary>
    /// Autarkic RPF_70
    /// </summary>
    RPF_70 = 14,

    /// <summary>
    /// Autarkic RPFX.
    /// </summary>
    RPFX = 15,

    /// <summary>
    /// Autarkic TypT.
    /// </summary>
    AutarcTypT = 16,
    NormalRadial = 17,
    NormalRadialWithRIFX = 18,
    IntarsiaRadial = 19,
    PlatingRadialSmall = 20,
    PlatingRadialLarge = 21,
    PlatingRadialWithRIFX = 22,
    ThreeColorModule = 23,
    FourColorModule = 24,
    ZeroColorModule = 25,

    /// <summary>
    /// No yarn carrier (a colour parameter row without one).
    /// </summary>
    None = 26,

    /// <summary>
    /// A swivelling autarkic yarn carrier (the supported yarn carriers' drive).
    /// </summary>
    SwivelAutarcDrive = 27,

    /// <summary>
    /// A retrofitted yarn carrier (the template manager's yarn carrier defaults).
    /// </summary>
    Retrofit = 28,
    /// <summary>
    /// A free carrier, and the carrier types whose additional-carrier masks the machine attributes
    /// give (the yarn carrier dependencies).
    /// </summary>
    Free = 29,
    McAttrib3 = 30,
    McAttrib4 = 31,
    StandardNegative = 32,
    StandardPositive = 33
}
