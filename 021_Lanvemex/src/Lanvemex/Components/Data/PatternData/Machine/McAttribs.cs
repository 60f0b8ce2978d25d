/*
 * Defines shared machine enums: technical limits, sinker types, needle beds, system numbers,
 * transfer rules, system functions, Stixx extensions, fournisseur kinds and stroke clamp types.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    public enum TecConst
    {
        /// <summary>
        /// MaxSysCount is 6, which matches the six SystemNumber members, S1 to S6.
        /// </summary>
        MaxSysCount = 6,
        MaxTracks = 16
    }

    public enum SinkerType : byte
    {
        Undefined = 0x0,
        TypeS = 0x1,
        TypeADF = 0x2
    }

    /// <summary>
    /// This is a separate type from IControlDataEnums.NeedleBed, which the cam function interface
    /// uses.
    /// </summary>
    public enum NeedleBed
    {
        /// <summary>
        /// Values start at 1, so a default value of 0 names no bed; SystemNumber below does the
        /// same.
        /// </summary>
        Front = 1,
        Rear,
        AuxFront,
        AuxRear
    }

    public enum SystemNumber
    {
        S1 = 1,
        S2,
        S3,
        S4,
        S5,
        S6
    }

    public enum SystemToTansferRule
    {
        id0 = 0,
        id1,
        id2,
        id3
    }

    public enum SysFunction
    {
        /// <summary>
        /// Zero is the invalid function, so an unset SysFunction defaults to it.
        /// </summary>
        InvalidSystemFunction = 0,

        Tuck,
        GiveToFrontNeedleBed,
        GiveToBackNeedleBed,
        GiveToAdditionalFrontNeedleBed,
        GiveToAdditionalBackNeedleBed,
        ShortStich,
        Stitch,
        Obsolete1,
        Obsolete2,
        GiveFromAdditionalFrontNeedleBed,
        GiveFromAdditionalBackNeedleBed,
        TakeSplitt_OnlyInGuiValid,
        GiveSplitt,
        LoopSinking,
        ShortTuck,
        NonLoopSunkenTuck,
        DividedCam,
        InlayThreadSlaving,
        KC,
        AS,
        // The stitch functions a cam function set (CamFunction) never stores, and the end of its function slots.
        Stitch4,
        Stitch5,
        Stitch6,
        AssignNWayFeeder
    }

    public enum StixxExtensionType
    {
        /// <summary>
        /// Left and Right are the bits 1 and 2, and LeftRight is their combination, 1 | 2 = 3.
        /// </summary>
        McSTIXXUndefined = 0x0,
        McSTIXXLeft = 0x1,
        McSTIXXRight = 0x2,
        McSTIXXLeftRight = 0x3
    }

    public enum FournisseurType
    {
        Undefined = 0x0,
        Friction = 0x1,
        Programmable = 0x2,
        Storage = 0x3
    }

    public enum StrokeClampType
    {
        ClampNot = 0,
        ClampAdditionalStroke,
        ClampKnitStroke
    }
}
