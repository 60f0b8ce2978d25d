/*
 * Replaces each pixel of an image with a colour from a reduced palette and spreads the rounding
 * error to neighbouring pixels with the Floyd–Steinberg weights. GetDitheredImage walks the pixel
 * rows from GetMatrix top to bottom and left to right. For each pixel it finds the palette entry,
 * writes the output colour into the row buffer, then adds weighted error to the pixel on the right
 * and the three below; ditherColor applies each share with clamping. Finished rows are appended to
 * one byte list that becomes a Bgra32 image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Business
{
    public partial class FloydSteinbergColorDitherer : IColorDitherer
    {
        /// <summary>
        /// The four shares sum to 16/16, so the whole error of a pixel is passed on; for a blue
        /// error of 20 the right pixel gets 8.75, lower-left 3.75, below 6.25 and lower-right 1.25.
        /// </summary>
        private const double rightPixel = 7.0 / 16.0;
        private const double underLeft = 3.0 / 16.0;
        private const double underPixel = 5.0 / 16.0;
        private const double underRight = 1.0 / 16.0;

        public FloydSteinbergColorDitherer()
        {
        }

        public BitmapSource GetDitheredImage(
                            BitmapSource image,
                            Dictionary<Color, TypeDefinition.PatternColorDetail> colorMap,
                            Action<double, int> progressAction,
                            bool isOriginalColor = false)
        {
            if (progressAction == null)
            {
                progressAction = (a, b) => { };
            }
            int width = image.PixelWidth;
            int height = image.PixelHeight;
            byte[][] pixelColor;
            byte[][] pixelalpha;
            TypeDefinition.Helper.GetMatrix(image, progressAction, out pixelColor, out pixelalpha);
            var pixelList = new List<byte>();
            // These distinct reduced colours are the candidates for pixels that have no exact key
            // in colorMap.
            List<Color> colors = colorMap.Values.Select(color => color.ReducedOriginalColor).Distinct().ToList();
            for (int y = 0; y < pixelColor.Length; y += 1)
            {
                byte[] colorTable = pixelColor[y];
                byte[] alpha = pixelalpha[y];
                for (int bytePtr = 0; bytePtr < colorTable.Length; bytePtr = bytePtr + 4)
                {
                    // Bytes are in B, G, R, A order per pixel; these values already include error
                    // pushed in from earlier pixels, because the buffer is changed in place.
                    byte blue = colorTable[bytePtr + 0];
                    byte Green = colorTable[bytePtr + 1];
                    byte Red = colorTable[bytePtr + 2];
                    Color initialcolor = Color.FromArgb(colorTable[bytePtr + 3], Red, Green, blue);
                    // When all four bytes of the same pixel in the second matrix are zero, the
                    // pixel is looked up as the transparent needle action colour instead.
                    if (alpha[bytePtr + 3] == 0 && alpha[bytePtr + 2] == 0 && alpha[bytePtr + 1] == 0 && alpha[bytePtr] == 0)
                    {
                        initialcolor = TypeDefinition.Helper.TransparentNeedleActionColor;
                    }
                    TypeDefinition.PatternColorDetail adjustColor;
                    if (!colorMap.TryGetValue(initialcolor, out adjustColor))
                    {
                        // Without an exact key, the nearest reduced colour is found, and if
                        // exactly one map entry reduces to it, that entry is used.
                        var nearestColor = TypeDefinition.Helper.GetNearestColor(initialcolor, colors);
                        var matchingColors = colorMap.Where(kv => kv.Value.ReducedOriginalColor == nearestColor).ToList();
                        if (matchingColors.Count == 1)
                        {
                            var newcolormap = colorMap;
                            adjustColor = newcolormap[matchingColors[0].Key];
                        }
                        else
                        {
                            // Otherwise the entries that share the reduced colour are compared by
                            // their keys against a colour built from the second matrix, reading
                            // its bytes as A, R, G, B from the highest offset down.
                            var alpha_colors = matchingColors.Select(kv => kv.Key).ToList();
                            nearestColor
                              = TypeDefinition.Helper.GetNearestColor(Color.FromArgb(alpha[bytePtr + 3], alpha[bytePtr + 2], alpha[bytePtr + 1], alpha[bytePtr]), alpha_colors);
                            adjustColor = colorMap[nearestColor];
                        }
                    }
                    // The Transparent and NoAction needle states replace the palette colour with
                    // fixed helper colours, and Transparent is checked first.
                    bool isTransparentNeedleAction = adjustColor.NeedleState == TypeDefinition.NeedleAssignmentState.Transparent;
                    bool isNoActionNeedleAction = adjustColor.NeedleState == TypeDefinition.NeedleAssignmentState.NoAction;
                    byte blueColor = 55, greenColor = 55, redColor = 55, alphaColor = 55;
                    // isOriginalColor chooses whether the reduced original colour or the mapped
                    // pattern colour is drawn; both branches set all four channels.
                    if (!isOriginalColor)
                    {
                        blueColor = adjustColor.MappedPatternColor.B;
                        greenColor = adjustColor.MappedPatternColor.G;
                        redColor = adjustColor.MappedPatternColor.R;
                        alphaColor = adjustColor.MappedPatternColor.A;
                    }
                    else
                    {
                        blueColor = adjustColor.ReducedOriginalColor.B;
                        greenColor = adjustColor.ReducedOriginalColor.G;
                        redColor = adjustColor.ReducedOriginalColor.R;
                        alphaColor = adjustColor.ReducedOriginalColor.A;
                    }
                    //Assign new colors into Buffer Table
                    colorTable[bytePtr + 0] = isTransparentNeedleAction ? TypeDefinition.Helper.TransparentNeedleActionColor.B : (isNoActionNeedleAction ? TypeDefinition.Helper.NoActionNeedleActionColor.B : blueColor);
                    colorTable[bytePtr + 1] = isTransparentNeedleAction ? TypeDefinition.Helper.TransparentNeedleActionColor.G : (isNoActionNeedleAction ? TypeDefinition.Helper.NoActionNeedleActionColor.G : greenColor);
                    colorTable[bytePtr + 2] = isTransparentNeedleAction ? TypeDefinition.Helper.TransparentNeedleActionColor.R : (isNoActionNeedleAction ? TypeDefinition.Helper.NoActionNeedleActionColor.R : redColor);
                    colorTable[bytePtr + 3] = isTransparentNeedleAction ? TypeDefinition.Helper.TransparentNeedleActionColor.A : (isNoActionNeedleAction ? TypeDefinition.Helper.NoActionNeedleActionColor.A : alphaColor);
                    // The error is taken against ReducedOriginalColor, not MappedPatternColor, so
                    // diffusion follows the matched colour even when MappedPatternColor is drawn.
                    var blueError = blue - adjustColor.ReducedOriginalColor.B;
                    var greenError = Green - adjustColor.ReducedOriginalColor.G;
                    var redError = Red - adjustColor.ReducedOriginalColor.R;
                    // rightBytePtr is the next pixel in this row; underRow is the offset one pixel
                    // to the left, used in the row below.
                    int rightBytePtr = bytePtr + 4;
                    int underRow = bytePtr - 4;

                    // Error goes right only when a whole four-byte pixel exists there; the alpha
                    // byte never receives error.
                    if (rightBytePtr <= colorTable.Length - 4)
                    {
                        colorTable[rightBytePtr + 0] = ditherColor(colorTable[rightBytePtr + 0], blueError * rightPixel);
                        colorTable[rightBytePtr + 1] = ditherColor(colorTable[rightBytePtr + 1], greenError * rightPixel);
                        colorTable[rightBytePtr + 2] = ditherColor(colorTable[rightBytePtr + 2], redError * rightPixel);
                    }
                    //Dither three pixels in the row under each pixel
                    if ((y + 1) < pixelColor.Length)
                    {
                        var underPixelColorTable = pixelColor[y + 1];

                        // Because underRow must be above 3, nothing goes down-left from the first
                        // column, where underRow is -4, or from the second, where it is 0.
                        if (underRow > 3)
                        {
                            underPixelColorTable[underRow + 0] = ditherColor(underPixelColorTable[underRow + 0], blueError * underLeft);
                            underPixelColorTable[underRow + 1] = ditherColor(underPixelColorTable[underRow + 1], greenError * underLeft);
                            underPixelColorTable[underRow + 2] = ditherColor(underPixelColorTable[underRow + 2], redError * underLeft);
                        }

                        underPixelColorTable[bytePtr + 0] = ditherColor(underPixelColorTable[bytePtr + 0], blueError * underPixel);
                        underPixelColorTable[bytePtr + 1] = ditherColor(underPixelColorTable[bytePtr + 1], greenError * underPixel);
                        underPixelColorTable[bytePtr + 2] = ditherColor(underPixelColorTable[bytePtr + 2], redError * underPixel);

                        if (rightBytePtr <= colorTable.Length - 4)
                        {
                            underPixelColorTable[rightBytePtr + 0] = ditherColor(underPixelColorTable[rightBytePtr + 0], blueError * underRight);
                            underPixelColorTable[rightBytePtr + 1] = ditherColor(underPixelColorTable[rightBytePtr + 1], greenError * underRight);
                            underPixelColorTable[rightBytePtr + 2] = ditherColor(underPixelColorTable[rightBytePtr + 2], redError * underRight);
                        }
                    }
                }
                // The row is copied only after all its pixels are done; the row below has already
                // received its share of error and is finished on the next pass.
                pixelList.AddRange(colorTable);
                // Reports full progress at once when the image has a single row.
                progressAction(pixelColor.Length > 1 ? y * 100 / (pixelColor.Length - 1) : 100, 4);
            }
            // A stride of width * 4 expects each row from GetMatrix to hold width four-byte
            // pixels.
            return BitmapSource.Create(width, height, 96, 96, PixelFormats.Bgra32, null, pixelList.ToArray(), width * 4);
        }

        /// <summary>
        /// Adds one error share, truncates toward zero and clamps to 0..255: 100 + 3.9 gives 103,
        /// 250 + 12.5 gives 255, and 3 - 4.7 gives -1, stored as 0.
        /// </summary>
        internal byte ditherColor(byte pixel, double quantError)
        {
            int currentValue = (int)(pixel + quantError);
            currentValue = currentValue < 0 ? 0 : currentValue > 255 ? 255 : currentValue;
            return (byte)currentValue;
        }
    }
}
