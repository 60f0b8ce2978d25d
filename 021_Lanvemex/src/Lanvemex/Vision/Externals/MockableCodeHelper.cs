namespace Lanvemex.Vision.Externals
{
    /// <summary>
    /// Tells code that only works in the main (UI) thread whether to run: the template manager
    /// switches it off while it loads templates, which may run outside the main thread, and restores
    /// it afterwards.
    /// </summary>
    internal static class MockableCodeHelper
    {
        /// <summary>
        /// Gets or sets whether code that only works in the main thread runs; on by default.
        /// </summary>
        public static bool RunCodeThatOnlyWorksInTheMainThread { get; set; } = true;
    }
}
