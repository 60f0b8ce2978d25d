namespace Lanvemex.Components.Data
{
    /// <summary>
    /// The change set a data set task item carries (e.g. the changes of one table item).
    /// </summary>
    public interface ITransactionChangeSet
    {
    }
}
