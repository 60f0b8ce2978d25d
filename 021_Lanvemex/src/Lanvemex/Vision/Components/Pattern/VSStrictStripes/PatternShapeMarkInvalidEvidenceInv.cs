// File:    PatternShapeMarkInvalidEvidenceInv.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.VSStrictStripes
{
    /// <summary>
    /// <para>
    /// text: Stufenmarkierung ist außerhalb des gültigen Bereichs
    /// </para>
    /// </summary>
    public sealed class PatternShapeMarkInvalidEvidenceInv : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Stufenmarkierung ist außerhalb des gültigen Bereichs";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        /// <param name="position">Position of the shape mark.</param>
        public PatternShapeMarkInvalidEvidenceInv(int position)
            : base(KnitPatternModules.Doubling, Doubling.PatternErrorCodes.Doubling, null)
        {
            // As in the non-inverse class, the position is not part of the message text; it is
            // reachable only through the context and Position.
            this.AddContext(position);

            this.Position = position;

            // The text is identical to PatternShapeMarkInvalidEvidence's, so only the type
            // distinguishes the inverse case.
            this.ExceptionMessageText = PatternShapeMarkInvalidEvidenceInv.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }

        /// <summary>
        /// Position of the ShapeMark
        /// </summary>
        public int Position { get; private set; }
    }
}
