namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// A needle data kind switched on or off over a needle range (from, to), as Vision's
    /// extensions build it from a kind.
    /// </summary>
    public class NeedleData
    {
        public NeedleDataKind DataKind { get; set; }

        public bool Active { get; set; }

        public int From { get; set; }

        public int To { get; set; }
    }
}
