using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Technic.EvidenceMessages
{
    /// <summary>
    /// Error for a yarn carrier positioned outside the shape in a given row.
    /// </summary>
    public sealed class CycleOutsideHeaderErrorMessage : EvidenceMessage
    {
        /// <summary>
        /// Error, das die spezifische Nachricht anzeigt.
        /// </summary>
        private const string kText = "Row {0}: YarnCarrier (color={1}, left pos={2} => outside of shape";

        #region constructors
        /// <summary>
        /// Nachricht für Fadenführer außerhalb der Form.
        /// </summary>
        /// <param name="rowNumber">Die Zeile.</param>
        /// <param name="yarnCarrier">Fadenführer.</param>
        /// <param name="colorPosNeedle">Die farbliche Position.</param>
        /// <param name="subject">Betreffendes Subjekt.</param>
        public CycleOutsideHeaderErrorMessage(int rowNumber, ushort yarnCarrier, ushort colorPosNeedle, object subject, string body) :
            base(ErrorId, ErrorType.E, null)
        {
            // The argument order must match the placeholders {0} to {2} in the text.
            this.SetArguments(rowNumber, yarnCarrier, colorPosNeedle);
            RowNumber = rowNumber;
            YarnCarrier = yarnCarrier;
            ColorPosNeedle = colorPosNeedle;
            this.Body = kText;
            // Makes the message selectable, so it can lead back to its subject.
            this.SelectableMessage = true;
            // The subject is held weakly, so the message does not keep it alive.
            this.Subject = new WeakReference<object>(subject);
            // The string overload stores the body text as the extensions.
            this.extensions = body;
        }

        /// <summary>
        /// Nachricht für Fadenführer außerhalb der Form.
        /// </summary>
        /// <param name="rowNumber">Die Zeile.</param>
        /// <param name="yarnCarrier">Fadenführer.</param>
        /// <param name="colorPosNeedle">Die farbliche Position.</param>
        /// <param name="subject">Betreffendes Subjekt.</param>
        public CycleOutsideHeaderErrorMessage(int rowNumber, ushort yarnCarrier, ushort colorPosNeedle, object subject, IEnumerable<string> extensions) :
            base(ErrorId, ErrorType.E, null)
        {
            this.SetArguments(rowNumber, yarnCarrier, colorPosNeedle);
            RowNumber = rowNumber;
            YarnCarrier = yarnCarrier;
            ColorPosNeedle = colorPosNeedle;
            this.Body = kText;
            this.SelectableMessage = true;
            this.Subject = new WeakReference<object>(subject);
            // The sequence is copied into an array right away, so later changes to the source do
            // not reach the message, and a null sequence throws.
            this.extensions = extensions.ToArray();
        }
        #endregion

        /// <summary>
        /// Get/privates Set von RowNumber.
        /// Reihennummer.
        /// </summary>
        public int RowNumber { get; private set; }

        /// <summary>
        /// Get/privates Set von YarnCarrier.
        /// Fadenführer.
        /// </summary>
        public ushort YarnCarrier { get; private set; }

        /// <summary>
        /// Get/privates Set von ColorPosNeedle.  
        /// Farbliche Position.
        /// </summary>
        public ushort ColorPosNeedle { get; private set; }
    }
}
