namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// Categories (short signs) of evidence messages; each value is its name.
    /// </summary>
    public static class EvidenceCategory
    {
        public const string Language = nameof(Language);
    }
}
