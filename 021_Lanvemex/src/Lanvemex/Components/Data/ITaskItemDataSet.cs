/*
 * Declares a task item that carries a settable transaction change set.
 */
namespace Lanvemex.Components.Data
{
    public interface ITaskItemDataSet : ITaskItemBase, ITaskItemDataBase
    {
        ITransactionChangeSet ChangeSet { get; set; }
    }
}
