/*
 * Reduces an image to a limited color palette and then clusters it. The image is read as Bgra32
 * bytes. Each pixel is smoothed by NoiseReducer using the threshold and snapped to the nearest
 * palette color. Results are cached per input color in a dictionary that all parallel iterations
 * share. ClusterInformation then returns pixel offsets with final colors, which are written into a
 * zeroed buffer and frozen into a new Bgra32 bitmap. ImageAllocation takes a color-to-pattern map
 * of the type ImageSegmentation outputs and uses its keys as the palette.
 */
using System;
using System.Collections;
using Lanvemex.Components.Business.TypeDefinition;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanvemex.Components.Business
{
    public sealed class ColorImageSegmentation
    {
        public ColorImageSegmentation()
        {
        }

        /// <summary>
        /// The bitmap is passed by ref so that later reads of PixelWidth, PixelHeight and DPI come
        /// from the converted Bgra32 image, not the caller's original.
        /// </summary>
        public BitmapSource ImageSegmentation(BitmapSource bitmap, double thresholdValue,
            IList<Color> totalColors, int numberOfClusters, Action<double, int> progressAction,
            IList<PatternColorDetail> patternColorDetail, out Dictionary<Color, PatternColorDetail> patternColorMap)
        {
            var pixelByteArray = GetImagePixelByteArray(ref bitmap);

            // Bgra32 has 32 bits per pixel, so a width of 10 gives (320 + 7) / 8 = 40 bytes per
            // row, matching the stride used to fill the buffer.
            var stride = (bitmap.PixelWidth * bitmap.Format.BitsPerPixel + 7) / 8;
            var reducedImagePixels = new byte[pixelByteArray.Length];

            var noiseReducedPixelInformation = new ConcurrentBag<NoiseReducedPixelInformation>();
            var nearestColorDictionary = new ConcurrentDictionary<Color, Color>();

            progressAction(ProgressEvent.NoiseReduction.Start, 35);
            Parallel.For(0, pixelByteArray.Length, (pixelArrayIndex) =>
            {
                // The loop visits every byte index but works only at multiples of 4, the first
                // byte of each BGRA pixel, so each pixel is handled once.
                if (pixelArrayIndex % 4 == 0)
                {
                    var noiseReducer = new NoiseReducer();
                    noiseReducer.MatrixFormation(pixelByteArray, pixelArrayIndex, stride);
                    var color = noiseReducer.CalculatePeerGroupSize(thresholdValue);
                    // Under contention GetOrAdd may run the factory more than once for the same
                    // color, but NearestColor is deterministic, so every thread stores the same
                    // result.
                    var averageColor = nearestColorDictionary.GetOrAdd(color,
                        c => this.NearestColor(c, totalColors));

                    // Update reduced image pixels
                    reducedImagePixels[pixelArrayIndex] = averageColor.B;
                    reducedImagePixels[pixelArrayIndex + 1] = averageColor.G;
                    reducedImagePixels[pixelArrayIndex + 2] = averageColor.R;
                    reducedImagePixels[pixelArrayIndex + 3] = averageColor.A;

                    // The bag has no order, so each entry carries its own byte offset, and
                    // clustering results can be written back to the right place.
                    noiseReducedPixelInformation.Add(new NoiseReducedPixelInformation(pixelArrayIndex, averageColor));
                }
            });

            progressAction(ProgressEvent.NoiseReduction.End, 45);
            // Clustering.
            var clusterInformation = new ClusterInformation();

            var colorInformation = clusterInformation.ImageClustering(
                                                        noiseReducedPixelInformation.ToList(), 
                                                        numberOfClusters, 
                                                        patternColorDetail, 
                                                        progressAction, 
                                                        out patternColorMap);
            // Clearing means any pixel absent from the clustering result is left as all-zero
            // bytes, transparent black, rather than its noise-reduced color.
            Array.Clear(reducedImagePixels, 0, reducedImagePixels.Length);
            
            Parallel.For(0, colorInformation.Count, i =>
            {
                reducedImagePixels[colorInformation[i].Pixel] = colorInformation[i].PixelColor.B;
                reducedImagePixels[colorInformation[i].Pixel + 1] = colorInformation[i].PixelColor.G;
                reducedImagePixels[colorInformation[i].Pixel + 2] = colorInformation[i].PixelColor.R;
                reducedImagePixels[colorInformation[i].Pixel + 3] = colorInformation[i].PixelColor.A;
            });
            
            // The output is always created as Bgra32 because the buffer and stride were built for
            // that layout.
            var filteredImage = new WriteableBitmap(bitmap.PixelWidth, bitmap.PixelHeight,
                                    bitmap.DpiX, bitmap.DpiY, PixelFormats.Bgra32, null);

            // The rectangle is built from PixelWidth and PixelHeight, so it matches the pixel
            // buffer at any DPI. GetImagePixelByteArray may replace the
            // bitmap with a 96 DPI copy, but only when both DpiX and DpiY differ from 96.
            filteredImage.WritePixels(new Int32Rect(0, 0, bitmap.PixelWidth, bitmap.PixelHeight), reducedImagePixels, stride, 0);
            filteredImage.Freeze();

            return filteredImage;
        }

        /// <summary>
        /// Runs the same noise-reduction pass as ImageSegmentation, but snaps to the map's key
        /// colors and clusters with ImageAllocationClustering against that map.
        /// </summary>
        public BitmapSource ImageAllocation(BitmapSource segmentedImage, 
            Dictionary<Color, PatternColorDetail> patternColorMap, double thresholdValue, 
            Action<double, int> progressAction)
        {
            var pixelByteArray = GetImagePixelByteArray(ref segmentedImage);

            var stride = (segmentedImage.PixelWidth * segmentedImage.Format.BitsPerPixel + 7) / 8;
            var reducedImagePixels = new byte[pixelByteArray.Length];

            var noiseReducedPixelInformation = new ConcurrentBag<NoiseReducedPixelInformation>();
            var nearestColorDictionary = new ConcurrentDictionary<Color, Color>();

            progressAction(ProgressEvent.NoiseReduction.Start, 70);
            Parallel.For(0, pixelByteArray.Length, (pixelArrayIndex) =>
            {
                if (pixelArrayIndex % 4 == 0)
                {
                    var noiseReducer = new NoiseReducer();
                    noiseReducer.MatrixFormation(pixelByteArray, pixelArrayIndex, stride);
                    var color = noiseReducer.CalculatePeerGroupSize(thresholdValue);
                    var averageColor = nearestColorDictionary.GetOrAdd(color,
                        c => this.NearestColor(c, patternColorMap.Keys.ToList()));

                    // Update reduced image pixels
                    reducedImagePixels[pixelArrayIndex] = averageColor.B;
                    reducedImagePixels[pixelArrayIndex + 1] = averageColor.G;
                    reducedImagePixels[pixelArrayIndex + 2] = averageColor.R;
                    reducedImagePixels[pixelArrayIndex + 3] = averageColor.A;

                    noiseReducedPixelInformation.Add(new NoiseReducedPixelInformation(pixelArrayIndex, averageColor));
                }
            });

            progressAction(ProgressEvent.NoiseReduction.End, 75);

            // Clustering.
            var clusterInformation = new ClusterInformation();

            var colorInformation = clusterInformation.ImageAllocationClustering(
                                        noiseReducedPixelInformation.ToList(), 
                                        progressAction, 
                                        patternColorMap);
            Array.Clear(reducedImagePixels, 0, reducedImagePixels.Length);
            
            Parallel.For(0, colorInformation.Count, i =>
            {
                reducedImagePixels[colorInformation[i].Pixel] = colorInformation[i].PixelColor.B;
                reducedImagePixels[colorInformation[i].Pixel + 1] = colorInformation[i].PixelColor.G;
                reducedImagePixels[colorInformation[i].Pixel + 2] = colorInformation[i].PixelColor.R;
                reducedImagePixels[colorInformation[i].Pixel + 3] = colorInformation[i].PixelColor.A;
            });
            
            var filteredImage = new WriteableBitmap(segmentedImage.PixelWidth, segmentedImage.PixelHeight,
                                    segmentedImage.DpiX, segmentedImage.DpiY, PixelFormats.Bgra32, null);

            filteredImage.WritePixels(new Int32Rect(0, 0, segmentedImage.PixelWidth, segmentedImage.PixelHeight), reducedImagePixels, stride, 0);
            filteredImage.Freeze();

            return filteredImage;
        }

        /// <summary>
        /// Returns the palette entry with the smallest squared distance over R, G, B and A. It
        /// stops early on an exact match. Ties keep the earlier entry because the comparison is
        /// strict. For example, (10,10,10,255) against (0,0,0,255) and (20,20,20,255) gives 300 for
        /// both, so the first entry is returned. An empty palette makes ElementAt(0) throw.
        /// </summary>
        private Color NearestColor(Color color, IList<Color> totalColors)
        {
            var index = 0;
            // The largest possible sum is 4 × 255² = 260100, so any real distance beats this
            // starting value and no overflow can occur.
            var d = int.MaxValue;

            for (var i = 0; i < totalColors.Count(); i++)
            {
                var defaultColor = totalColors.ElementAt(i);

                var deltaRed = color.R - defaultColor.R;
                var deltaGreen = color.G - defaultColor.G;
                var deltaBlue = color.B - defaultColor.B;
                var deltaAlpha = color.A - defaultColor.A;

                var squaredDeltaRed = deltaRed * deltaRed;
                var squaredDeltaGreen = deltaGreen * deltaGreen;
                var squaredDeltaBlue = deltaBlue * deltaBlue;
                var squaredAlpha = deltaAlpha * deltaAlpha;

                var euklideanDistance = squaredDeltaRed + squaredDeltaGreen + squaredDeltaBlue + squaredAlpha;

                if (euklideanDistance == 0) { index = i; break; }
                if (euklideanDistance < d)
                {
                    d = euklideanDistance;
                    index = i;
                }
            }

            return totalColors.ElementAt(index);
        }

        /// <summary>
        /// Converts to Bgra32 if needed, copies the pixels row by row, then freezes the bitmap and
        /// hands it back through the ref parameter.
        /// </summary>
        private static byte[] GetImagePixelByteArray(ref BitmapSource bitmapImage)
        {
            if (bitmapImage.Format != PixelFormats.Bgra32)
            {
                bitmapImage = new FormatConvertedBitmap(bitmapImage, PixelFormats.Bgra32, null, 0);
            }

            var stride = (bitmapImage.PixelWidth * bitmapImage.Format.BitsPerPixel + 7) / 8;
            // The buffer holds whole rows, so its length is always a multiple of 4, and the % 4
            // checks in the callers line up with pixel starts.
            var pixelByteArray = new byte[bitmapImage.PixelHeight * stride];
            bitmapImage.CopyPixels(pixelByteArray, stride, 0);

            if (bitmapImage.DpiX != 96)
            {
                if (bitmapImage.DpiY != 96)
                {
                    bitmapImage = BitmapSource.Create(bitmapImage.PixelWidth, bitmapImage.PixelHeight, 96, 96,
                        PixelFormats.Bgra32, null, pixelByteArray, stride);
                }
            }
            bitmapImage.Freeze();

            return pixelByteArray;
        }
    }
}
