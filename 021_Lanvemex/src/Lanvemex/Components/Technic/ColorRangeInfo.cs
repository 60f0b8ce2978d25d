using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using System.Collections.Generic;

namespace Lanvemex.Components.Technic
{
    /// <summary>
    /// A class that contains information about a continuous color range.
    /// </summary>
    public class ColorRangeInfo
    {
        /// <summary>
        /// The color of this color range.
        /// </summary>
        public Key16 Color;

        /// <summary>
        /// The location and number of needles in the color range.
        /// </summary>
        public Span<int> Span;

        /// <summary>
        /// Information about the direction of the color.
        /// </summary>
        public class NeighborInfo
        {
            /// <summary>
            /// The color that this neighbor has.
            /// </summary>
            public int color;

            /// <summary>
            /// Shows, if the neighbor is calculated on an outside needle.
            /// </summary>
            public bool isOutside;

            /// <summary>
            /// Shows, if the neighbor is calculated on a border of the pattern element.
            /// </summary>
            public bool isBorder;
        }

        /// <summary>
        /// The color left of the current color. Is null when part of this color range is not next to a color to the left.
        /// </summary>
        public NeighborInfo LeftNeighbor;

        /// <summary>
        /// The color right of the current color. Is null when part of this color range is not next to a color to the right.
        /// </summary>
        public NeighborInfo RightNeighbor;

        /// <summary>
        /// The direction of the color. The value null stands for "no special direction" (mainly when one single color an the whole pattern element exists).
        /// </summary>
        /// <remarks>
        /// The direction can be set externally with a value that is not null. Then the next texture analysing should make use of the set direction
        /// by setting the corresponding flag IsForcedDirection to true.
        /// </remarks>
        public IControlDataEnums.CarriageDirection? Direction;

        /// <summary>
        /// Shows, if the direction the the color is externally manually set.
        /// </summary>
        public bool IsForcedDirection;

        /// <summary>
        /// A collection of SingleColorInfo objects, that contains the information about used colors in the current range.
        /// </summary>
        public HashSet<SingleColorInfo> UsedColorInfo;

        /// <summary>
        /// Information about a single color and a related main color in a color range.
        /// </summary>
        public class SingleColorInfo
        {
            /// <summary>
            /// The color key.
            /// </summary>
            public ushort ColorKey;

            /// <summary>
            /// The main Color key (made on request).
            /// </summary>
            public ushort MainColorKey;

            /// <summary>
            /// Creates an empty instance.
            /// </summary>
            public SingleColorInfo()
            {
            }

            /// <summary>
            /// For explicit instanciation.
            /// </summary>
            /// <param name="colorKey">The color key.</param>
            /// <param name="mainColorKey">The corresponding main color key.</param>
            public SingleColorInfo(ushort colorKey, ushort mainColorKey)
            {
                // Both keys are stored exactly as given; no relation between them is checked.
                ColorKey = colorKey;
                MainColorKey = mainColorKey;
            }
        }

        /// <summary>
        /// A flag, that indicates, if this kackage is valid.
        /// </summary>
        public bool Valid;

        /// <summary>
        /// A flag, that indicates, if this package covers all overrun detected needles.
        /// </summary>
        public bool IsWholeWidth;
    }
}
