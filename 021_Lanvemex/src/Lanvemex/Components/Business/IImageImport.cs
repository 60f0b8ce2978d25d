namespace Lanvemex.Components.Business
{
   using System;
   using System.Collections.Generic;
   using System.Windows.Media;
   using System.Windows.Media.Imaging;

   using Lanvemex.Components.Business.TypeDefinition;

   /// <summary>
   /// Reduces a raster image to pattern colours; the progress callbacks receive a fraction and a
   /// count.
   /// </summary>
   [System.Runtime.InteropServices.Guid("64C82432-87EA-4245-B522-9B4B8516BE1B")]
   public interface IImageImport
   {
      /// <summary>
      /// isOriginal selects whether the unreduced original image is used as the source.
      /// </summary>
      BitmapSource GetDitheredImage(BitmapSource image, Dictionary<Color, PatternColorDetail> colorMap, Action<double, int> progressAction, bool isOriginal);

      /// <summary>
      /// Gets the segmented image.
      /// </summary>
      /// <param name="image">The image.</param>
      /// <param name="thresholdValue">The threshold value.</param>
      /// <param name="numberOfSegments">The number of segments.</param>
      /// <param name="colorPatternColorMap">The mapping between each of the colors in the image and it's corresponding PatternColorDetails.</param>
      /// <param name="progressAction">The progress action.</param>
      /// <param name="totalColors">The total colors.</param>
      /// <param name="patternColorMap">The pattern color map.</param>
      BitmapSource GetSegmentedImage(BitmapSource image, double thresholdValue, int numberOfSegments, IList<PatternColorDetail> colorPatternColorMap, IList<Color> totalColors, Action<double, int> progressAction, out Dictionary<Color, PatternColorDetail> patternColorMap);

      /// <summary>
      /// Takes the image and colour map returned by GetSegmentedImage, with the same threshold and
      /// segment count.
      /// </summary>
      BitmapSource GetAllocatedImage(BitmapSource segmentedImage, Dictionary<Color, PatternColorDetail> patternColorMap, double thresholdValue, int numberOfSegments, Action<double, int> progressAction);

      /// <summary>
      /// displayItemList is passed by ref, so the caller's list may be replaced.
      /// </summary>
      ImageSource CreateColorBarImage(byte[] colorBits, int pixelWidth, int pixelHeight, ref IList<DisplayItem> displayItemList, Action<double, int> progressAction);
      /// <summary>
      /// Maps each source colour to one of at most colorCount colours; the reduction method is
      /// chosen by type.
      /// </summary>
      Dictionary<Color, Color> GetReducedColorMap(int colorCount, IList<KeyValuePair<Color, int>> totalColors, ColorReductionType type, Action<double, int> progressAction);
   }
}
