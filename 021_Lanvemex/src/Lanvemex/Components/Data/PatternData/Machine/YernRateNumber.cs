namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// Yarn rate numbers of a machine's carrier entries: a rate above NONE_7 is taken over by the
    /// pattern's carriers, else Yern10 is used.
    /// </summary>
    public enum YernRateNumber
    {
        NONE_7 = 7,
        Yern10 = 10
    }
}
