using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.DoubleBed
{
    /// <summary>
    /// The double-bed repetition calculator found the range marks unfit: no needle of the state carries the doublet pair mark (BlackN).
    /// </summary>
    internal sealed class ExceptionInfoIncorrectRangeMapMissingBlackN : EvidenceMessage
    {
        private const string kText = "Repetition: No needle of the state carries the doublet pair mark (BlackN).";

        public ExceptionInfoIncorrectRangeMapMissingBlackN()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// The double-bed repetition calculator found the range marks unfit: no needle of the state carries the square mark (WhiteN).
    /// </summary>
    internal sealed class ExceptionInfoIncorrectRangeMapMissingWhiteN : EvidenceMessage
    {
        private const string kText = "Repetition: No needle of the state carries the square mark (WhiteN).";

        public ExceptionInfoIncorrectRangeMapMissingWhiteN()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// The double-bed repetition calculator found the range marks unfit: no needle of the state carries the horizontal marker mark (BlackBCN).
    /// </summary>
    internal sealed class ExceptionInfoIncorrectRangeMapMissingBlackBCN : EvidenceMessage
    {
        private const string kText = "Repetition: No needle of the state carries the horizontal marker mark (BlackBCN).";

        public ExceptionInfoIncorrectRangeMapMissingBlackBCN()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// The double-bed repetition calculator found the range marks unfit: no needle of the state carries the vertical marker mark (WhiteBCN).
    /// </summary>
    internal sealed class ExceptionInfoIncorrectRangeMapMissingWhiteBCN : EvidenceMessage
    {
        private const string kText = "Repetition: No needle of the state carries the vertical marker mark (WhiteBCN).";

        public ExceptionInfoIncorrectRangeMapMissingWhiteBCN()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// The double-bed repetition calculator found the range marks unfit: the doublet pair and square marks have different numbers of areas.
    /// </summary>
    internal sealed class ExceptionInfoIncorrectRangeMapDifferentNumberOfNonContiguousAreas : EvidenceMessage
    {
        private const string kText = "Repetition: The doublet pair and square marks have different numbers of areas.";

        public ExceptionInfoIncorrectRangeMapDifferentNumberOfNonContiguousAreas()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// The double-bed repetition calculator found the range marks unfit: a doublet pair does not touch exactly one square.
    /// </summary>
    internal sealed class ExceptionInfoIncorrectRangeMapInconsistentNonContiguousAreas : EvidenceMessage
    {
        private const string kText = "Repetition: A doublet pair does not touch exactly one square.";

        public ExceptionInfoIncorrectRangeMapInconsistentNonContiguousAreas()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// The double-bed repetition calculator found the range marks unfit: a doublet pair does not touch exactly one horizontal marker.
    /// </summary>
    internal sealed class ExceptionInfoIncorrectRangeMapMissingBlackOrWhiteNRegion : EvidenceMessage
    {
        private const string kText = "Repetition: A doublet pair does not touch exactly one horizontal marker.";

        public ExceptionInfoIncorrectRangeMapMissingBlackOrWhiteNRegion()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// The double-bed repetition calculator found the range marks unfit: a horizontal marker does not touch exactly one vertical marker.
    /// </summary>
    internal sealed class ExceptionInfoIncorrectRangeMapMissingBlackOrWhiteBCNRegion : EvidenceMessage
    {
        private const string kText = "Repetition: A horizontal marker does not touch exactly one vertical marker.";

        public ExceptionInfoIncorrectRangeMapMissingBlackOrWhiteBCNRegion()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// The double-bed repetition calculator found the range marks unfit: the units of a column differ in width.
    /// </summary>
    internal sealed class ExceptionInfoIncorrectRangeMapInvalidCodeSampleWidths : EvidenceMessage
    {
        private const string kText = "Repetition: The units of a column differ in width.";

        public ExceptionInfoIncorrectRangeMapInvalidCodeSampleWidths()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// The double-bed repetition calculator found the range marks unfit: the horizontal markers of a column differ in width.
    /// </summary>
    internal sealed class ExceptionInfoIncorrectRangeMapInvalidCodeSamples : EvidenceMessage
    {
        private const string kText = "Repetition: The horizontal markers of a column differ in width.";

        public ExceptionInfoIncorrectRangeMapInvalidCodeSamples()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// The double-bed repetition calculator found the range marks unfit: the units of a row differ in height.
    /// </summary>
    internal sealed class ExceptionInfoIncorrectRangeMapInvalidCodeSampleHeights : EvidenceMessage
    {
        private const string kText = "Repetition: The units of a row differ in height.";

        public ExceptionInfoIncorrectRangeMapInvalidCodeSampleHeights()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }

    /// <summary>
    /// The double-bed repetition calculator found the range marks unfit: the vertical markers of a row differ in height.
    /// </summary>
    internal sealed class ExceptionInfoIncorrectRangeMapInvalidVerticalMarkerSizes : EvidenceMessage
    {
        private const string kText = "Repetition: The vertical markers of a row differ in height.";

        public ExceptionInfoIncorrectRangeMapInvalidVerticalMarkerSizes()
            : base(ErrorId, ErrorType.E, null)
        {
            this.Body = kText;
        }
    }
}
