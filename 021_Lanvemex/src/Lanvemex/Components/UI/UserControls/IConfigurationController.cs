/*
 * Declares a configuration controller. Init takes the pattern data and a starting configuration,
 * UpdateConfiguration passes in a new configuration, CurrentConfigurationData reads back the one
 * it holds, and View exposes a WPF element.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.Config;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("2D5F5349-9E61-4823-804A-27EF97CF8354")]
    public interface IConfigurationController : ICleanup
    {
        FrameworkElement View { get; }
        void Init(Data.PatternData.Pattern.IPatternData patternData, IConfigurationData configurationData);
        void UpdateConfiguration(IConfigurationData newConfig);
        IConfigurationData CurrentConfigurationData { get; }
    }
}
