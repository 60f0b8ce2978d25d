namespace Lanvemex.Vision.Properties
{
    /// <summary>
    /// Message texts of the Vision shape data that its classes read.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Put between the class name and the saving mode a single shape can't write.
        /// </summary>
        public static string SavingModeNotSupported
        {
            get { return ": saving mode not supported: "; }
        }

        /// <summary>
        /// Refuses the removal of a locked shape element (the fabric piece business).
        /// </summary>
        public static string ShapeElementHasToBeUnlocked
        {
            get { return "The shape element has to be unlocked."; }
        }

        /// <summary>
        /// The cycle item's messages and names (Vision TableItemRefCycle), written with the text each
        /// name gives. A counter's name is the prefix and its number: the format builds it, Counter
        /// reads the number back after the prefix.
        /// </summary>
        public static string COUNTER_PREFIX
        {
            get { return "Counter"; }
        }

        public static string COUNTER_NAME_FORMAT
        {
            get { return COUNTER_PREFIX + "{0}"; }
        }

        public static string COUNTER_NAME_CANT_EXIST_IN_INDIRECT_CYCLEITEM
        {
            get { return "An indirect cycle item can't exist without a counter name."; }
        }

        public static string ALREADY_CONTAINS_NODE_WITH_THIS_KEY
        {
            get { return "Already contains a node with this key."; }
        }

        public static string KEY_MORE_64K
        {
            get { return "The key is more than 64K."; }
        }

        public static string KEY_MUST_BE_LESS_64K
        {
            get { return "The key must be less than 64K."; }
        }

        public static string VERSION_NOT_SUPPORTED
        {
            get { return ": version not supported: "; }
        }

        public static string VALUE
        {
            get { return "value"; }
        }

        public static string NODE
        {
            get { return "node"; }
        }
    }
}
