using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Technic.EvidenceMessages
{
    /// <summary>
    /// Error for a knit row that has no yarn carrier.
    /// </summary>
    public sealed class NeedYarnCarrierErrorMessage : EvidenceMessage
    {
        /// <summary>
        /// Error, das die spezifische Nachricht anzeigt.
        /// </summary>
        private const string kText = "There must exist at least one yarncarrier in a knitrow";

        /// <summary>
        /// Error, das die spezifische Nachricht anzeigt.
        /// </summary>
        /// <param name="subject">Betreffendes Subjekt.</param>
        public NeedYarnCarrierErrorMessage(object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            // The text has no placeholders, so no arguments are set.
            this.SetArguments();
            this.Body = kText;

            this.SelectableMessage = true;

            this.Subject = new WeakReference<object>(subject);
            // The string overload stores the body text directly in extensions.
            this.extensions = body;
        }

        /// <summary>
        /// Error, das die spezifische Nachricht anzeigt.
        /// </summary>
        /// <param name="subject">Betreffendes Subjekt.</param>
        public NeedYarnCarrierErrorMessage(object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments();
            this.Body = kText;

            this.SelectableMessage = true;

            this.Subject = new WeakReference<object>(subject);
            // ToArray copies the lines now and throws on a null sequence.
            this.extensions = extensions.ToArray();
        }
    }
}
