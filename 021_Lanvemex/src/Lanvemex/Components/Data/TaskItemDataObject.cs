namespace Lanvemex.Components.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// Task item holding a data object modification.
    /// </summary>
    internal sealed class TaskItemDataObject : TaskItem, ITaskItemDataObject
    {
        #region Construcs

        /// <summary>
        /// Initializes a new instance of the TaskItemDataObject class.
        /// </summary>
        /// <param name="client">The client.</param>
        internal TaskItemDataObject(ITransactionClient client)
            : base(client)
        {
        }

        #endregion

        #region ITaskItemDataObject properties

        /// <summary>
        /// Gets or sets the modification type.
        /// </summary>
        public TransactionModification Type { get; set; }

        /// <summary>
        /// Gets or sets the ref object.
        /// </summary>
        public object Reference { get; set; }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        public IList<object> Parameters { get { return this.parameters; } }

        #endregion

        #region Fields

        /// <summary>
        /// Holds the parameters.
        /// </summary>
        readonly List<object> parameters = new List<object>();

        #endregion
    }
}
