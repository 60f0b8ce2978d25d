/*
 * Carries a data object and its new modified state as an event aggregator message; both are fixed
 * when the message is built.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData
{
  public sealed class InfoModifiedMessage<T> : IEventAggregatorMessage where T : IDataContract
  {
    public InfoModifiedMessage(T dataObject, bool newState)
    {
      IsModified = newState;
      DataObject = dataObject;
    }

    public bool IsModified { get; private set; }

    public T DataObject { get; private set; }
  }
}
