using M = System.Windows.Media;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Conversions to <see cref="DataColor"/> for a media colour and for the hex text that
    /// <see cref="DataColor.ToHex"/> writes.
    /// </summary>
    public static class DataColorExtensions
    {
        public static DataColor ToDataColor(this M.Color color)
        {
            return new DataColor(color);
        }

        /// <summary>
        /// Throws, as <see cref="DataColor.FromHex"/> does, on text that is not a 6 or 8 digit hex colour.
        /// </summary>
        public static DataColor ToDataColor(this string hex)
        {
            return new DataColor(hex);
        }
    }
}
