namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The values of the templates that no member holds (setter 118's size table id): the
    /// template's own Guid, so the size it makes and finds is the template's.
    /// </summary>
    public static class TelrozoTemplates
    {
        public const string SG118 = "4a3602b1-a11b-40e6-825c-d05469414977";
    }

    /// <summary>
    /// The values that template 118 reads and no member holds: each text
    /// its own name, each id the number its name carries (distinct, so the grading point pairs
    /// that name one another keep apart).
    /// </summary>
    public static class FakeValues
    {
        public const string Abdeckung = "Abdeckung";

        public const string Kederbreite = "Kederbreite";

        public const string CS4 = "CS4";

        public const string CF1 = "CF1";

        public const string DistanceData = "DistanceData";

        public const int DN06 = 6;

        public const int DN07 = 7;

        public const int Message319Text = 319;

        public const int Message320Text = 320;

        public const int Message321Text = 321;

        public const int Message323Text = 323;
    }
}
