namespace Lanvemex.Components.Utilities
{
    /// <summary>
    /// Culture-independent text settings of stored values.
    /// </summary>
    public static class Globalization
    {
        /// <summary>
        /// Separates the elements of a value written as one text, as ';' does in the other stored lists.
        /// </summary>
        public const string VectorElementSeparator = ";";
    }
}
