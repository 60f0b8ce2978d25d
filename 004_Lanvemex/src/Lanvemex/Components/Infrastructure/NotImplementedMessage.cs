/*
 * Message with one free-text description; it sets no other state and only carries the text to its
 * subscribers.
 */
namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// Fehlermeldung für StatusBar, wenn ein Feature noch nicht (oder noch nicht ganz) implementiert ist.
    /// </summary>
    public sealed class NotImplementedMessage : IEventAggregatorMessage
    {
        #region Properties

        public string Description { get; set; }

        #endregion Properties
    }
}
