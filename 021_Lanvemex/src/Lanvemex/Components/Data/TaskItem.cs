namespace Lanvemex.Components.Data
{
    using System.Diagnostics;

    /// <summary>
    /// Root class of all task items.
    /// </summary>
    [DebuggerDisplay("Client: {Client}")]
    internal class TaskItem : ITaskItemBase
    {
        #region Constructs

        /// <summary>
        /// Initializes a new instance of the TaskItem class.
        /// </summary>
        /// <param name="client">The client.</param>
        internal TaskItem(ITransactionClient client)
        {
            // The client is set only here. The private setter keeps it fixed for the item's
            // lifetime.
            this.Client = client;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the transaction client.
        /// </summary>
        public ITransactionClient Client { get; private set; }

        #endregion
    }
}
