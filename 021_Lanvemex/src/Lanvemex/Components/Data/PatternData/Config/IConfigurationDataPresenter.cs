using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Config {

  /// <summary>
  /// Interface for the configuration data presenter.
  /// </summary>
  public interface IConfigurationDataPresenter : IModifyEnqueue {
    /// <summary>
    /// The configuration
    /// </summary>
    IConfigurationData Configuration {get;}
  }
}
