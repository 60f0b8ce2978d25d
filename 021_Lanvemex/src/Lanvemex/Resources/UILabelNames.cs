/*
 * Holds the translation keys of UI labels as constants: knitting-in-racking collect choices,
 * tolerances, pattern area options, yarn length control and take-down settings. Each value is a
 * literal that repeats the member name, so renaming a member does not change the key that is
 * looked up; the string must be edited to match the translation entry.
 */
namespace Lanvemex.Resources
{
    /// <summary>
    /// Translation keys of UI labels. Each key is its own name.
    /// </summary>
    public static class UILabelNames
    {
        public const string ttKnittingInRackingCollectOff = "ttKnittingInRackingCollectOff";

        public const string ttKnittingInRackingCollectToFront = "ttKnittingInRackingCollectToFront";

        public const string ttKnittingInRackingCollectToRear = "ttKnittingInRackingCollectToRear";

        /// <summary>
        /// The keys from here on use the ttl prefix and the three above use tt; the prefixes are
        /// part of the lookup strings and must stay as they are.
        /// </summary>
        public const string ttlLinearTolerances = "ttlLinearTolerances";

        public const string ttlSen1Center = "ttlSen1Center";

        public const string ttlSen1Left = "ttlSen1Left";

        public const string ttlSen1PatArea = "ttlSen1PatArea";

        public const string ttlSen1Right = "ttlSen1Right";

        public const string ttlSeparatePatternAreasIntarsia = "ttlSeparatePatternAreasIntarsia";

        public const string ttlSeparatePatternAreasStandard = "ttlSeparatePatternAreasStandard";

        public const string ttlSettingsYarnLengthControlWorkingInMm = "ttlSettingsYarnLengthControlWorkingInMm";

        public const string ttlSettingsYarnLengthControlWorkingWithOriginal = "ttlSettingsYarnLengthControlWorkingWithOriginal";

        public const string ttlTakeDownFromFollowingStroke = "ttlTakeDownFromFollowingStroke";

        public const string ttlTakeDownFromPreviousStroke = "ttlTakeDownFromPreviousStroke";

        public const string ttlTakeDownWithW0 = "ttlTakeDownWithW0";

        public const string ttlToleranceControl = "ttlToleranceControl";

        public const string ttlYarnLengthControlOff = "ttlYarnLengthControlOff";

        public const string ttlYarnLengthControlSettings = "ttlYarnLengthControlSettings";
    }
}
