using System;
using System.Collections.Generic;
using System.Linq;


using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Messages
{
    /// <summary>
    /// Reports overlapping pattern repeats around one row; MESSAGE has one placeholder, filled by
    /// the row number.
    /// </summary>
    public sealed class RapportsOverlapping : EvidenceMessage
    {
        private const string MESSAGE = "Die Rapporte um die Reihe {0} überlappen sich.";

        public RapportsOverlapping(int rowNumber, object k, string c)
            : base(VisionConstants.MessageGroupVision, RapportExceptionCode.ExcErrorInvalidRapports)
        {
            /* Exception description: Die rapport Konfiguration erlaubt keine Technikanweisung in einer Reihe.
             */


            WhyArgs(rowNumber);
            // RowNumber is set only after WhyArgs has captured the same value, so the format
            // argument and the property always agree on the row.
            this.RowNumber = rowNumber;
            SetAffectedObject(k);
            // The issue id is shared by both constructors of this class and must stay identical in
            // each so either overload reports the same issue.
            IssueId("13004758");
            // The single-string overload passes the cause straight through; the sequence overload
            // below passes an array instead.
            this.InitCause(c);

            // CheckArguments runs last, after arguments, affected object, issue id and cause are
            // all set, so it sees the finished message.
            CheckArguments();
        }

        /// <summary>
        /// Die Reihennummer an der die Aktion, die die Meldung ausgelöst hat ausgelöst wurde.
        /// </summary>
        public int RowNumber { get; private set; }


        /// <summary>
        /// Same message as the string overload, but takes several cause strings; the sequence must
        /// not be null because ToArray is called on it.
        /// </summary>
        public RapportsOverlapping(int rowNumber, object k, IEnumerable<string> e)
            : base(VisionConstants.MessageGroupVision, RapportExceptionCode.ExcErrorInvalidRapports)
        {
            /* Exception description: Die rapport Konfiguration erlaubt keine Technikanweisung in einer Reihe.
             */


            WhyArgs(rowNumber);
            this.RowNumber = rowNumber;
            SetAffectedObject(k);
            IssueId("13004758");
            // ToArray enumerates the sequence once at construction, so a lazy sequence is
            // materialised here and later changes to its source do not alter the cause.
            this.InitCause(e.ToArray());

            CheckArguments();
        }
    }
    /// <summary>
    /// Reports that at the end of a repeat the carriage direction prevents a yarn carrier round
    /// trip; MESSAGE takes the row number as its only placeholder.
    /// </summary>
    public sealed class RapportEndCarriageDirection : EvidenceMessage
    {
        private const string MESSAGE = "Beim Rapportende in Reihe {0} ist auf Grund der Schlittenrichtung kein Fadenführerrundlauf gegeben.";

        public RapportEndCarriageDirection(int rowNumber, object k, string c)
            : base(VisionConstants.MessageGroupVision, RapportExceptionCode.ExcErrorInvalidRapportsEoRCarrieffect)
        {
            /* Exception description: Die rapport Konfiguration erlaubt keine Technikanweisung in einer Reihe.
             */


            WhyArgs(rowNumber);
            this.RowNumber = rowNumber;
            SetAffectedObject(k);
            // Issue id differs from the other repeat messages and must match in both constructors.
            IssueId("13004762");
            this.InitCause(c);

            CheckArguments();
        }

        /// <summary>
        /// Die Reihennummer an der die Aktion, die die Meldung ausgelöst hat ausgelöst wurde.
        /// </summary>
        public int RowNumber { get; private set; }


        public RapportEndCarriageDirection(int rowNumber, object k, IEnumerable<string> e)
            : base(VisionConstants.MessageGroupVision, RapportExceptionCode.ExcErrorInvalidRapportsEoRCarrieffect)
        {
            /* Exception description: Die rapport Konfiguration erlaubt keine Technikanweisung in einer Reihe.
             */


            WhyArgs(rowNumber);
            this.RowNumber = rowNumber;
            SetAffectedObject(k);
            IssueId("13004762");
            this.InitCause(e.ToArray());

            CheckArguments();
        }
    }
    /// <summary>
    /// Reports that parking positions at the end of a repeat prevent a yarn carrier round trip; one
    /// placeholder for the row number.
    /// </summary>
    public sealed class RapportEndParkingPosition : EvidenceMessage
    {
        private const string MESSAGE = "Beim Rapportende in Reihe {0} ist auf Grund der Abstellpositionen kein Fadenführerrundlauf gegeben.";

        public RapportEndParkingPosition(int rowNumber, object k, string c)
            : base(VisionConstants.MessageGroupVision, RapportExceptionCode.ExcErrorInvalidRapportsEoRYcalign)
        {
            /* Exception description: Die rapport Konfiguration erlaubt keine Technikanweisung in einer Reihe.
             */


            WhyArgs(rowNumber);
            this.RowNumber = rowNumber;
            SetAffectedObject(k);
            IssueId("13004765");
            this.InitCause(c);

            CheckArguments();
        }

        /// <summary>
        /// Die Reihennummer an der die Aktion, die die Meldung ausgelöst hat ausgelöst wurde.
        /// </summary>
        public int RowNumber { get; private set; }

        public RapportEndParkingPosition(int rowNumber, object k, IEnumerable<string> e)
            : base(VisionConstants.MessageGroupVision, RapportExceptionCode.ExcErrorInvalidRapportsEoRYcalign)
        {
            /* Exception description: Die rapport Konfiguration erlaubt keine Technikanweisung in einer Reihe.
             */


            WhyArgs(rowNumber);
            this.RowNumber = rowNumber;
            SetAffectedObject(k);
            IssueId("13004765");
            this.InitCause(e.ToArray());

            CheckArguments();
        }
    }
    /// <summary>
    /// Reports that needle occupancy at the end of a repeat differs from its start; MESSAGE has two
    /// placeholders.
    /// </summary>
    public sealed class RapportEndNeedleMismatch : EvidenceMessage
    {
        private const string MESSAGE = "Beim Rapportende in Reihe {0} an Nadel {1} liegt nicht die selbe Nadelbelegung wie am Start"
        + " des Rapportes vor. ";

        public RapportEndNeedleMismatch(int rowNumber, string column,  object k, string c)
            : base(VisionConstants.MessageGroupVision, RapportExceptionCode.ExcErrorInvalidRapportsEoRNPos)
        {
            /* Exception description: Die rapport Konfiguration erlaubt keine Technikanweisung in einer Reihe.
             */


           
            WhyArgs(rowNumber, column);
            this.RowNumber = rowNumber;
            this.RowColumn = column;
            SetAffectedObject(k);
            IssueId("13004768");
            this.InitCause(c);

            CheckArguments();
        }

        /// <summary>
        /// Die Reihennummer an der die Aktion, die die Meldung ausgelöst hat ausgelöst wurde.
        /// </summary>
        public int RowNumber { get; private set; }

        /// <summary>
        /// Die Staffelposition an der die Aktion, die die Meldung ausgelöst hat ausgelöst wurde.
        /// </summary>
        public string RowColumn { get; private set; }


        /// <summary>
        /// Mirrors the string overload; keep the WhyArgs order row then column in both.
        /// </summary>
        public RapportEndNeedleMismatch(int rowNumber, string column, object k, IEnumerable<string> e)
            : base(VisionConstants.MessageGroupVision, RapportExceptionCode.ExcErrorInvalidRapportsEoRNPos)
        {
            /* Exception description: Die rapport Konfiguration erlaubt keine Technikanweisung in einer Reihe.
             */


            WhyArgs(rowNumber, column);
            this.RowNumber = rowNumber;
            this.RowColumn = column;
            SetAffectedObject(k);
            IssueId("13004768");
            this.InitCause(e.ToArray());

            CheckArguments();
        }
    }
}
