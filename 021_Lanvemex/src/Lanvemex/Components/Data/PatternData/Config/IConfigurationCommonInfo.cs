namespace Lanvemex.Components.Data.PatternData.Config
{
    /// <summary>
    /// The settings a configuration shares with all its yarn carriers (IConfigurationData.CommonInfo):
    /// the shawl setting that a Ygnf configuration's carriers take as their right precision. The tree
    /// declares it nowhere; written with the member ConfigurationDependency reads.
    /// </summary>
    public interface IConfigurationCommonInfo
    {
        bool ShawlRight { get; }
    }
}
