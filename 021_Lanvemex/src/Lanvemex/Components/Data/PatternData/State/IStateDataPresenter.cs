namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>Presents a state data object.</summary>
  public interface IStateDataPresenter : IModifyEnqueue
  {
    /// <summary>
    /// Read-only here, so only the presenter decides which state object it exposes.
    /// </summary>
    IStateDataBase StateData { get; }

    /// <summary>Whether the rows of its state carry visual row numbers (set when the state creates its rows).</summary>
    bool NeedsVisualRowNumbers();
  }
}
