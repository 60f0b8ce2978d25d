namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Progress values the image business reports at the edges of its stages (as a percentage of
    /// the stage; the stage's share of the whole goes beside it).
    /// </summary>
    public static class ProgressEvent
    {
        /// <summary>
        /// The noise reduction of the image's pixels.
        /// </summary>
        public static class NoiseReduction
        {
            public const double Start = 0.0;

            public const double End = 100.0;
        }
    }
}
