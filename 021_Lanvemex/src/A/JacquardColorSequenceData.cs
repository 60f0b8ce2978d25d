namespace A
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System;

    /// <summary>
    /// Type that represents Jacquard color index, front and rear needle stitch length.
    /// </summary>
    internal sealed class JacquardColorSequenceData : IJacquardColorSequence,
        IEquatable<IJacquardColorSequence>,
        IJacquardColorSequenceRw,
        IEquatable<IJacquardColorSequenceRw>,
        IEquatable<JacquardColorSequenceData>
    {
        /// <summary>
        /// The color index
        /// </summary>
        private Key16 colorIndex;

        /// <summary>
        /// The user-added color local
        /// </summary>
        private bool isUserAddedColor;

        /// <summary>
        /// The stitch length front
        /// </summary>
        private Key16 stitchLengthFront;

        /// <summary>
        /// The stitch length rear
        /// </summary>
        private Key16 stitchLengthRear;

        /// <summary>
        /// Initializes a new instance of the <see cref="JacquardColorSequenceData"/> class.
        /// </summary>
        /// <param name="colorIndex">The color index.</param>
        /// <param name="stitchLengthFront">The stitch length front.</param>
        /// <param name="stitchLengthRear">The stitch length rear.</param>
        /// <param name="isUserAddedColor">indicates user added color.</param>
        public JacquardColorSequenceData(Key16 colorIndex, Key16 stitchLengthFront, Key16 stitchLengthRear, bool isUserAddedColor)
        {
            // Assign through the properties so that the getters read back exactly the values
            // passed in.
            this.ColorIndex = colorIndex;
            this.StitchLengthFront = stitchLengthFront;
            this.StitchLengthRear = stitchLengthRear;
            this.IsUserAddedColor = isUserAddedColor;
        }

        /// <summary>
        /// Gets the color index.
        /// </summary>
        /// <value>
        /// The color index.
        /// </value>
        public Key16 ColorIndex
        {
            get => this.colorIndex;

            set => this.colorIndex = value;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="JacquardColorSequenceData"/> is user added color local.
        /// </summary>
        /// <value>
        ///   <c>true</c> if user added color local; otherwise, <c>false</c>.
        /// </value>
        public bool IsUserAddedColor
        {
            get => this.isUserAddedColor;

            set => this.isUserAddedColor = value;
        }

        /// <summary>
        /// Gets the stitch length front.
        /// </summary>
        /// <value>
        /// The stitch length front.
        /// </value>
        public Key16 StitchLengthFront
        {
            get => this.stitchLengthFront;

            set => this.stitchLengthFront = value;
        }

        /// <summary>
        /// Gets the stitch length rear.
        /// </summary>
        /// <value>
        /// The stitch length rear.
        /// </value>
        public Key16 StitchLengthRear
        {
            get => this.stitchLengthRear;

            set => this.stitchLengthRear = value;
        }

        /// <summary>
        /// Equals the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if equal; otherwise false.</returns>
        public bool Equals(JacquardColorSequenceData other) => other != null &&
            this.ColorIndex == other.ColorIndex && 
            this.StitchLengthFront == other.StitchLengthFront &&
            this.StitchLengthRear == other.StitchLengthRear && 
            this.IsUserAddedColor == other.IsUserAddedColor;

        /// <summary>
        /// Gets a mutable version of this instance.
        /// </summary>
        /// <returns>A mutable clone of <see cref="JacquardColorSequenceData"/> instance.</returns>
        public IJacquardColorSequenceRw GetWriteable() => new JacquardColorSequenceData(this.ColorIndex, this.StitchLengthFront, this.StitchLengthRear, this.IsUserAddedColor);

        /// <summary>
        /// Equals the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// True if equal; otherwise false.
        /// </returns>
        public bool Equals(IJacquardColorSequence other)
        {
            // Another type that implements the interface gives false; a null argument
            // gives false.
            return this.Equals(other as JacquardColorSequenceData);
        }

        /// <summary>
        /// Create an instance of color sequence item
        /// </summary>
        /// <param name="colorIndex">The color index.</param>
        /// <param name="stitchLengthFront">The stitch length front.</param>
        /// <param name="stitchLengthRear">The stitch length rear.</param>
        /// <param name="isUserAddedColor">indicates user added color.</param>
        /// <returns>color sequence item</returns>
        public IJacquardColorSequenceRw CreateItem(Key16 colorIndex, Key16 stitchLengthFront, Key16 stitchLengthRear, bool isUserAddedColor)
        {
            // Returns a new independent item each time; this instance is not changed.
            return new JacquardColorSequenceData(colorIndex, stitchLengthFront, stitchLengthRear, isUserAddedColor);
        }

        /// <summary>
        /// Equals the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// True if equal; otherwise false.
        /// </returns>
        public bool Equals(IJacquardColorSequenceRw other)
        {
            // Any implementation other than this class gives false.
            return this.Equals(other as JacquardColorSequenceData);
        }
    }
}
