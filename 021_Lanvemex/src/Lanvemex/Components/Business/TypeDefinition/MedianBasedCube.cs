/*
 * Represents a box of colors for median-cut style quantization. The constructor takes color/count
 * pairs, picks a representative color from their average and measures each channel's span. Split
 * sorts the entries along the widest channel and halves them into two new cubes, each measured the
 * same way, so repeated calls subdivide the palette.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Lanvemex.Components.Business.TypeDefinition
{
    public class MedianBasedCube
        : ICube
    {

        private readonly int _R;
        private readonly int _G;
        private readonly int _B;

        private readonly Color _cubeColor;
        private List<KeyValuePair<Color, int>> _colorInfos;

        public MedianBasedCube(
            IList<KeyValuePair<Color, int>> colorInfos)
        {
            // The argument must really be a List, or the cast throws; it is kept by reference, so
            // the sort in Split reorders the caller's list too.
            _colorInfos = (List<KeyValuePair<Color, int>>)colorInfos;
            if (_colorInfos.Count == 0)
            {
                throw new System.ArgumentException(Constants.ArgumentCannotBeEmpty);
            }
            _cubeColor = this.GetMeanValue();

            byte minR = 255;
            byte minG = 255;
            byte minB = 255;
            byte maxR = 0;
            byte maxG = 0;
            byte maxB = 0;
            foreach (var colorInfo in _colorInfos)
            {
                if (colorInfo.Key.R < minR)
                {
                    minR = colorInfo.Key.R;
                }
                if (colorInfo.Key.R > maxR)
                {
                    maxR = colorInfo.Key.R;
                }

                if (colorInfo.Key.G < minG)
                {
                    minG = colorInfo.Key.G;
                }
                if (colorInfo.Key.G > maxG)
                {
                    maxG = colorInfo.Key.G;
                }

                if (colorInfo.Key.B < minB)
                {
                    minB = colorInfo.Key.B;
                }
                if (colorInfo.Key.B > maxB)
                {
                    maxB = colorInfo.Key.B;
                }
            }

            // Spans are max minus min per channel, within 0..255; for example reds 10, 40 and 200
            // give _R = 190.
            _R = maxR - minR;
            _G = maxG - minG;
            _B = maxB - minB;
        }

        public IList<KeyValuePair<Color, int>> ColorInfos => _colorInfos;

        public Color CubeColor => _cubeColor;

        public void Split(out ICube cube1, out ICube cube2)
        {
            // Ties go to red, then green, so equal spans on all three channels sort by R.
            if (this._R >= this._G && this._R >= this._B)
            {
                this._colorInfos.Sort((c1, c2) => c1.Key.R.CompareTo(c2.Key.R));
            }
            else if (this._G >= this._B)
            {
                this._colorInfos.Sort((c1, c2) => c1.Key.G.CompareTo(c2.Key.G));
            }
            else
            {
                this._colorInfos.Sort((c1, c2) => c1.Key.B.CompareTo(c2.Key.B));
            }

            // Halving rounds down, so 5 entries give medium 2, the first cube gets 2 and the
            // second 3. With 1 entry medium is 0, the empty first range makes the constructor
            // throw, and so only cubes of two or more entries can be split.
            var medium = this._colorInfos.Count >> 1;
            cube1 = new MedianBasedCube(this._colorInfos.GetRange(0, medium));
            cube2 = new MedianBasedCube(this._colorInfos.GetRange(medium,
                this._colorInfos.Count - medium));
        }

        private Color GetMeanValue()
        {
            int r = 0;
            int g = 0;
            int b = 0;

            var newList = new List<Color>(this._colorInfos.Count);
            foreach (var colorInfo in _colorInfos)
            {
                r += colorInfo.Key.R;
                g += colorInfo.Key.G;
                b += colorInfo.Key.B;
                newList.Add(colorInfo.Key);
            }

            // Counts are ignored, and the mean is unweighted integer division; for example reds
            // 10, 20 and 31 give 61 / 3 = 20.
            int count = this._colorInfos.Count;
            r /= count;
            g /= count;
            b /= count;

            // Alpha is the entry's own only for a single color; otherwise the result is opaque.
            byte alphaSum =
                count == 1 ? this._colorInfos[0].Key.A : (byte) 255;

            // The averaged color is handed, together with the cube's own colors, to the
            // GetNearestColor extension, and its result becomes CubeColor.
            return Color.FromArgb(alphaSum, (byte) r, (byte) g, (byte) b).GetNearestColor(newList);
        }
    }
}
