/*
 * Immutable message carrying a new coin count; EventAggregator.PublishCoinMsg creates it and
 * publishes it asynchronously.
 */
namespace Lanvemex.Components.Infrastructure
{
    public sealed class CoinChangedMessage : IEventAggregatorMessage
    {
        #region Fields

        private readonly int _coinValue;

        #endregion Fields

        public CoinChangedMessage(int newValue)
        {
            _coinValue = newValue;
        }

        public int Value => _coinValue;
    }
}
