namespace Lanvemex.Components.Data
{
    /// <summary>
    /// An entry of a transaction task; the transaction manager hands it back to its client on undo and redo.
    /// </summary>
    public interface ITaskItemBase
    {
        ITransactionClient Client { get; }
    }
}
