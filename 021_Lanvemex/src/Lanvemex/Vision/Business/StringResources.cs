using Lanvemex.Components.Data;

namespace Lanvemex.Vision.Business
{
    /// <summary>
    /// The shape line business's message texts (its line overflow and function line errors).
    /// </summary>
    internal static class StringResources
    {
        public const string Table_Key2 = "Line key";

        public const string ERROR_INF_LineOverflow = "The lines exceed the number of keys";

        public const string ERROR_DLG_Caption = "Error";

        public const string ERROR_INF_CreateBlankFunctionLine = "The function line could not be created.";
    }

    /// <summary>
    /// The shape editor's text joints (the delimiter between a message's subject and its text).
    /// </summary>
    internal static class ShapeEditorApplication
    {
        public const string SMALL_DELIMITER = ": ";
    }

    /// <summary>
    /// The default conditions of a hand knitting line (the stitch pattern a line falls back to).
    /// </summary>
    internal sealed class Condition
    {
        public int StitchPattern { get; set; }
    }

    /// <summary>
    /// The lines of a line group.
    /// </summary>
    internal static class GroupContent
    {
        /// <summary>
        /// The key of the group's enabled line: the master's own key, empty for no master.
        /// </summary>
        public static Key16 GetKeyOfLineEnabled(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine master)
        {
            return master == null ? Key16.Empty : master.Key;
        }
    }
}
