/*
 * Defines sealed EvidenceMessage types for outcomes of the yarn carrier area calculation, plus
 * NoIdleNeedle, which is filed under the sinker group. Every constructor follows one order. The
 * base call fixes the group and code, WhyArgs receives the same values in the same order as the
 * {n} placeholders of MESSAGE, properties are assigned, IssueId gets a fixed string, and
 * CheckArguments runs last. The types share no state; each instance keeps only the values passed
 * to its constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Messages
{    
    /// <summary>
    /// Unlike the other types here it uses MessageGroupVisionSinker and
    /// SinkerExceptionCode.ExcSinkerFloatTooLong. Its MESSAGE has no placeholder, so WhyArgs is
    /// called with no values.
    /// </summary>
    public sealed class NoIdleNeedle : EvidenceMessage
    {
        private const string MESSAGE = "Der angegebene Wert für die maximale Flottungslänge konnte nicht eingehalten werden";
        public NoIdleNeedle()
            : base(VisionConstants.MessageGroupVisionSinker, SinkerExceptionCode.ExcSinkerFloatTooLong)
        {
            /* Exception description: die anbgegebene maximale Flottungslänge konnte nicht !eingehalten werden.
             */


            WhyArgs();


            IssueId("482314");


            CheckArguments();
        }
    }

    /// <summary>
    /// Info-level outcome (ExcInfoKSSSucess) that carries no data; KSSDone is the variant that also
    /// reports the number of areas.
    /// </summary>
    public sealed class KSS : EvidenceMessage
    {
        private const string MESSAGE = "Yarn Carrier Area Calculation was successfull";
        public KSS()
            : base(VisionConstants.MessageGroupVisionYca, KssExceptionCode.ExcInfoKSSSucess)
        {
            /* Exception description: Yarn Carrier Area Calculation was successfull
             */


            WhyArgs();


            IssueId("487236");


            CheckArguments();
        }
    }

    public sealed class KSSManyAreas : EvidenceMessage
    {
        private const string MESSAGE = "To many Areas necessary. Number of Areas: {0} in Row {1}";

        /// <summary>
        /// WhyArgs gets numAreasNecessary and then rowWithMaxAreas, matching {0} and {1} in
        /// MESSAGE. For (5, 12) the two properties hold 5 and 12. Keep this argument order aligned
        /// with the placeholders when editing either one.
        /// </summary>
        public KSSManyAreas(int numAreasNecessary, int rowWithMaxAreas)
            : base(VisionConstants.MessageGroupVisionYca, KssExceptionCode.ExcErrorKSSTooManyAreas)
        {
            WhyArgs(numAreasNecessary, rowWithMaxAreas);
            this.NumAreasNecessary = numAreasNecessary;
            this.RowWithMaxAreas = rowWithMaxAreas;
            IssueId("487294");


            CheckArguments();
        }

        /// <summary>
        /// The Number of Yarn Carrier Areas necessary is too high!!
        /// </summary>
        public int NumAreasNecessary { get; private set; }

        /// <summary>
        /// The Row where the max areas have been found
        /// </summary>
        public int RowWithMaxAreas { get; private set; }
    }

    public sealed class KSSDone : EvidenceMessage
    {
        private const string MESSAGE = "Yarn Area Calculation Ok. Number of Areas: {0}";

        /// <summary>
        /// Info-level counterpart of KSSManyAreas with one placeholder, so only numAreasCreated
        /// goes to WhyArgs and into NumAreasCreated. No bound on the count is checked here.
        /// </summary>
        public KSSDone(int numAreasCreated)
            : base(VisionConstants.MessageGroupVisionYca, KssExceptionCode.ExcInfoKSSDone)
        {
            WhyArgs(numAreasCreated);
            this.NumAreasCreated = numAreasCreated;

            IssueId("487344");


            CheckArguments();
        }

        /// <summary>
        /// The Number of Yarn Carrier Areas was calculated!!
        /// </summary>
        public int NumAreasCreated { get; private set; }
    }

    public sealed class KSSError : EvidenceMessage
    {
        private const string MESSAGE = "There was an internal Error during the Yarn Carrier Area Calculation";
        /// <summary>
        /// Generic error coded ExcErrorKSSGenericExc; it takes no arguments, so it carries no
        /// detail about the failure.
        /// </summary>
        public KSSError()
            : base(VisionConstants.MessageGroupVisionYca, KssExceptionCode.ExcErrorKSSGenericExc)
        {
            WhyArgs();


            IssueId("487147");


            CheckArguments();
        }
    }

    public sealed class KSSOverlapping : EvidenceMessage
    {
        private const string MESSAGE = "Number of connection points overlapping a span must be even. Position: {0}";

        /// <summary>
        /// Only position feeds WhyArgs and the Position property. k goes to SetAffectedObject and
        /// the single string c goes to InitCause, both before CheckArguments. Both overloads share
        /// the code and the issue id, so they differ only in the shape of the cause.
        /// </summary>
        public KSSOverlapping(string position, object k, string c)
            : base(VisionConstants.MessageGroupVisionYca, KssExceptionCode.ExcErrorKSSPointOverlap)
        {
            /* Exception description: Overlapping Points
             */


            WhyArgs(position);
            this.Position = position;
            SetAffectedObject(k);
            IssueId("488345");
            this.InitCause(c);

            CheckArguments();
        }

        /// <summary>
        /// The Position of the overlapping connection points
        /// </summary>
        public string Position { get; private set; }

        /// <summary>
        /// Same as the string overload, except that c is materialized with ToArray before
        /// InitCause. A lazy sequence is therefore enumerated once here, and a null c throws
        /// ArgumentNullException before CheckArguments is reached.
        /// </summary>
        public KSSOverlapping(string position, object k, IEnumerable<string> c)
            : base(VisionConstants.MessageGroupVisionYca, KssExceptionCode.ExcErrorKSSPointOverlap)
        {
            /* Exception description: Overlapping Points
             */


            WhyArgs(position);
            this.Position = position;
            SetAffectedObject(k);
            IssueId("488345");
            this.InitCause(c.ToArray());

            CheckArguments();
        }
    }

    public sealed class KSSUnexpectedPlating : EvidenceMessage
    {
        private const string MESSAGE = "An empty Plating Color was used in the pattern: {0}";

        /// <summary>
        /// The color string is used as given: it is the only WhyArgs value and the Color property,
        /// with no null or empty check in this constructor.
        /// </summary>
        public KSSUnexpectedPlating(string color)
            : base(VisionConstants.MessageGroupVisionYca, KssExceptionCode.ExcErrorKSSUnexpectedPlating)
        {
            /* Exception description: Not empty plating
             */


            WhyArgs(color);
            this.Color = color;

            IssueId("488322");


            CheckArguments();
        }

        /// <summary>
        /// The empty Plating Color that was used
        /// </summary>
        public string Color { get; private set; }
    }

    public sealed class KSSUnexpectedMultisystem : EvidenceMessage
    {
        private const string MESSAGE = "An empty Multisystem Color was used in the pattern: {0}";

        /// <summary>
        /// Same shape as KSSUnexpectedPlating; only the exception code, the issue id and the
        /// message text differ.
        /// </summary>
        public KSSUnexpectedMultisystem(string color)
            : base(VisionConstants.MessageGroupVisionYca, KssExceptionCode.ExcErrorKSSUnexpectedMulltisystem)
        {
            /* Exception description: Not empty multisystem
             */


            WhyArgs(color);
            this.Color = color;

            IssueId("489394");


            CheckArguments();
        }

        /// <summary>
        /// The empty Multisystem Color that was used
        /// </summary>
        public string Color { get; private set; }
    }
    public sealed class KSSIndeterminateExceeded : EvidenceMessage
    {
        private const string MESSAGE = "To many Areas necessary. Number of Areas: {0}";

        /// <summary>
        /// Takes only the count, with no row, and stores it in NumAreasNecessary. It is told apart
        /// from KSSManyAreas by ExcErrorKSSIndeterminateExceeded and its own issue id.
        /// </summary>
        public KSSIndeterminateExceeded(int numAreasNecessary)
            : base(VisionConstants.MessageGroupVisionYca, KssExceptionCode.ExcErrorKSSIndeterminateExceeded)
        {
            /* Exception description: Too many indeterminate areas
             */


            WhyArgs(numAreasNecessary);
            this.NumAreasNecessary = numAreasNecessary;

            IssueId("482287");


            CheckArguments();
        }

        /// <summary>
        /// The Number of Yarn Carrier Areas which have not been determined successfully is too high!!
        /// </summary>
        public int NumAreasNecessary { get; private set; }
    }


}
