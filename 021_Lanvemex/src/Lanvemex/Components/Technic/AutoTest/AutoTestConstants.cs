namespace Lanvemex.Components.Technic.AutoTest
{
    /// <summary>
    /// Values of the external debug window that the automatic tests write to: a window program
    /// beside this one, named by its file; command ids 1 and 2; a message as long as a global atom
    /// may be.
    /// </summary>
    public static class AutoTestConstants
    {
        /// <summary>File of the debug window program, started by the window.</summary>
        public const string DEBUG_WINDOW_PATH = "DebugWindow.exe";

        /// <summary>Title the debug window is found by.</summary>
        public const string DEBUG_WINDOW_NAME = "DebugWindow";

        /// <summary>Command id that clears the debug window.</summary>
        public const int ID_clearDebug = 1;

        /// <summary>Command id that shows a text (a global atom) in the debug window.</summary>
        public const int ID_DEBUG_STRING = 2;

        /// <summary>Milliseconds waited at most for the debug window to appear.</summary>
        public const int MAX_WAIT = 5000;

        /// <summary>Milliseconds waited between two looks for the debug window.</summary>
        public const int REL_WAIT = 100;

        /// <summary>Longest text a global atom holds.</summary>
        public const int MAX_DEBUG_MESSAGE_LENGTH = 255;

        /// <summary>Value sent in place of a text with the clear command.</summary>
        public const int EMPTY = 0;

        public const char LINE_FEED = '\n';

        public const char CARRIAGE_RETURN = '\r';

        /// <summary>Line of an enumerated item's number in a dump.</summary>
        public const string ENUMERATION_FORMAT = "[{0}]";

        public const string COLON = ":";

        public const string EQUALS = " = ";

        public const string SPACE = " ";

        /// <summary>Names of the fields a dump leaves out.</summary>
        public const string D_MUTEX = "dMutex";

        public const string CONTEXT = "context";
    }
}
