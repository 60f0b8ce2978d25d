namespace Vision.Tables
{
    /// <summary>
    /// The default descriptions of the tables' items (this tree's own wording).
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// The description of a new colour item: its colour is chosen automatically.
        /// </summary>
        public static string vision_FED_FED_EDS_AutomaticColor4319
        {
            get { return "Automatic color"; }
        }

        /// <summary>
        /// The description of a new colour assignment: the colour already assigned is kept.
        /// </summary>
        public static string vision_FED_FED_EDS_KeepExistingColor2886
        {
            get { return "Keep existing color"; }
        }
    }
}
