namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data;

    /// <summary>
    /// Transaction ids of the shape view models' changes.
    /// </summary>
    internal static class LanvemexTransactionIds
    {
        public const TransactionId UpdateShapeDataViewModel = TransactionId.UpdateShapeDataViewModel;

        public const TransactionId UpdateShapeLineViewModel = TransactionId.UpdateShapeLineViewModel;
    }
}
