// File:    PatternShapeMarkInvalidEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.VSStrictStripes
{
    /// <summary>
    /// <para>
    /// text: Stufenmarkierung ist außerhalb des gültigen Bereichs
    /// </para>
    /// </summary>
    public sealed class PatternShapeMarkInvalidEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Stufenmarkierung ist außerhalb des gültigen Bereichs";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        /// <param name="position">Position of the shape mark.</param>
        public PatternShapeMarkInvalidEvidence(int position)
            : base(KnitPatternModules.Doubling, Doubling.PatternErrorCodes.Doubling, null)
        {
            // The text has no placeholder, so the position shows up only through the context and
            // the Position property, never in the message itself.
            this.AddContext(position);

            this.Position = position;

            // Although this class lives in the VSStrictStripes namespace, it reports under the
            // Doubling module and error code.
            this.ExceptionMessageText = PatternShapeMarkInvalidEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }

        /// <summary>
        /// Position of the ShapeMark
        /// </summary>
        public int Position { get; private set; }
    }
}
