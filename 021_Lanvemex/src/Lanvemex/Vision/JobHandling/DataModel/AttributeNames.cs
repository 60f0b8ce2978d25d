namespace Lanvemex.Vision.JobHandling.DataModel
{
    /// <summary>
    /// The names the carriage speed item stores its values under (as the other parameter rows
    /// write theirs: the old form's flags in lower case).
    /// </summary>
    internal static class AttributeNames
    {
        public const string NAME_SCHEMA = "schema";
        public const string NAME_VERSION = "version";
        public const string NAME_KEY = "key";
        public const string NAME_VALUE = "value";
        public const string NAME_MAIN_NODE = "mainNode";
        public const string NAME_NODE = "node";
        public const string NAME_PARAMETERS = "parameters";
        public const string NAME_ITEM = "item";
        public const string NAME_DESCRIPTION = "description";
        public const string NAME_LOCKED = "locked";
        public const string NAME_HIDDEN = "hidden";
        public const string NAME_DEFAULT = "default";
        public const string NAME_SYSTEM = "system";
    }
}
