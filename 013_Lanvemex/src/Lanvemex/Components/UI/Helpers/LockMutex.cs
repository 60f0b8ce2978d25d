namespace Lanvemex.Components.UI.Helpers
{
    /// <summary>
    /// The lock level that a print label's context menu is captioned with (LabelControl): kept as
    /// set, 0 until something sets it.
    /// </summary>
    internal static class LockMutex
    {
        public static int LockLevel { get; set; }
    }
}
