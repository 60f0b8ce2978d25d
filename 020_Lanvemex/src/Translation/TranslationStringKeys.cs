namespace Lanvemex.Translation
{
    /// <summary>
    /// Translation keys of texts that the view models look up by key. Each key is its own name.
    /// </summary>
    public static class TranslationStringKeys
    {
        public const string NeedleAction_NeedleDataFindReplaceDialog = "NeedleAction_NeedleDataFindReplaceDialog";

        public const string StitchLengthTable_PtsExtraRow = "StitchLengthTable_PtsExtraRow";
    }
}
