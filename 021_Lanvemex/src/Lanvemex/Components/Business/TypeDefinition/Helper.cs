/*
 * Shared colour and bitmap utilities for the pattern code. Raw buffers are read as 4-byte B,G,R,A
 * pixels and turned into distinct Color values, colours are matched against palettes by squared
 * ARGB distance, and byte arrays are rebuilt into frozen Bgra32 bitmaps, while GetMatrix splits a
 * BitmapSource back into one array per row. The only shared state is the readonly table built once
 * by Init and read by ConvertAlpha.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Linq;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Business.TypeDefinition
{
    public static class Helper
    {
        /// <summary>
        /// Both marker colours are parsed from six-digit hex, so their alpha is 255. ImageModifier
        /// never draws a bar for a pixel of either colour.
        /// </summary>
        public static readonly Color TransparentNeedleActionColor = (Color)ColorConverter.ConvertFromString("#0000FF");
        public static readonly Color NoActionNeedleActionColor = (Color)ColorConverter.ConvertFromString("#FF0000");

        /// <summary>
        /// Message of the NotSupportedException a colour reducer throws for a reduction type it has
        /// no cube for.
        /// </summary>
        public const string NotSupportedType = "The type is not supported.";

        private static readonly Color defaultColor = default(Color);

        private static readonly double[] divTable = Init();
        /// <summary>
        /// Builds divTable[i] = i / 255 for i in 0..255, so an alpha byte becomes a 0..1 weight by
        /// lookup; entry 51, for example, is 0.2.
        /// </summary>
        internal static double[] Init()
        {
            double[] result = new double[256];
            for (int i = 0; i < 256; i++)
            {
                result[i] = i / 255.0;
            }
            return result;
        }

        /// <summary>
        /// Blends a translucent colour onto defaultColor, whose channels are all 0, and returns it
        /// with alpha 255. Opaque colours and colours with all four channels 0 come back unchanged.
        /// Each channel is c*A/255 truncated to a byte: for A=128 and R=200, 200*0.502 gives red
        /// 100.
        /// </summary>
        public static Color ConvertAlpha(Color color)
        {
            var newColor = color;
            if (color.A < 255)
            {
                if (color.R != 0 || color.G != 0 || color.B != 0 || color.A != 0)
                {
                    var proportion = divTable[color.A];
                    var proportion2 = divTable[255 - color.A];

                    var red = (byte)(color.R * proportion + defaultColor.R * proportion2);
                    var green = (byte)(color.G * proportion + defaultColor.G * proportion2);
                    var blue = (byte)(color.B * proportion + defaultColor.B * proportion2);

                    newColor = Color.FromArgb(255, red, green, blue);
                }
            }
            return newColor;
        }

        public static BitmapSource GetImageSource(byte[] byteArray, int width, int height)
        {
            var ws = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgra32, null);

            // This is the byte count per row, rounded up to whole bytes; for Bgra32 it is width*4,
            // so byteArray needs width*height*4 bytes in B,G,R,A order.
            var stride = (ws.PixelWidth * ws.Format.BitsPerPixel + 7) / 8;
            ws.WritePixels(new Int32Rect(0, 0, width, height), byteArray, stride, 0);
            ws.Freeze();

            return ws;
        }

        public static Color GetNearestColor(this Color color, IList<Color> palette)
        {
            return palette[GetNearestColorIndex(color, palette)];
        }

        /// <summary>
        /// Linear search for the smallest squared distance over A, R, G and B; ties keep the
        /// earlier index and an exact match stops the search. An entry must be closer than
        /// 255*255*3 = 195075 to count, so when none is, or the palette is empty, 0 is returned.
        /// Example: (255,10,10,10) against (255,0,0,0) and (255,12,12,12) gives 300 and 12, so
        /// index 1 wins.
        /// </summary>
        public static int GetNearestColorIndex(Color color, IList<Color> palette)
        {
            var nearestIndex = 0;
            var diff = 255 * 255 * 3;
            for (int i = 0; i < palette.Count; i++)
            {
                var temp = palette[i];
                int aa = color.A - temp.A;
                int rr = color.R - temp.R;
                int gg = color.G - temp.G;
                int bb = color.B - temp.B;

                var aas = aa * aa;
                var rrs = rr * rr;
                var ggs = gg * gg;
                var bbs = bb * bb;

                var look = aas + rrs + ggs + bbs;
                if (look == 0)
                {
                    nearestIndex = i;
                    break;
                }
                if (look < diff)
                {
                    diff = look;
                    nearestIndex = i;
                }
            }
            return nearestIndex;
        }

        /// <summary>
        /// The data length should be a multiple of 4. The result comes from a HashSet, so its order
        /// is not defined; ImageModifier sorts it before relying on positions.
        /// </summary>
        public static Color[] GetDistinctColors(byte[] data)
        {
            var usedColorsList = new HashSet<Color>();

            for (var indexData = 0; indexData < data.Length; indexData += 4)
            {
                var color = Color.FromArgb(data[indexData + 3], data[indexData + 2], data[indexData + 1], data[indexData]);
                usedColorsList.Add(color);
            }

            var alphaColors = usedColorsList.ToArray();
            return alphaColors;
        }

        /// <summary>
        /// Works like HSL: v is the lightness (max+min)/2 scaled to 0..100, h is in 0..359 and s is
        /// in 0..100, all truncated to short. Alpha is ignored, and the method always returns true.
        /// Greys get h=0 and s=0. Example: pure red gives v 50, s (1-0)/(2-1) = 100 and h 0.
        /// </summary>
        public static bool GetColorHSB(Color colorRGB, out short h, out short s, out short v)
        {
            float hueAngle;
            float satuSqua;
            float brightPyra;

            float tmpred = colorRGB.R / 255f;
            float tmpgreen = colorRGB.G / 255f;
            float tmpblue = colorRGB.B / 255f;

            float max = Math.Max(tmpred, Math.Max(tmpgreen, tmpblue));
            float min = Math.Min(tmpred, Math.Min(tmpgreen, tmpblue));

            if (tmpred == tmpgreen && tmpred == tmpblue)
            {
                hueAngle = 0;
                satuSqua = 0f;
                brightPyra = tmpred;
            }
            else
            {
                brightPyra = (min + max) / 2f;
                if (brightPyra < 0.5)
                {
                    satuSqua = (max - min) / (max + min);
                }
                else
                {
                    satuSqua = (max - min) / (2f - max - min);
                }

                // The largest channel picks the sector, giving a raw hue in -1..5. That value is
                // divided by 6 and then wrapped into 0..1.
                if (tmpred == max)
                {
                    hueAngle = (tmpgreen - tmpblue) / (max - min);
                }
                else if (tmpgreen == max)
                {
                    hueAngle = 2f + (tmpblue - tmpred) / (max - min);
                }
                else
                {
                    hueAngle = 4f + (tmpred - tmpgreen) / (max - min);
                }
                hueAngle = hueAngle / 6;
                if (hueAngle < 0)
                {
                    hueAngle = hueAngle + 1;
                }
            }

            h = (short)(hueAngle * 360);
            s = (short)(satuSqua * 100f);
            v = (short)(brightPyra * 100);
            return true;
        }

        /// <summary>
        /// Copies the image row by row into separate stride-sized arrays indexed [row][byte].
        /// Progress runs from 0 to 0.5, with 1 as the second argument, and a null callback becomes
        /// a no-op.
        /// </summary>
        public static byte[][] GetMatrix(BitmapSource imageSource, Action<double, int> progressAction = null)
        {
            if(progressAction == null)
            {
                progressAction = (d, i) => { };
            }
            var byteArray = new byte[imageSource.PixelHeight][];
            var stride = (imageSource.PixelWidth * imageSource.Format.BitsPerPixel + 7) / 8;
            for (var i = 0; i < imageSource.PixelHeight; i++)
            {
                var currLine = new byte[stride];
                imageSource.CopyPixels(new Int32Rect(0, i, imageSource.PixelWidth, 1), currLine, stride, 0);
                byteArray[i] = currLine;
                progressAction(i * 0.5 / (imageSource.PixelHeight - 1), 1);
            }
            return byteArray;
        }

        /// <summary>
        /// Each row is read twice into separate arrays, so the two matrices share no storage and
        /// one can be edited while the other keeps the original pixels.
        /// </summary>
        public static bool GetMatrix(BitmapSource imageSource, Action<double, int> progressAction, out byte[][] matrix1, out byte[][] matrix2)
        {
            if (progressAction == null)
            {
                progressAction = (d, i) => { };
            }
            matrix1 = new byte[imageSource.PixelHeight][];
            matrix2 = new byte[imageSource.PixelHeight][];
            var stride = (imageSource.PixelWidth * imageSource.Format.BitsPerPixel + 7) / 8;
            for (var i = 0; i < imageSource.PixelHeight; i++)
            {
                var currLine = new byte[stride];
                var currLine2 = new byte[stride];
                imageSource.CopyPixels(new Int32Rect(0, i, imageSource.PixelWidth, 1), currLine, stride, 0);
                imageSource.CopyPixels(new Int32Rect(0, i, imageSource.PixelWidth, 1), currLine2, stride, 0);
                matrix1[i] = currLine;
                matrix2[i] = currLine2;
                progressAction(i * 0.5 / (imageSource.PixelHeight - 1), 1);
            }
            return true;
        }

        /// <summary>
        /// Orders colours ascending by R, then G, then B, then A.
        /// </summary>
        public static Comparison<Color> GetColorComparison()
        {
            return new Comparison<Color>((x, y) => x.R < y.R ? -1 : x.R > y.R ? 1 : x.G < y.G ? -1 : x.G > y.G ? 1 : x.B < y.B ? -1 : x.B > y.B ? 1 : x.A < y.A ? -1 : x.A > y.A ? 1 : 0);
        }
    }
}
