using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Technic.EvidenceMessages
{
    /// <summary>
    /// Error for a colour id that cannot be converted or is not allowed.
    /// </summary>
    public sealed class NotConvertableColorIdErrorMessage : EvidenceMessage
    {
        /// <summary>
        /// Error, das die spezifische Nachricht anzeigt.
        /// </summary>
        private const string kText = "ColorId {0} not allowed";

        #region constructors
        /// <summary>
        /// Nachricht für Farbnichtkonvertierung.
        /// </summary>
        /// <param name="subject">Betreffendes Subjekt.</param>
        /// <param name="colorKey">Die Farbnummer.</param>
        public NotConvertableColorIdErrorMessage(ushort colorKey, object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            // The colour key fills placeholder {0} of the text.
            this.SetArguments(colorKey);

            ColorKey = colorKey;
            this.Body = kText;

            this.SelectableMessage = true;

            // Held weakly, so reporting the error does not keep the subject object alive.
            this.Subject = new WeakReference<object>(subject);
            this.extensions = body;
        }
        /// <summary>
        /// Nachricht für Farbnichtkonvertierung.
        /// </summary>
        /// <param name="subject">Betreffendes Subjekt.</param>
        /// <param name="colorKey">Die Farbnummer.</param>
        public NotConvertableColorIdErrorMessage(ushort colorKey, object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments(colorKey);

            ColorKey = colorKey;
            this.Body = kText;

            this.SelectableMessage = true;

            this.Subject = new WeakReference<object>(subject);
            // Copied into an array at construction, so a null sequence throws here.
            this.extensions = extensions.ToArray();
        }
        #endregion

        /// <summary>
        /// Get/privates Set von ColorKey.
        /// Farbschlüssel.
        /// </summary>
        public ushort ColorKey { get; private set; }
    }
}
