using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.TypeDefinition;
using Lanvemex.Components.Data.IO.KnittingElements;

namespace A
{
    /// <summary>
    /// A thin pass-through to ImageHelper, so behaviour, ranges and progress reporting are all
    /// defined there.
    /// </summary>
    sealed class ImageImport : IImageImport
    {
        /// <summary>
        /// Get Dithered Image.
        /// </summary>
        /// <param name="image">Initial image.</param>
        /// <param name="colorMap">Color Map.</param>
        /// <param name="progressAction">Progress Action.</param>
        public BitmapSource GetDitheredImage(BitmapSource image, Dictionary<Color, PatternColorDetail> colorMap, Action<double, int> progressAction, bool isOriginal)
        {
            return ImageHelper.GetDitheredImage(image, colorMap, progressAction, isOriginal);
        }

        /// <summary>
        /// Create color bar image.
        /// </summary>
        /// <param name="colorBits">Color bits.</param>
        /// <param name="pixelWidth">Pixel width.</param>
        /// <param name="pixelHeight">Pixel height</param>
        /// <param name="displayItemList">Diaplay item list.</param>
        /// <param name="progressAction">Progress Action.</param>
        public ImageSource CreateColorBarImage(byte[] colorBits, int pixelWidth, int pixelHeight, ref IList<DisplayItem> displayItemList, Action<double, int> progressAction)
        {
            return ImageHelper.CreateColorBarImage(colorBits, pixelWidth, pixelHeight, ref displayItemList, progressAction);
        }

        /// <summary>
        /// Get Reduced Color Map.
        /// </summary>
        /// <param name="colorCount">Required Color Count.</param>
        /// <param name="totalColors">Total Colors.</param>
        /// <param name="type">Color Reduction Type.</param>
        /// <param name="progressAction">Progress Action.</param>
        public Dictionary<Color, Color> GetReducedColorMap(int colorCount, IList<KeyValuePair<Color, int>> totalColors, ColorReductionType type, Action<double, int> progressAction)
        {
            // Any reduction type not listed falls through to the Euclidean map together with the
            // explicit Euclidean case.
            switch (type)
            {
                default:
                case ColorReductionType.Euclidean:
                    return ImageHelper.GetReducedColorMap(colorCount, totalColors, progressAction);
                // Error reduction builds the map from the error measure instead of plain colour
                // distance, using the same colour count and colour tally.
                case ColorReductionType.Error:
                    return ImageHelper.GetReducedColorMapFromError(colorCount, totalColors, progressAction);
            }
        }

        /// <summary>
        /// Get Segmented Image.
        /// </summary>
        /// <param name="image">Reference Image.</param>
        /// <param name="thresholdValue">Threshold Value.</param>
        /// <param name="numberOfSegments">Number of Segments.</param>
        /// <param name="patterColorDetail">List of pattern color detail.</param>
        /// <param name="totalColors">List of total colors.</param>
        /// <param name="progressAction">Progress Action.</param>
        public BitmapSource GetSegmentedImage(BitmapSource image, double thresholdValue, int numberOfSegments, IList<PatternColorDetail> patterColorDetail, IList<Color> totalColors, Action<double, int> progressAction, out Dictionary<Color, PatternColorDetail> patternColorMap)
        {
            // The parameter order differs from ImageHelper's, where totalColors comes before
            // numberOfSegments and the pattern colour details come after the progress action.
            return ImageHelper.GetSegmentedImage(image, thresholdValue, totalColors, numberOfSegments, progressAction, patterColorDetail, out patternColorMap);
        }

        /// <summary>
        /// Get Allocated Image.
        /// </summary>
        /// <param name="segmentedImage">Segmented Image.</param>
        /// <param name="patternColorMap">Color Map.</param>
        /// <param name="thresholdValue">Threshold Value.</param>
        /// <param name="numberOfSegments">No of Segments.</param>
        /// <param name="progressAction">Progress Action.</param>
        public BitmapSource GetAllocatedImage(BitmapSource segmentedImage, Dictionary<Color, PatternColorDetail> patternColorMap, double thresholdValue, int numberOfSegments, Action<double, int> progressAction)
        {
            // numberOfSegments is accepted to match the interface but is not passed on.
            return ImageHelper.GetAllocatedImage(segmentedImage, patternColorMap, thresholdValue, progressAction);
        }
    }
}
