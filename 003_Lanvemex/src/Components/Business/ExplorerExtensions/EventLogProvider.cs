namespace Lanvemex.Components.Business.ExplorerExtensions
{
    using System.Diagnostics;

    /// <summary>
    /// Event log of the shell extensions, opened as LocalHelper opens it: the log and its source
    /// carry the same name.
    /// </summary>
    internal static class EventLogProvider
    {
        internal static EventLog Source(string name)
        {
            return new EventLog(name) { Source = name };
        }
    }
}
