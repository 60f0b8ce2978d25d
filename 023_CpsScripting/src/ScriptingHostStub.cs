namespace Cps.Scripting
{
    /// <summary>
    /// The globals object of the console's scripts, standing for the application's scripting host.
    /// </summary>
    public class ScriptingHostStub
    {
        /// <summary>
        /// Set by Program before the prompt: the scripts run in the console, not inside the
        /// application.
        /// </summary>
        public static bool IsConsoleMode { get; set; }
    }
}
