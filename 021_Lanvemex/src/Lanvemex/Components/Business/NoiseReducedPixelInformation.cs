/*
 * Pairs a pixel's byte offset in a Bgra32 buffer with its color. The offset is fixed at
 * construction, but the color can be reassigned later.
 */
using System.Windows.Media;

namespace Lanvemex.Components.Business
{
    public class NoiseReducedPixelInformation
    {
        private int pixel;
        private Color color;

        public NoiseReducedPixelInformation(int pixel, Color color)
        {
            this.pixel = pixel;
            this.color = color;
        }

        public int Pixel
        {
            get { return this.pixel; }
        }

        public Color PixelColor
        {
            get { return this.color; }
            set { this.color = value; }
        }
    }
}
