/*
 * Wraps an evidence message for publishing. Text and Query are read from the wrapped message on
 * each access, so they reflect its current state rather than a snapshot taken at construction.
 */
namespace Lanvemex.Components.Infrastructure
{
    public class OutputWindowMessage : IEventAggregatorMessage
    {
        #region Constructor

        public OutputWindowMessage(IEvidenceMessageBase msg)
        {
            EvidenceMessage = msg;
        }

        #endregion Constructor

        #region Properties

        public IEvidenceMessageBase EvidenceMessage { get; private set; }

        /// <summary>
        /// Reine textuelle Meldung, unabhängig von den Parametern.
        /// </summary>
        public string Text => EvidenceMessage.ToString();

        public string Query => EvidenceMessage.SelectionQuery;

        #endregion Properties
    }
}
