using System;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The fill element of a single shape is neither placed in the state nor held by the knitting
    /// element table (the floating form updater).
    /// </summary>
    public sealed class FillElementIdIsNotExits : EvidenceMessage
    {
        private const string kText = "Floating form: the fill element {0} does not exist";

        public FillElementIdIsNotExits(Guid fillElementId)
            : base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments(fillElementId);
            this.Body = kText;
        }
    }

    /// <summary>
    /// The fill element of a single shape is a text or an insert, which a form can't be filled with
    /// (the floating form updater).
    /// </summary>
    public sealed class TypeNotReadOnlyFillElement : EvidenceMessage
    {
        private const string kText = "Floating form: the fill element {0} is of a type that can't fill a form";

        public TypeNotReadOnlyFillElement(Guid fillElementId)
            : base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments(fillElementId);
            this.Body = kText;
        }
    }

    /// <summary>
    /// No source region of the fill element fits the technology and mirror of the single shape's
    /// fill, or the placed element lacks it (the floating form updater).
    /// </summary>
    public sealed class PatternPlacementFloatingFormAssociatedSourceRegionUndefinedEvidenceMessage : EvidenceMessage
    {
        private const string kText = "Floating form: the fill element {0} has no source region for the form";

        public PatternPlacementFloatingFormAssociatedSourceRegionUndefinedEvidenceMessage(Guid fillElementId)
            : base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments(fillElementId);
            this.Body = kText;
        }
    }

    /// <summary>
    /// The fill element of a single shape is larger than one needle by one row, so it gives no single
    /// symbol (the floating form updater).
    /// </summary>
    public sealed class PatternPlacementFloatingFormFillElementMatrixMoreThanOneEvidenceMessage : EvidenceMessage
    {
        private const string kText = "Floating form: the fill element {0} is larger than one needle and one row";

        public PatternPlacementFloatingFormFillElementMatrixMoreThanOneEvidenceMessage(Guid fillElementId)
            : base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments(fillElementId);
            this.Body = kText;
        }
    }
}
