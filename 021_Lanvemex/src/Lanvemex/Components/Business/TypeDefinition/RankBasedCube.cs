/*
 * A color cube that picks its representative by count rather than by average. Entries are ordered
 * by their integer value, highest first, and the top entry's color becomes CubeColor. Channel
 * spans come from the top two entries only, and Split halves along the widest of them in the same
 * way as the median-based cube.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Lanvemex.Components.Business.TypeDefinition
{
    public class RankBasedCube
        : ICube
    {
        private readonly int _R;
        private readonly int _G;
        private readonly int _B;

        private readonly Color _cubeColor;
        private List<KeyValuePair<Color, int>> _colorInfos;

        public RankBasedCube(
            IList<KeyValuePair<Color, int>> colorInfos)
        {
            // The cast requires a real List and keeps it by reference, so both sorts below reorder
            // the caller's list.
            _colorInfos = (List<KeyValuePair<Color, int>>)colorInfos;

            if (_colorInfos.Count == 0)
            {
                throw new System.ArgumentException(Constants.ArgumentCannotBeEmpty);
            }

            KeyValuePair<Color, int> maxColor;
            KeyValuePair<Color, int> minColor;

            if (_colorInfos.Count == 1)
            {
                maxColor = minColor = _colorInfos[0];
            }
            else
            {
                // The sort is descending by count; counts 3, 9, 5 become 9, 5, 3, so maxColor
                // holds count 9 and minColor holds count 5.
                this._colorInfos.Sort((c1, c2) => c2.Value.CompareTo(c1.Value));

                maxColor = _colorInfos[0];
                minColor = _colorInfos[1];
            }
            _cubeColor = maxColor.Key;

            // Spans compare only these two colors, not the whole set; a single entry gives
            // all-zero spans, which sends Split down the red branch.
            this._R = System.Math.Abs(maxColor.Key.R - minColor.Key.R);
            this._G = System.Math.Abs(maxColor.Key.G - minColor.Key.G);
            this._B = System.Math.Abs(maxColor.Key.B - minColor.Key.B);
        }

        public IList<KeyValuePair<Color, int>> ColorInfos => _colorInfos;

        public Color CubeColor => _cubeColor;

        public void Split(out ICube cube1, out ICube cube2)
        {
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

            // This uses the same halving as the median cube: a one-entry cube leaves an empty
            // first half, and the constructor then throws.
            var medium = this._colorInfos.Count >> 1;
            cube1 = new RankBasedCube(this._colorInfos.GetRange(0, medium));
            cube2 = new RankBasedCube(this._colorInfos.GetRange(medium,
                this._colorInfos.Count - medium));
        }
    }
}
