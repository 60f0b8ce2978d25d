namespace Lanvemex.Vision
{
    /// <summary>
    /// The separator the cycle item's colour message puts before the exception text.
    /// </summary>
    internal static class OperatingSystemStrings
    {
        public const string SPACE = " ";
    }
}
