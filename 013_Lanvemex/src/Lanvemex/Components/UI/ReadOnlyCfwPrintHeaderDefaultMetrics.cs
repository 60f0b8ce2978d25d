namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The metrics of a print layout's footer area (PrintController): its least height, 0 as the
    /// layout pages have it ("never below zero").
    /// </summary>
    internal static class ReadOnlyCfwPrintHeaderDefaultMetrics
    {
        public const double MinimumHeaderHeightInCentimeter = 0d;
    }
}
