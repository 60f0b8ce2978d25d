/*
 * Pairs a pattern colour with the reduced image colour it stands for and a needle state, and
 * collects the image colours mapped to it. Two instances are equal when both colours match; the
 * needle state and the segments take no part in equality.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.System;
using System;
using System.Windows.Media;

namespace Lanvemex.Components.Business.TypeDefinition
{
    public class PatternColorDetail : IEquatable<PatternColorDetail>, System.Collections.Generic.IEqualityComparer<PatternColorDetail>
    {
        private Color patternColor;
        private Color reducedOriginalColor;
        private NeedleAssignmentState needleState;
        private readonly System.Collections.Generic.List<Color> segments = new System.Collections.Generic.List<Color>();

        public PatternColorDetail()
        {

        }

        public PatternColorDetail(Color patternColor, Color reducedColor, NeedleAssignmentState needleState)
        {
            MappedPatternColor = patternColor;
            ReducedOriginalColor = reducedColor;
            NeedleState = needleState;
        }

        public Color MappedPatternColor { get { return patternColor; } set { patternColor = value; } }

        public Color ReducedOriginalColor { get { return reducedOriginalColor; } set { reducedOriginalColor = value; } }

        public NeedleAssignmentState NeedleState { get { return needleState; } set { needleState = value; } }

        /// <summary>
        /// Adds an image colour (a segment of the image) that the clustering maps to this pattern colour.
        /// </summary>
        public void AddSegment(Color color)
        {
            segments.Add(color);
        }

        public bool Equals(PatternColorDetail other)
        {
            if (this.MappedPatternColor.Equals(other.MappedPatternColor))
            {
                return this.ReducedOriginalColor.Equals(other.ReducedOriginalColor);
            }

            return false;
        }

        /// <summary>
        /// The comparer form forwards to the instance Equals of x.
        /// </summary>
        public bool Equals(PatternColorDetail x, PatternColorDetail y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(PatternColorDetail obj)
        {
            return obj.GetHashCode();
        }

        /// <summary>
        /// Every instance hashes to 0, which stays consistent with Equals. Hashed collections then
        /// put all items in one bucket and tell them apart by Equals alone.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
    }
}
