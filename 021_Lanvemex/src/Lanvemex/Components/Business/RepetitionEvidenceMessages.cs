using System;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// No needle of the state carries the source mark A of an increasing repetition.
    /// </summary>
    public sealed class RowSelectionIsEmptyEvidenceMessage : EvidenceMessage
    {
        private const string kText = "Repetition: no needle is marked as source range A";

        public RowSelectionIsEmptyEvidenceMessage()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// No needle of the state carries the target mark B of an increasing repetition.
    /// </summary>
    public sealed class TargetSelectionIsEmptyEvidenceMessage : EvidenceMessage
    {
        private const string kText = "Repetition: no needle is marked as target range B";

        public TargetSelectionIsEmptyEvidenceMessage()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// The target range B of an increasing repetition differs in size from the source range A.
    /// </summary>
    public sealed class TargetNotDivisibleBySourceEvidenceMessage : EvidenceMessage
    {
        private const string kText = "Repetition: the target range B ({2} x {3}) does not match the source range A ({0} x {1})";

        public TargetNotDivisibleBySourceEvidenceMessage(int sourceWidth, int sourceHeight, int targetWidth, int targetHeight)
            : base(ErrorId, ErrorType.E, null)
        {
            // The argument order must match the placeholders {0} to {3} in the text.
            this.SetArguments(sourceWidth, sourceHeight, targetWidth, targetHeight);
            this.Body = kText;
        }
    }

    /// <summary>
    /// The target range B of an increasing repetition neither touches nor overlaps the source
    /// range A.
    /// </summary>
    public sealed class StartRowIsNotEqualEvidenceMessage : EvidenceMessage
    {
        private const string kText = "Repetition: the target range B does not adjoin the source range A";

        public StartRowIsNotEqualEvidenceMessage()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// No needle of the state carries the mark of a mirror repetition's area.
    /// </summary>
    public sealed class MissingRepetitionAreaMessage : EvidenceMessage
    {
        private const string kText = "Repetition: no repetition area is marked ({0})";

        public MissingRepetitionAreaMessage(NeedleRangeMark mark)
            : base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments(mark);
            this.Body = kText;
        }
    }
}
