namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// The machine's carrier type settings that the yarn carrier dependencies read; each keeps the
    /// value set (a new machine data has no user defined type and no default zero carriers).
    /// </summary>
    public sealed class MachineYcTypes
    {
        public UserDefinedYgType UserDefinedYgType { get; set; }

        public long LeadingZeroYgDefaultCount { get; set; }

        public long TrailingZeroYgDefaultCount { get; set; }
    }

    /// <summary>
    /// The user defined carrier type of a machine: none, or head or tail stripes on the carrier.
    /// </summary>
    public enum UserDefinedYgType
    {
        None = 0,
        HeadOrTailStripeOnYg = 1,
    }

    public static class UserDefinedYgTypeExtensions
    {
        public static bool IsHeadOrTailStripeOnYg(this UserDefinedYgType type)
        {
            return type == UserDefinedYgType.HeadOrTailStripeOnYg;
        }
    }
}
