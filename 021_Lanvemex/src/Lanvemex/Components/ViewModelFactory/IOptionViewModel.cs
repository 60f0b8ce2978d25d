namespace Lanvemex.Components.ViewModelFactory {
  /// <summary>
  /// The options view model interface.
  /// </summary>
  public interface IOptionViewModel {
    /// <summary>
    /// Gets the dot tool tip configuration view model.
    /// </summary>
    IToolTipConfigurationViewModel DotToolTipConfigurationViewModel { get; }

    /// <summary>
    /// Gets the comma tool tip configuration view model.
    /// </summary>
    IToolTipConfigurationViewModel CommaToolTipConfigurationViewModel { get; }

    /// <summary>
    /// Gets the minus tool tip configuration view model.
    /// </summary>
    IToolTipConfigurationViewModel MinusToolTipConfigurationViewModel { get; }

    /// <summary>
    /// Saves the options to inter process data.
    /// </summary>
    void SaveOptionsToInterProcessData();

    /// <summary>
    /// Loads the default settings.
    /// </summary>
    /// <param name="toolTipConfigurationType">Type of the tool tip configuration.</param>
    void LoadDefaultSettings(ToolTipConfigurationType toolTipConfigurationType);

    /// <summary>
    /// Loads the options from inter process data.
    /// </summary>
    void LoadOptionsFromInterProcessData();
  }
}
