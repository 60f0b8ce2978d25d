using System.Text;

namespace System
{
    /// <summary>
    /// Hands out the string builders that the extension methods fill.
    /// </summary>
    internal static class StringPool
    {
        /// <summary>
        /// Returns an empty builder; the callers never hand it back.
        /// </summary>
        public static StringBuilder Get()
        {
            return new StringBuilder();
        }
    }
}
