using System;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Manager Helper class
    /// </summary>
    public static class TransactionManagerHelper
    {
        /// <summary>
        /// Start a action with using a transaction.
        /// </summary>
        /// <param name="transactionId">The transaction id.</param>
        /// <param name="action">The action.</param>
        public static void UseTransaction(TransactionId transactionId, Action action)
        {
            var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            // When a transaction is already open, the action runs directly with no TransactionUnit.
            // Any commit is then left to the surrounding setup.
            if (!transactionManager.IsTransactionOpened)
            {
                // The using block disposes the unit, which commits it, even when the action
                // throws.
                using (var transaction = new TransactionUnit(transactionId))
                {
                    action();
                }
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Start a function with using a transaction.
        /// </summary>
        /// <typeparam name="T">Any output type.</typeparam>
        /// <param name="transactionId">The transaction id.</param>
        /// <param name="func">The function.</param>
        /// <returns>Output of the function.</returns>
        public static T UseTransaction<T>(TransactionId transactionId, Func<T> func)
        {
            var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            if (!transactionManager.IsTransactionOpened)
            {
                // The value is returned from inside the using block. The unit is disposed, and may
                // commit, after func returns but before the caller gets the result.
                using (var transaction = new TransactionUnit(transactionId))
                {
                    return func();
                }
            }
            else
            {
                return func();
            }
        }
    }
}
