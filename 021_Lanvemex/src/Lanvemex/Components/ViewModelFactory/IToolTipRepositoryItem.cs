using Lanvemex.Components.Data;
namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// ToolTip repository item view model.
  /// </summary>
  public interface IToolTipRepositoryItem : IStaticRepositoryItem
  {
    /// <summary>
    /// Short display text for the C interface.
    /// </summary>
    string ShortDisplayText { get; }
  }
}
