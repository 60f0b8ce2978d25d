namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Change set that a data set task item carries.
    /// </summary>
    public interface ITransactionChangeSet
    {
    }
}
