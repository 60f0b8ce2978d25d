namespace Lanvemex.Components.Infrastructure
{
  /// <summary>
  /// Declares a consumer for a typed event aggregated message.
  /// </summary>
  /// <typeparam name="TMessage">The type of the message.</typeparam>
  public interface IEventAggregatorConsumer<in TMessage> where TMessage : IEventAggregatorMessage
  {
    /// <summary>
    /// Handles the specified message.
    /// </summary>
    /// <param name="message">The message.</param>
    void Handle(TMessage message);
  }
}
