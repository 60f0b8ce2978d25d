using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Message to notify listeners that the transaction has changed
    /// </summary>
    public sealed class TransactionChangedMessage : IEventAggregatorMessage
    {
        private string transactionInfo;

        /// <summary>
        /// Initializes a new instance of the TransactionChangedMessage class.
        /// </summary>
        /// <param name="transactionInfo">The transaction info.</param>
        public TransactionChangedMessage(string transactionInfo)
        {
            this.TransactionInfo = transactionInfo;
        }

        /// <summary>
        /// Gets or sets the transaction info.
        /// </summary>
        /// <value>
        /// The transaction info.
        /// </value>
        public string TransactionInfo
        {
            get { return this.transactionInfo; }
            set { this.transactionInfo = value; }
        }
    }
}
