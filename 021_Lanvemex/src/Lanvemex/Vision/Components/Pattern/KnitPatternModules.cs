namespace Lanvemex.Vision.Components.Pattern
{
    /// <summary>
    /// The short signs of the pattern modules that report evidences.
    /// </summary>
    public static class KnitPatternModules
    {
        public const string Doubling = "Doubling";

        public const string KnittingElements = "KnittingElements";

        public const string Plating = "Plating";

        public const string Region = "Region";

        public const string Repetition = "Repetition";
    }
}
