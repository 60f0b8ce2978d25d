namespace Lanvemex.Vision.Properties
{
    /// <summary>
    /// Message texts of the Vision shape data that its classes read. Declared nowhere in the tree:
    /// written with the text each name gives.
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
    }
}
