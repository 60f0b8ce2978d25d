using System;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Messages
{
    /// <summary>
    /// Error when the knitting element for protection rows is missing; the Guid fills {0} with the
    /// default Guid formatting.
    /// </summary>
    public sealed class ESRKnKnitElementNotFound : EvidenceMessage
    {
        private const string MESSAGE = "Knitting element {0} for protection rows not found";

        public ESRKnKnitElementNotFound(Guid id)
            : base(VisionConstants.MessageGroupESR, EsrExceptionCode.ExcErrorNoProtRowsKnDT)
        {
            WhyArgs(id);
            this.Id = id;

            IssueId("108941");


            CheckArguments();
        }

        /// <summary>
        /// The Id of the Knitting Element Description
        /// </summary>
        public Guid Id { get; private set; }
    }
    /// <summary>
    /// Error raised when the chosen knitting element has no variant for the 1x1 technique; MESSAGE
    /// holds no placeholder, so WhyArgs takes no values.
    /// </summary>
    public sealed class ESRYRMoreAsOne : EvidenceMessage
    {
        /// <summary>
        /// The embedded newline splits the message into the problem line and the instruction line.
        /// </summary>
        private const string MESSAGE = "Das ausgewählte Strickelement für YG-Home enthält keine Variante für die Stricktechnik '1x1'!\n" 
            + "Wählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";
        public ESRYRMoreAsOne()
            : base(VisionConstants.MessageGroupESR, EsrExceptionCode.ExcErroreeIQ_MoreThanOneDesGenerated)
        {
            /* Exception description: Knitting Element contains several files in case of special knitting technik
             *                        but technik does not support it
             */


            WhyArgs();


            IssueId("112131");


            CheckArguments();
        }
    }
}
