namespace Lanvemex.Components.Data.PatternData.Shape
{
    using System.Collections.Generic;

    /// <summary>
    /// The pictures a shape's image pool takes in (the yarn table's picture of a yarn): the file
    /// extensions its open dialog offers, in lower case.
    /// </summary>
    public static class PatternImage
    {
        /// <summary>
        /// Gets the supported file extensions, with their dot.
        /// </summary>
        public static IList<string> SupportedExtensions { get; } = new[] { ".bmp", ".png", ".jpg" };
    }
}
