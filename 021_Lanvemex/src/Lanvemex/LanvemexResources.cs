namespace Lanvemex
{
    /// <summary>
    /// Texts of the library's own messages that the infrastructure classes read.
    /// </summary>
    public static class LanvemexResources
    {
        /// <summary>
        /// Appended to the member's name when a queue holds no element.
        /// </summary>
        public static string NotEF
        {
            get { return ": the queue is empty."; }
        }
    }
}
