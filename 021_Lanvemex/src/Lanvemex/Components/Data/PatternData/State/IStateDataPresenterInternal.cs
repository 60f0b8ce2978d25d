using Lanvemex.Components.Data.PatternData.Pattern;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>Receives notifications about changed state data.</summary>
  public interface IStateDataPresenterInternal
  {
    /// <summary>
    /// Takes the same message type that IStateDataBase names in its EventMessageProvider attribute.
    /// </summary>
    void OnStateDataChanged( StateDataChangedMessage message );
  }
}
