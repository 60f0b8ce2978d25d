/*
 * Pairs a pixel index with a colour difference value and orders such pairs by difference, then by
 * pixel index, both as an IComparer and as an IComparable. EuclideanDifference supplies a distance
 * between two colours over all four channels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Lanvemex.Components.Business
{
    public class PixelInformation : IComparer<PixelInformation>, IComparable<PixelInformation>
    {
        private Color color;
        private int pixel;
        private double difference;

        /// <summary>
        /// The colour is not set here and keeps its default until the PixelColor setter is used.
        /// </summary>
        public PixelInformation(int pixel, double difference)
        {
            this.pixel = pixel;
            this.difference = difference;
        }

        public Color PixelColor
        {
            get
            {
                return color;
            }

            set
            {
                color = value;
            }
        }

        public int Pixel
        {
            get
            {
                return pixel;
            }
        }

        public double Difference
        {
            get
            {
                return difference;
            }
        }

        /// <summary>
        /// Channel bytes are subtracted as ints, so negative differences square correctly, and
        /// alpha counts like the colour channels. For example, opaque black to opaque white gives
        /// sqrt(3 × 255²) ≈ 441.67. The largest possible result, with all four channels differing
        /// by 255, is 510.
        /// </summary>
        public static double EuclideanDifference(Color color1, Color color2)
        {
            var red = color1.R - color2.R;
            var greeen = color1.G - color2.G;
            var blue = color1.B - color2.B;
            var alpha = color1.A - color2.A;

            var sumRed = red * red;
            var sumGreen = greeen * greeen;
            var sumBlue = blue * blue;
            var sumAlpha = alpha * alpha;

            return Math.Sqrt(sumRed + sumGreen + sumBlue + sumAlpha);
        }

        /// <summary>
        /// A smaller difference sorts first, and equal differences fall back to pixel index, so
        /// (pixel 3, 2.0) precedes (pixel 5, 2.0). CompareTo below uses the same ordering.
        /// </summary>
        public int Compare(PixelInformation x, PixelInformation y)
        {
            if (x.Difference.CompareTo(y.Difference) == 0)
            {
                return x.Pixel.CompareTo(y.Pixel);
            }
            else
            {
                return x.Difference.CompareTo(y.Difference); 
            }
        }

        public int CompareTo(PixelInformation other)
        {
            if (this.difference.CompareTo(other.Difference) == 0)
            {
                return this.Pixel.CompareTo(other.Pixel);
            }
            else
            {
                return this.difference.CompareTo(other.Difference);
            }
        }
    }
}
