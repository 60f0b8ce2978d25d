using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Business.TypeDefinition;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The image import's algorithms behind IImageImport (A.ImageImport hands every call on to it):
    /// dithering, segmentation, allocation and the colour bar are classes of their own; the two
    /// colour reductions map each colour of the tally to one of at most colorCount colours.
    /// </summary>
    public static class ImageHelper
    {
        public static BitmapSource GetDitheredImage(BitmapSource image, Dictionary<Color, PatternColorDetail> colorMap, Action<double, int> progressAction, bool isOriginal)
        {
            return new FloydSteinbergColorDitherer().GetDitheredImage(image, colorMap, progressAction, isOriginal);
        }

        public static BitmapSource CreateColorBarImage(byte[] colorBits, int pixelWidth, int pixelHeight, ref IList<DisplayItem> displayItemList, Action<double, int> progressAction)
        {
            return new ImageModifier().CreateColorBarImage(colorBits, pixelWidth, pixelHeight, ref displayItemList, progressAction);
        }

        public static BitmapSource GetSegmentedImage(BitmapSource image, double thresholdValue, IList<Color> totalColors, int numberOfSegments, Action<double, int> progressAction, IList<PatternColorDetail> patternColorDetail, out Dictionary<Color, PatternColorDetail> patternColorMap)
        {
            return new ColorImageSegmentation().ImageSegmentation(image, thresholdValue, totalColors, numberOfSegments, progressAction, patternColorDetail, out patternColorMap);
        }

        public static BitmapSource GetAllocatedImage(BitmapSource segmentedImage, Dictionary<Color, PatternColorDetail> patternColorMap, double thresholdValue, Action<double, int> progressAction)
        {
            return new ColorImageSegmentation().ImageAllocation(segmentedImage, patternColorMap, thresholdValue, progressAction);
        }

        /// <summary>
        /// Euclidean reduction: the colorCount most frequent colours are kept, and every colour
        /// maps to the nearest of them by squared distance over A, R, G and B.
        /// </summary>
        public static Dictionary<Color, Color> GetReducedColorMap(int colorCount, IList<KeyValuePair<Color, int>> totalColors, Action<double, int> progressAction)
        {
            List<Color> palette = GetMostFrequentColors(colorCount, totalColors);
            return MapToPalette(totalColors, palette, progressAction);
        }

        /// <summary>
        /// Error reduction: starts from the Euclidean palette and moves each palette colour to the
        /// pixel-weighted mean of the colours mapped to it, until no colour changes its palette
        /// colour, so the summed squared error of all pixels goes down at each pass.
        /// </summary>
        public static Dictionary<Color, Color> GetReducedColorMapFromError(int colorCount, IList<KeyValuePair<Color, int>> totalColors, Action<double, int> progressAction)
        {
            List<Color> palette = GetMostFrequentColors(colorCount, totalColors);
            int[] assignment = totalColors.Select(pair => Helper.GetNearestColorIndex(pair.Key, palette)).ToArray();
            const int maxPasses = 20;
            for (int pass = 0; pass < maxPasses; pass++)
            {
                if (progressAction != null)
                {
                    progressAction((pass * 50) / maxPasses, 0);
                }
                var sums = new double[palette.Count, 4];
                var weights = new double[palette.Count];
                for (int i = 0; i < totalColors.Count; i++)
                {
                    Color color = totalColors[i].Key;
                    int weight = totalColors[i].Value;
                    sums[assignment[i], 0] += color.A * (double)weight;
                    sums[assignment[i], 1] += color.R * (double)weight;
                    sums[assignment[i], 2] += color.G * (double)weight;
                    sums[assignment[i], 3] += color.B * (double)weight;
                    weights[assignment[i]] += weight;
                }
                for (int j = 0; j < palette.Count; j++)
                {
                    if (weights[j] > 0)
                    {
                        palette[j] = Color.FromArgb(
                            (byte)Math.Round(sums[j, 0] / weights[j]),
                            (byte)Math.Round(sums[j, 1] / weights[j]),
                            (byte)Math.Round(sums[j, 2] / weights[j]),
                            (byte)Math.Round(sums[j, 3] / weights[j]));
                    }
                }
                bool changed = false;
                for (int i = 0; i < totalColors.Count; i++)
                {
                    int nearest = Helper.GetNearestColorIndex(totalColors[i].Key, palette);
                    if (nearest != assignment[i])
                    {
                        assignment[i] = nearest;
                        changed = true;
                    }
                }
                if (!changed)
                {
                    break;
                }
            }
            return MapToPalette(totalColors, palette, progressAction);
        }

        private static List<Color> GetMostFrequentColors(int colorCount, IList<KeyValuePair<Color, int>> totalColors)
        {
            return totalColors.OrderByDescending(pair => pair.Value).Take(Math.Max(colorCount, 1)).Select(pair => pair.Key).ToList();
        }

        private static Dictionary<Color, Color> MapToPalette(IList<KeyValuePair<Color, int>> totalColors, IList<Color> palette, Action<double, int> progressAction)
        {
            var result = new Dictionary<Color, Color>();
            for (int i = 0; i < totalColors.Count; i++)
            {
                if (!result.ContainsKey(totalColors[i].Key))
                {
                    result.Add(totalColors[i].Key, totalColors[i].Key.GetNearestColor(palette));
                }
                if (progressAction != null)
                {
                    progressAction((i * 100) / Math.Max(totalColors.Count - 1, 1), 50);
                }
            }
            return result;
        }
    }
}
