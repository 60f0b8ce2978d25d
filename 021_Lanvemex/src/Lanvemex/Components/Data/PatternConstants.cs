/*
 * Shared fixed limits: maximum racking, bytes per 32-bit pixel, and knitting-element count.
 */
namespace Lanvemex.Components.Data;

public static class PatternConstants
{
    public const int MAX_RACKING = 40;

    public const int BYTES_PER_PIXEL = 4; // (32bit color depth)

    public const int MAX_KNITTINGELEMENTS = 8192;
}
