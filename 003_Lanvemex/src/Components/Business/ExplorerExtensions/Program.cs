namespace Lanvemex.Components.Business.ExplorerExtensions
{
    /// <summary>
    /// Names shared by the shell extensions. The event log they write to is the one their obfuscated
    /// siblings open as <c>EventLogProvider.Source(StringTable.Get(1))</c>: its name stays in the hidden
    /// string table.
    /// </summary>
    internal static class Program
    {
        internal static string ServiceName
        {
            get { return StringTable.Get(1); }
        }
    }
}
