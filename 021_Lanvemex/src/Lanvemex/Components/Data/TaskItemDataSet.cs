namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Task item holding a change set.
    /// </summary>
    internal sealed class TaskItemDataSet : TaskItem, ITaskItemDataSet
    {
        #region Construcs

        /// <summary>
        /// Initializes a new instance of the TaskItemDataSet class.
        /// </summary>
        /// <param name="client">
        /// The client.
        /// </param>
        internal TaskItemDataSet(ITransactionClient client)
            : base(client)
        {
        }

        #endregion

        #region ITaskItemDataSet properties

        /// <summary>
        /// Gets or sets ChangeSet
        /// </summary>
        public ITransactionChangeSet ChangeSet { get; set; }

        #endregion
    }
}
