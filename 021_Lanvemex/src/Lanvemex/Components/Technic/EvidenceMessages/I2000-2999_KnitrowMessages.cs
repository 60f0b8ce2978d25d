/*
 * Defines one error message type for each problem found in a knit row: carriage direction,
 * knitting system, yarn carrier start position, racking limits, half and transfer racking, split,
 * plating or multisystem color, pattern width and missing color. Every class passes ErrorId and
 * ErrorType.E to the EvidenceMessage base, puts its fixed English text in Body, hands the values
 * for that text's placeholders to SetArguments, and marks itself selectable. All but the
 * pattern-width message also take a subject, held only weakly, and extension text given either as
 * one string or as a sequence copied into an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Technic.EvidenceMessages
{
    #region CarriageDirection
    /// <summary>
    /// Error for a row that has no carriage direction; it carries no values of its own.
    /// </summary>
    public sealed class NeedCarriageDirectionErrorMessage : EvidenceMessage
    {
        /// <summary>
        /// The text has no placeholders, so SetArguments below is called with no arguments.
        /// </summary>
        private const string kText = "CarriageDirection is missing";

        /// <summary>
        /// The string overload stores the body unchanged as the extension text; nothing is split or
        /// copied.
        /// </summary>
        public NeedCarriageDirectionErrorMessage(object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            // Only a weak reference is kept, so this message does not extend the lifetime of the
            // row object it points to.
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        /// <summary>
        /// ToArray takes a snapshot, so later changes to the source sequence do not reach the
        /// message; a null sequence throws ArgumentNullException here.
        /// </summary>
        public NeedCarriageDirectionErrorMessage(object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }
    }
    #endregion
    #region KnittingSystem
    /// <summary>
    /// Error for a row where no knitting system is given; it is built the same way as the
    /// carriage-direction message and has no arguments.
    /// </summary>
    public sealed class NeedKnittingSystemErrorMessage : EvidenceMessage
    {
        private const string kText = "Knitting-System is missing";

        public NeedKnittingSystemErrorMessage(object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        public NeedKnittingSystemErrorMessage(object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }
    }

    /// <summary>
    /// Error for knitting systems that are out of order; like the other messages without
    /// placeholders, it records only the subject and the extension text.
    /// </summary>
    public sealed class ConflictingKnittingSystemErrorMessage : EvidenceMessage
    {
        private const string kText = "Knitting-System's are not in order";

        public ConflictingKnittingSystemErrorMessage(object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        public ConflictingKnittingSystemErrorMessage(object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }
    }
    #endregion
    #region YarnCarrierError
    /// <summary>
    /// Error tying a yarn carrier's start position to a conflict with the carriage direction in a
    /// given row; it is the only message in this group that formats values into its text.
    /// </summary>
    public sealed class StartPositionNotConformingToCarriageDirectionErrorMessage : EvidenceMessage
    {
        ///<summary>
        ///Error that shows the assoziated error message.
        ///</summary>
        private const string kText = "Row {0}: The initital position of a YarnCarrier({1}) conflicts with the CarriageDirection";

        #region constructors
        public StartPositionNotConformingToCarriageDirectionErrorMessage(int rowNumber, ushort yarnCarrier, object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            // The ushort carrier is passed to SetArguments next to the int row. For example, row
            // 12 and carrier 3 are passed as the arguments (12, 3) for the placeholders {0} and
            // {1}.
            this.SetArguments(rowNumber, yarnCarrier);
            // The raw values are also kept in typed properties, so a reader can use them without
            // parsing the formatted text.
            RowNumber = rowNumber;
            YarnCarrier = yarnCarrier;
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        /// <summary>
        /// Same as the string overload except that the extension lines are copied into an array.
        /// </summary>
        public StartPositionNotConformingToCarriageDirectionErrorMessage(int rowNumber, ushort yarnCarrier, object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments(rowNumber, yarnCarrier);
            RowNumber = rowNumber;
            YarnCarrier = yarnCarrier;
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }
        #endregion

        /// <summary>
        /// Get/privates Set von RowNumber.
        /// Zeilennummer.
        /// </summary>
        public int RowNumber { get; private set; }

        /// <summary>
        /// Get/privates Set von YarnCarrier.
        /// Fadenführer.
        /// </summary>
        public ushort YarnCarrier { get; private set; }
    }
    #endregion
    #region RackingDepthLimit
    /// <summary>
    /// Error for a racking value of the rear needle bed that is above its limit. The limit is not
    /// part of the message, which takes no arguments.
    /// </summary>
    public sealed class RackingDepthLimitErrorMessage : EvidenceMessage
    {
        private const string kText = "The value of racking of rear needlebed is too big";

        public RackingDepthLimitErrorMessage(object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        public RackingDepthLimitErrorMessage(object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }
    }
    #endregion
    #region AditionalRackingDepthLimit
    /// <summary>
    /// Error for the racking of the additional front needle bed; its rear counterpart follows and
    /// differs only in its text.
    /// </summary>
    public sealed class AditionalRackingDepthLimitFrontNeedleErrorMessage : EvidenceMessage
    {
        private const string kText = "The value of racking of aditional front needlebed is too big";

        public AditionalRackingDepthLimitFrontNeedleErrorMessage(object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        public AditionalRackingDepthLimitFrontNeedleErrorMessage(object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }
    }

    /// <summary>
    /// Rear-bed counterpart of the message above, with the same construction and no arguments.
    /// </summary>
    public sealed class AditionalRackingDepthLimitRearNeedleErrorMessage : EvidenceMessage
    {
        private const string kText = "The value of racking of aditional rear needlebed is too big";

        public AditionalRackingDepthLimitRearNeedleErrorMessage(object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        public AditionalRackingDepthLimitRearNeedleErrorMessage(object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }
    }
    #endregion
    #region IncompleteRacking
    /// <summary>
    /// Error for a needle action that cannot be carried out together with half racking.
    /// </summary>
    public sealed class IncompleteRackingByHalfNeedleErrorMessage : EvidenceMessage
    {
        private const string kText = "Needleaction conflicts with halfracking";

        public IncompleteRackingByHalfNeedleErrorMessage(object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        public IncompleteRackingByHalfNeedleErrorMessage(object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }
    }
    #endregion
    #region RackingConflict
    /// <summary>
    /// Error for a needle action that conflicts with the racking needed for a transfer.
    /// </summary>
    public sealed class NeedleactionConflictsWithTransferRackingErrorMessage : EvidenceMessage
    {
        private const string kText = "Needleaction conflicts with transfer racking";

        public NeedleactionConflictsWithTransferRackingErrorMessage(object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        public NeedleactionConflictsWithTransferRackingErrorMessage(object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }
    }
    #endregion
    #region SplitConflict
    /// <summary>
    /// Error for a needle action that is combined with a split in the same row.
    /// </summary>
    public sealed class NeedleactionConflictsWithSplitErrorMessage : EvidenceMessage
    {
        private const string kText = "Needleaction conflicts with Split in the same row";

        public NeedleactionConflictsWithSplitErrorMessage(object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        public NeedleactionConflictsWithSplitErrorMessage(object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }
    }
    #endregion
    #region PlatingAndMultisystemConflict
    /// <summary>
    /// Error raised when a plating or multisystem color is not valid or no color is assigned. Both
    /// cases share this single text.
    /// </summary>
    public sealed class PlatingAndMultisystemConflictErrorMessage : EvidenceMessage
    {
        private const string kText = "Invalid plating or multisystem color. At least one of the assigned colors is not valid or there is not assigned color";

        public PlatingAndMultisystemConflictErrorMessage(object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        public PlatingAndMultisystemConflictErrorMessage(object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }
    }
    #endregion
    #region PatternFieldTooWide
    /// <summary>
    /// Der Error trigger. Das Strickfeldmuster ist breiter als das Nadelbett der Maschine.
    /// </summary>
    public sealed class PatternFieldTooWideErrorMessage : EvidenceMessage
    {
        /// <summary>
        /// Placeholder {0} receives the machine's needle count, not the width of the pattern.
        /// </summary>
        private const string kText = "The pattern field is too wide! The selected machine only has a needle bed width of {0} needles";
        /// <summary>
        /// Unlike the other messages, this one takes no subject and no extension text, so Subject
        /// and extensions are left as the base sets them.
        /// </summary>
        public PatternFieldTooWideErrorMessage(int needleCount) :
            base(ErrorId, ErrorType.E, null)
        {
            // For example, a needle count of 200 is passed as the single argument for {0}, and the
            // same number is stored in NeedleCount below.
            this.SetArguments(needleCount);
            NeedleCount = needleCount;
            this.Body = kText;
            // It stays selectable even though no subject is attached.
            this.SelectableMessage = true;
        }

        /// <summary>
        /// Get/privates Set von NeedleCount.
        /// Anzahl an Nadeln.
        /// </summary>
        public int NeedleCount { get; private set; }
    }
    #endregion
    #region MissingColor
    /// <summary>
    /// Der Error trigger. Dieser Fehler wird angezeigt, wenn strickende Nadeln keine oder vorne und hinten unterschiedliche Farben haben.
    /// </summary>
    public sealed class ColorMissingErrorMessage : EvidenceMessage
    {
        /// <summary>
        /// One text covers two conditions: a knitting needle with no color, and a needle whose
        /// front and rear colors differ.
        /// </summary>
        private const string kText = "Knitting needles must have a color assigned and the color for front and rear has to be the same.";
        public ColorMissingErrorMessage(object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }

        /// <summary>
        /// The sequence overload, which copies the extension lines with ToArray like every other
        /// message in this group.
        /// </summary>
        public ColorMissingErrorMessage(object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            this.extensions = extensions.ToArray();
        }
    }
    #endregion
}
