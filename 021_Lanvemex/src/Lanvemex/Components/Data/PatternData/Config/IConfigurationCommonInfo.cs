namespace Lanvemex.Components.Data.PatternData.Config
{
    /// <summary>
    /// The settings a configuration shares with all its yarn carriers (IConfigurationData.CommonInfo):
    /// the shawl setting that a Ygnf configuration's carriers take as their right precision.
    /// </summary>
    public interface IConfigurationCommonInfo
    {
        bool ShawlRight { get; }
    }
}
