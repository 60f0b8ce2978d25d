// File:    ShapeMarkVerticalOutsideEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.KnittingElements
{
    /// <summary>
    /// text: Vertical position of the shape mark is outside the pattern element
    /// </summary>
    public sealed class ShapeMarkVerticalOutsideEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "ShapeMark: Vertical position of mark is outside the pattern element";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        /// <param name="shapeMark">The shape mark.</param>
        /// <param name="position">Position of the shape mark.</param>
        public ShapeMarkVerticalOutsideEvidence(ushort shapeMark, int position)
            : base(KnitPatternModules.KnittingElements, PatternErrorCodes.KnittingElements, null)
        {
            // The text has no placeholders, so the shape mark and position are reachable only
            // through the context and the properties.
            this.AddContext(shapeMark, position);

            // ShapeMark is kept as a ushort, matching the constructor parameter, so it stays in
            // the range 0 to 65535.
            this.ShapeMark = shapeMark;
            this.Position = position;

            // Only the word "Vertical" separates this text from the horizontal variant; module and
            // error code are shared.
            this.ExceptionMessageText = ShapeMarkVerticalOutsideEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }

        /// <summary>
        /// The shape mark
        /// </summary>
        public ushort ShapeMark { get; private set; }

        /// <summary>
        /// Position of the shape mark
        /// </summary>
        public int Position { get; private set; }
    }
}
