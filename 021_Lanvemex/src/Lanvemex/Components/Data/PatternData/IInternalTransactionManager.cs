namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Provides an interface to control the usage of merged transaction mechanism by an <see cref="ITransactionManager"/>. 
    /// </summary>
    public interface IInternalTransactionManager : ITransactionManager
    {
        /// <summary>
        /// gets or sets the flag if to use or not the merging functionality of the transaction manager. When true the taking of snapshots on certain points is not needed.
        /// This can also be controlled when only one snapshot is used. This saves time because the first snapshot is never loaded within an merged transaction.
        /// </summary>
        bool UseMergedTransaction { get; set; }

        /// <summary>
        /// Gets the way transactions are handled.
        /// </summary>
        TransactionMode Mode { get; }
    }
}
