using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// A transaction task groups together all required request information and responses.
    /// There can be one task per transaction return event for a given input event.
    /// Different models may create new tasks if a single event triggers multiple transactions.
    /// </summary>
    public interface ITransactionTask : IEnumerable<ITaskItemBase>
    {
        /// <summary>
        /// Gets the transaction id for this given task.
        /// </summary>
        TransactionId TransactionId { get; }

        /// <summary>
        /// Indicates if a task is open - meaning that it can no longer receive
        /// task items.
        /// </summary>
        /// <remarks>This is primarily a flag to the infrastructure code and should not require
        /// an check on the clients. </remarks>
        bool IsOpened { get; }

        /// <summary>
        /// Indicates if a task is sealed - meaning that it can no longer receive
        /// task items.
        /// </summary>
        bool IsSealed { get; }

        /// <summary>
        /// Creates a new transaction element for data manager.
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        ITaskItemDataObject CreateDataObjectElement(ITransactionClient client);

        /// <summary>
        /// Creates a new transaction element for data manager for a group/set of dataObjects && dataPresenters.
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        ITaskItemDataSet CreateDataSetElement(ITransactionClient client);

        /// <summary>
        /// Creates a new transaction element for parameter manager.
        /// </summary>
        /// <returns></returns>
        ITaskItemParameterSet CreateParameterSetElement();

        /// <summary>
        /// Used internally to add new tasks set for the current.
        /// </summary>
        /// <param name="element"></param>
        void Add(ITaskItemBase element);

        /// <summary> Shortcut method to add a new DataObject task element for the given values. </summary>
        void AddDataTaskElement<T>(IDataContractRef dataObject, T oldValue, T newValue, System.Enum property);
    }
}
