namespace Lanvemex.Components.Data.PatternData.Pattern;

/// <summary>
/// This mode decides whether recoloring puts fancy stitches in front of or behind the basic color,
/// or does not tell the two apart.
/// </summary>
public enum FancyStitchMode
{
    InFrontOfBasicColor,

    BehindBasicColor,

    NotDistinguish,

    // Recolouring by filling, which the new pattern dialog sets on a new pattern.
    ByFilling,
}
