namespace Lanvemex.Components.Data.PatternData.Pattern
{
    /// <summary>
    /// The pattern's knitting settings that the yarn carrier dependencies read; kept as set (a new
    /// pattern has no fixed knitting position).
    /// </summary>
    public sealed class KnittingSettings
    {
        public bool IsFixedKnittingPosSet { get; set; }
    }
}
